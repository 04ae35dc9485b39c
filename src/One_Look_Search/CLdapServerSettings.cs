/*
 * Edits one LDAP server profile in a modal dialog. The constructor builds and translates the
 * controls, then fills them from the given profile. The OK click runs its checks in a fixed order
 * and stops at the first one that fails; it shows a warning and leaves the dialog open. Only when
 * every check passes does it copy the values into the public fields and set DialogResult to OK.
 * Cancel closes through the designer's DialogResult.Cancel and leaves the public fields unset.
 */
using System;
using System.Windows.Forms;

using Components.CDialog;
using LanguageController;
using Ldap.LdapCommunicationsHelper;


namespace CA.One_Look_Search
{
    /// <summary>
    /// Dialog that edits one LDAP server profile: location name, server address, port, account
    /// name, password and SSL. The checked values are in the public fields after OK.
    /// </summary>
    public class CLdapServerSettings : System.Windows.Forms.Form
    {
        #region Constants
        /// <summary>
        /// The same limits that the LDAP profile keeps for these fields.
        /// </summary>
        private const int LOCATION_MAX_CHAR_LIMIT = 16;
        /// <summary>
        /// These limits become the MaxLength of the matching text boxes in InitializeComponent.
        /// Typing is capped there, and the OK handler does not check lengths again.
        /// </summary>
        private const int SERVER_ADDRESS_MAX_CHAR_LIMIT = 20;
        private const int ACCOUNT_NAME_MAX_CHAR_LIMIT = 256;
        private const int PASSWORD_MAX_CHAR_LIMIT = 256;
        /// <summary>
        /// Used only when the incoming profile's port is 0.
        /// </summary>
        private const int DEFAULT_PORT_NUMBER = 389;
        #endregion

        #region Public Variables...
        /// <summary>
        /// These fields keep their defaults (null, 0, false) until OK passes every check, so the
        /// caller should read them only after DialogResult.OK.
        /// </summary>
        public string m_ProfileName;
        public string m_ServerAddress;
        public int m_PortNumber;
        public string m_AccountName;
        public string m_Password;
        public bool m_UseSSL;
        #endregion

        #region Private Variables...
        /// <summary>
        /// Used as the caption of every warning box shown by ShowError.
        /// </summary>
        private string m_AppName;
        #endregion

        #region Component Designer generated code
        private System.Windows.Forms.Label m_lblServerName;
        private System.Windows.Forms.Label m_lblServerAddress;
        private System.Windows.Forms.Label m_lblPortNumber;
        private System.Windows.Forms.Label m_lblAccountName;
        private System.Windows.Forms.Label m_lblPassword;
        private System.Windows.Forms.TextBox m_txtServerName;
        private System.Windows.Forms.TextBox m_txtServerAddress;
        private System.Windows.Forms.TextBox m_txtPortNumber;
        private System.Windows.Forms.TextBox m_txtAccountName;
        private System.Windows.Forms.TextBox m_txtPassword;
        private System.Windows.Forms.CheckBox m_chkUseSSL;
        private System.Windows.Forms.Button m_btnOk;
        private System.Windows.Forms.Button m_btnCancel;
        #endregion

        #region CLdapServerSettings...
        /// <summary>
        /// A new profile (port 0) starts with the LDAP port 389. The texts are translated by the
        /// language controller, as CConstant does for CServerNameList, so the internationalization
        /// delegate is not needed here.
        /// </summary>
        public CLdapServerSettings(StServerProfile serverProfile, string appName, InternationalizationDelegateType internationalizationDelegate)
        {
            // Must run before InitLanguage and the field copies below, because they write to
            // controls created here.
            InitializeComponent();
            InitLanguage();

            m_AppName = appName;

            m_txtServerName.Text = serverProfile.m_ProfileName;
            m_txtServerAddress.Text = serverProfile.m_ServerAddress;
            // For example, a profile with port 0 shows "389", while port 636 shows "636".
            m_txtPortNumber.Text = ((serverProfile.m_PortNumber == 0) ? DEFAULT_PORT_NUMBER : serverProfile.m_PortNumber).ToString();
            m_txtAccountName.Text = serverProfile.m_AccountName;
            m_txtPassword.Text = serverProfile.m_Password;
            m_chkUseSSL.Checked = serverProfile.m_UseSSL;
        }
        #endregion

        #region InitLanguage()
        private void InitLanguage()
        {
            Text = GetText(CTranslatableResources.CLdapServerSettings_ServerSettings);

            m_lblServerName.Text = GetText(CTranslatableResources.CLdapServerSettings_ServerName);
            m_lblServerAddress.Text = GetText(CTranslatableResources.CLdapServerSettings_ServerAddress);
            m_lblPortNumber.Text = GetText(CTranslatableResources.CLdapServerSettings_PortNumber);
            m_lblAccountName.Text = GetText(CTranslatableResources.CLdapServerSettings_AccountName);
            m_lblPassword.Text = GetText(CTranslatableResources.CLdapServerSettings_Password);
            m_chkUseSSL.Text = GetText(CTranslatableResources.CLdapServerSettings_UseSSL);
            m_btnOk.Text = GetText(CTranslatableResources.CLdapServerSettings_Ok);
            m_btnCancel.Text = GetText(CTranslatableResources.CLdapServerSettings_Cancel);
        }

        /// <summary>
        /// Looks up the translated text for a resource key through the language controller
        /// singleton.
        /// </summary>
        private static string GetText(string text)
        {
            return LanguageControllerMain.GetInstance.GetText(text);
        }
        #endregion

        #region OnOk()
        /// <summary>
        /// The dialog closes with OK only when the entries are valid; otherwise the first wrong
        /// entry is named and gets the focus. Account name and password go together: both empty
        /// means an anonymous search.
        /// </summary>
        private void m_btnOk_Click(object sender, System.EventArgs e)
        {
            // Name and address are trimmed, so an entry of only spaces counts as empty. Account
            // name and password are not trimmed, so a password of spaces counts as filled in.
            string profileName = m_txtServerName.Text.Trim();
            string serverAddress = m_txtServerAddress.Text.Trim();
            int portNumber;

            if (profileName.Length == 0)
            {
                ShowError(GetText(CTranslatableResources.CLdapServerSettings_ServerNameEmpty), m_txtServerName);
            }
            else if (serverAddress.Length == 0)
            {
                ShowError(GetText(CTranslatableResources.CLdapServerSettings_ServerAddressEmpty), m_txtServerAddress);
            }
            else if (string.Equals(profileName, serverAddress, StringComparison.OrdinalIgnoreCase))
            {
                // The check ignores case, so a location "Main" with the address "MAIN" is
                // rejected.
                ShowError(GetText(CTranslatableResources.CLdapServerSettings_ServerNameSameAsServerAddress), m_txtServerName);
            }
            else if (!int.TryParse(m_txtPortNumber.Text.Trim(), out portNumber) || portNumber < 1 || portNumber > 65535)
            {
                // The port must parse as an int in 1..65535. "", "abc", "0" and "65536" all fail,
                // and since MaxLength is 5, "99999" parses but fails the range.
                ShowError(GetText(CTranslatableResources.CLdapServerSettings_BadPortNumber), m_txtPortNumber);
            }
            else if ((m_txtAccountName.Text.Length == 0) != (m_txtPassword.Text.Length == 0))
            {
                // Fails when exactly one of the two is empty, and the focus goes to the empty one.
                // For example, account "admin" with an empty password focuses the password box.
                ShowError(GetText(CTranslatableResources.CLdapServerSettings_AccountNamePasswordEmpty),
                          (m_txtAccountName.Text.Length == 0) ? m_txtAccountName : m_txtPassword);
            }
            else
            {
                m_ProfileName = profileName;
                m_ServerAddress = serverAddress;
                m_PortNumber = portNumber;
                m_AccountName = m_txtAccountName.Text;
                m_Password = m_txtPassword.Text;
                m_UseSSL = m_chkUseSSL.Checked;

                // Setting DialogResult closes the modal dialog. The error branches leave it
                // unchanged, so the dialog stays open for correction.
                DialogResult = DialogResult.OK;
            }
        }

        private void ShowError(string message, TextBox wrongEntry)
        {
            // The warning box waits for the user before focus moves.
            CMessageBox.GetInstances().showMsg(message, CMessageBox.buttontype.OK, m_AppName, CMessageBox.iconType.Warning);
            wrongEntry.Focus();
            // Selecting the whole entry lets the user type over the wrong value at once.
            wrongEntry.SelectAll();
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lblServerName = new System.Windows.Forms.Label();
            this.m_lblServerAddress = new System.Windows.Forms.Label();
            this.m_lblPortNumber = new System.Windows.Forms.Label();
            this.m_lblAccountName = new System.Windows.Forms.Label();
            this.m_lblPassword = new System.Windows.Forms.Label();
            this.m_txtServerName = new System.Windows.Forms.TextBox();
            this.m_txtServerAddress = new System.Windows.Forms.TextBox();
            this.m_txtPortNumber = new System.Windows.Forms.TextBox();
            this.m_txtAccountName = new System.Windows.Forms.TextBox();
            this.m_txtPassword = new System.Windows.Forms.TextBox();
            this.m_chkUseSSL = new System.Windows.Forms.CheckBox();
            this.m_btnOk = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_lblServerName
            // 
            this.m_lblServerName.AutoSize = true;
            this.m_lblServerName.Location = new System.Drawing.Point(13, 16);
            this.m_lblServerName.Name = "m_lblServerName";
            this.m_lblServerName.Size = new System.Drawing.Size(51, 13);
            this.m_lblServerName.TabIndex = 0;
            this.m_lblServerName.Text = "&Location:";
            // 
            // m_txtServerName
            // 
            this.m_txtServerName.Location = new System.Drawing.Point(120, 13);
            this.m_txtServerName.MaxLength = LOCATION_MAX_CHAR_LIMIT;
            this.m_txtServerName.Name = "m_txtServerName";
            this.m_txtServerName.Size = new System.Drawing.Size(200, 20);
            this.m_txtServerName.TabIndex = 1;
            // 
            // m_lblServerAddress
            // 
            this.m_lblServerAddress.AutoSize = true;
            this.m_lblServerAddress.Location = new System.Drawing.Point(13, 45);
            this.m_lblServerAddress.Name = "m_lblServerAddress";
            this.m_lblServerAddress.Size = new System.Drawing.Size(82, 13);
            this.m_lblServerAddress.TabIndex = 2;
            this.m_lblServerAddress.Text = "&Server Address:";
            // 
            // m_txtServerAddress
            // 
            this.m_txtServerAddress.Location = new System.Drawing.Point(120, 42);
            this.m_txtServerAddress.MaxLength = SERVER_ADDRESS_MAX_CHAR_LIMIT;
            this.m_txtServerAddress.Name = "m_txtServerAddress";
            this.m_txtServerAddress.Size = new System.Drawing.Size(200, 20);
            this.m_txtServerAddress.TabIndex = 3;
            // 
            // m_lblPortNumber
            // 
            this.m_lblPortNumber.AutoSize = true;
            this.m_lblPortNumber.Location = new System.Drawing.Point(13, 74);
            this.m_lblPortNumber.Name = "m_lblPortNumber";
            this.m_lblPortNumber.Size = new System.Drawing.Size(69, 13);
            this.m_lblPortNumber.TabIndex = 4;
            this.m_lblPortNumber.Text = "Port &Number:";
            // 
            // m_txtPortNumber
            // 
            this.m_txtPortNumber.Location = new System.Drawing.Point(120, 71);
            this.m_txtPortNumber.MaxLength = 5;
            this.m_txtPortNumber.Name = "m_txtPortNumber";
            this.m_txtPortNumber.Size = new System.Drawing.Size(60, 20);
            this.m_txtPortNumber.TabIndex = 5;
            // 
            // m_chkUseSSL
            // 
            this.m_chkUseSSL.AutoSize = true;
            this.m_chkUseSSL.Location = new System.Drawing.Point(200, 73);
            this.m_chkUseSSL.Name = "m_chkUseSSL";
            this.m_chkUseSSL.Size = new System.Drawing.Size(68, 17);
            this.m_chkUseSSL.TabIndex = 6;
            this.m_chkUseSSL.Text = "Use SSL";
            this.m_chkUseSSL.UseVisualStyleBackColor = true;
            // 
            // m_lblAccountName
            // 
            this.m_lblAccountName.AutoSize = true;
            this.m_lblAccountName.Location = new System.Drawing.Point(13, 103);
            this.m_lblAccountName.Name = "m_lblAccountName";
            this.m_lblAccountName.Size = new System.Drawing.Size(81, 13);
            this.m_lblAccountName.TabIndex = 7;
            this.m_lblAccountName.Text = "&Account Name:";
            // 
            // m_txtAccountName
            // 
            this.m_txtAccountName.Location = new System.Drawing.Point(120, 100);
            this.m_txtAccountName.MaxLength = ACCOUNT_NAME_MAX_CHAR_LIMIT;
            this.m_txtAccountName.Name = "m_txtAccountName";
            this.m_txtAccountName.Size = new System.Drawing.Size(200, 20);
            this.m_txtAccountName.TabIndex = 8;
            // 
            // m_lblPassword
            // 
            this.m_lblPassword.AutoSize = true;
            this.m_lblPassword.Location = new System.Drawing.Point(13, 132);
            this.m_lblPassword.Name = "m_lblPassword";
            this.m_lblPassword.Size = new System.Drawing.Size(56, 13);
            this.m_lblPassword.TabIndex = 9;
            this.m_lblPassword.Text = "&Password:";
            // 
            // m_txtPassword
            // 
            this.m_txtPassword.Location = new System.Drawing.Point(120, 129);
            this.m_txtPassword.MaxLength = PASSWORD_MAX_CHAR_LIMIT;
            this.m_txtPassword.Name = "m_txtPassword";
            this.m_txtPassword.PasswordChar = '*';
            this.m_txtPassword.Size = new System.Drawing.Size(200, 20);
            this.m_txtPassword.TabIndex = 10;
            // 
            // m_btnOk
            // 
            this.m_btnOk.Location = new System.Drawing.Point(164, 165);
            this.m_btnOk.Name = "m_btnOk";
            this.m_btnOk.Size = new System.Drawing.Size(75, 25);
            this.m_btnOk.TabIndex = 11;
            this.m_btnOk.Text = "&OK";
            this.m_btnOk.UseVisualStyleBackColor = true;
            this.m_btnOk.Click += new System.EventHandler(this.m_btnOk_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(245, 165);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 25);
            this.m_btnCancel.TabIndex = 12;
            this.m_btnCancel.Text = "&Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            // 
            // CLdapServerSettings
            // 
            this.AcceptButton = this.m_btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(334, 203);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnOk);
            this.Controls.Add(this.m_txtPassword);
            this.Controls.Add(this.m_lblPassword);
            this.Controls.Add(this.m_txtAccountName);
            this.Controls.Add(this.m_lblAccountName);
            this.Controls.Add(this.m_chkUseSSL);
            this.Controls.Add(this.m_txtPortNumber);
            this.Controls.Add(this.m_lblPortNumber);
            this.Controls.Add(this.m_txtServerAddress);
            this.Controls.Add(this.m_lblServerAddress);
            this.Controls.Add(this.m_txtServerName);
            this.Controls.Add(this.m_lblServerName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CLdapServerSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "LDAP Server settings";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
