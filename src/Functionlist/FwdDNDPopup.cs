/*
 * Lets the user edit forward and do-not-disturb settings separately for external and internal
 * calls. The constructor loads the two number drop-downs from the forward history tables in
 * CDataBuffer, then setupUI turns the current FwdDNDInfo into option indices 0–5 and number text.
 * The change handlers keep each number box enabled only for options 0–3, and while cbDNDSame is
 * checked they mirror the external side into the internal one. btnOK_Click checks the input, turns
 * the indices back into types, and calls FunctionExecution.SetForwardDND with or without an
 * extension depending on m_IsSetFwdDndInScreen. The PasteReceived handlers raise flags so the next
 * TextChanged on the same box cleans up the pasted number.
 */
#region

using System;
using System.Windows.Forms;
using CA.CallControl;
using Components.CDialog;
using CA.Main;
using ClientEngine;
using ClientEngine.DataStructure;

#endregion

namespace CA.Functionlist
{
    internal partial class FwdDNDPopup : Components.CDialog.CSmallDialog
    {
        /// <summary>
        /// Extension taken from the FwdDNDInfo given to the constructor. In the non-screen path it
        /// is used for the own-number check and is passed to SetForwardDND.
        /// </summary>
        private String strExt = string.Empty;
        /// <summary>
        /// Picks which branch btnOK_Click takes, so callers must set it before the user can press
        /// OK. In the default false path the public result fields below are filled in.
        /// </summary>
        private bool IsSetFwdDndInScreen = false;
        public bool m_IsSetFwdDndInScreen
        {
            get { return IsSetFwdDndInScreen; }
            set { IsSetFwdDndInScreen = value; }
        }

        /// <summary>
        /// Result fields, written only by btnOK_Click when m_IsSetFwdDndInScreen is false. A side
        /// that is Off gets status false, an empty number and type IfBusy.
        /// </summary>
        internal Boolean intStatus;

        internal bool extStatus;

        /// <summary>
        /// The -1 cast stands for "Off" in this class. It matches no named case in setupUI or
        /// btnOK_Click.
        /// </summary>
        internal CDataStrucMain.IntFwdDNDType intType = (CDataStrucMain.IntFwdDNDType) (-1);

        internal CDataStrucMain.ExtFwdDNDType extType = (CDataStrucMain.ExtFwdDNDType) (-1);

        internal string intFwdDndNum = string.Empty;

        internal string extFwdDndNum = string.Empty;

        /// <summary>
        /// Set by PasteReceived and cleared by the next TextChanged of the same box, so only the
        /// first text change after a paste is cleaned up.
        /// </summary>
        private bool bExternalPasting;
        private bool bInternalPasting;
        /// <summary>
        /// Order matters here. InitLanguage replaces the designer's option items, the history
        /// numbers are added next, and setupUI runs last so its SelectedIndex assignments find
        /// items in place. Those assignments also fire the change handlers below.
        /// </summary>
        internal FwdDNDPopup(CScreen.FwdDNDInfo currentFwdDNDInfo)
        {
            strExt = currentFwdDNDInfo.strExt;
            InitializeComponent();
            InitLanguage();
            // Each history row adds its Phone_No as a drop-down entry, in table order and with no
            // duplicate check. An empty table adds nothing.
            int Rows = CDataBuffer.dtblForwardExHistory.Rows.Count;
            if (Rows > 0)
            {
                for (int i = 0; i < Rows; i++)
                {
                    cbExternalFwdDNDNumber.Items.Add(CDataBuffer.dtblForwardExHistory.Rows[i]["Phone_No"].ToString());
                }
            }
            int Rows1 = CDataBuffer.dtblForwardInHistory.Rows.Count;
            if (Rows1 > 0)
            {
                for (int i = 0; i < Rows1; i++)
                {
                    cbInternalFwdDNDNumber.Items.Add(CDataBuffer.dtblForwardInHistory.Rows[i]["Phone_No"].ToString());
                }
            }
            setupUI(currentFwdDNDInfo);
        }

        /// <summary>
        /// Replaces the option items with localized text, keeping the same six positions.
        /// btnOK_Click finds the choice with Items.IndexOf(Text), so each entry's position must
        /// stay as 0 Always, 1 Busy, 2 No answer, 3 Busy/No answer, 4 DND, 5 Off.
        /// </summary>
        public override void InitLanguage()
        {
            base.InitLanguage();
            this.cbExternalFwdDNDOption.Items.Clear();

            this.cbExternalFwdDNDOption.Items.AddRange(new object[]
            {
                CConstant.GetInstance.FLD_ALWAYSALL,
                CConstant.GetInstance.FLD_BUSY,
                CConstant.GetInstance.FLD_NOANSWER,
                CConstant.GetInstance.FLD_BUSYNOANSWER,
                CConstant.GetInstance.FLD_DONOTDISTURB,
                CConstant.GetInstance.FLD_OFF
            });
            this.cbInternalFwdDNDOption.Items.Clear();
            this.cbInternalFwdDNDOption.Items.AddRange(new object[]
            {
                CConstant.GetInstance.FLD_ALWAYSALL,
                CConstant.GetInstance.FLD_BUSY,
                CConstant.GetInstance.FLD_NOANSWER,
                CConstant.GetInstance.FLD_BUSYNOANSWER,
                CConstant.GetInstance.FLD_DONOTDISTURB,
                CConstant.GetInstance.FLD_OFF
            });
            this.gbFwdDNDSetting.Text = CConstant.GetInstance.FL_ADVANCEDSETTING;
            this.Text = CConstant.GetInstance.FL_FORWARDDNDSETTING;
            this.lblEnternal.Text = CConstant.GetInstance.FS_EXTERNALCALLS;
            this.lblInternal.Text = CConstant.GetInstance.FS_INTERNALCALLS;
            this.cbDNDSame.Text = CConstant.GetInstance.FLD_FORBOTHEXTANDINT;
            this.btnOK.Text = CConstant.GetInstance.MBX_OK;
            this.btnCancel.Text = CConstant.GetInstance.MBX_CANCEL;
            // Each drop-down list is made as wide as its control, replacing the designer's fixed
            // width of 240.
            this.cbInternalFwdDNDNumber.DropDownWidth = this.cbInternalFwdDNDNumber.Width;
            this.cbInternalFwdDNDOption.DropDownWidth = this.cbInternalFwdDNDOption.Width;
            this.cbExternalFwdDNDNumber.DropDownWidth = this.cbExternalFwdDNDNumber.Width;
            this.cbExternalFwdDNDOption.DropDownWidth = this.cbExternalFwdDNDOption.Width;
        }

        /// <summary>
        /// When a status flag is false, that side shows Off with an empty, disabled number.
        /// Example: extFwdStatus true with ExtFwdDNDIfBusyOrNoAnswer gives index 3, and the number
        /// box stays enabled for extDialNumber.
        /// </summary>
        private void setupUI(CScreen.FwdDNDInfo currentFwdDNDInfo)
        {
            // This value is shared by both blocks and is not reset between them. An internal type
            // that matches no case therefore keeps the index chosen for the external side.
            Int32 selectedindex = 0;

            if (currentFwdDNDInfo.extFwdStatus)
            {
                switch (currentFwdDNDInfo.extType)
                {
                    case CDataStrucMain.ExtFwdDNDType.ExtFwdDNDDile:
                        selectedindex = 0;
                        break;

                    case CDataStrucMain.ExtFwdDNDType.ExtFwdDNDIfBusy:
                        selectedindex = 1;
                        break;

                    case CDataStrucMain.ExtFwdDNDType.ExtFwdDNDIfBusyOrNoAnswer:
                        selectedindex = 3;
                        break;

                    case CDataStrucMain.ExtFwdDNDType.ExtFwdDNDIfNoAnswer:
                        selectedindex = 2;
                        break;

                    case CDataStrucMain.ExtFwdDNDType.ExtDNDDile:
                        selectedindex = 4;
                        this.cbExternalFwdDNDNumber.Enabled = false;
                        break;

                    case (CDataStrucMain.ExtFwdDNDType) (-1):
                        selectedindex = 5;
                        this.cbExternalFwdDNDNumber.Enabled = false;
                        break;

                    default:
                        break;
                }
                // Setting SelectedIndex fires comboBox1_SelectedIndexChanged, which also sets
                // Enabled. The explicit check below applies the same rule again after the number
                // text is filled in.
                this.cbExternalFwdDNDOption.SelectedIndex = selectedindex;
                this.cbExternalFwdDNDNumber.Text = currentFwdDNDInfo.extDialNumber;
                if ((cbExternalFwdDNDOption.SelectedIndex == 4) || (cbExternalFwdDNDOption.SelectedIndex == 5))
                {
                    this.cbExternalFwdDNDNumber.Enabled = false;
                }
                else
                {
                    this.cbExternalFwdDNDNumber.Enabled = true;
                }
            }
            else
            {
                this.cbExternalFwdDNDOption.SelectedIndex = 5;
                this.cbExternalFwdDNDNumber.Text = "";
                this.cbExternalFwdDNDNumber.Enabled = false;
            }

            // Mirrors the external block using the internal types and controls.
            if (currentFwdDNDInfo.intFwdStatus)
            {
                switch (currentFwdDNDInfo.intType)
                {
                    case CDataStrucMain.IntFwdDNDType.IntFwdDNDDile:
                        selectedindex = 0;
                        break;
                    case CDataStrucMain.IntFwdDNDType.IntFwdDNDIfBusy:
                        selectedindex = 1;
                        break;
                    case CDataStrucMain.IntFwdDNDType.IntFwdDNDIfBusyOrNoAnswer:

                        selectedindex = 3;
                        break;

                    case CDataStrucMain.IntFwdDNDType.IntFwdDNDIfNoAnswer:
                        selectedindex = 2;
                        break;

                    case CDataStrucMain.IntFwdDNDType.IntDNDDile:
                        selectedindex = 4;
                        this.cbInternalFwdDNDNumber.Enabled = false;
                        break;

                    case (CDataStrucMain.IntFwdDNDType) (-1):
                        selectedindex = 5;
                        this.cbInternalFwdDNDNumber.Enabled = false;
                        break;

                    default:
                        break;
                }
                this.cbInternalFwdDNDOption.SelectedIndex = selectedindex;
                this.cbInternalFwdDNDNumber.Text = currentFwdDNDInfo.intDialNumber;
                if ((cbInternalFwdDNDOption.SelectedIndex == 4) || (cbInternalFwdDNDOption.SelectedIndex == 5))
                {
                    this.cbInternalFwdDNDNumber.Enabled = false;
                }
                else
                {
                    this.cbInternalFwdDNDNumber.Enabled = true;
                }
            }
            else
            {
                this.cbInternalFwdDNDOption.SelectedIndex = 5;
                this.cbInternalFwdDNDNumber.Text = "";
                this.cbInternalFwdDNDNumber.Enabled = false;
            }

            // If both sides end up with the same option and the same number, the checkbox is
            // checked. Two Off sides with empty numbers also match. Checking it fires
            // cbDNDSame_CheckedChanged, which copies external to internal. The two Enabled lines
            // then lock the internal side.
            if ((this.cbExternalFwdDNDOption.SelectedIndex == this.cbInternalFwdDNDOption.SelectedIndex) &&
                (this.cbExternalFwdDNDNumber.Text == this.cbInternalFwdDNDNumber.Text))
            {
                this.cbDNDSame.Checked = true;
                this.cbInternalFwdDNDOption.Enabled = false;
                this.cbInternalFwdDNDNumber.Enabled = false;
            }
        }

        /// <summary>
        /// Validates, converts the choices to types, refuses forwarding to the user's own
        /// extension, then applies the settings. Any validation failure returns early and leaves
        /// the dialog open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // IndexOf returns -1 when the text matches no item. No case is hit, so the number
            // check is skipped and that side is treated as Off below.
            switch (this.cbExternalFwdDNDOption.Items.IndexOf(this.cbExternalFwdDNDOption.Text))
            {
                case 0:
                case 1:
                case 2:
                case 3:
                    // Only the forwarding options (indices 0–3) need a destination number. DND and
                    // Off are accepted with the box empty.
                    if (this.cbExternalFwdDNDNumber.Text == "")
                    {
                        CMessageBox.GetInstances().showMsg(CConstant.GetInstance.AMO_ERR_PHONE_NOT_ENTER,
                            CMessageBox.buttontype.OkOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
                        this.cbExternalFwdDNDNumber.Focus();
                        return;
                    }
                    break;
            }
            switch (this.cbInternalFwdDNDOption.Items.IndexOf(this.cbInternalFwdDNDOption.Text))
            {
                case 0:
                case 1:
                case 2:
                case 3:
                    if (this.cbInternalFwdDNDNumber.Text == "")
                    {
                        CMessageBox.GetInstances().showMsg(CConstant.GetInstance.AMO_ERR_PHONE_NOT_ENTER,
                            CMessageBox.buttontype.OkOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
                        this.cbInternalFwdDNDNumber.Focus();
                        return;
                    }
                    break;
            }

            // Starts at -1 (Off), so an unmatched option text sends Off.
            CDataStrucMain.ExtFwdDNDType selectedExtType = (CDataStrucMain.ExtFwdDNDType) (-1);
            CDataStrucMain.IntFwdDNDType selectedIntType = (CDataStrucMain.IntFwdDNDType) (-1);
            // This index-to-type mapping is the reverse of the one in setupUI (0 Always, 1 Busy,
            // 2 No answer, 3 Busy/No answer, 4 DND, 5 Off). The two must change together,
            // along with the item order in InitLanguage.
            switch (this.cbExternalFwdDNDOption.Items.IndexOf(this.cbExternalFwdDNDOption.Text))
            {
                case 0:
                    selectedExtType = CDataStrucMain.ExtFwdDNDType.ExtFwdDNDDile;

                    break;
                case 1:
                    selectedExtType = CDataStrucMain.ExtFwdDNDType.ExtFwdDNDIfBusy;

                    break;
                case 2:
                    selectedExtType = CDataStrucMain.ExtFwdDNDType.ExtFwdDNDIfNoAnswer;

                    break;
                case 3:
                    selectedExtType = CDataStrucMain.ExtFwdDNDType.ExtFwdDNDIfBusyOrNoAnswer;

                    break;
                case 4:
                    selectedExtType = CDataStrucMain.ExtFwdDNDType.ExtDNDDile;

                    break;
                case 5:
                    selectedExtType = (CDataStrucMain.ExtFwdDNDType) (-1);
                    break;
            }
            switch (this.cbInternalFwdDNDOption.Items.IndexOf(this.cbInternalFwdDNDOption.Text))
            {
                case 0:
                    selectedIntType = CDataStrucMain.IntFwdDNDType.IntFwdDNDDile;

                    break;
                case 1:
                    selectedIntType = CDataStrucMain.IntFwdDNDType.IntFwdDNDIfBusy;

                    break;
                case 2:
                    selectedIntType = CDataStrucMain.IntFwdDNDType.IntFwdDNDIfNoAnswer;

                    break;
                case 3:
                    selectedIntType = CDataStrucMain.IntFwdDNDType.IntFwdDNDIfBusyOrNoAnswer;

                    break;
                case 4:
                    selectedIntType = CDataStrucMain.IntFwdDNDType.IntDNDDile;

                    break;
                case 5:
                    selectedIntType = (CDataStrucMain.IntFwdDNDType) (-1);
                    break;
            }
            // In screen mode the own-number check compares against CDataBuffer.strExt. Otherwise
            // it uses the extension given to the constructor.
            String ext = String.Empty;
            if(IsSetFwdDndInScreen)
            {
                ext = CDataBuffer.strExt;
            }
            else
            {
                ext = strExt;
            }
            // Forwarding a side to its own extension is rejected, unless that side is Off or DND.
            // Example: ext "201" with external set to Busy and number "201" shows the error, puts
            // focus on the external box and keeps the dialog open.
            if ((this.cbInternalFwdDNDNumber.Text == ext && selectedIntType != (CDataStrucMain.IntFwdDNDType)(-1) && selectedIntType!=CDataStrucMain.IntFwdDNDType.IntDNDDile) ||
                (this.cbExternalFwdDNDNumber.Text == ext && selectedExtType != (CDataStrucMain.ExtFwdDNDType) (-1)&& selectedExtType!=CDataStrucMain.ExtFwdDNDType.ExtDNDDile))
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_INVALIDPHONENUM,
                    CMessageBox.buttontype.OkOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
                // Focus goes to the external box whenever its text equals ext, even if only the
                // internal side caused the error.
                if (this.cbExternalFwdDNDNumber.Text == ext)
                {
                    this.cbExternalFwdDNDNumber.Focus();
                    return;
                }
                if (this.cbInternalFwdDNDNumber.Text == ext)
                {
                    this.cbInternalFwdDNDNumber.Focus();
                }
                return;
            }
            if (IsSetFwdDndInScreen)
            {
                // Screen mode calls the overload without an extension and leaves the public result
                // fields untouched.
                if (FunctionExecution.SetForwardDND(selectedIntType, this.cbInternalFwdDNDNumber.Text, selectedExtType, this.cbExternalFwdDNDNumber.Text))
                {
                    this.DialogResult = DialogResult.OK;
                }
            }
            else
            {
                // An Off side is stored as status false with an empty number. IfBusy is written
                // only as a placeholder type.
                if ((int) selectedExtType == -1)
                {
                    this.extStatus = false;
                    this.extFwdDndNum = "";
                    this.extType = CDataStrucMain.ExtFwdDNDType.ExtFwdDNDIfBusy;
                }
                else
                {
                    this.extStatus = true;
                    this.extFwdDndNum = this.cbExternalFwdDNDNumber.Text;
                    this.extType = selectedExtType;
                }
                if ((int) selectedIntType == -1)
                {
                    this.intStatus = false;
                    this.intFwdDndNum = "";
                    this.intType = CDataStrucMain.IntFwdDNDType.IntFwdDNDIfBusy;
                }
                else
                {
                    this.intStatus = true;
                    this.intFwdDndNum = this.cbInternalFwdDNDNumber.Text;
                    this.intType = selectedIntType;
                }

                // The result fields are filled before this call, so they hold the user's choice
                // even if SetForwardDND returns false.
                if (FunctionExecution.SetForwardDND(this.strExt, selectedIntType, this.cbInternalFwdDNDNumber.Text,
                    selectedExtType, this.cbExternalFwdDNDNumber.Text))
                {
                    this.DialogResult = DialogResult.OK;
                }
            }

            // Reached after either branch whether SetForwardDND succeeded or not. A failed call
            // still closes the dialog, just without DialogResult.OK.
            this.Close();
        }

        /// <summary>
        /// The designer also gives this button DialogResult.Cancel and makes it the form's
        /// CancelButton.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Checked: the internal option and number take the external values and are locked.
        /// Unchecked: the internal option is unlocked, and its number box only when the option is a
        /// forwarding choice (index below 4).
        /// </summary>
        private void cbDNDSame_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cbDNDSame.Checked)
            {
                this.cbInternalFwdDNDOption.Text = this.cbExternalFwdDNDOption.Text;
                this.cbInternalFwdDNDNumber.Text = this.cbExternalFwdDNDNumber.Text;
                this.cbInternalFwdDNDOption.Enabled = false;
                this.cbInternalFwdDNDNumber.Enabled = false;
            }
            else
            {
                this.cbInternalFwdDNDOption.Enabled = true;
                if (this.cbInternalFwdDNDOption.SelectedIndex < 4)
                {
                    this.cbInternalFwdDNDNumber.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Indices 4 (DND) and 5 (Off) need no number, so the box is disabled for them. While
        /// mirrored, the internal number text is copied into the external box and the internal
        /// option follows the external one.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbExternalFwdDNDOption.SelectedIndex >= 4)
            {
                this.cbExternalFwdDNDNumber.Enabled = false;
            }
            else
            {
                this.cbExternalFwdDNDNumber.Enabled = true;
            }
            if (this.cbDNDSame.Checked)
            {
                // Setting the external text fires cbExternalFwdDNDNumber_TextChanged, which copies
                // it back to the internal box and sets the internal index.
                this.cbExternalFwdDNDNumber.Text = this.cbInternalFwdDNDNumber.Text;
                this.cbInternalFwdDNDOption.Text = this.cbExternalFwdDNDOption.Text;
            }
        }

        /// <summary>
        /// The internal number box stays disabled for DND/Off, and also while cbDNDSame is checked,
        /// since that value is mirrored from the external side.
        /// </summary>
        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((this.cbInternalFwdDNDOption.SelectedIndex >= 4) || this.cbDNDSame.Checked)
            {
                this.cbInternalFwdDNDNumber.Enabled = false;
                return;
            }
            this.cbInternalFwdDNDNumber.Enabled = true;
        }

        /// <summary>
        /// Picking a history entry in the external box is passed on to the internal side while
        /// mirroring is on.
        /// </summary>
        private void cbExternalFwdDNDNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbDNDSame.Checked)
            {
                this.cbInternalFwdDNDNumber.Text = this.cbExternalFwdDNDNumber.Text;
                this.cbInternalFwdDNDOption.SelectedIndex = this.cbExternalFwdDNDOption.SelectedIndex;
            }
        }

        /// <summary>
        /// Shared by both number boxes. It checks single typed characters only, so pasted text
        /// skips it and is cleaned up in TextChanged instead.
        /// </summary>
        private void cbExternalFwdDNDNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Matched against one character, so this accepts a digit, '#', '*' or uppercase 'P'.
            // Lowercase 'p' does not match.
            String regexSearch = "^[P0-9#*]*$";

            // Backspace (8) is accepted. No character equals Keys.V, Keys.C and Keys.X at once, so
            // any control character passes the last three checks. Example: '5' and Ctrl+V (char
            // 22) are accepted, 'a' is rejected.
            if (System.Text.RegularExpressions.Regex.IsMatch(e.KeyChar.ToString(), regexSearch) ||
                e.KeyChar == (char) 8 ||
                (Char.IsControl(e.KeyChar) && e.KeyChar != (char) Keys.V) ||
                (Char.IsControl(e.KeyChar) && e.KeyChar != (char) Keys.C) ||
                (Char.IsControl(e.KeyChar) && e.KeyChar != (char) Keys.X))
            {
                e.Handled = false;
            }
            else
                e.Handled = true;
        }

        private void cbExternalFwdDNDNumber_TextChanged(object sender, EventArgs e)
        {
            String number = this.cbExternalFwdDNDNumber.Text;
            // The flag is cleared before Text is set below. The TextChanged that this fires again
            // then skips this block and goes straight to mirroring.
            if (bExternalPasting)
            {
                bExternalPasting = false;

                // The caret shifts by the change in length. Example: pasted text is 20 characters
                // with the caret at 20, and ModifyPhoneNumber returns 15, so the caret moves to 20
                // - (20 - 15) = 15.
                int curIndex = this.cbExternalFwdDNDNumber.SelectionStart;
                int nNumberLen = number.Length;
                String currentText = CDialModifier.GetInstance().ModifyPhoneNumber(this.cbExternalFwdDNDNumber.Text,
                    String.Empty, false);
                // Cuts the result to 32 characters, the same as the designer's MaxLength.
                // Assigning Text in code does not apply that limit.
                if (currentText.Length > 32)
                    currentText = currentText.Remove(32);
                this.cbExternalFwdDNDNumber.Text = currentText;
                if (nNumberLen != this.cbExternalFwdDNDNumber.Text.Length)
                {
                    curIndex -= (nNumberLen - this.cbExternalFwdDNDNumber.Text.Length);
                }
                this.cbExternalFwdDNDNumber.SelectionStart = curIndex;
            }

            // Runs after the paste clean-up, so the internal box receives the cleaned-up number.
            if (this.cbDNDSame.Checked)
            {
                this.cbInternalFwdDNDNumber.Text = this.cbExternalFwdDNDNumber.Text;
                this.cbInternalFwdDNDOption.SelectedIndex = this.cbExternalFwdDNDOption.SelectedIndex;
            }
        }

        /// <summary>
        /// Escape closes the form even when a child control does not handle it.
        /// </summary>
        private void FwdDNDPopup_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (Char) Keys.Escape)
            {
                e.Handled = true;
                this.Close();
            }
        }

        /// <summary>
        /// Only raises the flag. The clean-up happens in the TextChanged that follows.
        /// </summary>
        private void cbExternalFwdDNDNumber_PasteReceived(object sender, EventArgs e)
        {
            bExternalPasting = true;
        }

        private void cbInternalFwdDNDNumber_PasteReceived(object sender, EventArgs e)
        {
            bInternalPasting = true;
        }

        /// <summary>
        /// Same paste clean-up as the external box, with the same 32-character limit and caret
        /// shift. Nothing is mirrored back to the external side.
        /// </summary>
        private void cbInternalFwdDNDNumber_TextChanged(object sender, EventArgs e)
        {
            String number = this.cbInternalFwdDNDNumber.Text;
            if (bInternalPasting)
            {
                bInternalPasting = false;

                int curIndex = this.cbInternalFwdDNDNumber.SelectionStart;
                int nNumberLen = number.Length;
                String currentText = CDialModifier.GetInstance().ModifyPhoneNumber(this.cbInternalFwdDNDNumber.Text,
                    String.Empty, false);
                if (currentText.Length > 32)
                    currentText = currentText.Remove(32);
                this.cbInternalFwdDNDNumber.Text = currentText;
                if (nNumberLen != this.cbInternalFwdDNDNumber.Text.Length)
                {
                    curIndex -= (nNumberLen - this.cbInternalFwdDNDNumber.Text.Length);
                }
                this.cbInternalFwdDNDNumber.SelectionStart = curIndex;
            }
        }
    }
}
