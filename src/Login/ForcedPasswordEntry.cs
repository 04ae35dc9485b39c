using System;
using System.Windows.Forms;

using CA.Main;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Components.CDialog;
using Components.CForm;
using LoggerIF;

namespace CA.Login
{
    /// <summary>
    /// Asks for a password when the extension logged in without one. The new password is sent to
    /// the phone system; the dialog closes when the change is confirmed (CMain passes the reply on
    /// through CLogin.Response_ChangeLoginPassword), or when the user logs out instead.
    /// </summary>
    public partial class ForcedPasswordEntry : CABaseForm
    {
        private bool m_bLogout = false;
        private string m_strPassword = string.Empty;

        public ForcedPasswordEntry()
        {
            InitializeComponent();
            InitLanguage();
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            this.Text = CConstant.GetInstance.txtForcedPassEntry_Label;
            lbl_Assign.Text = CConstant.GetInstance.txtForcedPassEntry_Label1;
            lbl_Characters.Text = CConstant.GetInstance.txtForcedPassEntry_Label2;
            lbl_NewPassword.Text = CConstant.GetInstance.txtForcedPassEntry_NewPass;
            lbl_VerifyPassword.Text = CConstant.GetInstance.txtForcedPassEntry_VerifyPass;
            btn_OK.Text = CConstant.GetInstance.MBX_OK;
            btn_Logout.Text = CConstant.GetInstance.MBX_CANCEL;
        }

        /// <summary>
        /// True when the user chose to log out rather than assign a password.
        /// </summary>
        public bool get_Logout()
        {
            return m_bLogout;
        }

        public string getPassword()
        {
            return m_strPassword;
        }

        /// <summary>
        /// The message of the first check a new password fails (empty, not verified, mismatch,
        /// invalid, not complex where the licence asks for it); null when it passes them all.
        /// </summary>
        internal static string PasswordError(string strNewPassword, string strVerifyPassword, string strMismatchMsg)
        {
            if (strNewPassword.Length == 0)
            {
                return CConstant.GetInstance.ErrMsg_EmptyForcedNewPass;
            }
            if (strVerifyPassword.Length == 0)
            {
                return CConstant.GetInstance.ErrMsg_EmptyForcedVerifyPass;
            }
            if (strNewPassword != strVerifyPassword)
            {
                return strMismatchMsg;
            }
            if (!new global::LoginValidation().IsValidPassword(strNewPassword, CLogin.REGEXP_LOGINPASSWORD))
            {
                return CConstant.GetInstance.ErrMsg_InvalidPassword;
            }
            if (CDataBuffer.strSubKey == 1 && !ComplexityPassword.GetInstance.IsComplexPassword(strNewPassword, CDataBuffer.strExt))
            {
                return CConstant.GetInstance.MBX_PASSWORDCOMPLEXITY;
            }
            return null;
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            string strNewPassword = txt_NewPassword.Text;
            string strErrMsg = PasswordError(strNewPassword, txt_VerifyPassword.Text, CConstant.GetInstance.ErrMsg_MismatchNewVerifyPass);

            if (strErrMsg != null)
            {
                CMessageBox.GetInstances().showMsg(strErrMsg, CMessageBox.buttontype.OK, this.Text, CMessageBox.iconType.Error);
                return;
            }

            CDataBuffer.strNewPwd = strNewPassword;
            if (!CClientEngineClientIF.ChangeLoginPassword(CDataBuffer.strExt, string.Empty, strNewPassword))
            {
                CErrorLog.writeError("[ForcedPasswordEntry] ChangeLoginPassword request fail");
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, CMessageBox.buttontype.OK, this.Text, CMessageBox.iconType.Error);
                return;
            }
            // The dialog waits for the reply of the phone system.
            btn_OK.Enabled = false;
        }

        /// <summary>
        /// The reply to the password change: accepted closes the dialog with the new password,
        /// anything else lets the user try again.
        /// </summary>
        public void Response_ChangeLoginPassword(CDataStrucPBXControl.ChangeLoginPassword result)
        {
            btn_OK.Enabled = true;
            if (result.reqResult == CDataStrucMain.RequestCommonResult.None)
            {
                m_strPassword = CDataBuffer.strNewPwd;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, CMessageBox.buttontype.OK, this.Text, CMessageBox.iconType.Error);
            }
        }

        private void btn_Logout_Click(object sender, EventArgs e)
        {
            m_bLogout = true;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Closing the window without a password is a logout as well.
        /// </summary>
        private void ForcedPasswordEntry_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK)
            {
                m_bLogout = true;
            }
        }
    }
}
