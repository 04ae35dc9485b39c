using System;
using System.Windows.Forms;

using CA.DataBase;
using CA.Main;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Components.CDialog;
using Components.CForm;
using LoggerIF;

namespace CA.Login
{
    /// <summary>
    /// The login panel: the address and port of the phone system or CA server, the extension and
    /// its password. It sends the login, judges the reply (LoginValidation) and tells CMain
    /// through its events; it also keeps the parameters of the last login for the automatic
    /// login and the reconnection after a lost link.
    /// </summary>
    public partial class CLogin : CPanelForm
    {
        #region Variables
        /// <summary>
        /// Patterns for LoginValidation: the port, the extension number, and the password
        /// (A-Z, a-z, 0-9, * and #, at most 16 characters; empty when none is assigned yet).
        /// </summary>
        public const string REGEXP_INTEGER = "^[0-9]+$";
        public const string REGEXP_EXTNO = "^[0-9*#]+$";
        public const string REGEXP_LOGINPASSWORD = "^[A-Za-z0-9*#]{0,16}$";

        private const int MAX_PORT_NO = 65535;

        /// <summary>
        /// The mode the user logs in to. It starts as the mode of the first-time setting and is
        /// changed by LoginValidation to the mode the licence allows (trial or basic).
        /// </summary>
        private static CEnum.CAMode m_CAUserMode = CEnum.CAMode.basic;
        public static CEnum.CAMode CAUserMode
        {
            get { return m_CAUserMode; }
            set { m_CAUserMode = value; }
        }

        /// <summary>
        /// Set while the client logs out of the network servers on purpose; CMain then logs in
        /// again when their logout replies come.
        /// </summary>
        public static bool logoutNetwork = false;

        /// <summary>
        /// True while a login through the CA server interface waits for its answer. A phone
        /// system without that interface aborts it, and CMain logs in again through the phone
        /// system interface.
        /// </summary>
        public static bool caServerAPILoginState = false;

        /// <summary>
        /// Whether the next login takes the network setting of the first-time setting (true), or
        /// keeps the one of the session before, as the login after a lost link does (false).
        /// </summary>
        public static bool useNetworkChck = true;

        public delegate void HidePanelMenu();
        private HidePanelMenu m_HidePanelMenu = null;

        /// <summary>
        /// The dialog that asks for a password when the extension has none.
        /// </summary>
        public ForcedPasswordEntry PasswordEntryDialog = null;

        private string m_strIPAddress = string.Empty;
        private string m_strExtNumber = string.Empty;
        private string m_strPassword = string.Empty;
        private int m_iPortNo = 0;

        /// <summary>
        /// True after a paid mode was refused and the login went on in basic mode; CMain shows
        /// the notice and resets it.
        /// </summary>
        private bool m_boBasicMsg = false;

        /// <summary>
        /// True from a lost link until the login is shown again or succeeds (see
        /// setConnectionStatus).
        /// </summary>
        private bool m_boConnectionStatus = false;
        private int m_iReconnectionCount = 0;

        public event EventHandler closeEvent;
        public event EventHandler logoutEvent;
        public event EventHandler loginSuccess;
        public event EventHandler retFSetting;
        public event EventHandler retLogin;
        public event EventHandler logoutFlag;
        public event EventHandler autoLoginEvent;
        public event EventHandler changeSize;
        #endregion

        public CLogin()
        {
            InitializeComponent();
            InitLanguage();
            LoadSavedLogin();
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            lbl_UserLogin.Text = CConstant.GetInstance.lbl_UserLogin;
            lbl_IPAddress.Text = CDataBuffer.boIsServerMode ? CConstant.GetInstance.TxtBox_IPAddressOfCAServer : CConstant.GetInstance.TxtBox_IPAddressOfPBX;
            lbl_PortNo.Text = CConstant.GetInstance.lbl_portNo;
            lbl_ExtNumber.Text = CConstant.GetInstance.TxtBox_ExtensionNumber;
            lbl_Password.Text = CConstant.GetInstance.TxtBox_Password;
            chk_AutoLogin.Text = CConstant.GetInstance.CH_AUTOLOGIN;
            btn_Login.Text = CConstant.GetInstance.Btn_Login_Login;
            btn_Quit.Text = CConstant.GetInstance.Btn_Login_Quit;
            lnk_Setting.Text = CConstant.GetInstance.lbl_Setting;
        }

        #region Display
        public void Register_HidePanelMenu(HidePanelMenu hidePanelMenu)
        {
            m_HidePanelMenu = hidePanelMenu;
        }

        /// <summary>
        /// Prepares the panel each time it is shown: the mode of the setting, the last login from
        /// the database, no menu bar, and the focus on the first empty box.
        /// </summary>
        public void ShowDefault()
        {
            ResetCurrentCAMode();
            InitLanguage();
            LoadSavedLogin();
            if (m_HidePanelMenu != null)
            {
                m_HidePanelMenu();
            }
            this.BringToFront();
            if (txt_IPAddress.Text.Length == 0)
            {
                txt_IPAddress.Focus();
            }
            else if (txt_ExtNumber.Text.Length == 0)
            {
                txt_ExtNumber.Focus();
            }
            else
            {
                txt_Password.Focus();
            }
        }

        /// <summary>
        /// The saved login of the last start fills the empty boxes, and the automatic login tick
        /// is the saved one, so an automatic login at start keeps it when its login is saved again.
        /// </summary>
        private void LoadSavedLogin()
        {
            if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo))
            {
                if (txt_IPAddress.Text.Length == 0)
                {
                    txt_IPAddress.Text = CWrapManager.Get("L_Login_IP").ToString();
                }
                if (txt_ExtNumber.Text.Length == 0)
                {
                    txt_ExtNumber.Text = CWrapManager.Get("L_Login_Ext").ToString();
                }
                if (txt_PortNo.Text.Length == 0)
                {
                    txt_PortNo.Text = CWrapManager.Get("L_Login_Port").ToString();
                }
                chk_AutoLogin.Checked = CWrapManager.Get("Auto_Login").ToString() == "1";
            }
            if (txt_PortNo.Text.Length == 0 || txt_PortNo.Text == "0")
            {
                txt_PortNo.Text = CDataBuffer.Temp_loginData.temp_portNo;
            }
        }

        /// <summary>
        /// Puts the address and extension of the last login back into the boxes and empties the
        /// password box.
        /// </summary>
        public void InitializePrevParam()
        {
            txt_IPAddress.Text = m_strIPAddress;
            txt_ExtNumber.Text = m_strExtNumber;
            if (m_iPortNo > 0)
            {
                txt_PortNo.Text = m_iPortNo.ToString();
            }
            txt_Password.Text = string.Empty;
        }

        /// <summary>
        /// After a forced logout: back to the login size and the login panel.
        /// </summary>
        public void DisplayLoginAfterForceLogout()
        {
            tmr_Reconnection.Stop();
            m_boConnectionStatus = false;
            if (changeSize != null)
            {
                changeSize(this, EventArgs.Empty);
            }
            if (retLogin != null)
            {
                retLogin(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The title of the login messages: the mode logged in to, and whether the program runs
        /// in a thin client (terminal server) session.
        /// </summary>
        public static string GetCAErrorTitle()
        {
            bool bThinClient = SystemInformation.TerminalServerSession;
            switch (CAUserMode)
            {
                case CEnum.CAMode.pro:
                    return bThinClient ? CConstant.GetInstance.ErrMsg_ThinClient_ProLoginTitle : CConstant.GetInstance.ErrMsg_ProLoginTitle;
                case CEnum.CAMode.protrial:
                    return bThinClient ? CConstant.GetInstance.ErrMsg_ThinClient_ProTrialLoginTitle : CConstant.GetInstance.ErrMsg_ProTrialLoginTitle;
                case CEnum.CAMode.supervisor:
                    return bThinClient ? CConstant.GetInstance.ErrMsg_ThinClient_SupervisorLoginTitle : CConstant.GetInstance.ErrMsg_SupervisorLoginTitle;
                case CEnum.CAMode.console:
                    return bThinClient ? CConstant.GetInstance.ErrMsg_ThinClient_ConsoleLoginTitle : CConstant.GetInstance.ErrMsg_ConsoleLoginTitle;
                case CEnum.CAMode.consoletrial:
                    return bThinClient ? CConstant.GetInstance.ErrMsg_ThinClient_ConsoleTrialLoginTitle : CConstant.GetInstance.ErrMsg_ConsoleTrialLoginTitle;
                default:
                    return bThinClient ? CConstant.GetInstance.ErrMsg_ThinClient_BasicLoginTitle : CConstant.GetInstance.ErrMsg_BasicLoginTitle;
            }
        }

        private static void ShowLoginError(string strMessage, string strTitle)
        {
            CMessageBox.GetInstances().showMsg(strMessage, CMessageBox.buttontype.OK, strTitle, CMessageBox.iconType.Error);
        }
        #endregion

        #region Buttons
        private void btn_Login_Click(object sender, EventArgs e)
        {
            int iPortNo;
            if (!IsValidInput(out iPortNo))
            {
                return;
            }
            useNetworkChck = true;
            clickedLogin(txt_IPAddress.Text.Trim(), txt_ExtNumber.Text.Trim(), iPortNo, txt_Password.Text);
        }

        /// <summary>
        /// The input checks of the panel (LoginValidation.cs); each failure names its box.
        /// </summary>
        private bool IsValidInput(out int iPortNo)
        {
            global::LoginValidation inputCheck = new global::LoginValidation();
            iPortNo = 0;

            if (txt_IPAddress.Text.Trim().Length == 0)
            {
                ShowLoginError(CConstant.GetInstance.ErrMsg_EmptyIPAddress, CConstant.GetInstance.ErrMsg_EmptyIPAddressTitle);
                txt_IPAddress.Focus();
                return false;
            }
            if (txt_PortNo.Text.Trim().Length == 0)
            {
                ShowLoginError(CConstant.GetInstance.ErrMsg_EmptyPortNumber, GetCAErrorTitle());
                txt_PortNo.Focus();
                return false;
            }
            if (!inputCheck.IsNaturalNumber(txt_PortNo.Text.Trim(), REGEXP_INTEGER) ||
                !int.TryParse(txt_PortNo.Text.Trim(), out iPortNo) || iPortNo < 1 || iPortNo > MAX_PORT_NO)
            {
                ShowLoginError(CConstant.GetInstance.ErrMsg_InvalidPortNo, GetCAErrorTitle());
                txt_PortNo.Focus();
                return false;
            }
            if (txt_ExtNumber.Text.Trim().Length == 0)
            {
                ShowLoginError(CConstant.GetInstance.ErrMsg_EmptyExtNumber, CConstant.GetInstance.ErrMsg_EmptyExtNumberTitle);
                txt_ExtNumber.Focus();
                return false;
            }
            if (!inputCheck.IsValidExtNumber(txt_ExtNumber.Text.Trim(), REGEXP_EXTNO))
            {
                ShowLoginError(CConstant.GetInstance.ErrMsg_ExtNoMisMatch, CConstant.GetInstance.ErrMsg_ExtNoMisMatchTitle);
                txt_ExtNumber.Focus();
                return false;
            }
            if (!inputCheck.IsValidPassword(txt_Password.Text, REGEXP_LOGINPASSWORD))
            {
                ShowLoginError(CConstant.GetInstance.ErrMsg_InvalidPassword, CConstant.GetInstance.ErrMsg_InvalidLoginPasswordTitle);
                txt_Password.Focus();
                return false;
            }
            return true;
        }

        private void btn_Quit_Click(object sender, EventArgs e)
        {
            if (closeEvent != null)
            {
                closeEvent(this, e);
            }
        }

        private void lnk_Setting_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (retFSetting != null)
            {
                retFSetting(this, e);
            }
        }
        #endregion

        #region Login
        /// <summary>
        /// Logs in with these parameters, first through the CA server interface.
        /// </summary>
        public void clickedLogin(string strIPAddress, string strExtNumber, int iPortNo, string strPassword)
        {
            CertificationOfLogin(strIPAddress, strExtNumber, iPortNo, strPassword, true);
        }

        /// <summary>
        /// Sends the login; its reply comes to LoginValidation through CMain. bServerAPI logs in
        /// through the CA server interface (server mode), otherwise through the phone system
        /// interface. When the server cannot be reached the error is shown, except while a lost
        /// link is being restored: then the next try comes from the reconnection timer.
        /// </summary>
        public void CertificationOfLogin(string strIPAddress, string strExtNumber, int iPortNo, string strPassword, bool bServerAPI)
        {
            m_strIPAddress = strIPAddress;
            m_strExtNumber = strExtNumber;
            m_iPortNo = iPortNo;
            m_strPassword = strPassword;

            caServerAPILoginState = bServerAPI;
            CDataBuffer.boIsServerMode = bServerAPI;
            if (useNetworkChck && CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo))
            {
                CDataBuffer.boIsUseNetwork = CWrapManager.Get("Network_ChkBox").ToString() == bool.TrueString;
            }
            useNetworkChck = true;

            CDebugLog.writeInfo(string.Format("[CLogin] Login {0} at {1}:{2}, server interface {3}", strExtNumber, strIPAddress, iPortNo, bServerAPI));
            this.Enabled = false;
            bool bSent = CClientEngineClientIF.CALogin(strExtNumber, strPassword, CDataStrucMain.AppTitle.CAG_AppClient,
                                                       strIPAddress, iPortNo, bServerAPI ? CConstant.SERVERLOGIN_VERSIONNO : string.Empty);
            if (bSent)
            {
                return;
            }

            CErrorLog.writeError("[CLogin] CALogin request fail: " + strIPAddress + ":" + iPortNo.ToString());
            caServerAPILoginState = false;
            if (m_boConnectionStatus)
            {
                tmr_Reconnection.Start();
                return;
            }
            ShowLoginError(CConstant.GetInstance.ErrMsg_APIFailure, CConstant.GetInstance.ErrMsg_APiFailureTitle);
            ReturnToLogin();
        }

        /// <summary>
        /// Judges the login reply. A refused login shows its reason and the login panel again. An
        /// accepted one is checked against the licence of the mode (CheckUserModeLicense) and then
        /// reported to CMain (logoutFlag, loginSuccess). True when the login goes on.
        /// </summary>
        public bool LoginValidation(CDataStrucPBXControl.CALogin result)
        {
            bool boResult = false;
            switch (result.enumLoginResult)
            {
                case CDataStrucMain.CALoginError.LoginSuccess:
                    if (result.reqResult == CDataStrucMain.RequestCommonResult.resultTIMEOUT)
                    {
                        ShowLoginError(CConstant.GetInstance.ErrMsg_ConFailure, CConstant.GetInstance.ErrMsg_APiFailureTitle);
                    }
                    else if (result.reqResult == CDataStrucMain.RequestCommonResult.Fail)
                    {
                        ShowLoginError(CConstant.GetInstance.ErrMsg_APIFailure, CConstant.GetInstance.ErrMsg_APiFailureTitle);
                    }
                    else if (!CDataBuffer.boIsServerMode && SystemInformation.TerminalServerSession)
                    {
                        ShowLoginError(CConstant.GetInstance.MBX_CANNOTLOGINTHINCLIENT, GetCAErrorTitle());
                    }
                    else
                    {
                        boResult = CheckUserModeLicense();
                    }
                    break;

                case CDataStrucMain.CALoginError.InvalidLoginPassword:
                    ShowLoginError(CConstant.GetInstance.ErrMsg_InvalidLoginPassword, CConstant.GetInstance.ErrMsg_InvalidLoginPasswordTitle);
                    break;

                case CDataStrucMain.CALoginError.MaximumLoginNumber:
                    ShowLoginError(CConstant.GetInstance.ErrMsg_MaxLoginNumber, CConstant.GetInstance.ErrMsg_MaxLoginNumberTitle);
                    break;

                case CDataStrucMain.CALoginError.ServerBusy:
                    ShowLoginError(CConstant.GetInstance.ErrMsg_ServerBusy, GetCAErrorTitle());
                    break;

                default:
                    ShowLoginError(CConstant.GetInstance.ErrMsg_APIFailure, CConstant.GetInstance.ErrMsg_APiFailureTitle);
                    break;
            }

            if (!boResult)
            {
                CDebugLog.writeInfo("[CLogin] Login refused: " + result.enumLoginResult.ToString());
                caServerAPILoginState = false;
                CA.Logout.CLogout.CALogoutNonDispose();
                ResetCurrentCAMode();
                ReturnToLogin();
                return false;
            }

            CDebugLog.writeInfo("[CLogin] Login accepted as " + CAUserMode.ToString());
            tmr_Reconnection.Stop();
            m_boConnectionStatus = false;
            // Logged in: the panel goes (CMain shows it again at logout, and takes a lost link
            // for one to restore only while it is hidden).
            this.Hide();
            // The user database picks the basic or non-basic contact table only once the login
            // record names an extension: keep this login there before CMain loads it.
            saveLoginDisplayInfo(true);
            if (logoutFlag != null)
            {
                logoutFlag(this, EventArgs.Empty);
            }
            if (loginSuccess != null)
            {
                loginSuccess(this, EventArgs.Empty);
            }
            return true;
        }

        /// <summary>
        /// No licence registration exists for this client, so each paid mode counts as
        /// unregistered: Pro runs as Pro trial while the trial period lasts (TrialValidation) and
        /// is downgraded to basic after it; the operator console runs as console trial while the
        /// trial lasts and is refused after it; the supervisor is refused. False when refused.
        /// </summary>
        private bool CheckUserModeLicense()
        {
            switch (CAUserMode)
            {
                case CEnum.CAMode.pro:
                case CEnum.CAMode.protrial:
                    if (IsTrialAvailable())
                    {
                        CAUserMode = CEnum.CAMode.protrial;
                    }
                    else
                    {
                        CAUserMode = CEnum.CAMode.basic;
                        m_boBasicMsg = true;
                    }
                    return true;

                case CEnum.CAMode.console:
                case CEnum.CAMode.consoletrial:
                    if (IsTrialAvailable())
                    {
                        CAUserMode = CEnum.CAMode.consoletrial;
                        return true;
                    }
                    break;

                case CEnum.CAMode.supervisor:
                    break;

                default:
                    return true;
            }
            ShowLoginError(CConstant.GetInstance.ErrMsg_License_notEnough, CConstant.GetInstance.ErrMsg_License_notEnoughTitle);
            return false;
        }

        /// <summary>
        /// Makes the trial files on the first login after the installation, then asks whether the
        /// trial period is still running.
        /// </summary>
        private static bool IsTrialAvailable()
        {
            TrialValidation.createTrialValidation();
            return TrialValidation.getExpired();
        }

        /// <summary>
        /// The login panel again, ready for the next try.
        /// </summary>
        private void ReturnToLogin()
        {
            tmr_Reconnection.Stop();
            m_boConnectionStatus = false;
            this.Enabled = true;
            txt_Password.Text = string.Empty;
            this.Show();
            this.BringToFront();
        }

        /// <summary>
        /// The reply to a password change; the forced password dialog waits for it.
        /// </summary>
        public void Response_ChangeLoginPassword(CDataStrucPBXControl.ChangeLoginPassword result)
        {
            if (PasswordEntryDialog != null && !PasswordEntryDialog.IsDisposed)
            {
                PasswordEntryDialog.Response_ChangeLoginPassword(result);
            }
        }
        #endregion

        #region Reconnection
        /// <summary>
        /// Starts logging in again after the link was lost: every ReconnectionInterval seconds,
        /// at most ReconnectionRetry times, CMain is asked to log in (autoLoginEvent).
        /// </summary>
        public void ReconnectionEvent()
        {
            m_iReconnectionCount = 0;
            tmr_Reconnection.Interval = Math.Max(CDataBuffer.ReconnectionInterval, 1) * 1000;
            tmr_Reconnection.Start();
        }

        private void tmr_Reconnection_Tick(object sender, EventArgs e)
        {
            tmr_Reconnection.Stop();
            if (!m_boConnectionStatus)
            {
                return;
            }
            m_iReconnectionCount++;
            if (m_iReconnectionCount > CDataBuffer.ReconnectionRetry)
            {
                CErrorLog.writeError("[CLogin] Reconnection failed " + CDataBuffer.ReconnectionRetry.ToString() + " times.");
                DisplayLoginAfterForceLogout();
                return;
            }
            CDebugLog.writeInfo("[CLogin] Reconnection try " + m_iReconnectionCount.ToString());
            if (autoLoginEvent != null)
            {
                autoLoginEvent(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// True while the link is lost and being restored.
        /// </summary>
        public void setConnectionStatus(bool boConnectionStatus)
        {
            m_boConnectionStatus = boConnectionStatus;
            if (!boConnectionStatus)
            {
                tmr_Reconnection.Stop();
            }
        }

        public bool getConnectionStatus()
        {
            return m_boConnectionStatus;
        }
        #endregion

        #region Mode and saved login
        /// <summary>
        /// The mode of the first-time setting again, after LoginValidation changed it.
        /// </summary>
        public void ResetCurrentCAMode()
        {
            m_boBasicMsg = false;
            if (!CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo) || CWrapManager.Get("UserMode") == DBNull.Value)
            {
                return;
            }
            switch (Convert.ToInt32(CWrapManager.Get("UserMode")))
            {
                case 0:
                    CAUserMode = CEnum.CAMode.basic;
                    break;
                case 1:
                case 2:
                    CAUserMode = CEnum.CAMode.pro;
                    break;
                case 3:
                    CAUserMode = CEnum.CAMode.supervisor;
                    break;
                case 4:
                case 5:
                    CAUserMode = CEnum.CAMode.console;
                    break;
            }
        }

        /// <summary>
        /// Keeps the address, port and extension of this login for the next start. Without
        /// bAutoLogin the automatic login is switched off, so a failed start is not repeated.
        /// </summary>
        public void saveLoginDisplayInfo(bool bAutoLogin)
        {
            if (!CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo))
            {
                return;
            }
            CWrapManager.Set("L_Login_IP", m_strIPAddress);
            CWrapManager.Set("L_Login_Ext", m_strExtNumber);
            CWrapManager.Set("L_Login_Port", m_iPortNo);
            CWrapManager.Set("Auto_Login", bAutoLogin ? getAutoLoginStatus() : 0);
            CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_appInfo);
        }

        public bool getBasicMsgStatus()
        {
            return m_boBasicMsg;
        }

        public void setDownGradeStatus(bool boBasicMsg, CEnum.CAMode caMode)
        {
            m_boBasicMsg = boBasicMsg;
            CAUserMode = caMode;
        }

        public bool getCAServerAPILoginState()
        {
            return caServerAPILoginState;
        }

        public int getAutoLoginStatus()
        {
            return chk_AutoLogin.Checked ? 1 : 0;
        }

        /// <summary>
        /// The automatic login as the options set it, so the next login writes it back.
        /// </summary>
        public void setAutoLoginStatus(int iAutoLogin)
        {
            chk_AutoLogin.Checked = iAutoLogin == 1;
        }

        public string getCAIPAddress()
        {
            return m_strIPAddress;
        }

        public void setCAIPAddress(string strIPAddress)
        {
            m_strIPAddress = strIPAddress;
            txt_IPAddress.Text = strIPAddress;
        }

        public string getCAExtNumber()
        {
            return m_strExtNumber;
        }

        public void setCAExtNumber(string strExtNumber)
        {
            m_strExtNumber = strExtNumber;
            txt_ExtNumber.Text = strExtNumber;
        }

        public string getCAUserPassword()
        {
            return m_strPassword;
        }

        public void setCAUserPassword(string strPassword)
        {
            m_strPassword = strPassword;
        }

        public int PortNo
        {
            get { return m_iPortNo; }
        }
        #endregion
    }
}
