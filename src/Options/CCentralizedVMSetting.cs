/*
 * Edits two centralized VM lines (PBX code, extension number, name, IP address), loaded from rows
 * 0 and 1 of CDataBuffer.dtblCentralizedVM. OK first runs TxtboxMandantoryFieldChecking on each
 * line; if both pass, CheckAndSave builds a fresh two-row table from the text boxes and hands it
 * to CWrapManager.CentralizedVM only when it differs from the buffer. The Delete links only clear
 * a line's boxes after confirmation, so a deletion is stored only if OK is pressed afterwards.
 * Txtbox_TextChanged strips disallowed characters from the PBX code and extension boxes as the
 * user types.
 */
using CA.DataBase;
using CA.Main;
using Components.CDialog;
using Components.CForm;
using Components.CIPTextBox;
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using LoggerIF;

namespace CA.Options
{
    public partial class CCentralizedVMSetting : CABaseForm
    {
        /// <summary>
        /// InitializeComponent has to run first, because InitLanguage and InitForm write into the
        /// controls it creates.
        /// </summary>
        public CCentralizedVMSetting()
        {
            InitializeComponent();
            InitLanguage();
            InitForm();
        }

        /// <summary>
        /// Replaces the designer's captions with the CConstant strings; both Delete links get the
        /// same BT_DELETE text.
        /// </summary>
        public override void InitLanguage()
        {
            base.InitLanguage();
            this.Text = CConstant.GetInstance.VM_VMSETTING;
            lbl_CentralizedVM.Text = CConstant.GetInstance.VM_CENTRALIZEDVMSETTING;
            lbl_No.Text = CConstant.GetInstance.VM_NO;
            lbl_PBXCode.Text = CConstant.GetInstance.VM_PBXCODE;
            lbl_ExtensionNo.Text = CConstant.GetInstance.VM_EXTENSIONNUMBER;
            lbl_Name.Text = CConstant.GetInstance.VM_NAME;
            lbl_IPAddress.Text = CConstant.GetInstance.VM_IPADDRESS;
            lnklbl_Del1.Text = CConstant.GetInstance.BT_DELETE;
            lnklbl_Del2.Text = CConstant.GetInstance.BT_DELETE;
            btn_Cancel.Text = CConstant.GetInstance.BT_CANCEL;
            btn_ok.Text = CConstant.GetInstance.BT_OK;
        }

        public void InitForm()
        {
            // Needs the buffered table to hold at least two rows: row 0 fills the first line of
            // boxes and row 1 the second.
            DataRow drow = CDataBuffer.dtblCentralizedVM.Rows[0];
            if (drow != null)
            {
                txtbox_PBXCode1.Text = drow["PBXCode"].ToString();
                txtbox_Name1.Text = drow["Name"].ToString();
                txtbox_ExtensioNo1.Text = drow["ExtensionNo"].ToString();
                txtbox_IPAddress1.Text = drow["IPAddress"].ToString();
            }
            drow = CDataBuffer.dtblCentralizedVM.Rows[1];
            if (drow != null)
            {
                txtbox_PBXCode2.Text = drow["PBXCode"].ToString();
                txtbox_Name2.Text = drow["Name"].ToString();
                txtbox_ExtensioNo2.Text = drow["ExtensionNo"].ToString();
                txtbox_IPAddress2.Text = drow["IPAddress"].ToString();
            }
        }

        #region Button
        private void btn_Click(object sender, EventArgs e)
        {
            // Cancel closes without validating or saving, and the dialog result stays None, so the
            // caller never sees OK.
            if (sender == btn_Cancel)
            {
                this.DialogResult = DialogResult.None;
                this.Close();
                return;
            }

            if (!TxtboxMandantoryFieldChecking(lnklbl_Del1, CEnum.DB_FUNCT.None) || !TxtboxMandantoryFieldChecking(lnklbl_Del2, CEnum.DB_FUNCT.None))
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.VM_MBX_MANDANTORYFIELD, CMessageBox.buttontype.OK, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Information);
                return;
            }
            // The result becomes OK only when a change was found and sent. The form closes in
            // every case, so unchanged data or a caught error closes without OK.
            if (CheckAndSave())
            {
                this.DialogResult = DialogResult.OK;
            }
            this.Close();
        }

        /// <summary>
        /// Check Difference and Save CentralizedVM
        /// </summary>
        private bool CheckAndSave()
        {
            bool IsDifference = false;
            try
            {
                // Clone copies the schema but none of the rows. ID auto-increments from 1, so the
                // two rows added below receive IDs 1 and 2.
                DataTable dtblCentralizedVM = CDataBuffer.dtblCentralizedVM.Clone();
                dtblCentralizedVM.Columns["ID"].AutoIncrement = true;
                dtblCentralizedVM.Columns["ID"].AutoIncrementSeed = 1;

                DataRow drowNew = dtblCentralizedVM.NewRow();
                // A line whose extension box is empty is still added, with its four fields left
                // unset. The new table therefore always has two rows, and each line keeps its
                // position.
                if (!string.IsNullOrEmpty(txtbox_ExtensioNo1.Text))
                {
                    drowNew["PBXCode"] = txtbox_PBXCode1.Text;
                    drowNew["Name"] = txtbox_Name1.Text;
                    drowNew["ExtensionNo"] = txtbox_ExtensioNo1.Text;
                    drowNew["IPAddress"] = txtbox_IPAddress1.Text;
                }
                dtblCentralizedVM.Rows.Add(drowNew);

                drowNew = dtblCentralizedVM.NewRow();
                if (!string.IsNullOrEmpty(txtbox_ExtensioNo2.Text))
                {
                    drowNew["PBXCode"] = txtbox_PBXCode2.Text;
                    drowNew["Name"] = txtbox_Name2.Text;
                    drowNew["ExtensionNo"] = txtbox_ExtensioNo2.Text;
                    drowNew["IPAddress"] = txtbox_IPAddress2.Text;
                }
                dtblCentralizedVM.Rows.Add(drowNew);

                // The returned flag is this comparison result, so false means either no change or
                // an exception caught below.
                IsDifference = CCmdManager.Difference(CDataBuffer.dtblCentralizedVM, dtblCentralizedVM);
                if (IsDifference)
                {
                    CWrapManager.CentralizedVM(dtblCentralizedVM, -1, CEnum.DB_FUNCT.Modify);
                }
                dtblCentralizedVM.Dispose();
            }
            catch (Exception ex)
            {
                // A failure is logged and shown to the user, and the result is false.
                CErrorLog.writeError("[CCentralizedVMSetting -CheckAndSave] " + ex.Message.ToString());
                IsDifference = false;
                CMessageBox.GetInstances().showMsg(ex.Message, CMessageBox.buttontype.OK, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Information);
            }
            return IsDifference;
        }

        #endregion

        #region Delete 
        /// <summary>
        /// Deleting VM User
        /// </summary>
        private void linklabel_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // For Delete, the check returns true only when the line has some content, so clicking
            // Delete on an empty line shows no prompt.
            if ((sender == lnklbl_Del1 && TxtboxMandantoryFieldChecking(lnklbl_Del1, CEnum.DB_FUNCT.Delete)) ||
                (sender == lnklbl_Del2 && TxtboxMandantoryFieldChecking(lnklbl_Del2, CEnum.DB_FUNCT.Delete)))
            {
                DialogResult diaRes = CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_CENTRALIZEDVM, CMessageBox.buttontype.OKCANCEL,
                                          CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Question);
                if (diaRes == DialogResult.OK)
                {
                    if (sender == lnklbl_Del1)
                    {
                        txtbox_Name1.Text = string.Empty;
                        txtbox_PBXCode1.Text = string.Empty;
                        txtbox_IPAddress1.Text = string.Empty;
                        txtbox_ExtensioNo1.Text = string.Empty;
                    }
                    else 
                    { 
                        txtbox_Name2.Text = string.Empty;
                        txtbox_PBXCode2.Text = string.Empty;
                        txtbox_IPAddress2.Text = string.Empty;
                        txtbox_ExtensioNo2.Text = string.Empty;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Text Change
        /// </summary>
        private void Txtbox_TextChanged(object sender, EventArgs e)
        {
            // Assigning a different Text below raises TextChanged again; on that second pass
            // nothing is left to strip, so only the caret is reset.
            string str = ((TextBox)sender).Text;
            int selStart = ((TextBox)sender).SelectionStart;
            int length = str.Length;

            if (sender == txtbox_ExtensioNo1 || sender == txtbox_ExtensioNo2)
            {
                //Only Allows the 0-9
                ((TextBox)sender).Text = Regex.Replace(str, @"\D", "");
            }
            else if (sender == txtbox_PBXCode1 || sender == txtbox_PBXCode2)
            {
                //Only Allows the 0-9, *, #
                ((TextBox)sender).Text = Regex.Replace(str, @"[^0-9#*]", "");
            }
            //Keep the cursor position
            if (length != ((TextBox)sender).Text.Length)
            {
                // The caret moves left by the number of removed characters. For example, "12a3"
                // with the caret at 3 becomes "123", and the caret moves to max(0, 3 - 1) = 2,
                // just after "12".
                selStart = Math.Max(0, selStart - (length - ((TextBox)sender).Text.Length));
            }
            ((TextBox)sender).SelectionStart = selStart;
        }

        /// <summary>
        /// Check the mandatory fields of a row
        /// </summary>
        private bool TxtboxMandantoryFieldChecking(LinkLabel txtbox, CEnum.DB_FUNCT funct)
        {
            // The LinkLabel's Name picks the line; any other name returns false. The IP box counts
            // as empty only when its text equals "...". With None, the result is true for an empty
            // line or one with an extension number; a line with content but no extension returns
            // false and focuses that extension box. With Delete, the result is true only when the
            // line has content.
            bool bvalue = false;
            switch (txtbox.Name)
            {
                case "lnklbl_Del1":
                    if (!string.IsNullOrEmpty(txtbox_ExtensioNo1.Text) || !string.IsNullOrEmpty(txtbox_PBXCode1.Text) ||
                        !string.IsNullOrEmpty(txtbox_Name1.Text) || !txtbox_IPAddress1.Text.Equals("..."))
                    {
                        bvalue = true;
                    }

                    if (bvalue && funct == CEnum.DB_FUNCT.None)
                    {
                        if (string.IsNullOrEmpty(txtbox_ExtensioNo1.Text))
                        {
                            bvalue = false;
                            txtbox_ExtensioNo1.Focus();
                            break;
                        }
                    }
                    else if (funct == CEnum.DB_FUNCT.None)
                    {
                        bvalue = true;
                    }
                    break;
                case "lnklbl_Del2":
                    if (!string.IsNullOrEmpty(txtbox_ExtensioNo2.Text) || !string.IsNullOrEmpty(txtbox_PBXCode2.Text) ||
                        !string.IsNullOrEmpty(txtbox_Name2.Text) || !txtbox_IPAddress2.Text.Equals("..."))
                    {
                        bvalue = true;
                    }

                    if (bvalue && funct == CEnum.DB_FUNCT.None)
                    {
                        if (string.IsNullOrEmpty(txtbox_ExtensioNo2.Text))
                        {
                            bvalue = false;
                            txtbox_ExtensioNo2.Focus();
                        }
                    }
                    else if (funct == CEnum.DB_FUNCT.None)
                    {
                        bvalue = true;
                    }
                    break;
            }
            return bvalue;
        }
    }
}
