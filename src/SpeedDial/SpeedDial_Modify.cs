/*
 * Validates one system speed dial entry and passes it to the client engine. The constructor fills
 * the fields from the shared CSpeedDial.m_Temp table, or on a retry from the number that was
 * refused. The OK handler checks the number, duplicates and the phone number, then writes row 0 of
 * m_Temp and the CSpeedDial fields before calling SetSystemSpeedDial. A static reference to the
 * open dialog lets RequestComplete close it from outside, and Dispose clears that reference.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using CA.DataBase;
using CA.Main;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Components.CDialog;

namespace CA.SpeedDial
{
    /// <summary>
    /// Adds a system speed dial (speed dial no. 000-999, name, phone number) or modifies the one in
    /// CSpeedDial.m_Temp, and sends it to the phone system with SetSystemSpeedDial. The values
    /// sent are left in CSpeedDial.m_Temp and the number in CSpeedDial.intAddNew and m_speedDialID,
    /// where CSpeedDial applies them once the phone system has answered. The dialog closes with OK
    /// as soon as the request is sent.
    /// </summary>
    public class SpeedDial_Modify : CSmallDialog
    {
        /// <summary>
        /// The dialog that is open, if any.
        /// </summary>
        private static SpeedDial_Modify s_OpenDialog = null;

        /// <summary>
        /// True when adding: the number can be edited, it is checked for duplicates and the title
        /// reads as an add.
        /// </summary>
        private bool m_IsAddNew;

        private Label m_lblSpeedDialNo;
        private TextBox m_txtSpeedDialNo;
        private Label m_lblName;
        private TextBox m_txtName;
        private Label m_lblPhoneNo;
        private TextBox m_txtPhoneNo;
        private Button m_btnOk;
        private Button m_btnCancel;

        /// <summary>
        /// iMode -1 adds a new speed dial; 0 modifies the one in CSpeedDial.m_Temp; -3 (with
        /// iRetry -2) reopens the values of the request the phone system refused, for the speed
        /// dial number strSpeedDialNo, so the user can correct them.
        /// </summary>
        public SpeedDial_Modify(int iMode, int iRetry, string strSpeedDialNo)
        {
            InitializeComponent();
            // A retry (-3) counts as an add only when CSpeedDial.Coperation is AddNew; otherwise
            // it is a modify. This is set before InitLanguage because the title depends on it.
            m_IsAddNew = iMode == -1 || (iMode == -3 && CSpeedDial.Coperation == CSpeedDial.SpeedDialSetup.AddNew);
            InitLanguage();
            // In add mode (-1) the fields start empty even if m_Temp still holds an earlier row.
            // The Count check keeps an empty table from being indexed.
            if (iMode != -1 && CSpeedDial.m_Temp != null && CSpeedDial.m_Temp.Rows.Count > 0)
            {
                m_txtSpeedDialNo.Text = CSpeedDial.m_Temp.Rows[0]["SpeedDial"].ToString();
                m_txtName.Text = CSpeedDial.m_Temp.Rows[0]["SDName"].ToString();
                m_txtPhoneNo.Text = CSpeedDial.m_Temp.Rows[0]["Phone_No"].ToString();
            }
            int speedDialNo;
            // On a retry the number passed in replaces the one from m_Temp and is padded to three
            // digits, so "7" becomes "007". If it does not parse, the m_Temp value stays.
            if (iMode == -3 && int.TryParse(strSpeedDialNo, out speedDialNo))
            {
                m_txtSpeedDialNo.Text = string.Format("{0:000}", speedDialNo);
            }
            // When modifying, the number cannot be edited, so the request always targets the entry
            // that was loaded.
            m_txtSpeedDialNo.ReadOnly = !m_IsAddNew;
            // The most recently constructed dialog is the one RequestComplete closes.
            s_OpenDialog = this;
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            this.Text = m_IsAddNew ? CConstant.GetInstance.SD_ADDSPEEDDIAL : CConstant.GetInstance.SD_MODIFYSPEEDDIAL;
            m_lblSpeedDialNo.Text = CConstant.GetInstance.SD_SPEEDDIALNUMBER;
            m_lblName.Text = CConstant.GetInstance.SD_NAME;
            m_lblPhoneNo.Text = CConstant.GetInstance.SD_PHONENUMBER;
            m_btnOk.Text = CConstant.GetInstance.MBX_OK;
            m_btnCancel.Text = CConstant.GetInstance.MBX_CANCEL;
        }

        /// <summary>
        /// The phone system has answered the request: a dialog still open is closed.
        /// </summary>
        public static void RequestComplete(bool bComplete)
        {
            // A false bComplete leaves the dialog open. IsDisposed skips a dialog that is already
            // gone.
            if (bComplete && s_OpenDialog != null && !s_OpenDialog.IsDisposed)
            {
                s_OpenDialog.Close();
            }
        }

        private void ShowMessage(string message)
        {
            CMessageBox.GetInstances().showMsg(message, CMessageBox.buttontype.OK, CConstant.GetInstance.FM_SPEEDDIAL, CMessageBox.iconType.Warning);
        }

        /// <summary>
        /// Scans CDataBuffer.lstSystemSpeedDial linearly, comparing each serialNumber with the
        /// number.
        /// </summary>
        private bool IsRegistered(int speedDialNo)
        {
            foreach (CDataStructGetListMember.SystemSpeedDial speedDial in CDataBuffer.lstSystemSpeedDial)
            {
                if (speedDial.serialNumber == speedDialNo)
                {
                    return true;
                }
            }
            return false;
        }

        private void Digits_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and control keys such as Backspace get through. Pasted text is not
            // filtered here; the parse in m_btnOk_Click rejects anything that is not a number.
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void m_btnOk_Click(object sender, EventArgs e)
        {
            int speedDialNo;
            // An empty or non-numeric entry, or one outside 000-999, only moves focus back, with
            // no message. For example, "12a" fails to parse.
            if (!int.TryParse(m_txtSpeedDialNo.Text, out speedDialNo) || speedDialNo < 0 || speedDialNo > 999)
            {
                m_txtSpeedDialNo.Focus();
                return;
            }
            // Only adds are checked for duplicates, since a modify keeps its own number.
            if (m_IsAddNew && IsRegistered(speedDialNo))
            {
                ShowMessage(CConstant.GetInstance.MBX_SD_DUPLICATESDNO);
                m_txtSpeedDialNo.Focus();
                return;
            }
            // The phone number is required after trimming; the name may be empty.
            if (m_txtPhoneNo.Text.Trim().Length == 0)
            {
                ShowMessage(CConstant.GetInstance.AMO_ERR_PHONE_NOT_ENTER);
                m_txtPhoneNo.Focus();
                return;
            }

            // Row 0 is written below, so the table from CDtblSchema.Schema must have at least one
            // row.
            if (CSpeedDial.m_Temp == null)
            {
                CSpeedDial.m_Temp = CDtblSchema.Schema(CEnum.DBTBL_INTEGER.db_speeddial, false);
            }
            CSpeedDial.m_Temp.Rows[0]["SDName"] = m_txtName.Text;
            CSpeedDial.m_Temp.Rows[0]["Phone_No"] = m_txtPhoneNo.Text.Trim();
            // Stored with three digits, so 5 becomes "005", matching the format the constructor
            // shows.
            CSpeedDial.m_Temp.Rows[0]["SpeedDial"] = string.Format("{0:000}", speedDialNo);
            // These values are written before the request so they are in place when the answer
            // arrives. They stay set even if sending fails.
            CSpeedDial.intAddNew = speedDialNo;
            CSpeedDial.m_speedDialID = speedDialNo;
            // The answer is applied as an add or a modify, not as a delete.
            CSpeedDial.m_SpeedDialModify = true;

            // The phone number is sent trimmed and the name as typed. When sending fails, a
            // message is shown and the dialog stays open so the user can try again.
            if (!CClientEngineClientIF.SetSystemSpeedDial(CDataBuffer.strExt, speedDialNo, m_txtPhoneNo.Text.Trim(), CDataStrucMain.CharacterType.SINGLE_BYTE, m_txtName.Text))
            {
                ShowMessage(CConstant.GetInstance.MBX_SD_ILLEGALREQ);
                return;
            }
            // Closes right after sending; it does not wait for the phone system's answer.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // Clears the reference only if it still points to this dialog, so disposing an older
            // dialog cannot drop a newer one.
            if (s_OpenDialog == this)
            {
                s_OpenDialog = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Limits input lengths to 3, 20 and 32 characters. Enter triggers OK and Escape triggers
        /// Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lblSpeedDialNo = new Label();
            this.m_txtSpeedDialNo = new TextBox();
            this.m_lblName = new Label();
            this.m_txtName = new TextBox();
            this.m_lblPhoneNo = new Label();
            this.m_txtPhoneNo = new TextBox();
            this.m_btnOk = new Button();
            this.m_btnCancel = new Button();
            this.SuspendLayout();
            this.m_lblSpeedDialNo.Location = new Point(12, 15);
            this.m_lblSpeedDialNo.Size = new Size(110, 20);
            this.m_txtSpeedDialNo.Location = new Point(128, 12);
            this.m_txtSpeedDialNo.MaxLength = 3;
            this.m_txtSpeedDialNo.Size = new Size(60, 20);
            this.m_txtSpeedDialNo.KeyPress += new KeyPressEventHandler(this.Digits_KeyPress);
            this.m_lblName.Location = new Point(12, 49);
            this.m_lblName.Size = new Size(110, 20);
            this.m_txtName.Location = new Point(128, 46);
            this.m_txtName.MaxLength = 20;
            this.m_txtName.Size = new Size(160, 20);
            this.m_lblPhoneNo.Location = new Point(12, 83);
            this.m_lblPhoneNo.Size = new Size(110, 20);
            this.m_txtPhoneNo.Location = new Point(128, 80);
            this.m_txtPhoneNo.MaxLength = 32;
            this.m_txtPhoneNo.Size = new Size(160, 20);
            this.m_btnOk.Location = new Point(132, 160);
            this.m_btnOk.Size = new Size(75, 25);
            this.m_btnOk.Click += new EventHandler(this.m_btnOk_Click);
            this.m_btnCancel.Location = new Point(213, 160);
            this.m_btnCancel.Size = new Size(75, 25);
            this.m_btnCancel.Click += new EventHandler(this.m_btnCancel_Click);
            this.AcceptButton = this.m_btnOk;
            this.CancelButton = this.m_btnCancel;
            this.Controls.Add(this.m_lblSpeedDialNo);
            this.Controls.Add(this.m_txtSpeedDialNo);
            this.Controls.Add(this.m_lblName);
            this.Controls.Add(this.m_txtName);
            this.Controls.Add(this.m_lblPhoneNo);
            this.Controls.Add(this.m_txtPhoneNo);
            this.Controls.Add(this.m_btnOk);
            this.Controls.Add(this.m_btnCancel);
            this.ResumeLayout(false);
        }
    }
}
