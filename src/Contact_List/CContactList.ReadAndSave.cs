/*
 * Loads one contact record into the contact editor's fields and summary labels, and writes the
 * edited fields back to storage. ReadContactInfo first positions CA.DataBase.CWrapManager on a
 * record with Find, then reads each column through Get. LoadSummary and the MyList branch also
 * call Get, so they read that same current record and must run after Find. On OK, ButtonOK_Clicked
 * validates and calls updateDatabase. updateDatabase then either sends a user profile to the
 * server or builds a row with UpdateContactInfo and passes it to SaveToDatabase or
 * SaveMyListToDatabase, depending on currMode. The contact type in m_ContactType, set by
 * ContactType_changed, decides which number fields are kept and which are blanked when saving.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using static CA.Main.CEnum;
using Components.CCustomItems;
using Components.CDialog;
using Components.CForm;
using Lorvolin.CA.OutlookIntegrationDataContracts;
using AxWMPLib;

namespace CA.Contact_List
{
    public partial class CContactList : CABaseForm
    {
        /// <summary>
        /// Raised only by SaveMyListToDatabase. The sender is ContactType.Custom and the arguments
        /// carry a one-row copy of the saved MyList row, tagged Add or Change from its row state.
        /// </summary>
        internal static event EventHandler<EventArgs<DataRowAction, DataTable>> ContactChanged;

        #region "Public Function"

        #region "Manage DataBase"
        //Read data from database and render it on panel

        public void ReadContactInfo(DBTBL_INTEGER dtblName, int _Key)
        {
            // Any exception below is logged and swallowed, so an error partway through leaves some
            // controls filled from the new record and others still holding earlier values.
            try
            {
                // Position in m_strLabel. Each numbered summary label that matches a branch below
                // takes the next entry, so the order in which those labels sit in their panel
                // decides which column each one shows.
                int intIndex = 0;

                // If no record matches _Key, no control is touched and the form keeps whatever it
                // showed before.
                if (!CA.DataBase.CWrapManager.Find(_Key, dtblName))
                    return;

                // Only direct children of a GroupBox, Panel or TableLayoutPanel on a tab page are
                // visited, plus one further level inside nested Panels. Controls nested any deeper
                // are not filled here.
                foreach (TabPage tabPage in tc_ContactList.TabPages)
                {
                    foreach (Control ctlGroupOrPanel in tabPage.Controls)
                    {
                        if (!(ctlGroupOrPanel is GroupBox || ctlGroupOrPanel is Panel || ctlGroupOrPanel is TableLayoutPanel))
                            continue;
                            
                        foreach (Control ctl in ctlGroupOrPanel.Controls)
                        {
                            // Each TextBox is filled from the database column with the same name
                            // as the control, so a renamed control no longer matches its column.
                            if (ctl is TextBox)
                            {
                                var sDBResult = string.Empty;

                                // Phone and fax fields keep only digits, '#', '*', 'P' and '-'.
                                // For example, "(03) 1234-5678" becomes "031234-5678".
                                if (ctl == Phone_Home ||
                                    ctl == Phone_Mobile ||
                                    ctl == Phone_Office ||
                                    ctl == Phone_Scrty ||
                                    ctl == FAX)
                                {
                                    sDBResult = CA.DataBase.CWrapManager.Get(ctl.Name).ToString();

                                    //Filter the invalid characters once read from CA DB
                                    ctl.Text = System.Text.RegularExpressions.Regex.Replace(sDBResult, @"[^0-9#*P-]", "");
                                }
                                else if (ctl == Sensor_No || ctl == Door_No)
                                {
                                    // \D removes every non-digit, so a stored door or sensor value
                                    // of "D-12" is shown as "12".
                                    sDBResult = CA.DataBase.CWrapManager.Get(ctl.Name).ToString();
                                    //Filter the invalid characters once read from CA DB
                                    ctl.Text = System.Text.RegularExpressions.Regex.Replace(sDBResult, @"\D", "");
                                }
                                else if (ctl == this.Memo || ctl == this.Address)
                                {
                                    // Stored multi-line text uses bare line feeds, and a TextBox
                                    // breaks lines only on CR LF, hence the replacement.
                                    sDBResult = CA.DataBase.CWrapManager.Get(ctl.Name).ToString();
                                    
                                    ctl.Text = sDBResult.Replace("\n", "\r\n");
                                }
								else if (ctl.Name != "PBX_NAME")
                                {
                                    // PBX_NAME is skipped here and gets its value from
                                    // UpdatePBXName further down.
                                    ctl.Text = CA.DataBase.CWrapManager.Get(ctl.Name).ToString();
                                }
                            }
                            else if (ctl is ComboBox)  // VoiceMail
                            {
                                // sPBXvmNo stays empty unless Contact_Type reads "0", so door and
                                // sensor contacts always show an empty voice mail box.
                                var sPBXvmNo = string.Empty;

                                if (ctl == Voice_Mail)
                                {
                                    // consume CA VM only when Contact_type = 0
                                    if ("0" == CA.DataBase.CWrapManager.Get("Contact_Type").ToString()) 
                                    {
                                        // Load PBX vmNo first, then verify with flag "IsManualKeyInVM" and "IsVMFromPBX"

                                        sPBXvmNo = CA.DataBase.CWrapManager.Get(ctl.Name).ToString();

                                        // TryParse leaves false for an empty or unparsable value,
                                        // so a missing flag counts as "not keyed in manually".
                                        bool isMnaulKeyIn = false;
                                        Boolean.TryParse(CA.DataBase.CWrapManager.Get("IsManualKeyInVM").ToString(), out isMnaulKeyIn);

                                        /* "false == isMnaulKeyIn && false == IsVMFromPBX" means:
                                         * Only be with "!ismanualkeyin" (from PBX) but not "IsVMFromPBX",
                                         * then CA should show the vmno from option dialog.
                                         */
                                        if (false == isMnaulKeyIn && false == CA.Common.clsContactListOperation.m_singleton.IsVMFromPBX(ref sPBXvmNo))
                                        {
                                            // IsVMFromPBX takes sPBXvmNo by ref and may rewrite it
                                            // before this test. When the number was not keyed in
                                            // manually and is not recognised as a PBX box, the
                                            // option-dialog value replaces it.
                                            sPBXvmNo = CA.Common.clsContactListOperation.m_singleton.GetVMFromOption();
                                        }
                                    }
                                    ctl.Text = sPBXvmNo;
                                }
                            }

                            //privacy handle
                            if (ctl is Panel)
                            {
                                // The numeric suffix of each label inside a nested Panel picks the
                                // column it shows. Suffixes 18, 19 to 22, and 23 to 31 except 26
                                // read from m_strLabel, while 2 and 32 read named columns
                                // directly.
                                foreach (Control ctlChild in ctl.Controls)
                                {
                                    if (ctlChild is Label)
                                    {
                                        int intControlName = 0;
                                        // A label whose name lacks "label" stays at 0 and matches
                                        // no branch. A name such as "labelX" makes Convert.ToInt32
                                        // throw, which ends the whole read through the outer
                                        // catch.
                                        if (ctlChild.Name.Contains("label"))
                                        {
                                            intControlName = Convert.ToInt32((ctlChild.Name).Replace("label", ""));
                                        }
                                        // Suffix 19 takes the next entry as is, while 20, 21 and
                                        // 22 pass it through the phone filter. For example,
                                        // "label21" holding "+44 20" shows "4420".
                                        if (intControlName < 23 && intControlName > 18)
                                        {
                                            if (intControlName > 19 && intControlName < 23)
                                            {
                                                string phoneNumberResult;
                                                phoneNumberResult = CA.DataBase.CWrapManager.Get(m_strLabel[intIndex++]).ToString();
                                                //Filter the invalid characters once read from CA DB
                                                ctlChild.Text = System.Text.RegularExpressions.Regex.Replace(phoneNumberResult, @"[^0-9#*P-]", "");
                                            }
                                            else
                                            {
                                                ctlChild.Text = CA.DataBase.CWrapManager.Get(m_strLabel[intIndex++]).ToString();
                                            }
                                        }
                                        else if (intControlName < 32 && intControlName > 22 && intControlName != 26)
                                        {
                                            // label26 is left out of this range because it is
                                            // filled from Address after the loop.
                                            ctlChild.Text = CA.DataBase.CWrapManager.Get(m_strLabel[intIndex++]).ToString();
                                        }
                                        else if (intControlName == 18)
                                        {
                                            ctlChild.Text = CA.DataBase.CWrapManager.Get(m_strLabel[intIndex++]).ToString();
                                        }
                                        //Change the key of label
                                        else if (intControlName == 2)// label for Secretary
                                        {
                                            // These two branches do not advance intIndex, so they
                                            // do not shift which m_strLabel entry the other labels
                                            // receive.
                                            ctlChild.Text = CA.DataBase.CWrapManager.Get("Phone_Scrty").ToString();
                                        }
                                        else if (intControlName == 32) // email to sms address 
                                        {
                                            ctlChild.Text = CA.DataBase.CWrapManager.Get("Email_To_SMS").ToString();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The summary mirrors the Address and Memo text boxes that were filled above, so
                // both must be read before this point.
                if (!Address.Text.Equals(""))
                {
                    label26.Text = Address.Text;
                }
                else
                {
                    label26.Text = "";
                }
                if (!Memo.Text.Equals(""))
                {
                    txtbox32.Text = Memo.Text.Replace("\n", "\r\n");
                }
                else
                {
                    txtbox32.Text = "";
                }

                // Both values are unboxed with a direct int cast, so a DBNull or non-int column
                // throws here and skips the summary, image and mode handling below.
                int intTabIndex = -1;
                intTabIndex = (int) CA.DataBase.CWrapManager.Get("Contact_Group");
                int type = (int) CA.DataBase.CWrapManager.Get("Contact_Type");

                // Must run while the wrap manager is still on this record, because door and sensor
                // types read Door_No or Sensor_No through Get.
                LoadSummary(type);
                
                // Image_URL and Ring_URL were just filled from the record. Passing true also
                // updates the summary picture, not only the popup picture.
                LoadSoundImage(Image_URL.Text, Ring_URL.Text, true);

                // Only PersonalContact and MyList get PBX name and group handling here; any other
                // mode skips it.
                switch (currMode)
                {
                case ContactListMode.PersonalContact:
                        // Personal contacts always use the own server's association id.
                        UpdatePBXName(CA.Main.CDataBuffer.OwnServerAscId, type);

                        if (intTabIndex != -1)
                        {
                            // A stored group of -1 leaves the combo selection unchanged.
                            // ContactGroupIndex is called with true on the save path to map the
                            // other way.
                            cb_ContactListGroup.SelectedIndex = ContactGroupIndex(currMode, intTabIndex, false);
                        }

                        break;

                case ContactListMode.MyList: // PBXAssocId 
                    int iPbxAssocId;

                    // The association id is kept in _ascId so UpdateContactInfo can write it back
                    // and pass it to IsCentralizedVM.
                    iPbxAssocId = (int) CA.DataBase.CWrapManager.Get("PBXAssocId");
                    UpdatePBXName(iPbxAssocId, type);
                    _ascId = iPbxAssocId;

                    if (intTabIndex != -1)
                    {
                        cb_ContactListGroup.SelectedIndex = ContactGroupIndex(currMode, intTabIndex, false);
                    }

                    // An id greater than OwnServerAscId, or 0, locks the contact type combo and
                    // makes the office number read-only.
                    if ((iPbxAssocId > Main.CDataBuffer.OwnServerAscId) || iPbxAssocId == 0) //mode_MyList PBX
                    {
                        cb_contactType.Enabled = false;
                        Phone_Office.ReadOnly = true;
                    }

                    break;
                }

            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CContactList-ReadContactInfo]" + ex.Message);
            }
        }
	
        /// <summary>
        /// Shortens a multi-line TextBox text for display and sets m_Truncate when anything was
        /// cut. The final 65-character cap always runs, even after a caught exception.
        /// </summary>
        private string SpecialHandle(TextBox txtbox)
        {
            string strTemp;
            strTemp = txtbox.Text;
            try
            {
                // With three or more lines, only the first three are kept. The +4 counts the two
                // CR LF pairs between them, so "ab\r\ncd\r\nef\r\ngh" gives 2+2+2+4=10 and becomes
                // "ab\r\ncd\r\nef".
                if (txtbox.Lines.Length >= 3)
                {
                    int intTemp = (int)txtbox.Lines[0].Length + (int)txtbox.Lines[1].Length +
                                  (int)txtbox.Lines[2].Length + 4;
                    strTemp = txtbox.Text.Remove(intTemp, txtbox.Text.Length - intTemp);
                    m_Truncate = true;
                }
                // The branches below read txtbox.Text and txtbox.Lines again rather than strTemp,
                // so they start from the full text.
                if (txtbox.Lines.Length >= 2)
                {
                    // str1 is the first line plus the next three characters. Everything after that
                    // point is cut to 20 characters plus "..." and appended.
                    if (txtbox.Lines[0].Length > 25 && txtbox.Lines[1].Length > 22)
                    {
                        string str1, str2;
                        str1 = txtbox.Text.Remove(txtbox.Lines[0].Length + 3, strTemp.Length - (txtbox.Lines[0].Length + 3));
                        str2 = txtbox.Text.Remove(0, txtbox.Lines[0].Length + 3);
                        strTemp = TruncateString(str2, 20, txtbox.Text.Length);
                        strTemp = str1 + strTemp;
                        m_Truncate = true;
                    }
                    // A first line of exactly 25 characters matches neither branch. Here the
                    // remainder after the first line is cut to 40 characters instead of 20.
                    if (txtbox.Lines[0].Length < 25 && txtbox.Lines[1].Length > 44)
                    {
                        string str1, str2;
                        str1 = txtbox.Text.Remove(txtbox.Lines[0].Length + 3, strTemp.Length - (txtbox.Lines[0].Length + 3));
                        str2 = txtbox.Text.Remove(0, txtbox.Lines[0].Length + 3);
                        strTemp = TruncateString(str2, 40, txtbox.Text.Length);
                        strTemp = str1+ strTemp;
                        m_Truncate = true;
                    }
                }
            }
            catch (Exception e)
            {
                LoggerIF.CErrorLog.writeError("[CContactList - SpecialHandle] - " + e.Message);
            }
            // Passing the full text length makes TruncateString add "..." whenever the result is
            // shorter than the original. Its reset of m_Truncate means the flag ends up reflecting
            // only this last pass.
            strTemp = TruncateString(strTemp, 65, txtbox.Text.Length);

            return strTemp;
        }


        //Read history info and show it on panel
        public void ReadHistoryInfo(int m_historyID)
        {
            // Prefills the editor from a history entry. -1 means there is no entry, in which case
            // the number fields and type combo are not set.
            try
            {
                if ((m_historyID != -1) && (DataBase.CWrapManager.Find(m_historyID, DBTBL_INTEGER.db_history)) && (DataBase.CWrapManager.Get("Contact_Type") != DBNull.Value))
                {
                    switch ((int)DataBase.CWrapManager.Get("Contact_Type"))
                    {
                        // Contact type 0 and any unknown type both go to the office number. Door
                        // and sensor entries put the same Phone_No column into their own field.
                        default:
                            Phone_Office.Text = CA.DataBase.CWrapManager.Get("Phone_No").ToString();
                            cb_contactType.SelectedIndex = 0;
                            break;
                        case 1:
                            Door_No.Text = CA.DataBase.CWrapManager.Get("Phone_No").ToString();
                            cb_contactType.SelectedIndex = 1;
                            break;
                        case 2:
                            Sensor_No.Text = CA.DataBase.CWrapManager.Get("Phone_No").ToString();
                            cb_contactType.SelectedIndex = 2;
                            break;
                    }
                }
                // This runs even when the history lookup above was skipped, so the name comes from
                // whatever record the wrap manager currently holds.
                string strResult = CA.DataBase.CWrapManager.Get("Name").ToString();
                int length = GetByteLength(strResult);
                // Drops one trailing character at a time until GetByteLength reports 32 or less. A
                // name measuring 35 loses characters until it fits.
                while (length > 32)
                {
                    strResult = strResult.Remove(strResult.Length - 1);
                    length = GetByteLength(strResult);
                }
                Contact_Name.Text = strResult;
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CContactList-ReadHistoryInfo]" + ex.Message);
            }
        }
        #endregion

        #region "Text handle"
        /// <summary>
        /// Keeps the first intlength characters, removing the character at that index one pass at a
        /// time. It appends "..." when it cut anything, or when actualLen is not -1 and the text is
        /// shorter than actualLen. For example, ("abcdefgh", 5, -1) gives "abcde..." and ("abc", 5,
        /// 10) gives "abc...".
        /// </summary>
        private string TruncateString(string text, int intlength, int actualLen)
        {
            int txtLength = text.Length;
            // m_Truncate is shared form state and is reset on every call, so only the latest
            // call's cut is recorded.
            m_Truncate = false;
            while(txtLength > intlength)
            {
                m_Truncate = true;
                text = text.Remove(intlength, 1);
                txtLength = text.Length;
            }
            if ((m_Truncate == true) || ((actualLen != -1) && (text.Length < actualLen)))
            {
                text += "...";
            }
            return text;
        }
        #endregion
        #endregion

        #region "Private Function"

        #region "Handle Summary"
        /// <summary>
        /// Sets the type combo, field enabling and label visibility for the loaded contact type.
        /// This method only hides labels and never shows them again, so hidden labels stay hidden
        /// for the rest of the form's life.
        /// </summary>
        private void LoadSummary(int intContactType)
        {
            // Without network use, the PBX name and location controls are hidden.
            if (Main.CDataBuffer.boIsUseNetwork == false)
            {
                PBX_NAME.Visible = false;
                lbl_Location.Visible = false;
                lbl_PBXName.Visible = false;
                lbl_PBXLocation.Visible = false;
            }

            string strResult;

            switch (intContactType)
            {
                // The extension type enables the phone fields and hides label3 and label4, the
                // labels used for door and sensor.
                case 0:
                    cb_contactType.SelectedIndex = (int)DBVALUE_CONTACTTYPE.EXTENSION;
                    Phone_Home.Enabled = true;
                    Phone_Mobile.Enabled = true;
                    Phone_Office.Enabled = true;
                    Phone_Scrty.Enabled = true;
                    gb_Phone.Enabled = true;
                    Door_No.Enabled = false;
                    Sensor_No.Enabled = false;
                    lbl_PSecretary.Enabled = true;
                    label3.Hide();
                    label4.Hide();
                    break;
                case 1:
                    // Get reads the record positioned by ReadContactInfo, so this branch depends
                    // on that earlier Find.
                    strResult = CA.DataBase.CWrapManager.Get("Door_No").ToString();

                    //Filter the invalid characters once read from CA DB
                    label20.Text = System.Text.RegularExpressions.Regex.Replace(strResult, @"\D", "");
                    // For a door, every phone, email and voice mail field is disabled and its
                    // summary label hidden. Only label3 is left visible of the three type-specific
                    // labels.
                    cb_contactType.SelectedIndex = (int)DBVALUE_CONTACTTYPE.DOOR;
                    Door_No.Enabled = true;
                    Sensor_No.Enabled = false;

                    Phone_Home.Enabled = false;
                    Phone_Mobile.Enabled = false;
                    Phone_Office.Enabled = false;
                    Phone_Scrty.Enabled = false;
                    Email.Enabled = false;
                    Email_To_SMS.Enabled = false;
                    Voice_Mail.Enabled = false;
                    label2.Hide();
                    label4.Hide();
                    lbl_PNoOffice.Hide();
                    lbl_PNoMobile.Hide();
                    lbl_PNoHome.Hide();
                    lbl_PSecretary.Hide();
                    label21.Hide();
                    label22.Hide();
                    lbl_Email.Hide();
                    lbl_EmailToSMS.Hide();
                    label19.Hide();
                    label32.Hide();

                    break;
                case 2:
                    // Mirrors the door branch, but enables Sensor_No and leaves label4 as the
                    // visible type-specific label.
                    strResult = CA.DataBase.CWrapManager.Get("Sensor_No").ToString();

                    //Filter the invalid characters once read from CA DB
                    label20.Text = System.Text.RegularExpressions.Regex.Replace(strResult, @"\D", "");

                    label20.Text = CA.DataBase.CWrapManager.Get("Sensor_No").ToString();
                    cb_contactType.SelectedIndex = (int)DBVALUE_CONTACTTYPE.SENSOR;
                    Sensor_No.Enabled = true;
                    Door_No.Enabled = false;

                    Phone_Home.Enabled = false;
                    Phone_Mobile.Enabled = false;
                    Phone_Office.Enabled = false;
                    Phone_Scrty.Enabled = false;
                    Email.Enabled = false;
                    Email_To_SMS.Enabled = false;
                    Voice_Mail.Enabled = false;
                    label2.Hide();
                    label3.Hide();
                    lbl_PNoOffice.Hide();
                    lbl_PNoMobile.Hide();
                    lbl_PNoHome.Hide();
                    lbl_PSecretary.Hide();
                    label21.Hide();
                    label22.Hide();
                    lbl_Email.Hide();
                    lbl_EmailToSMS.Hide();
                    label19.Hide();
                    label32.Hide();
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region "Handle Sound & Image"
        //Display Sound & Image
        private void LoadSoundImage(string strImage, string strRing, bool bIsload)
        {
            // Set only when building or fitting the bitmap throws. In that case the image is
            // retried on LoadImage_BackGroudWorker with the path in m_strImagePath.
            bool isLoadBackGroudWorker = false;

            // bIsload is kept in TempbIsload so later code can tell whether the summary picture
            // should be updated too. TextBox_Leave passes false so that only the popup preview
            // changes.
            TempbIsload = bIsload;
            if ((strImage != null) && (!strImage.Equals("")))
            {
                try
                {
                    FileInfo imageFileToLoad = new FileInfo(strImage);

                    // When the file is missing, the default picture is shown. The invalid-image
                    // message is shown now if the relevant window is already visible; otherwise it
                    // is shown once the form appears.
                    if (imageFileToLoad.Exists)
                    {
                        Bitmap bmpImage = new Bitmap(strImage);
                        Chkbox_Image.Checked = true;
                        // The bitmap is stored in the picture box Tag and the box is passed to
                        // HandleFitToWindow, which takes the picture box rather than the bitmap.
                        pic_PopupImage.Tag = bmpImage;
                        CA.CallControl.CClsCallControl.GetCallControlInstance().HandleFitToWindow(pic_PopupImage);
                        if (bIsload)
                        {
                            pic_SummaryImage.Tag = bmpImage;
                            CA.CallControl.CClsCallControl.GetCallControlInstance().HandleFitToWindow(pic_SummaryImage);
                        }
                    }
                    else
                    {
                        pic_PopupImage.Image = CA.Properties.Resources.Contact_user;
                        // When opened from a parent page, the parent's visibility decides between
                        // showing the message now and deferring it to
                        // ShowInvalidImageErrorOnFormShown.
                        if (mIsOpenFromParentPage)
                        {
                            if (GetIsParentPageShown())
                            {
                                Components.CDialog.CMessageBox.GetInstances().showMsg(CA.Main.CConstant.GetInstance.MBX_IMAGEFILENOTVALID);
                            }
                            else
                            {
                                ShowInvalidImageErrorOnFormShown(CA.Main.CConstant.GetInstance.MBX_IMAGEFILENOTVALID);
                            }
                        }
                        else
                        {
                            //Not opened from a parent page: the content is shown in the same window.
                            if (mIsFormShown)
                            {
                                Components.CDialog.CMessageBox.GetInstances().showMsg(CA.Main.CConstant.GetInstance.MBX_IMAGEFILENOTVALID);
                            }
                            else // Only happens just after the form is opened
                            {
                                // Stored so the message can be shown once the form appears instead
                                // of before it exists on screen.
                                mImageInvalidErrorMsg = CA.Main.CConstant.GetInstance.MBX_IMAGEFILENOTVALID;
                            }
                        }
                        if (bIsload)
                        {
                            pic_SummaryImage.Image = CA.Properties.Resources.Contact_user;
                        }
                    }

                }
                catch (Exception ex)
                {
                    // A failure here, such as an unreadable image format, does not raise a
                    // message. It switches to the background-worker retry below.
                    isLoadBackGroudWorker = true;
                    pic_PopupImage.Image = CA.Properties.Resources.Contact_user;
                    if (bIsload)
                    {
                        pic_SummaryImage.Image = CA.Properties.Resources.Contact_user;
                    }
                    LoggerIF.CErrorLog.writeError("[CContactList-LoadSoundImage]" + ex.Message);
                }
                finally
                {
                    // After a normal pass, a summary picture that still has no image gets the
                    // default one. This check reads pic_SummaryImage even when bIsload is false.
                    if (isLoadBackGroudWorker == false && pic_SummaryImage.Image == null)
                    {
                        pic_PopupImage.Image = CA.Properties.Resources.Contact_user;
                        if (bIsload)
                        {
                            pic_SummaryImage.Image = CA.Properties.Resources.Contact_user;
                        }
                    }
                }

                try
                {
                    // Both pictures show the loader image until the worker finishes with the path
                    // in m_strImagePath.
                    if (isLoadBackGroudWorker)
                    {
                        Chkbox_Image.Checked = true;
                        m_strImagePath = strImage;
                        pic_PopupImage.Image = CA.Properties.Resources.loader;
                        if (bIsload)
                        {
                            pic_SummaryImage.Image = CA.Properties.Resources.loader;
                        }
                        // RunWorkerAsync throws InvalidOperationException if the worker is still
                        // busy. That lands in the catch below, which resets the pictures and shows
                        // the invalid-image message.
                        LoadImage_BackGroudWorker.RunWorkerAsync();
                    }
                }
                catch (Exception ex)
                {
                    pic_PopupImage.Image = CA.Properties.Resources.Contact_user;
                    Components.CDialog.CMessageBox.GetInstances().showMsg(CA.Main.CConstant.GetInstance.MBX_IMAGEFILENOTVALID);
                    if (bIsload)
                    {
                        pic_SummaryImage.Image = CA.Properties.Resources.Contact_user;
                    }
                    LoggerIF.CErrorLog.writeError("[CContactList-LoadSoundImage]" + ex.Message);

                }
            }
            // The ring file is not checked here; the path is only shown and the checkbox ticked.
            if ((strRing != null) && (!strRing.Equals("")))
            {
                ChkBox_Ring.Checked = true;
                Ring_URL.Text = strRing;
            }
        }
        #endregion

        #region"Event handle"
        //When contact editor data changed
        private void TextBox_Leave(object sender, EventArgs e)
        {
            // Option contacts skip all leave handling.
            if (currMode == ContactListMode.OptionContact)
            {
                return;
            }
            // Leaving Image_URL towards OK, Cancel or Browse does not trigger a preview or an
            // error, so those buttons can act without an interrupting message.
            if ((sender == Image_URL) && (!Image_URL.Text.Equals("")) && (but_OK.Focused == false) && (but_Cancel.Focused == false) && (btn_BrowseImage.Focused == false))
            {
                // The path is lower-cased, so "Photo.JPG" passes the extension test. The test
                // looks for the extension anywhere in the path, not only at its end.
                string tempString = Image_URL.Text.ToLower();
                // The outer condition already requires sender to be Image_URL, so the Ring_URL
                // case is never reached from here.
                switch (((TextBox)sender).Name)
                {
                    case "Image_URL":
                        if ((tempString.IndexOf(".bmp") > -1) ||
                            (tempString.IndexOf(".jpg") > -1) ||
                            (tempString.IndexOf(".gif") > -1) ||
                            (tempString.IndexOf(".png") > -1))
                        {
                            // false updates only the popup preview; the summary picture keeps the
                            // image loaded from the record.
                            LoadSoundImage(Image_URL.Text, null, false);
                        }
                        else
                        {
                            // Switches to the popup tab before the message so the rejected path is
                            // visible.
                            tc_ContactList.SelectedTab = tp_Popup;
                            Components.CDialog.CMessageBox.GetInstances().showMsg(CA.Main.CConstant.GetInstance.MBX_IMAGEFILENOTVALID);
                        }
                        break;
                    case "Ring_URL":
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion
                
        #region "EventHandle"
        //save your editor data to database
        private bool SaveToDatabase()
        {
            
            // Stays false if any step throws, because the exception is only logged.
            bool blRes = false;

            try
            {
                // Builds a one-row table with the contact list schema, filled by
                // UpdateContactInfo, and passes it to CWrapManager.ContactList. m_intKeys of -1
                // marks a new contact and any other value is the key of the record being edited.
                DataTable dtblResult = CA.DataBase.CDtblSchema.Schema(DBTBL_INTEGER.db_contactlist, false);
                DataRow dr;

                dr = dtblResult.NewRow();
                dr = UpdateContactInfo(dr);

                dtblResult.Rows.Add(dr);

                if (this.m_intKeys == -1)
                {
                    blRes = CA.DataBase.CWrapManager.ContactList(dtblResult, -1, false, false);
                }
                else
                {
                    blRes = CA.DataBase.CWrapManager.ContactList(dtblResult, m_intKeys, false, false);
                }

                dr = null;
                // The table is disposed only after ContactList has returned.
                dtblResult.Dispose();

            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CContactList-SaveToDatabase]" + ex.Message);
            }

            return blRes;
        }

        private bool SaveMyListToDatabase()
        {
            // Edits the shared in-memory dtblMyList first, then persists it with UpdateTable. The
            // result of UpdateTable becomes the return value.
            bool blRes = false;
            
            try
            {
                DataRow dr = null;
                DataTable dt = null;

                // For a new contact, the row's ID is read right after Rows.Add and kept in the
                // static AddNewID.
                if (m_intKeys == -1)
                {
                    dr = Main.CDataBuffer.dtblMyList.NewRow();
                    dr = UpdateContactInfo(dr);
                    Main.CDataBuffer.dtblMyList.Rows.Add(dr);
                    CContactList.AddNewID = (int) dr["ID"];
                }
                else
                {
                    // Rows.Find needs a primary key on dtblMyList. If no row matches it returns
                    // null, and UpdateContactInfo passes null back unchanged.
                    dr = Main.CDataBuffer.dtblMyList.Rows.Find(m_intKeys);
                    dr = UpdateContactInfo(dr);
                }


                // Subscribers are notified before UpdateTable runs, so they hear of the change
                // whether or not it is persisted.
                if (ContactChanged != null)
                {
                    // Clone copies the schema only, and ImportRow copies the row with its row
                    // state, so listeners get a separate one-row table rather than the buffered
                    // row.
                    dt = CA.Main.CDataBuffer.dtblMyList.Clone();
                    dt.ImportRow(dr);

                    // A row whose state is neither Added nor Modified, such as an unchanged edit,
                    // raises no event.
                    if (dr.RowState == DataRowState.Added)
                        ContactChanged(ContactType.Custom, new EventArgs<DataRowAction, DataTable>(DataRowAction.Add, dt));
                    else if (dr.RowState == DataRowState.Modified)
                        ContactChanged(ContactType.Custom, new EventArgs<DataRowAction, DataTable>(DataRowAction.Change, dt));


                    // Notify db has changed!
                    dt = null;
                }

                blRes = CA.DataBase.CCmdManager.UpdateTable(DBTBL_INTEGER.db_myList, "cadb_myListContact", DB_INTEGER.DB_USER);

                dr = null;
                dt = null;
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CContactList-SaveMyListToDatabase]" + ex.Message);
            }

            return blRes;
        }
        #endregion

        #region "Update Contact Info"
        private DataRow UpdateContactInfo(DataRow dr)
        {
            // A null row is returned as is without any field written. m_ContactType decides which
            // number fields keep form values and which are blanked.
            if (dr != null)
            {
                dr["Contact_Type"] = m_ContactType;
                string strVoiceMail;

                switch (m_ContactType)
                {
                    //Extension Number
                    case 0:
                        dr["Phone_Home"] = Phone_Home.Text;
                        dr["Phone_Mobile"] = Phone_Mobile.Text;
                        dr["Phone_Office"] = Phone_Office.Text;
                        dr["Phone_Scrty"] = Phone_Scrty.Text;
                        dr["Door_No"] = string.Empty;
                        dr["Sensor_No"] = string.Empty;
                        dr["Email"] = Email.Text;
                        dr["Email_To_SMS"] = Email_To_SMS.Text;

                        strVoiceMail = Voice_Mail.Text;
                        // IsVMFromPBX may rewrite strVoiceMail by ref. The flag is stored negated,
                        // matching how ReadContactInfo reads IsManualKeyInVM back.
                        dr["IsManualKeyInVM"] = !CA.Common.clsContactListOperation.m_singleton.IsVMFromPBX(ref strVoiceMail);
                        dr["Voice_Mail"] = strVoiceMail;
                        // _ascId is set by ReadContactInfo in MyList mode and otherwise keeps its
                        // existing value.
                        dr["IsCentralizedVM"] = CA.Common.clsContactListOperation.m_singleton.IsCentralizedVM(this._ascId, strVoiceMail);
                        break;
                    // Door and sensor contacts clear every phone, email and voice mail column and
                    // set Ext_Flag to 1, so switching a contact's type drops its old numbers.
                    case 1: //Door
                        dr["Door_No"] = this.Door_No.Text;
                        dr["Sensor_No"] = string.Empty;
                        dr["Ext_Flag"] = 1;
                        dr["Phone_Mobile"] = string.Empty;
                        dr["Phone_Office"] = string.Empty;
                        dr["Phone_Scrty"] = string.Empty;
                        dr["Phone_Home"] = string.Empty;
                        dr["Email"] = string.Empty;
                        dr["Email_To_SMS"] = string.Empty;

                        dr["IsManualKeyInVM"] = false;
                        dr["Voice_Mail"] = string.Empty;
                        dr["IsCentralizedVM"] = false;
                        break;
                    case 2: //Sensor
                        dr["Sensor_No"] = this.Sensor_No.Text;
                        dr["Ext_Flag"] = 1;
                        dr["Door_No"] = string.Empty;
                        dr["Phone_Mobile"] = string.Empty;
                        dr["Phone_Office"] = string.Empty;
                        dr["Phone_Home"] = string.Empty;
                        dr["Phone_Scrty"] = string.Empty;
                        dr["Email"] = string.Empty;
                        dr["Email_To_SMS"] = string.Empty;

                        dr["IsManualKeyInVM"] = false;
                        dr["Voice_Mail"] = string.Empty;
                        dr["IsCentralizedVM"] = false;
                        break;
                    // Any other type writes only the shared columns below and leaves the
                    // type-specific ones as they were.
                    default:
                        break;
                }
                // An unticked box stores an empty path even if the text box still holds one.
                if (Chkbox_Image.Checked)
                {
                    dr["Image_URL"] = Image_URL.Text;
                }
                else
                {
                    dr["Image_URL"] = string.Empty;
                }
                if (ChkBox_Ring.Checked)
                {
                    dr["Ring_URL"] = Ring_URL.Text;
                }
                else
                {
                    dr["Ring_URL"] = string.Empty;
                }
                dr["Contact_Name"] = Contact_Name.Text;
                dr["Company_Name"] = Company_Name.Text;
                dr["Department"] = Department.Text;
                dr["FAX"] = FAX.Text;
                dr["First_Name"] = First_Name.Text;
                dr["st_URL"] = st_URL.Text;
                dr["Last_Name"] = Last_Name.Text;
                dr["Memo"] = Memo.Text;
                dr["PostCode"] = PostCode.Text;
                dr["nd_URL"] = nd_URL.Text;
                dr["Section"] = Section.Text;
                dr["th_URL"] = th_URL.Text;
                dr["Address"] = Address.Text;
                // This is the save-direction call of ContactGroupIndex (true), mapping the combo
                // index back to the stored group value.
                dr["Contact_Group"] = ContactGroupIndex(currMode, cb_ContactListGroup.SelectedIndex, true);
                switch (currMode)
                {
                    case ContactListMode.PersonalContact:
                        // Ext_Flag is 0 when the office number is a key in
                        // ExtensionGroupMemberDictionary and 1 otherwise. For example, office
                        // "201" listed as a member gives 0.
                        if (m_ContactType == 0)
                            dr["Ext_Flag"] = GlobalData.CAcqInfo.ExtensionGroupMemberDictionary.ContainsKey(this.Phone_Office.Text) ? 0 : 1;
                        break;
                    // MyList rows also carry the tab, the association id and a cleared
                    // BIsReqRequired.
                    case ContactListMode.MyList:
                        dr["Tab_Group"] = myListTabIndex;
                        //change content for MyListDB
                        dr["BIsReqRequired"] = false;
                    
                        dr["PBXAssocId"] = _ascId;

                        //this is PBX mode
                        if (m_ContactType == 0 && _ascId == CA.Main.CDataBuffer.OwnServerAscId)
                        {
                            dr["Ext_Flag"] = GlobalData.CAcqInfo.ExtensionGroupMemberDictionary.ContainsKey(this.Phone_Office.Text) ? 0 : 1;
                        }

                        // ServerID is set only when adding, so an edit never moves a contact to
                        // another server id.
                        if (m_intKeys == -1) // Add
                        {
                            dr["ServerID"] = CA.DataAccess.clsNetworkOperationData.m_singleton.GetNetworkServerID(this._ascId);
                        }

                        break;
                }
            }
            return dr;
        }
        #endregion

        #region "Others"

       //Handle ContactName with Chinese-character
        private void ContactName_TextChanged(object sender, EventArgs e)
        {
            // Rewrites the name through IsChineseChar and keeps the caret where it was relative to
            // the text. Errors are logged and the text is left as it stood.
            try
            {
                string strLength = ((TextBox)sender).Text;
                int index = ((TextBox)sender).SelectionStart;
                int iOldTextLength = strLength.Length;
                strLength = IsChineseChar(((TextBox)sender).Text);
                ((TextBox)sender).Text = strLength;
                if (iOldTextLength != ((TextBox)sender).Text.Length)
                {
                    // The caret moves back by the number of removed characters. For example, a
                    // caret at 8 in a 10-character text filtered down to 8 characters moves to 6.
                    index -= (iOldTextLength - ((TextBox)sender).Text.Length);
                }
                ((TextBox)sender).SelectionStart = index;
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CContactList - ContactName_TextChanged]" + ex.Message);
            }
        }

        /// <summary>
        /// Empty handler; key presses in the name box get no special handling here.
        /// </summary>
        private void ContactName_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Updates m_ContactType, which UpdateContactInfo reads on save, and enables only the
        /// fields that belong to the chosen type. An index outside 0 to 2 leaves m_ContactType
        /// unchanged.
        /// </summary>
        private void ContactType_changed(object sender, EventArgs e)
        {
            int intComboSelect = ((ComboBox)sender).SelectedIndex;
            // All three number labels are reset to black whenever the type changes.
            lbl_OfficeNo.ForeColor = System.Drawing.Color.Black;
            lbl_Door.ForeColor = System.Drawing.Color.Black;
            lbl_Sensor.ForeColor = System.Drawing.Color.Black;
            switch (intComboSelect)
            {
                case 0:
                    m_ContactType = (int)DBVALUE_CONTACTTYPE.EXTENSION;
                    Door_No.Enabled = false;
                    Sensor_No.Enabled = false;
                    Phone_Home.Enabled = true;
                    Phone_Mobile.Enabled = true;
                    Phone_Office.Enabled = true;
                    Phone_Scrty.Enabled = true;
                    Email.Enabled = true;
                    Email_To_SMS.Enabled = true;
                    Voice_Mail.Enabled = true;
                    break;
                case 1:
                    m_ContactType = (int)DBVALUE_CONTACTTYPE.DOOR;
                    Door_No.Enabled = true;
                    Sensor_No.Enabled = false;

                    Phone_Home.Enabled = false;
                    Phone_Mobile.Enabled = false;
                    Phone_Office.Enabled = false;
                    Phone_Scrty.Enabled = false;
                    Email.Enabled = false;
                    Email_To_SMS.Enabled = false;
                    Voice_Mail.Enabled = false;
                    break;
                case 2:
                    m_ContactType = (int)DBVALUE_CONTACTTYPE.SENSOR;
                    Sensor_No.Enabled = true;
                    Door_No.Enabled = false;

                    Phone_Home.Enabled = false;
                    Phone_Mobile.Enabled = false;
                    Phone_Office.Enabled = false;
                    Phone_Scrty.Enabled = false;
                    Email.Enabled = false;
                    Email_To_SMS.Enabled = false;
                    Voice_Mail.Enabled = false;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Handles both the image and ring checkboxes on any change. Unticking one clears its path,
        /// and for the ring also stops playback through CActIveWindowPlayStateStop.
        /// </summary>
        private void Popup_CheckChanged(object sender, EventArgs e)
        {
            if (Chkbox_Image.Checked)
            {
                btn_BrowseImage.Enabled = true;
                Image_URL.Enabled = true;
                Image_URL.BackColor = System.Drawing.Color.LemonChiffon;
            }
            else
            {
                btn_BrowseImage.Enabled = false;
                Image_URL.Enabled = false;
                Image_URL.Text = string.Empty;
                pic_PopupImage.Image = CA.Properties.Resources.Contact_user;
                pic_PopupImage.SizeMode = PictureBoxSizeMode.StretchImage;
                Image_URL.BackColor = System.Drawing.SystemColors.Control;
            }
            // A ticked ring with an empty path still enables Browse but leaves Play disabled until
            // there is a path.
            if (ChkBox_Ring.Checked)
            {
                btn_BrowseRing.Enabled = true;
                btn_RingPlay.Enabled = true;
                Ring_URL.Enabled = true;
                if (Ring_URL.Text == "") 
                {
                    //...reason for modify the focus is that the button which is just disable will get the focus,
                    //   the focus will move to the existing button whose visible is false. these things can't be noticed 
                    //   easily if I only browse the button view.
                    btn_RingPlay.Enabled = false;
                }
                Ring_URL.BackColor = System.Drawing.Color.LemonChiffon;
            }
            else
            {
                btn_BrowseRing.Enabled = false;
                btn_RingPlay.Enabled = false;
                Ring_URL.Enabled = false;
                Ring_URL.Text = string.Empty;
                CActIveWindowPlayStateStop();
                Ring_URL.BackColor = System.Drawing.SystemColors.Control;
            }
        }

        //update contact information
        private void ButtonOK_Clicked(object sender, EventArgs e)
        {           
            // Validation short-circuits in order: name, then image file, then ring file. The first
            // failure stops the save.
            this.blMyContactCheckingOk = true;
            // The field colours are reset before each validation pass, so highlights from an
            // earlier failed attempt do not linger.
            InitValidateFieldTextColor();

            if (isContactNameValid() && isImageFileValid() && isRingFileValid())
            {
                updateDatabase();
            }
        }

        /// <summary>
        /// Saves according to currMode. In OptionContact mode with a null SetCommonContact, the
        /// switch below has no matching case, so nothing is saved and the form stays open.
        /// </summary>
        public void updateDatabase()
        {
            if ((currMode == ContactListMode.OptionContact) &&
                (Main.CDataBuffer.SetCommonContact != null))
            {
                // When parsing returns false, nothing is sent and the form stays open.
                if (ParseToSetCAServerUserProfileContactList(false) == true)
                {
                    if (ClientEngine.Controller.CClientEngineClientIF.SetCAServerUserProfile(CA.Main.CDataBuffer.strExt, CA.Main.CDataBuffer.SetCommonContact))
                    {
                        // On success, the sent voice mail number is kept as OptionVMIndex.
                        // ParseToSetCAServerUserProfileContactList(true) runs and the form closes
                        // whether or not the server call succeeded.
                        CA.Main.CDataBuffer.OptionVMIndex = CA.Main.CDataBuffer.SetCommonContact.vmNo;
                    }
                    else
                    {
                        Components.CDialog.CMessageBox.GetInstances().showMsg(CA.Main.CConstant.GetInstance.MBX_UNABLESETUSERPROFILE,
                               CMessageBox.buttontype.OK,
                               CA.Main.CConstant.GetInstance.TN_CONTACT, CMessageBox.iconType.Information);
                    }
                    ParseToSetCAServerUserProfileContactList(true);
                    Close();
                }
            }
            else
            {
                switch (currMode)
                {
                    //Sent to Database
                    case ContactListMode.PersonalContact:
                        // The form closes even when saving fails. Only success sets DialogResult
                        // to OK, which is how callers can tell a save happened.
                        if (SaveToDatabase() == true)
                        {
                            this.DialogResult = DialogResult.OK;
                        }
                        Close();
                        break;

                    case ContactListMode.MyList:
                        if (SaveMyListToDatabase() == true)
                        {
                            this.DialogResult = DialogResult.OK;
                        }
                        Close();
                        break;
                }

            }
        }
        #endregion
        #endregion
    }
}
