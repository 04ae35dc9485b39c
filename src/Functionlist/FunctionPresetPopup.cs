/*
 * Lets the user build a new function-list preset or edit an existing one, covering the absent
 * message and icon, forward/DND for external and internal calls, a feature number, a UM greeting
 * number and available contacts, and then saves it and, for new settings, runs it. The constructor
 * fills the controls in a fixed order: icons, localized texts and combo items, forward-number
 * history, then either defaults (index -2) or the stored row from CDataBuffer.dtblFunctionList.
 * Event handlers keep the enabled states consistent and filter typed or pasted text, using the
 * last-accepted strings and paste flags held in fields. On OK, CheckAllField validates and
 * SaveAndExecuteNewFunction builds one DataRow from the controls. It writes that row as a new list
 * row, over the edited row, or as the sequence-21 entry used when the setting isn't kept in the
 * list.
 */
using System;
using CA.CallControl;
using CA.DataBase;
using Components.CImageComboBox;
using System.Drawing;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Components.CEventTextBox;
using Components.CDialog;
using System.Text.RegularExpressions;
using LoggerIF;
using ClientEngine.DataStructure;
using ClientEngine.Controller;
using CA.Main;
using CA.Common;
using CA.Properties;

namespace CA.Functionlist
{
    internal partial class FunctionPresetPopup : Components.CDialog.CLargeDialog
    {
        /// <summary>
        /// Row ID passed to the constructor: -2 means a new setting, and any other value is the ID
        /// looked up in dtblFunctionList. The unsaved, non-server path in SaveAndExecuteNewFunction
        /// overwrites it with the ID of the sequence-21 row before saving.
        /// </summary>
        int iModifier;
        /// <summary>
        /// Last absent-message text that passed the PBX charset check; tbNewAbsent_TextChanged
        /// restores it when an edit produces invalid text.
        /// </summary>
        string strNewAbsent = "";
        /// <summary>
        /// Last function name that passed the charset check, restored by tbPresetName_TextChanged
        /// on invalid input.
        /// </summary>
        string strNewFunctionName = "";

        /// <summary>
        /// True when editing an existing row. It is still false while InitAbsentMsgIcon runs in the
        /// constructor, so the default icon is always picked there; afterwards it stops
        /// SetDefSelectedImageIndex from replacing an edited row's stored icon.
        /// </summary>
        bool bIsModifier;
        /// <summary>
        /// Set by the PasteReceived event of tbInternal and consumed by the next
        /// tbInternal_TextChanged, which then normalizes the pasted number.
        /// </summary>
        bool bInternalPasting;
        /// <summary>
        /// Same role as bInternalPasting, for tbExternal.
        /// </summary>
        bool bExternalPasting;     

        /// <summary>
        /// InitLanguage must run before the SelectedIndex assignments below, because it is what
        /// fills cbExternal, cbInternal and cbUMNum with items; selecting an index in an empty
        /// combo would throw.
        /// </summary>
        internal FunctionPresetPopup(int iIndex)
        {
            InitializeComponent();

            // get absent message icon
            InitAbsentMsgIcon(iIndex);

            InitLanguage();

            // Loads earlier forward numbers into the drop-down lists of the two number boxes
            // before any row values are shown.
            UpdateFowardHistory();

            iModifier = iIndex;
            LoggerIF.CDebugLog.writeInfo("[FunctionPresetPopup] - iModifier : " + iModifier.ToString());

            // In LDAP mode outside the classic CA mode the UM greeting box is shown. To make room,
            // the four 5-pixel spacer rows (indexes 3, 5, 7, 9) are dropped, the group boxes
            // shrink, the top and bottom padding panels thin to 2 pixels, and the client area
            // grows from 685 to 705 pixels high.
            if (CDataBuffer.PBX_Type == CDataStrucMain.PBXType.LDAP && CDataBuffer.CurrentCAMode != CEnum.CAMode.CA_CLASSIC)
            {
                // Rows are removed from the highest index down so each RemoveAt leaves the lower
                // indexes still pointing at spacer rows; removing 3 first would shift the row at 5
                // to 4.
                tableLayoutPanel2.RowStyles.RemoveAt(9);
                tableLayoutPanel2.RowStyles.RemoveAt(7);
                tableLayoutPanel2.RowStyles.RemoveAt(5);
                tableLayoutPanel2.RowStyles.RemoveAt(3);

                gbFeatureNum.Size = new System.Drawing.Size(424, 70);
                gbAbsentMessage.Size = new System.Drawing.Size(424, 178);
                gbForwardDND.Size = new System.Drawing.Size(424, 120);

                gBAvailContact.Size = new System.Drawing.Size(424, 137);

                panel1.Size = new System.Drawing.Size(444, 2);
                panel3.Size = new System.Drawing.Size(437, 2);
                tableLayoutPanel2.Size = new System.Drawing.Size(430, 670);
                this.ClientSize = new System.Drawing.Size(444, 705);

                gbUMGreeting.Visible = true;
            }
            else
            {
                gbUMGreeting.Visible = false;
            }

            // -2 marks a new setting: no row is read, and every control keeps or gets its default.
            if (iIndex == -2)		//New Setting.	
            {
                bIsModifier = false;
                // The designer starts this box checked, so unchecking it here fires
                // chbSaveNewFunction_CheckedChanged, which disables the name box and the 'same as
                // function list name' option. A new setting is therefore only run, not stored,
                // unless the user ticks it.
                chbSaveNewFunction.Checked = false;//default
                this.Text = CConstant.GetInstance.FL_NEWSETTING;

                // Both forward combos start on index 0. cbExternal_SelectedIndexChanged and
                // cbInternal_SelectedIndexChanged enable the number boxes for any index below 4,
                // so the boxes are disabled again right after to match the unchecked Forward/DND
                // box.
                cbExternal.SelectedIndex = 0;
                cbInternal.SelectedIndex = 0;
                tbExternal.Enabled = false;
                tbInternal.Enabled = false;
                
                // Called for -2 only to apply the server profile; the part that loads a stored row
                // is skipped for that index.
                InitAvailableContact(iIndex);

                // un-check UM number
                chbUMNum.Checked = false;
                // Index 0 is the 'none' entry that InitLanguage inserts ahead of greetings 1 to 9.
                cbUMNum.SelectedIndex = 0;
            }
            else					//Modifying an existing setting.	
            {
                bIsModifier = true;
                this.Text = CConstant.GetInstance.FLD_EDITTITLE;
                // The save box is hidden but keeps its designer default of checked.
                // SaveAndExecuteNewFunction therefore always takes the save branch with iModifier
                // not -2 and overwrites the edited row.
                chbSaveNewFunction.Visible = false;

                tbExternal.Enabled = false;
                tbInternal.Enabled = false;
                // setupFunction runs before InitAvailableContact, and both read the same row by
                // ID. bIsModifier is already true, so radio-button changes made while loading
                // don't reset the icon.
                setupFunction(iIndex);
                InitAvailableContact(iIndex);
            }
        }

        /// <summary>
        /// Applies localized texts and refills the combo lists. Item order matters: indexes 0 to 5
        /// of cbExternal and cbInternal are what setupFunction, SaveAndExecuteNewFunction and
        /// CheckAllField translate to and from forward modes, and indexes 4 and 5 are the ones with
        /// no number box.
        /// </summary>
        public override void InitLanguage()
        {
            base.InitLanguage();

            chbSaveNewFunction.Text = CConstant.GetInstance.FLD_SAVETOFUNCTIONLIST;
            chbDNDEnable.Text = CConstant.GetInstance.FLD_CHANGE;
            chbDNDSame.Text = CConstant.GetInstance.FLD_FORBOTHEXTANDINT;
            chbEnableFNum.Text = CConstant.GetInstance.FLD_ENABLE;
            gbAbsentMessage.Text = CConstant.GetInstance.FLD_ABSENTMSG;
            gbForwardDND.Text = CConstant.GetInstance.DG_KEYFWDDND;
            gbFeatureNum.Text = CConstant.GetInstance.FLD_FEATURENUMBER;
            lblNewFunctionName.Text = CConstant.GetInstance.FLD_FUNCTIONLISTNAME;
            lblFeaturenNum.Text = CConstant.GetInstance.FLD_FEATURENUMBER;
            lblDND01.Text = CConstant.GetInstance.FLD_FOREXTCALLS;
            lblDND02.Text = CConstant.GetInstance.FLD_FORINTCALLS;
            rbAbsent01.Text = CConstant.GetInstance.FLD_SAMEASFUNCLISTNAME;
            rbAbsent02.Text = CConstant.GetInstance.FLD_SETABSENTMSG;
            rbAbsent03.Text = CConstant.GetInstance.FLD_DONOTCHANGEABSENTMSG;
            rbAbsent04.Text = CConstant.GetInstance.FLD_CLEARABSENTMSG;
            gBAvailContact.Text = CConstant.GetInstance.FLD_AVAILCONTACT;
            cBPhoneOffice.Text = CConstant.GetInstance.FLD_PHONEOFFICE;
            cBPhoneMobile.Text = CConstant.GetInstance.FLD_PHONEMOBILE;
            cBPhoneHome.Text = CConstant.GetInstance.FLD_PHONEHOME;
            cBSecretary.Text = CConstant.GetInstance.FLD_SECRETARY;
            cBChat.Text = CConstant.GetInstance.FLD_CHAT;

            // Cleared first so that a second call doesn't duplicate the six entries.
            cbExternal.Items.Clear();
            cbExternal.Items.AddRange(new Object[] 
            {
                CConstant.GetInstance.FLD_ALWAYSALL, 
                CConstant.GetInstance.FLD_BUSY, 
                CConstant.GetInstance.FLD_NOANSWER, 
                CConstant.GetInstance.FLD_BUSYNOANSWER, 
                CConstant.GetInstance.FLD_DONOTDISTURB, 
                CConstant.GetInstance.FLD_OFF
            });

            cbInternal.Items.Clear();
            cbInternal.Items.AddRange(new Object[] 
            {
                CConstant.GetInstance.FLD_ALWAYSALL, 
                CConstant.GetInstance.FLD_BUSY, 
                CConstant.GetInstance.FLD_NOANSWER, 
                CConstant.GetInstance.FLD_BUSYNOANSWER, 
                CConstant.GetInstance.FLD_DONOTDISTURB, 
                CConstant.GetInstance.FLD_OFF
            });

            // Setting Text picks the item with that caption, so both combos start on index 0.
            cbExternal.Text = CConstant.GetInstance.FLD_ALWAYSALL;
            cbInternal.Text = CConstant.GetInstance.FLD_ALWAYSALL;

            btnOK.Text = CConstant.GetInstance.MBX_OK;
            btnCancel.Text = CConstant.GetInstance.MBX_CANCEL;

            // Drop-down widths follow the current control widths, replacing the designer's fixed
            // values.
            tbExternal.DropDownWidth = tbExternal.Width;
            tbInternal.DropDownWidth = tbInternal.Width;

            cbExternal.DropDownWidth = cbExternal.Width;
            cbInternal.DropDownWidth = cbInternal.Width;


            //init uMGreeting radio button
            this.chbUMNum.Text = CConstant.GetInstance.FLD_CHANGE;
            this.lblUMNum.Text = CConstant.GetInstance.FLD_UM_NUMBER;

            this.gbUMGreeting.Text = CConstant.GetInstance.FLD_UM_NUMBER;

            // cbUMNum is not cleared, unlike the forward combos. The 'none' entry is inserted at 0
            // and the greetings follow as '1:' to '9:', so SelectedIndex equals the greeting
            // number that SaveAndExecuteNewFunction stores as UM_Number and setupFunction
            // restores.
            cbUMNum.Items.Insert(0, CConstant.GetInstance.FLD_UM_NONE);

            string strItem = "1:" + CConstant.GetInstance.FL_WILLRETURNSOON;

            cbUMNum.Items.Add(strItem);
            strItem = "2:" + CConstant.GetInstance.FL_GONEHOME;
            cbUMNum.Items.Add(strItem);
            strItem = "3:" + CConstant.GetInstance.FL_GREETING3;
            cbUMNum.Items.Add(strItem);
            strItem = "4:" + CConstant.GetInstance.FL_GREETING4;
            cbUMNum.Items.Add(strItem);
            strItem = "5:" + CConstant.GetInstance.FL_GREETING5;
            cbUMNum.Items.Add(strItem);
            strItem = "6:" + CConstant.GetInstance.FL_INAMEETING;
            cbUMNum.Items.Add(strItem);
            strItem = "7:" + CConstant.GetInstance.FL_URGENT_ONLY;
            cbUMNum.Items.Add(strItem);
            strItem = "8:" + CConstant.GetInstance.FL_NOTATMYDESK;
            cbUMNum.Items.Add(strItem);
            strItem = "9:" + CConstant.GetInstance.FL_GREETING9;
            cbUMNum.Items.Add(strItem);
            cbUMNum.SelectedIndex = 0;
        }

        /// <summary>
        /// Copies the Phone_No column of the external and internal forward-history tables, in row
        /// order, into the drop-down lists of tbExternal and tbInternal; an empty table adds
        /// nothing.
        /// </summary>
        void UpdateFowardHistory()
        {			//Fowarded Number history
            int count = CDataBuffer.dtblForwardExHistory.Rows.Count;
            if (count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    tbExternal.Items.Add(CDataBuffer.dtblForwardExHistory.Rows[i]["Phone_No"].ToString());
                }
            }

            count = CDataBuffer.dtblForwardInHistory.Rows.Count;

            if (count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    tbInternal.Items.Add(CDataBuffer.dtblForwardInHistory.Rows[i]["Phone_No"].ToString());
                }
            }
        }

        /// <summary>
        /// Loads the row whose ID equals iIndex into the controls. Each assignment can fire the
        /// handlers below, so the order here matters. Any failure is logged and leaves the
        /// remaining controls at their defaults; this includes a missing ID, where Select returns
        /// an empty array and [0] throws.
        /// </summary>
        void setupFunction(int iIndex)
        {
            string strFilter = "";
            strFilter = "ID = '";
            strFilter += iIndex.ToString();
            strFilter += "'";
            DataTable dt = CDataBuffer.dtblFunctionList;

            try
            {
                DataRow drSelected = dt.Select(strFilter)[0];

                // Assigning the name fires tbPresetName_TextChanged, which checks the charset,
                // enables the 'same as name' option and mirrors the text into tbSameAsFuncname.
                tbPresetName.Text = drSelected["FN_Name"].ToString();

                if (drSelected["AM_Mode"] != System.DBNull.Value)
                {
                    // AM_Mode 0 to 3 selects the four absent-message options in order, the same
                    // numbering SaveAndExecuteNewFunction writes; any other value leaves the
                    // designer default, 'set absent message'.
                    switch ((int)drSelected["AM_Mode"])
                    {
                        case 0:
                            this.rbAbsent01.Checked = true;
                            this.tbSameAsFuncname.Text = drSelected["FN_Name"].ToString();
                            break;
                        case 1:
                            this.rbAbsent02.Checked = true;
                            this.tbNewAbsent.Text = drSelected["AM_Message"].ToString();
                            break;
                        case 2:
                            this.rbAbsent03.Checked = true;
                            break;
                        case 3:
                            this.rbAbsent04.Checked = true;
                            break;
                    }
                }

                if (drSelected["FD_Mode"] != System.DBNull.Value)
                {
                    // FD_Mode is cast directly, so a non-bool value throws into the catch below.
                    bool bMode = (bool)drSelected["FD_Mode"];
                    if (bMode == true)
                    {
                        // Checking this fires chbDNDEnable_CheckedChanged, which enables both
                        // combos, both number boxes and the 'same' box before the modes are
                        // applied.
                        this.chbDNDEnable.Checked = true;

                        //Check FD Mode
                        int i = 0;
                        //Translate FD Mode
                        switch ((CDataStrucMain.ExtFwdDNDType)(int)drSelected["External_Mode"])
                        {
                            // Stored external modes map to combo indexes: always-on 0, busy 1, no
                            // answer 2, DND 3, EXT_OFF 4, OFF 5. This is the inverse of the
                            // mapping in SaveAndExecuteNewFunction; an unlisted value leaves i at
                            // 0.
                            case CDataStrucMain.ExtFwdDNDType.EXT_BUSY:
                                i = 1;
                                break;
                            case CDataStrucMain.ExtFwdDNDType.EXT_NO_ANSWER:
                                i = 2;
                                break;
                            case CDataStrucMain.ExtFwdDNDType.EXT_DATA_ALWAYS_ON:
                                i = 0;
                                break;
                            case CDataStrucMain.ExtFwdDNDType.EXT_DND:
                                i = 3;
                                break;
                            case CDataStrucMain.ExtFwdDNDType.EXT_OFF:
                                this.tbExternal.Enabled = false;
                                i = 4;
                                break;
                            case CDataStrucMain.ExtFwdDNDType.OFF:
                                this.tbExternal.Enabled = false;
                                i = 5;
                                break;
                        }

                        // Selecting the index fires cbExternal_SelectedIndexChanged; the branch
                        // below then sets the number box state again, disabling and clearing it
                        // for indexes 4 and 5.
                        this.cbExternal.SelectedIndex = i;
                        if (i == 4 || i == 5)
                        {
                            this.tbExternal.Enabled = false;
                            this.tbExternal.Text = "";
                        }
                        else
                        {
                            this.tbExternal.Enabled = true;
                        }

                        //Translate FD Mode
                        switch ((CDataStrucMain.IntFwdDNDType)(int)drSelected["Internal_Mode"])
                        {
                            // Same translation for internal modes. i still holds the external
                            // index, so an unlisted internal value reuses it.
                            case CDataStrucMain.IntFwdDNDType.INT_BUSY:
                                i = 1;
                                break;
                            case CDataStrucMain.IntFwdDNDType.INT_NO_ANSWER:
                                i = 2;
                                break;
                            case CDataStrucMain.IntFwdDNDType.INT_DATA_ALWAYS_ON:
                                i = 0;
                                break;
                            case CDataStrucMain.IntFwdDNDType.INT_DND:
                                i = 3;
                                break;
                            case CDataStrucMain.IntFwdDNDType.INT_OFF:
                                this.tbInternal.Enabled = false;
                                i = 4;
                                break;
                            case CDataStrucMain.IntFwdDNDType.OFF:
                                this.tbInternal.Enabled = false;
                                i = 5;
                                break;
                        }

                        this.cbInternal.SelectedIndex = i;
                        if (i == 4 || i == 5)
                        {
                            this.tbInternal.Enabled = false;
                            this.tbInternal.Text = "";
                        }
                        else
                        {
                            this.tbInternal.Enabled = true;
                        }

                        // Numbers are filled after both indexes are set, so the 'same' comparison
                        // below sees final values.
                        this.tbExternal.Text = drSelected["External_Number"].ToString();
                        this.tbInternal.Text = drSelected["Internal_Number"].ToString();

                        // When the stored external and internal settings match in both index and
                        // number, the row is shown as 'same for both'. Checking the box copies
                        // external into internal via chbDNDSame_CheckedChanged and locks the
                        // internal controls.
                        if (cbExternal.SelectedIndex == cbInternal.SelectedIndex
                            && tbExternal.Text == tbInternal.Text)
                        {

                            this.chbDNDSame.Checked = true;
                            this.cbInternal.Enabled = false;
                            this.tbInternal.Enabled = false;
                        }
                    }
                }

                if (drSelected["FN_Mode"] != System.DBNull.Value)
                {
                    bool bMode = (bool)drSelected["FN_Mode"];
                    if (bMode == true)
                    {
                        // Checking fires chbEnableFNum_CheckedChanged to enable the box. The
                        // number then passes through tbFeatureNum_TextChanged, which strips
                        // everything except digits, #, * and P.
                        this.chbEnableFNum.Checked = true;
                        this.tbFeatureNum.Text = drSelected["FN_Number"].ToString();
                    }
                }

                // The stored icon is looked up by the row's Sequence, not its ID. Icon numbers are
                // image-list keys, so IndexOfKey turns them into combo positions; -1, or a key
                // missing from the list, falls back to position 0, the transparent 'no icon'
                // entry. Example: icon 5 selects the position holding key "5", wherever skipped
                // images have placed it.
                int iIconNo = AbsentMessageIcon.GetInstance.GetAbsentMsgIconNoByFunctId((int)drSelected["Sequence"]);
                int seletedIdx = 0;
                if (iIconNo != -1)
                {
                    // if select no found then select no icon
                    int idx = am_imageCombo.ImageList.Images.IndexOfKey(iIconNo.ToString());
                    if (idx != -1)
                    {
                        seletedIdx = idx;
                    }
                }
                this.am_imageCombo.SelectedIndex = seletedIdx;


                //==============
                //UM
                //==============
                if (drSelected["UM_Mode"] != System.DBNull.Value)
                {
                    // UM_Mode is parsed from its string form, so a bool column and the text 'True'
                    // or 'False' both work; anything else leaves the box unchecked.
                    bool bMode = false;
                    bool.TryParse(drSelected["UM_Mode"].ToString(), out bMode);

                    chbUMNum.Checked = bMode;

                    // UM_Number is used directly as the combo index (0 none, 1 to 9 greetings).
                    // Unparsable text gives 0, and a value above 9 or below -1 makes SelectedIndex
                    // throw into the catch below.
                    int umNum = 0;
                    int.TryParse(drSelected["UM_Number"].ToString(), out umNum);

                    this.cbUMNum.SelectedIndex = umNum;
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[FunctionPresetPopup - setupFunction] - " + ex.Message);
            }
        }

        /// <summary>
        /// Ties the name box and the 'same as function list name' option to the save box. The
        /// option is offered only when the name is non-empty. When saving is turned off, a checked
        /// 'same as name' choice moves to 'set absent message', whose CheckedChanged then enables
        /// tbNewAbsent.
        /// </summary>
        private void chbSaveNewFunction_CheckedChanged(object sender, EventArgs e)
        {
            if (chbSaveNewFunction.Checked == true)
            {
                tbPresetName.Enabled = true;
                if (tbPresetName.Text.Length > 0)
                {
                    rbAbsent01.Enabled = true;
                }
            }
            else
            {
                tbPresetName.Enabled = false;
                rbAbsent01.Enabled = false;
                if (rbAbsent01.Checked == true)
                {
                    rbAbsent02.Checked = true;
                }
            }
        }

        /// <summary>
        /// Text that the PBX charset for the current region rejects is replaced by the last valid
        /// name. That assignment re-fires this handler, which then accepts the text and continues.
        /// The rest keeps rbAbsent01 usable only with a non-empty name and shows the name in
        /// tbSameAsFuncname.
        /// </summary>
        private void tbPresetName_TextChanged(object sender, EventArgs e)
        {
            if (!FunctionPBXCharset.IsValid(tbPresetName.Text, CDataBuffer.Region_Code))
            {
                tbPresetName.Text = strNewFunctionName;
            }
            else
            {
                strNewFunctionName = tbPresetName.Text;
            }

            if (tbPresetName.Text.Length > 0)
            {
                rbAbsent01.Enabled = true;
            }
            else
            {
                rbAbsent01.Enabled = false;
                if (rbAbsent01.Checked == true)
                {
                    rbAbsent02.Checked = true;
                }
            }
            tbSameAsFuncname.Text = tbPresetName.Text;
        }

        /// <summary>
        /// Turns the whole forward section on or off. The internal controls come on only when 'same
        /// for both' is unchecked, since that box keeps them locked to the external values.
        /// </summary>
        private void chbDNDEnable_CheckedChanged(object sender, EventArgs e)
        {
            if (chbDNDEnable.Checked)
            {
                cbExternal.Enabled = true;
                tbExternal.Enabled = true;
                chbDNDSame.Enabled = true;

                if (chbDNDSame.Checked == false)
                {
                    cbInternal.Enabled = true;
                    tbInternal.Enabled = true;
                }
            }
            else
            {
                cbExternal.Enabled = false;
                tbExternal.Enabled = false;
                chbDNDSame.Enabled = false;
                cbInternal.Enabled = false;
                tbInternal.Enabled = false;
            }
        }

        /// <summary>
        /// Checking copies the external number and mode into the internal controls (setting Text
        /// picks the item with that caption) and locks them. Unchecking unlocks the mode combo, but
        /// the number box only for indexes 0 to 3, because indexes 4 and 5 take no number.
        /// </summary>
        private void chbDNDSame_CheckedChanged(object sender, EventArgs e)
        {
            if (chbDNDSame.Checked)
            {
                tbInternal.Text = tbExternal.Text;
                cbInternal.Text = cbExternal.Text;
                cbInternal.Enabled = false;
                tbInternal.Enabled = false;
            }
            else
            {
                cbInternal.Enabled = true;

                if (cbInternal.SelectedIndex < 4)
                {
                    tbInternal.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Indexes 4 and 5 are the modes without a forward number, so their number box is disabled;
        /// any other index enables it. With 'same for both' checked, the internal side follows the
        /// new external choice.
        /// </summary>
        private void cbExternal_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbExternal.SelectedIndex >= 4)
            {
                tbExternal.Enabled = false;
            }
            else
            {
                tbExternal.Enabled = true;
            }

            if (chbDNDSame.Checked)
            {
                tbInternal.Text = tbExternal.Text;
                cbInternal.Text = cbExternal.Text;
            }
        }

        /// <summary>
        /// Normalizes text that arrived by paste, then mirrors it into the internal box when 'same
        /// for both' is checked. Typed text skips the normalizing, because only PasteReceived sets
        /// bExternalPasting.
        /// </summary>
        private void tbExternal_TextChanged(object sender, EventArgs e)
        {
            string tmp = tbExternal.Text;

            //modify phone number if it is pasted text
            if (bExternalPasting)
            {
                // The flag is cleared before tbExternal.Text is reassigned below. That assignment
                // re-fires this handler, and with the flag already false the second pass goes
                // straight to the mirroring step.
                bExternalPasting = false;

                //remember the caret position
                int iCurrentCaretPosition = tbExternal.SelectionStart;

                // Worked example for the caret correction below: a paste leaves 12 characters with
                // the caret at 12, and the modified text has 9, so the caret moves to 12 - (12 -
                // 9) = 9, keeping it at the end. A longer result moves the caret right by the
                // difference, and Math.Max keeps it from going below 0.
                int iLengthBeforeModified = tmp.Length;

                // The pasted text is rewritten by the dial modifier and then cut to 32 characters,
                // the same limit as the box's MaxLength.
                string strModified = CDialModifier.GetInstance().ModifyPhoneNumber(tbExternal.Text, string.Empty, false);

                //if length greater than 32 then cut it off
                if (strModified.Length > 32)
                {
                    strModified = strModified.Remove(32);
                }

                //update textbox
                tbExternal.Text = strModified;

                //update the caret
                if (iLengthBeforeModified != tbExternal.Text.Length)
                {
                    //number of pasted char is different from the displayed char 
                    //then update the caret position
                    iCurrentCaretPosition = Math.Max(0, iCurrentCaretPosition - (iLengthBeforeModified - tbExternal.Text.Length));
                }

                //restore the caret position
                tbExternal.SelectionStart = iCurrentCaretPosition;
            }

            // Runs for typed and pasted text alike, so the locked internal side always shows the
            // external number and mode.
            if (chbDNDSame.Checked)
            {
                tbInternal.Text = tbExternal.Text;
                cbInternal.Text = cbExternal.Text;
            }
        }

        /// <summary>
        /// OK handler: nothing is saved, and the dialog stays open, until CheckAllField passes.
        /// Once it passes, the dialog closes even if saving failed, because
        /// SaveAndExecuteNewFunction logs its own exceptions instead of throwing.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (this.CheckAllField() == true)
            {
                SaveAndExecuteNewFunction();
                this.Close();
            }
        }

        /// <summary>
        /// Builds one new DataRow from the controls. Depending on the save box and iModifier, it
        /// adds the row to dtblFunctionList, copies it over the edited row, or stores it as the
        /// sequence-21 entry used for settings not kept in the list. It then links the chosen icon
        /// to the row's sequence, runs the function for new settings and refreshes the
        /// absent-message list. All steps share one try block, so an exception stops the remaining
        /// steps and is only logged.
        /// </summary>
        void SaveAndExecuteNewFunction()
        {
            try
            {
                CDebugLog.writeInfo("[FunctionPresetPopup SaveAndExecuteNewFunction] - START ");
                DataTable dt = CDataBuffer.dtblFunctionList;
                // NewRow gives a row with the table's schema without adding it; it is added or
                // copied only in the branches below.
                DataRow dr = dt.NewRow();

                //==============
                //FUNCITON LIST
                //==============
                dr["FN_Name"] = tbPresetName.Text;

                // AM_Mode 0 to 3 follows the order of the four options, the same numbering that
                // setupFunction reads back.
                if (this.rbAbsent01.Checked)
                {
                    dr["AM_Mode"] = 0;
                }
                else if (this.rbAbsent02.Checked)
                {
                    dr["AM_Mode"] = 1;
                }
                else if (this.rbAbsent03.Checked)
                {
                    dr["AM_Mode"] = 2;
                }
                else
                {
                    dr["AM_Mode"] = 3;
                }

                // tbNewAbsent is enabled only while 'set absent message' is checked (see
                // rbAbsent02_CheckedChanged). The message is therefore written only for that
                // option; otherwise the column keeps its default.
                if (this.tbNewAbsent.Enabled)
                {
                    dr["AM_Message"] = this.tbNewAbsent.Text;
                }

                dr["FD_Mode"] = this.chbDNDEnable.Checked;

                // The mode comes from the position of the combo's caption: 0 always-on, 1 busy, 2
                // no answer, 3 DND, 4 EXT_OFF, 5 OFF. If the text matches no item, IndexOf gives
                // -1, no case applies, and External_Mode keeps its default.
                switch (cbExternal.Items.IndexOf(cbExternal.Text))
                {
                    case 0:
                        dr["External_Mode"] = CDataStrucMain.ExtFwdDNDType.EXT_DATA_ALWAYS_ON;
                        break;
                    case 1:
                        dr["External_Mode"] = CDataStrucMain.ExtFwdDNDType.EXT_BUSY;
                        break;
                    case 2:
                        dr["External_Mode"] = CDataStrucMain.ExtFwdDNDType.EXT_NO_ANSWER;
                        break;
                    case 3:
                        dr["External_Mode"] = CDataStrucMain.ExtFwdDNDType.EXT_DND;
                        break;
                    case 4:
                        dr["External_Mode"] = CDataStrucMain.ExtFwdDNDType.EXT_OFF;
                        break;
                    case 5:
                        dr["External_Mode"] = CDataStrucMain.ExtFwdDNDType.OFF;
                        break;
                }

                // The number is written for every mode; CheckAllField requires it only for indexes
                // 0 to 3.
                dr["External_Number"] = tbExternal.Text;

                // Same index-to-mode translation, for internal calls.
                switch (cbInternal.Items.IndexOf(cbInternal.Text))
                {
                    case 0:
                        dr["Internal_Mode"] = CDataStrucMain.IntFwdDNDType.INT_DATA_ALWAYS_ON;
                        break;
                    case 1:
                        dr["Internal_Mode"] = CDataStrucMain.IntFwdDNDType.INT_BUSY;
                        break;
                    case 2:
                        dr["Internal_Mode"] = CDataStrucMain.IntFwdDNDType.INT_NO_ANSWER;
                        break;
                    case 3:
                        dr["Internal_Mode"] = CDataStrucMain.IntFwdDNDType.INT_DND;
                        break;
                    case 4:
                        dr["Internal_Mode"] = CDataStrucMain.IntFwdDNDType.INT_OFF;
                        break;
                    case 5:
                        dr["Internal_Mode"] = CDataStrucMain.IntFwdDNDType.OFF;
                        break;
                }

                dr["Internal_Number"] = tbInternal.Text;

                dr["FN_Mode"] = this.chbEnableFNum.Checked;
                dr["FN_Number"] = tbFeatureNum.Text;

                //==================
                //UM GREETING NUMBER
                //==================
                dr["UM_Mode"] = this.chbUMNum.Checked;
                // SelectedIndex is the greeting number because of the item order that InitLanguage
                // builds (0 none, 1 to 9).
                dr["UM_Number"] = this.cbUMNum.SelectedIndex;

                //find the highest sequence in use
                int seq = 0;
                // The next sequence is one above the highest in use, ignoring empty values and 21,
                // which the unsaved path below reserves. Example: sequences 1, 2, 5 and 21 give
                // seq 6; an empty table gives 1.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["Sequence"] != System.DBNull.Value
                        && (int)dt.Rows[i]["Sequence"] != 21)
                    {
                        int tmp = (int)dt.Rows[i]["Sequence"];
                        if (tmp > seq)
                            seq = tmp;
                    }
                }
                seq++;

                // The available-contact flags are written only in server mode; otherwise the
                // ChkBox columns keep their defaults, which the log lines below then print.
                if (CDataBuffer.boIsServerMode)
                {

                    CDebugLog.writeInfo("[FunctionPresetPopup SaveAndExecuteNewFunction] - Server Mode ");
                    // available contact
                    if (this.cBPhoneOffice.Checked)
                    {
                        dr["ChkBox_P_Office"] = true;
                    }
                    else
                    {
                        dr["ChkBox_P_Office"] = false;
                    }

                    if (this.cBPhoneMobile.Checked)
                    {
                        dr["ChkBox_P_Mobile"] = true;
                    }
                    else
                    {
                        dr["ChkBox_P_Mobile"] = false;
                    }

                    if (this.cBPhoneHome.Checked)
                    {
                        dr["ChkBox_P_Home"] = true;
                    }
                    else
                    {
                        dr["ChkBox_P_Home"] = false;
                    }

                    if (this.cBSecretary.Checked)
                    {
                        dr["ChkBox_P_Sctry"] = true;
                    }
                    else
                    {
                        dr["ChkBox_P_Sctry"] = false;
                    }

                    if (this.cBChat.Checked)
                    {
                        dr["ChkBox_P_Chat"] = true;
                    }
                    else
                    {
                        dr["ChkBox_P_Chat"] = false;
                    }
                }

                int iSeqNo = -1;
                bool bIsModifyExecute = false;

                // Save branch: taken for edits, where the hidden box stays checked, and for new
                // settings the user chose to keep.
                if (this.chbSaveNewFunction.Checked)
                {

                    //add to functin list
                    if (iModifier == -2)
                    {
                        //set sequence
                        if (CDataBuffer.boIsServerMode)
                        {
                            // Sequence is set only in server mode; outside it, this method adds
                            // the row without giving it a sequence.
                            dr["Sequence"] = seq;
                        }

                        //add rec to fl
                        dt.Rows.Add(dr);

                        // save to server
                        if (CDataBuffer.boIsServerMode)
                        {
                            // The server receives a copy of the whole list, taken after the new
                            // row was added.
                            CMain.SaveFunctionListToServer(CDataBuffer.dtblFunctionList.Copy(), false);
                        }
                        
                        // Passes -1 for the newly added row, where the edit paths pass the row's
                        // ID.
                        CWrapManager.FunctionList(dt, -1);
                                                
                        //update function name to server
                        if (CDataBuffer.boIsServerMode)
                        {
                            // dr["Sequence"] holds seq here, because this call runs only in server
                            // mode, where Sequence was set above.
                            CClientEngineClientIF.SetCAServerFunctionName(
                                CDataBuffer.strExt,
                                dr["FN_Name"].ToString(),
                                (int)dr["Sequence"]);
                        }
                        
                        iSeqNo = seq;

                    }//modify function list
                    else
                    {

                        // search and get the record that need to modify
                        string strFilter = "ID = '";
                        strFilter += iModifier.ToString();
                        strFilter += "'";
                        // Select()[0] throws when no row has this ID, which ends the whole save in
                        // the catch.
                        DataRow drSelected = dt.Select(strFilter)[0];

                        int index = dt.Rows.IndexOf(drSelected);

                        // assign active to record
                        bool bActive = false;
                        // The edited row keeps its Active flag, with an empty value counting as
                        // false, since the new row has no value of its own for it.
                        if (drSelected["Active"] != System.DBNull.Value)
                        {
                            bActive = (bool)drSelected["Active"];
                        }
                        dr["Active"] = bActive;

                        // for each column in records replace with new value
                        for (int i = 3; i < dt.Columns.Count - 1; i++)
                        {
                            // Columns from index 3 up to, but not including, the last one are
                            // copied from the new row; the first three columns and the last column
                            // of the existing row keep their values. Example: with 20 columns,
                            // indexes 3 to 18 are copied.
                            dt.Rows[index][i] = dr[i];
                        }

                        // get old function name
                        String fnNameOld = dt.Rows[index]["FN_Name"].ToString();
                        // get new function name
                        String fnNameNew = dr["FN_Name"].ToString();

                        // FN_Name is assigned explicitly, so the name is updated whether or not
                        // its column falls in the copied range.
                        dt.Rows[index]["FN_Name"] = dr["FN_Name"];

                        // The edited row keeps its original sequence, which is used below for the
                        // icon link.
                        iSeqNo = (int)dt.Rows[index]["Sequence"];

                        // save the modified list

                        CWrapManager.FunctionList(dt, iModifier);

                        // update Exchange keyword function                        
                        if (!fnNameOld.Equals(fnNameNew)
                            && CDataBuffer.boIsServerMode
                            && CDataBuffer.CurrentCAMode != CEnum.CAMode.CA_CLASSIC)
                        {

                            // Runs only when the name changed, in server mode, outside the classic
                            // CA mode; the Exchange keyword entry for this sequence is then
                            // renamed and flagged for saving to the server.
                            MsExchangeKeywordFunctionList.bSaveExchangeToServer = true;
                            MsExchangeKeywordFunctionList.GetInstance().updateFunctionName(iSeqNo, fnNameNew);
                        }

                        // update server
                        if (CDataBuffer.boIsServerMode)
                        {
                            // Here the live table is sent, with true for the edit case, where the
                            // new-row paths pass false.
                            CMain.SaveFunctionListToServer(dt, true);
                        }
                        bIsModifyExecute = true;
                        drSelected = null;

                    }

                }                    
                else
                {
                    // if function 21 exist, modify it else create new one
                    seq = 21;
                    // Unsaved path: the setting always goes in sequence 21 and takes the absent
                    // message as its name. FN_Name is therefore whatever AM_Message holds, which
                    // is the column default when another absent option was chosen.
                    dr["Sequence"] = 21;
                    dr["FN_Name"] = dr["AM_Message"];

                    if (CDataBuffer.boIsServerMode)
                    {
                        if (dt != null)
                        {
                            // Server mode builds a separate copy of the list, holding every row
                            // except an existing sequence-21 row, plus the new row, and sends only
                            // that copy; dt itself gains no row in this branch.
                            DataTable dtblEdited = dt.Clone();

                            int recordIndex = 0;
                            foreach (DataRow dataRow in dt.Rows)
                            {                                
                                // The cast throws on an empty Sequence, which ends the save in the
                                // catch.
                                int funcSequence = (int)dataRow["Sequence"];

                                if (funcSequence != 21)
                                {
                                    dtblEdited.ImportRow(dataRow);
                                    recordIndex++;
                                }
                            }


                            int dtblEditedNewMaxId = 0;

                            if (dt.Rows.Count > 0)
                            {
                                // The new row's ID is one above the ID of the table's last row.
                                // Example: a last row with ID 7 gives ID 8; an empty table gives
                                // 1.
                                dtblEditedNewMaxId = (int)dt.Rows[dt.Rows.Count - 1]["ID"];
                            }

                            dr["ID"] = dtblEditedNewMaxId + 1;

                            // add rows
                            DataRow drblEditedRow = dtblEdited.NewRow();
                            // ItemArray copies the values column by column; this works because
                            // dtblEdited is a Clone of dt with the same columns.
                            drblEditedRow.ItemArray = dr.ItemArray;

                            dtblEdited.Rows.Add(drblEditedRow);
                            

                            CMain.SaveFunctionListToServer(dtblEdited, false);
                            //update function name to server
                            CClientEngineClientIF.SetCAServerFunctionName(
                                CDataBuffer.strExt,
                                dr["FN_Name"].ToString(),
                                (int)dr["Sequence"]);
                            
                            drblEditedRow = null;
                        }

                        iSeqNo = (int)dr["Sequence"];
                    }
                    else
                    {
                        // Non-server: an existing sequence-21 row is reused and overwritten column
                        // by column as in the edit branch; otherwise the new row is added.
                        string strFilter = "Sequence = ";
                        strFilter += 21;
                        strFilter += "";

                        DataRow[] drsList = dt.Select(strFilter);
                        if (drsList != null && drsList.Length > 0)
                        {
                            int index = dt.Rows.IndexOf(dt.Select(strFilter)[0]);

                            for (int i = 3; i < dt.Columns.Count - 1; i++)
                            {
                                dt.Rows[index][i] = dr[i];
                            }

                            // After the name is copied, iModifier switches to the reused row's ID,
                            // which is then passed to CWrapManager.FunctionList as for an edit.
                            dt.Rows[index]["FN_Name"] = dr["FN_Name"];

                            // update database
                            iModifier = (int)dt.Rows[index]["ID"];
                            // save the modified list
                            CWrapManager.FunctionList(dt, iModifier);

                            iSeqNo = (int)dt.Rows[index]["Sequence"];
                        }
                        else
                        {
                            // add new record
                            dt.Rows.Add(dr);

                            CWrapManager.FunctionList(dt, -1);
                            // The sequence is read from the table's last row, where Rows.Add
                            // placed the new row.
                            iSeqNo = (int)CDataBuffer.dtblFunctionList.Rows[CDataBuffer.dtblFunctionList.Rows.Count - 1]["Sequence"];
                        }
                    }

                    // Both sequence-21 paths count as modify-execute, so the active icon is
                    // refreshed below.
                    bIsModifyExecute = true;
                }

                //update function icon to be used
                string absentMsgName = this.tbNewAbsent.Text;

                // The name linked with the icon is the function name for 'same as name', the
                // current absent message for 'do not change', and tbNewAbsent's text for the other
                // two options.
                if (this.rbAbsent01.Checked)
                {
                    absentMsgName = this.tbPresetName.Text;
                }
                else if (this.rbAbsent03.Checked)
                {
                    absentMsgName = AbsentMessageIcon.currAbsentMsg;
                }

                // Image-list keys are icon numbers as text ("-1" for no icon), so the selected
                // position is turned back into its icon number. A SelectedIndex of -1 would throw
                // here and end the save.
                int selectedAbsentMsgIconNo = int.Parse(
                    am_imageCombo.ImageList.Images.Keys[am_imageCombo.SelectedIndex].ToString());

                AbsentMessageIcon.GetInstance.SaveAbsentMsgIconLink(iSeqNo,
                                selectedAbsentMsgIconNo, absentMsgName);

                CDebugLog.writeInfo("[FunctionPresetPopup SaveAndExecuteNewFunction] - selIconNo : " 
                    + selectedAbsentMsgIconNo.ToString());

                // For every option except 'do not change absent message', the current function
                // name and icon become the ones just saved.
                if ((int)dr["AM_Mode"] != (int)AbsentMsgMode.AMM_NO_CHANGE)
                {
                    AbsentMessageIcon.currFunctName = dr["FN_Name"].ToString();
                    AbsentMessageIcon.currIcon = selectedAbsentMsgIconNo;
                }

                if (bIsModifyExecute)
                {
                    //update active icon
                    AbsentMessageIcon.GetInstance.UpdateActiveAbsentMsgIcon();
                }

                // Only new settings are executed; an edited row is stored but not run. Unsaved
                // server-mode settings get ID -1. Sequence is reset to seq, which is 21 for an
                // unsaved setting and the next free number for a new listed one.
                if (!bIsModifier)
                {
                    // if save to function list off
                    if (!this.chbSaveNewFunction.Checked
                        && CDataBuffer.boIsServerMode)
                    {
                        dr["ID"] = -1;
                    }

                    dr["Sequence"] = seq;
                    FunctionExecution.ExecuteFunctionList(dr);
                }

                List<string> additinoalAbsentMsg = new List<string>();

                // The absent message name is added only when non-empty, followed by the function
                // name, so for 'same as name' the list passed on holds the same text twice.
                if (!string.IsNullOrEmpty(absentMsgName))
                {
                    additinoalAbsentMsg.Add(absentMsgName);
                }

                additinoalAbsentMsg.Add(dr["FN_Name"].ToString());
                // update absent message list
                AbsentMessageIcon.GetInstance.UpdateFunctionList(additinoalAbsentMsg, false);

                // Flags FunctionPresetManager that the function list changed.
                FunctionPresetManager.boIsUpdateFunctionList = true; 

                LoggerIF.CDebugLog.writeInfo("[FunctionPresetPopup SaveAndExecuteNewFunction] - absentMsgName : "
                    + absentMsgName.ToString());

                LoggerIF.CDebugLog.writeInfo("[FunctionPresetPopup SaveAndExecuteNewFunction] - FN_Name : "
                    + dr["FN_Name"].ToString());

                LoggerIF.CDebugLog.writeInfo("[FunctionPresetPopup SaveAndExecuteNewFunction] - SEQUENCE : "
                    + dr["Sequence"].ToString());

                LoggerIF.CDebugLog.writeInfo("[FunctionPresetPopup SaveAndExecuteNewFunction] - ACTIVE : "
                    + dr["Active"].ToString());

                LoggerIF.CDebugLog.writeInfo("[FunctionPresetPopup SaveAndExecuteNewFunction] - AM_Mode : "
                    + dr["AM_Mode"].ToString());

                LoggerIF.CDebugLog.writeInfo("[FunctionPresetPopup SaveAndExecuteNewFunction] - AM_Message : "
                    + dr["AM_Message"].ToString());

                LoggerIF.CDebugLog.writeInfo("[FunctionPresetPopup SaveAndExecuteNewFunction] - FD_Mode : "
                    + dr["FD_Mode"].ToString());

                LoggerIF.CDebugLog.writeInfo("[FunctionPresetPopup SaveAndExecuteNewFunction] - External_Mode : "
                    + dr["External_Mode"].ToString());

                LoggerIF.CDebugLog.writeInfo("[FunctionPresetPopup SaveAndExecuteNewFunction] - External_Number : "
                    + dr["External_Number"].ToString());

                LoggerIF.CDebugLog.writeInfo("[FunctionPresetPopup SaveAndExecuteNewFunction] - Internal_Mode : "
                    + dr["Internal_Mode"].ToString());

                LoggerIF.CDebugLog.writeInfo("[FunctionPresetPopup SaveAndExecuteNewFunction] - Internal_Number : "
                    + dr["Internal_Number"].ToString());

                LoggerIF.CDebugLog.writeInfo("[FunctionPresetPopup SaveAndExecuteNewFunction] - FN_Mode : "
                    + dr["FN_Mode"].ToString());

                LoggerIF.CDebugLog.writeInfo("[FunctionPresetPopup SaveAndExecuteNewFunction] - FN_Number : "
                    + dr["FN_Number"].ToString());

                LoggerIF.CDebugLog.writeInfo("[FunctionPresetPopup SaveAndExecuteNewFunction] - BPHONE_OFFICE : "
                    + dr["ChkBox_P_Office"].ToString());

                LoggerIF.CDebugLog.writeInfo("[FunctionPresetPopup SaveAndExecuteNewFunction] - BPHONE_MOBILE : "
                    + dr["ChkBox_P_Mobile"].ToString());

                LoggerIF.CDebugLog.writeInfo("[FunctionPresetPopup SaveAndExecuteNewFunction] - BPHONE_HOME : "
                    + dr["ChkBox_P_Home"].ToString());

                LoggerIF.CDebugLog.writeInfo("[FunctionPresetPopup SaveAndExecuteNewFunction] - BPHONE_SECRETARY : "
                    + dr["ChkBox_P_Sctry"].ToString());

                LoggerIF.CDebugLog.writeInfo("[FunctionPresetPopup SaveAndExecuteNewFunction] - BPHONE_CHAT : "
                    + dr["ChkBox_P_Chat"].ToString());

                LoggerIF.CDebugLog.writeInfo("[FunctionPresetPopup SaveAndExecuteNewFunction] - UM_Mode : "
                    + dr["UM_Mode"].ToString());

                LoggerIF.CDebugLog.writeInfo("[FunctionPresetPopup SaveAndExecuteNewFunction] - UM_Number : "
                    + dr["UM_Number"].ToString());

                LoggerIF.CDebugLog.writeInfo("[FunctionPresetPopup SaveAndExecuteNewFunction] - END ");

                dr = null;

            }
            catch (Exception exe)
            {
                LoggerIF.CErrorLog.writeError("[FunctionPresetPopup SaveAndExecuteNewFunction] - " + exe.Message);
            }

        }

        /// <summary>
        /// Checks the fields in a fixed order and stops at the first problem: it shows a message,
        /// focuses the offending box and returns false. It requires a name when saving, a message
        /// for 'set absent message', forward numbers for modes 0 to 3 while Forward/DND is on, and
        /// a feature number when that box is enabled.
        /// </summary>
        bool CheckAllField()
        {
            if (chbSaveNewFunction.Checked && tbPresetName.Text == "")
            {
                CMessageBox.GetInstances().showMsg(
                    CConstant.GetInstance.AMO_ERR_FUNCTION_NAME_NOT_ENTER,
                    CMessageBox.buttontype.OK,
                    CConstant.GetInstance.CA_APPNAME,
                    CMessageBox.iconType.Information);

                tbPresetName.Focus();
                return false;
            }

            if (rbAbsent02.Checked == true && tbNewAbsent.Text == "")
            {

                CMessageBox.GetInstances().showMsg(
                    CConstant.GetInstance.AMO_ERR_ABSENT_MESSAGE_NOT_ENTER,
                    CMessageBox.buttontype.OK,
                    CConstant.GetInstance.CA_APPNAME,
                    CMessageBox.iconType.Information);

                tbNewAbsent.Focus();
                return false;
            }

            if (chbDNDEnable.Checked == true)
            {
                // Indexes 0 to 3 need a number; indexes 4 and 5, and a caption not in the list
                // (-1), don't.
                switch (cbExternal.Items.IndexOf(cbExternal.Text))
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                        if (tbExternal.Text == "")
                        {
                            CMessageBox.GetInstances().showMsg(
                                CConstant.GetInstance.AMO_ERR_PHONE_NOT_ENTER,
                                CMessageBox.buttontype.OK,
                                CConstant.GetInstance.CA_APPNAME,
                                CMessageBox.iconType.Information);

                            tbExternal.Focus();
                            return false;
                        }
                        break;
                    default:
                        break;
                }

                switch (cbInternal.Items.IndexOf(cbInternal.Text))
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                        if (tbInternal.Text == "")
                        {
                            CMessageBox.GetInstances().showMsg(
                                CConstant.GetInstance.AMO_ERR_PHONE_NOT_ENTER,
                                CMessageBox.buttontype.OK,
                                CConstant.GetInstance.CA_APPNAME,
                                CMessageBox.iconType.Information);

                            tbInternal.Focus();
                            return false;
                        }
                        break;
                    default:
                        break;
                }
            }


            //check DTMF number and show warning message (send my number)
            if ((tbExternal.Text == CDataBuffer.strExt
                && cbExternal.SelectedIndex < 4)
                ||
                (tbInternal.Text == CDataBuffer.strExt
                && cbInternal.SelectedIndex < 4))
            {
                // The check against the user's own extension runs outside the Forward/DND test, so
                // it uses the combo indexes and texts even when forwarding is off. When both
                // numbers match the extension, focus goes to the external box.
                CMessageBox.GetInstances().showMsg(
                        CConstant.GetInstance.MBX_INVALIDPHONENUM,
                        CMessageBox.buttontype.OK,
                        CConstant.GetInstance.CA_APPNAME,
                        CMessageBox.iconType.Information);

                if (tbExternal.Text == CDataBuffer.strExt)
                {
                    tbExternal.Focus();
                }
                else if (tbInternal.Text == CDataBuffer.strExt)
                {
                    tbInternal.Focus();
                }

                return false;
            }



            if (chbEnableFNum.Checked == true && tbFeatureNum.Text == "")
            {
                CMessageBox.GetInstances().showMsg(
                    CConstant.GetInstance.AMO_ERR_FEATURE_NUM_NOT_ENTER,
                    CMessageBox.buttontype.OK,
                    CConstant.GetInstance.CA_APPNAME,
                    CMessageBox.iconType.Information);

                tbFeatureNum.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Cancel only closes the dialog; nothing from it is written.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The feature number box is editable only while its Enable box is checked.
        /// </summary>
        private void chbEnableFNum_CheckedChanged(object sender, EventArgs e)
        {
            if (chbEnableFNum.Checked)
            {
                this.tbFeatureNum.Enabled = true;
            }
            else
            {
                this.tbFeatureNum.Enabled = false;
            }
        }

        /// <summary>
        /// Same rule as for the external combo, except that with 'same for both' checked the
        /// internal number box stays locked.
        /// </summary>
        private void cbInternal_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbInternal.SelectedIndex >= 4)
            {
                this.tbInternal.Enabled = false;
            }
            else
            {
                this.tbInternal.Enabled = true;
            }

            if (chbDNDSame.Checked)
            {
                tbInternal.Enabled = false;
            }
        }

        /// <summary>
        /// Runs once the dialog is visible. The count leaves out the sequence-21 row, which isn't a
        /// list entry. When the list has reached FL_Full and a new setting is being created
        /// (iModifier below 0), saving is turned off and locked, so the setting can only be run.
        /// Example: 11 rows including a sequence-21 row count as 10.
        /// </summary>
        private void FunctionPresetPopup_Shown(object sender, EventArgs e)
        {
            int count = CDataBuffer.dtblFunctionList.Rows.Count;
            if (CWrapManager.IsFunctSeq21Exist(CDataBuffer.dtblFunctionList))
            {
                count--;
            }

            if (count >= (int)FunctionListStatus.FL_Full && iModifier < 0)
            {
                CMessageBox.GetInstances().showMsg(
                    CConstant.GetInstance.FLD_ERR_FUNCTIONLISTFULL,
                    CMessageBox.buttontype.OK,
                    CConstant.GetInstance.CA_APPNAME,
                    CMessageBox.iconType.Warning);

                // Unchecking fires chbSaveNewFunction_CheckedChanged, which moves a checked 'same
                // as name' choice to 'set absent message'.
                this.chbSaveNewFunction.Checked = false;
                this.chbSaveNewFunction.Enabled = false;
                this.tbPresetName.Enabled = false;
                this.lblNewFunctionName.Enabled = false;
            }
        }

        /// <summary>
        /// Fires when a history entry is picked from tbExternal's list; with 'same for both'
        /// checked, the internal number and mode follow.
        /// </summary>
        private void tbExternal_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.chbDNDSame.Checked)
            {
                this.tbInternal.Text = this.tbExternal.Text;
                this.cbInternal.SelectedIndex = this.cbExternal.SelectedIndex;
            }
        }

        /// <summary>
        /// Key filter for forward numbers, also used by tbInternal through its KeyPress wiring. A
        /// single character passes if it is P, a digit, # or *. A control character can never equal
        /// 'V', 'C' or 'X', so each IsControl clause lets every control character through, and
        /// backspace and Ctrl+C, V and X work. Anything else, including lower-case p, is swallowed.
        /// </summary>
        private void tbExternal_KeyPress(object sender, KeyPressEventArgs e)
        {
            //ignore alphabet
            string pattern = "^[P0-9#*]*$";

            if (Regex.IsMatch(e.KeyChar.ToString(), pattern)
               || e.KeyChar == '\b'
               || Char.IsControl(e.KeyChar) && e.KeyChar != 'V'
               || Char.IsControl(e.KeyChar) && e.KeyChar != 'C'
               || Char.IsControl(e.KeyChar) && e.KeyChar != 'X')
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// tbNewAbsent is editable only for 'set absent message'; SaveAndExecuteNewFunction reads
        /// that Enabled state to decide whether to store AM_Message.
        /// </summary>
        private void rbAbsent02_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbAbsent02.Checked)
            {
                this.tbNewAbsent.Enabled = true;
            }
            else
            {
                this.tbNewAbsent.Enabled = false;
            }
        }

        /// <summary>
        /// Same revert-to-last-valid scheme as tbPresetName_TextChanged, catching invalid text that
        /// reaches the box by paste. The restore re-fires this handler, which then accepts the
        /// text.
        /// </summary>
        private void tbNewAbsent_TextChanged(object sender, EventArgs e)
        {
            if (!FunctionPBXCharset.IsValid(tbNewAbsent.Text, CDataBuffer.Region_Code))
            {
                this.tbNewAbsent.Text = this.strNewAbsent;
            }
            else
            {
                this.strNewAbsent = this.tbNewAbsent.Text;
            }
        }

        /// <summary>
        /// Same filter as tbExternal_KeyPress; tbFeatureNum_TextChanged also strips pasted text
        /// afterwards.
        /// </summary>
        private void tbFeatureNum_KeyPress(object sender, KeyPressEventArgs e)
        {
            //ignore alphabet
            string pattern = "^[P0-9#*]*$";

            if (Regex.IsMatch(e.KeyChar.ToString(), pattern)
               || e.KeyChar == '\b'
               || Char.IsControl(e.KeyChar) && e.KeyChar != 'V'
               || Char.IsControl(e.KeyChar) && e.KeyChar != 'C'
               || Char.IsControl(e.KeyChar) && e.KeyChar != 'X')
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Key filter used by both tbNewAbsent and tbPresetName. Control characters always pass,
        /// for the same reason as in tbExternal_KeyPress. Any other character is blocked only if
        /// the region's PBX charset rejects it; otherwise Handled stays false.
        /// </summary>
        private void tbNewAbsent_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\b'
               || Char.IsControl(e.KeyChar) && e.KeyChar != 'V'
               || Char.IsControl(e.KeyChar) && e.KeyChar != 'C'
               || Char.IsControl(e.KeyChar) && e.KeyChar != 'X')
            {
                e.Handled = false;
            }
            else
            {
                if (!FunctionPBXCharset.IsValid(e.KeyChar, CDataBuffer.Region_Code))
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Marks the next TextChanged of tbExternal as coming from a paste.
        /// </summary>
        private void tbExternal_PasteReceived(object sender, EventArgs e)
        {
            bExternalPasting = true;
        }

        /// <summary>
        /// Same paste normalization and caret correction as tbExternal_TextChanged, with the flag
        /// cleared before Text is reassigned so the re-fired event does nothing more. There is no
        /// mirroring step, because only the internal side follows the external one.
        /// </summary>
        private void tbInternal_TextChanged(object sender, EventArgs e)
        {
            string tmp = tbInternal.Text;

            //modify phone number if it is pasted text
            if (this.bInternalPasting)
            {
                this.bInternalPasting = false;

                //remember the caret position
                int iCurrentCaretPosition = tbInternal.SelectionStart;

                int iLengthBeforeModified = tmp.Length;

                string strModified = CDialModifier.GetInstance().ModifyPhoneNumber(tbInternal.Text, string.Empty, false);

                //if length greater than 32 then cut it off
                if (strModified.Length > 32)
                {
                    strModified = strModified.Remove(32);
                }

                //update textbox
                tbInternal.Text = strModified;

                //update the caret
                if (iLengthBeforeModified != tbInternal.Text.Length)
                {
                    //number of pasted char is different from the displayed char 
                    //then update the caret position
                    iCurrentCaretPosition = Math.Max(0, iCurrentCaretPosition - (iLengthBeforeModified - tbInternal.Text.Length));
                }

                //restore the caret position
                tbInternal.SelectionStart = iCurrentCaretPosition;
            }
        }

        private void tbInternal_PasteReceived(object sender, EventArgs e)
        {
            bInternalPasting = true;
        }

        /// <summary>
        /// Removes every character other than digits, #, * and P, so pasted text ends up like typed
        /// text. Example: '12a#x' becomes '12#'; the reassignment fires this handler again, which
        /// finds nothing to remove.
        /// </summary>
        private void tbFeatureNum_TextChanged(object sender, EventArgs e)
        {
            //regular expresion: characters other than digits, # , * and P are removed.
            string pattern = "[^0-9#*P]";
            tbFeatureNum.Text = Regex.Replace(tbFeatureNum.Text, pattern, "");
        }

        /// <summary>
        /// Escape closes the dialog without saving, the same as Cancel.
        /// </summary>
        private void FunctionPresetPopup_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Escape)
            {
                e.Handled = true;
                this.Close();
            }
        }

        /// <summary>
        /// Sets up the available-contact check boxes. In server mode, each phone box is unchecked
        /// and disabled when the user profile has no such number; otherwise its label shows the
        /// number. For an existing row the stored flags are then applied, but only to boxes left
        /// enabled. Outside server mode all five boxes are unchecked and disabled, and the group
        /// title changes.
        /// </summary>
        private void InitAvailableContact(int iIndex)
        {
            try
            {
                if (CDataBuffer.boIsServerMode)
                {
                    CDataStrucServerInfor.GetCAServerUserProfile cAUserProfile = CDataBuffer.g_CaServerUserProfile;

                    if (String.IsNullOrEmpty(cAUserProfile.phoneOffice))
                    {
                        this.cBPhoneOffice.Checked = false;
                        this.cBPhoneOffice.Enabled = false;
                    }
                    else
                    {
                        this.lblPhoneOffice.Text = cAUserProfile.phoneOffice;
                    }

                    if (String.IsNullOrEmpty(cAUserProfile.phoneHome))
                    {
                        this.cBPhoneHome.Checked = false;
                        this.cBPhoneHome.Enabled = false;
                    }
                    else
                    {
                        lblPhoneHome.Text = cAUserProfile.phoneHome;
                    }

                    if (String.IsNullOrEmpty(cAUserProfile.phoneMobile))
                    {
                        cBPhoneMobile.Checked = false;
                        cBPhoneMobile.Enabled = false;
                    }
                    else
                    {
                        lblPhoneMobile.Text = cAUserProfile.phoneMobile;
                    }

                    if (String.IsNullOrEmpty(cAUserProfile.phoneSecretary))
                    {
                        cBSecretary.Checked = false;
                        cBSecretary.Enabled = false;
                    }
                    else
                    {
                        lblSecretary.Text = cAUserProfile.phoneSecretary;
                    }

                    // setting if not new setting
                    if (iIndex != -2)
                    {
                        string strFilter = "";
                        strFilter = "ID = '";
                        strFilter += iIndex.ToString();
                        strFilter += "'";

                        DataRow[] drs = CDataBuffer.dtblFunctionList.Select(strFilter);
                        // Unlike setupFunction, a missing ID is handled by checking Length rather
                        // than by catching an exception.
                        if (drs.Length > 0)
                        {
                            DataRow drSelected = drs[0];

                            // The name is set again here, firing tbPresetName_TextChanged with the
                            // same value.
                            this.tbPresetName.Text = drSelected["FN_Name"].ToString();

                            // phone office
                            if (this.cBPhoneOffice.Enabled
                                && drSelected["ChkBox_P_Office"] != System.DBNull.Value
                                && (bool)drSelected["ChkBox_P_Office"])
                            {
                                cBPhoneOffice.Checked = true;
                            }
                            else
                            {
                                cBPhoneOffice.Checked = false;
                            }

                            // phone mobile
                            if (this.cBPhoneMobile.Enabled
                                && drSelected["ChkBox_P_Mobile"] != System.DBNull.Value
                                && (bool)drSelected["ChkBox_P_Mobile"])
                            {
                                cBPhoneMobile.Checked = true;
                            }
                            else
                            {
                                cBPhoneMobile.Checked = false;
                            }

                            // phone home
                            if (this.cBPhoneHome.Enabled
                                && drSelected["ChkBox_P_Home"] != System.DBNull.Value
                                && (bool)drSelected["ChkBox_P_Home"])
                            {
                                cBPhoneHome.Checked = true;
                            }
                            else
                            {
                                cBPhoneHome.Checked = false;
                            }

                            // phone secretary
                            if (this.cBSecretary.Enabled
                                && drSelected["ChkBox_P_Sctry"] != System.DBNull.Value
                                && (bool)drSelected["ChkBox_P_Sctry"])
                            {
                                cBSecretary.Checked = true;
                            }
                            else
                            {
                                cBSecretary.Checked = false;
                            }

                            // chat
                            if (drSelected["ChkBox_P_Chat"] != System.DBNull.Value
                                && (bool)drSelected["ChkBox_P_Chat"])
                            {
                                cBChat.Checked = true;
                            }
                            else
                            {
                                cBChat.Checked = false;
                            }
                        }
                    }
                }
                else
                {
                    this.cBPhoneOffice.Checked = false;
                    this.cBPhoneHome.Checked = false;
                    this.cBPhoneMobile.Checked = false;
                    this.cBSecretary.Checked = false;
                    this.cBChat.Checked = false;

                    this.cBPhoneOffice.Enabled = false;
                    this.cBPhoneHome.Enabled = false;
                    this.cBPhoneMobile.Enabled = false;
                    this.cBSecretary.Enabled = false;
                    this.cBChat.Enabled = false;

                    this.gBAvailContact.Text = CConstant.GetInstance.FLD_AVAILCONTACTPBX;

                }
            }
            catch (Exception exc)
            {
                LoggerIF.CErrorLog.writeError("[FunctionPresetPopup] - " + exc.Message);
            }
        }

        /// <summary>
        /// Fills the icon image list and combo. Position 0 always holds the transparent 'no icon'
        /// image under key "-1". Each icon i that has an image is then stored under key i + 1,
        /// skipping i == 20, so key "21" never exists. Since missing images are skipped, positions
        /// and icon numbers can differ: if icons[2] has no image, key "4" sits at position 3.
        /// Lookups therefore always go through IndexOfKey.
        /// </summary>
        public void InitAbsentMsgIcon(int iIndex)
        {
            // get all absent msg icon
            AbsentMsgIconData[] icons = AbsentMessageIcon.GetInstance.GetAllAbsentMsgIcon();

            // first item is no icon
            am_imageList.Images.Add("-1", Resources.transparent);

            // add all item
            for (int i = 0; i < icons.Length; i++)
            {
                //skip missing images and the icon at index 20
                if (icons[i].Image != null && i != 20)
                {
                    int realIconNo = i + 1;
                    string key = realIconNo.ToString();

                    am_imageList.Images.Add(key, icons[i].Image);
                }
            }

            am_imageCombo.ImageList = am_imageList;

            am_imageCombo.DropDownWidth = 30;

            for (int i = 0; i < am_imageList.Images.Count; i++)
            {
                // One combo item per image, pointing at the image by its position, with empty
                // text.
                am_imageCombo.Items.Add(new ImageComboItem("", i));
            }

            am_imageCombo.SelectedIndex = 0;

            // The default icon follows the checked option: key 20 for options 1 and 2, 'no icon'
            // for option 3, key 1 for option 4. In the constructor this runs before bIsModifier is
            // set, so the default applies in edit mode too and is later replaced by setupFunction.
            if (this.rbAbsent01.Checked || this.rbAbsent02.Checked)
            {
                SetDefSelectedImageIndex(20);
            }
            else if (this.rbAbsent03.Checked)
            {
                SetDefSelectedImageIndex(-1);
            }
            else if (this.rbAbsent04.Checked)
            {
                SetDefSelectedImageIndex(1);
            }

        }

        private void rbAbsent01_Click(object sender, EventArgs e)
        {
            // set absent msg icon to def icon
            SetDefSelectedImageIndex(20);

        }

        private void rbAbsent03_Click(object sender, EventArgs e)
        {
            // set absent msg icon to no icon

            SetDefSelectedImageIndex(-1);

        }

        private void rbAbsent04_Click(object sender, EventArgs e)
        {
            // set absent msg icon to icon no 1

            SetDefSelectedImageIndex(1);

        }

        /// <summary>
        /// Selects the icon with key idx, for new settings only, so a click in edit mode can't
        /// replace a row's stored icon; an unknown key leaves the selection unchanged.
        /// </summary>
        private void SetDefSelectedImageIndex(int idx)
        {
            if (!bIsModifier)//if new setting
            {
                int selIdx = am_imageCombo.ImageList.Images.IndexOfKey(idx.ToString());

                if (selIdx != -1)
                {
                    am_imageCombo.SelectedIndex = selIdx;
                }
            }
        }

        private void rbAbsent02_Click(object sender, EventArgs e)
        {
            // set absent msg icon to def icon
            SetDefSelectedImageIndex(20);
        }

        private void chbEnableUMPerGreeting_CheckedChanged(object sender, EventArgs e)
        {
            EnableDisableUMCombobox();
        }

        /// <summary>
        /// Choosing 'clear absent message' disables the UM change box, and leaving that option
        /// re-enables it; either way the combo state is recomputed.
        /// </summary>
        private void rbAbsent04_CheckedChanged(object sender, EventArgs e)
        {
            this.chbUMNum.Enabled = !(this.rbAbsent04.Checked);

            EnableDisableUMCombobox();
        }

        /// <summary>
        /// The UM greeting combo is usable only when its change box is checked and 'clear absent
        /// message' isn't selected.
        /// </summary>
        private void EnableDisableUMCombobox()
        {
            if (this.chbUMNum.Checked
                && !this.rbAbsent04.Checked)
            {
                this.cbUMNum.Enabled = true;
            }
            else
            {
                this.cbUMNum.Enabled = false;
            }
        }

    }
}
