/*
 * Keeps one ICD group window in step with shared state by polling and by calls from outside. The
 * shown group's dial number drives the group label, the login state and every request sent. Those
 * requests are log-in, log-out, wrap-up and stop wrap-up. A 500 ms timer rereads the login state
 * from ICD_Group.listAgentStatus and blinks the status icon. UpdateICDGroupStatus maps the agent's
 * ICD status to a label and button states, and may be called from any thread. Each time the window
 * becomes visible it moves to the saved place, saves it again and refreshes the status. Closing
 * stops the timer and clears the shared open flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using CA.DataBase;
using CA.Function_Key;
using CA.Main;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Components.CForm;
using LoggerIF;

namespace CA.ICDGroup
{
    /// <summary>
    /// The compact form of the ICD group window: one group (the one selected in the full window,
    /// or the agent's first group), the agent's login state in it, log-in and log-out for that
    /// group, the agent's ICD status with the wrap-up buttons, and a button back to the full
    /// window. The login state is read from the agent list the full window shares
    /// (ICD_Group.listAgentStatus). While it is shown, the ICD group setting remembers compact
    /// mode (ICDMode).
    /// </summary>
    public class ICD_Group_Compact : CABaseForm
    {
        /// <summary>
        /// Callback that switches back to the full window; if none is registered, the full-screen
        /// button does nothing.
        /// </summary>
        public delegate void CallFullScreenMode_Event();
        private CallFullScreenMode_Event m_DelCallFullScreenMode;

        /// <summary>
        /// Function key window, used only to shift the opening position while it is visible.
        /// </summary>
        private CFunctionKey m_FunctionKey;
        /// <summary>
        /// Dial number of the shown group; empty means no group, and then log-in and log-out stay
        /// disabled and no request is sent.
        /// </summary>
        private string m_ICDGrpDialNumber = string.Empty;
        private Timer m_RefreshTimer = new Timer();
        /// <summary>
        /// Wrap-up icon kept for blinking; loaded on the first blinking tick.
        /// </summary>
        private Image m_WrapUpImage;

        private Label m_lblGroup;
        private Label m_lblMyStatus;
        private Button m_btnLogin;
        private Button m_btnLogout;
        private Label m_lblStatus;
        private Button m_btnWrapUp;
        private Button m_btnStopWrapUp;
        private Button m_btnFullScreen;

        public ICD_Group_Compact()
        {
            // Set first and cleared again in the FormClosed handler.
            CDataBuffer.m_CommonData.IsICDGroupCompactUIOpened = true;
            InitializeComponent();
            // InitLanguage also calls UpdateICDGroupStatus, which writes to controls, so it must
            // follow InitializeComponent.
            InitLanguage();
            // The login state comes back through the shared agent list, and the wrap-up icon
            // blinks, so the window refreshes itself twice a second.
            m_RefreshTimer.Interval = 500;
            m_RefreshTimer.Tick += new EventHandler(RefreshTimer_Tick);
            m_RefreshTimer.Start();
            // An empty number selects the agent's first group.
            UpdateICDGroupDialNumber(string.Empty);
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            this.Text = CConstant.GetInstance.LBL_ICDGROUP;
            m_btnLogin.Text = CConstant.GetInstance.btn_Log_in;
            m_btnLogout.Text = CConstant.GetInstance.btn_Log_out;
            m_btnStopWrapUp.Text = CConstant.GetInstance.btn_StopWrapUp;
            UpdateICDGroupStatus();
        }

        public void Register_CallFullScreenMode(CallFullScreenMode_Event funcPointer)
        {
            m_DelCallFullScreenMode = funcPointer;
        }

        public void Register_FunctionKey(CFunctionKey functionKey)
        {
            m_FunctionKey = functionKey;
        }

        /// <summary>
        /// Shows the given group; an empty number shows the first group the agent belongs to.
        /// </summary>
        public void UpdateICDGroupDialNumber(string strICDGroupDialNumber)
        {
            m_ICDGrpDialNumber = strICDGroupDialNumber;
            // Example: extension 201 belongs to groups 3001 and 3002 and no number is given, so
            // 3001 is shown. If the extension is not in the dictionary or has no groups, the
            // number stays empty.
            if (string.IsNullOrEmpty(m_ICDGrpDialNumber)
                && GlobalData.CAcqInfo.IncomingGroupMemberDictionary.ContainsKey(CDataBuffer.strExt)
                && GlobalData.CAcqInfo.IncomingGroupMemberDictionary[CDataBuffer.strExt].Count > 0)
            {
                m_ICDGrpDialNumber = GlobalData.CAcqInfo.IncomingGroupMemberDictionary[CDataBuffer.strExt][0];
            }
            // The label reads "3001 : " plus the group name when the group is known, or just the
            // number otherwise.
            string groupText = m_ICDGrpDialNumber;
            if (GlobalData.CAcqInfo.IncomingGroupDictionary.ContainsKey(m_ICDGrpDialNumber))
            {
                groupText += " : " + GlobalData.CAcqInfo.IncomingGroupDictionary[m_ICDGrpDialNumber].incomingGroupName;
            }
            m_lblGroup.Text = groupText;
            UpdateLoginState();
        }

        /// <summary>
        /// Takes the first agent-list entry for the shown group. A null list or a group with no
        /// entry counts as logged out.
        /// </summary>
        private void UpdateLoginState()
        {
            bool loggedIn = false;
            if (ICD_Group.listAgentStatus != null)
            {
                foreach (CDataStrucICDGroup.AgentLoginStatus agentStatus in ICD_Group.listAgentStatus)
                {
                    if (agentStatus.icdGroupDialNumber == m_ICDGrpDialNumber)
                    {
                        loggedIn = agentStatus.loggedInState;
                        break;
                    }
                }
            }
            string stateText = loggedIn ? CConstant.GetInstance.btn_Log_in : CConstant.GetInstance.btn_Log_out;
            // The text and icon are assigned only when the state changes, so the 500 ms ticks do
            // not reassign the icon every time.
            if (m_lblMyStatus.Text != stateText)
            {
                m_lblMyStatus.Text = stateText;
                m_lblMyStatus.Image = loggedIn ? CA.Properties.Resources.icon_login : CA.Properties.Resources.icon_logout;
            }
            bool hasGroup = !string.IsNullOrEmpty(m_ICDGrpDialNumber);
            m_btnLogin.Enabled = hasGroup && !loggedIn;
            m_btnLogout.Enabled = hasGroup && loggedIn;
        }

        /// <summary>
        /// Shows the agent's ICD status and enables the wrap-up buttons that apply to it, as the
        /// full window does.
        /// </summary>
        public void UpdateICDGroupStatus()
        {
            // The status can change on another thread. The call is queued to the UI thread with
            // BeginInvoke and returns at once.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new GenericEventHandler(this.UpdateICDGroupStatus));
                return;
            }
            // Ready enables Start wrap-up only. Not ready enables stop only. Wrap-up shows Extend
            // and enables both. Ringing and talking disable both. Any other status leaves the
            // label and buttons unchanged, but the login state is still refreshed.
            switch (CDataBuffer.CurrentStatus)
            {
                case CEnum.ICDStatus.Ready:
                    SetStatus(CConstant.GetInstance.txtWrapUpStatus_Ready, CA.Properties.Resources.icon_login, CConstant.GetInstance.btn_StartWrapUp, true, false);
                    break;
                case CEnum.ICDStatus.Not__Ready:
                    SetStatus(CConstant.GetInstance.txtWrapUpStatus_NotReady, CA.Properties.Resources.icon_wrapup_32_, CConstant.GetInstance.btn_StartWrapUp, false, true);
                    break;
                case CEnum.ICDStatus.Wrap_Up:
                    SetStatus(CConstant.GetInstance.txtWrapUpStatus_WrapUp, CA.Properties.Resources.icon_wrapup_32_, CConstant.GetInstance.btn_ExtendWrapUp, true, true);
                    break;
                case CEnum.ICDStatus.Ringing:
                    SetStatus(CConstant.GetInstance.iconlbl_Ringing, CA.Properties.Resources.img_StatusRinging, CConstant.GetInstance.btn_StartWrapUp, false, false);
                    break;
                case CEnum.ICDStatus.Talking:
                    SetStatus(CConstant.GetInstance.iconlbl_OnThePhone, CA.Properties.Resources.img_StatusOnThePhone, CConstant.GetInstance.btn_StartWrapUp, false, false);
                    break;
            }
            UpdateLoginState();
        }

        private void SetStatus(string text, Image image, string wrapUpText, bool wrapUpEnabled, bool stopWrapUpEnabled)
        {
            m_lblStatus.Text = text;
            m_lblStatus.Image = image;
            m_btnWrapUp.Text = wrapUpText;
            m_btnWrapUp.Enabled = wrapUpEnabled;
            m_btnStopWrapUp.Enabled = stopWrapUpEnabled;
        }

        /// <summary>
        /// The login state is polled on every tick because it arrives only through the shared agent
        /// list.
        /// </summary>
        private void RefreshTimer_Tick(object sender, EventArgs e)
        {
            UpdateLoginState();
            // Not ready and wrap-up blink their icon.
            if (CDataBuffer.CurrentStatus == CEnum.ICDStatus.Wrap_Up || CDataBuffer.CurrentStatus == CEnum.ICDStatus.Not__Ready)
            {
                if (m_WrapUpImage == null)
                {
                    m_WrapUpImage = CA.Properties.Resources.icon_wrapup_32_;
                }
                // Toggles between the icon and none on each tick, so the icon shows for 500 ms and
                // hides for 500 ms.
                m_lblStatus.Image = m_lblStatus.Image == null ? m_WrapUpImage : null;
            }
        }

        private void m_btnLogin_Click(object sender, EventArgs e)
        {
            SendLoginLogout(true);
        }

        private void m_btnLogout_Click(object sender, EventArgs e)
        {
            SendLoginLogout(false);
        }

        /// <summary>
        /// The request is marked as coming from the ICD group screen for the shown group, as the
        /// full window marks its single-group requests.
        /// </summary>
        private void SendLoginLogout(bool login)
        {
            // Nothing is sent without a shown group.
            if (string.IsNullOrEmpty(m_ICDGrpDialNumber))
            {
                return;
            }
            // These shared fields are set before the request goes out. boAllLogoutIsTriggered is
            // cleared because this request covers a single group.
            CScreen.bIsFromICDGroupScreen = true;
            ICD_Group.boAllLogoutIsTriggered = false;
            ICD_Group.strUpdateICDNumber = m_ICDGrpDialNumber;
            if (login)
            {
                CClientEngineClientIF.ICDGroupLogin(CDataBuffer.strExt, m_ICDGrpDialNumber);
            }
            else
            {
                CClientEngineClientIF.ICDGroupLogout(CDataBuffer.strExt, m_ICDGrpDialNumber);
            }
        }

        /// <summary>
        /// Extend wrap-up uses this handler too, so it sends the same SetWrapUp request as start.
        /// </summary>
        private void m_btnWrapUp_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(m_ICDGrpDialNumber))
            {
                ICD_Group.strUpdateICDNumber = m_ICDGrpDialNumber;
                CClientEngineClientIF.SetWrapUp(CDataBuffer.strExt, m_ICDGrpDialNumber);
            }
        }

        private void m_btnStopWrapUp_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(m_ICDGrpDialNumber))
            {
                ICD_Group.strUpdateICDNumber = m_ICDGrpDialNumber;
                CClientEngineClientIF.CancelWrapUp(CDataBuffer.strExt, m_ICDGrpDialNumber);
            }
        }

        private void m_btnFullScreen_Click(object sender, EventArgs e)
        {
            if (m_DelCallFullScreenMode != null)
            {
                m_DelCallFullScreenMode();
            }
        }

        /// <summary>
        /// Remembers compact mode and the window's place for the next time the ICD group window
        /// opens; a minimized window keeps the place it is restored to.
        /// </summary>
        public void SavePosition()
        {
            // When the window is minimized, Bounds is not its normal place, so RestoreBounds is
            // saved instead.
            Rectangle bounds = this.WindowState == FormWindowState.Minimized ? this.RestoreBounds : this.Bounds;
            CWrapManager.GridViewSetting("ICD_Group", null, -1, -1, null, bounds.X, bounds.Y, bounds.Width, bounds.Height, false, true, -1);
        }

        /// <summary>
        /// Acts only when the window becomes visible; hiding it does nothing.
        /// </summary>
        private void ICD_Group_Compact_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                // Opens where the ICD group window was saved, as the full window does.
                Point location = this.Location;
                // The saved place is used only when a row for "ICD_Group" exists and both X and Y
                // are non-null. Otherwise the current location is kept.
                if (CWrapManager.Find("ICD_Group", CEnum.DBTBL_INTEGER.db_gridviewsetting) && CWrapManager.Get("X_Location") != DBNull.Value
                    && CWrapManager.Get("Y_Location") != DBNull.Value)
                {
                    location = new Point((int)CWrapManager.Get("X_Location"), (int)CWrapManager.Get("Y_Location"));
                }
                // Lets the visible function key window shift the location for this window's size
                // before it is applied.
                if (m_FunctionKey != null && m_FunctionKey.Visible)
                {
                    m_FunctionKey.AdjustPositionForFunctionKey(ref location, this.Size);
                }
                this.Location = location;
                // Saves at once, so compact mode is recorded even if the window is never moved.
                SavePosition();
                UpdateICDGroupStatus();
            }
        }

        private void ICD_Group_Compact_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_RefreshTimer.Stop();
            CDataBuffer.m_CommonData.IsICDGroupCompactUIOpened = false;
            // Asks for this window's resources to be collected once the flag is cleared.
            CDataBuffer.m_CommonData.TriggerOnGarbageCollector(DataStructure.GarbageCollectorEventArgs.CollectType.ICDGroupCompact);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer is created with the form, so the form disposes it.
                m_RefreshTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// StartPosition is Manual, so the location chosen in the VisibleChanged handler is the one
        /// used.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lblGroup = new Label();
            this.m_lblMyStatus = new Label();
            this.m_btnLogin = new Button();
            this.m_btnLogout = new Button();
            this.m_lblStatus = new Label();
            this.m_btnWrapUp = new Button();
            this.m_btnStopWrapUp = new Button();
            this.m_btnFullScreen = new Button();
            this.SuspendLayout();
            this.m_lblGroup.Location = new Point(8, 8);
            this.m_lblGroup.Size = new Size(250, 20);
            this.m_lblMyStatus.ImageAlign = ContentAlignment.MiddleLeft;
            this.m_lblMyStatus.TextAlign = ContentAlignment.MiddleRight;
            this.m_lblMyStatus.Location = new Point(262, 8);
            this.m_lblMyStatus.Size = new Size(90, 20);
            this.m_btnLogin.Location = new Point(8, 34);
            this.m_btnLogin.Size = new Size(110, 28);
            this.m_btnLogin.Image = CA.Properties.Resources.img_login5;
            this.m_btnLogin.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.m_btnLogin.Click += new EventHandler(this.m_btnLogin_Click);
            this.m_btnLogout.Location = new Point(124, 34);
            this.m_btnLogout.Size = new Size(110, 28);
            this.m_btnLogout.Image = CA.Properties.Resources.img_logout1;
            this.m_btnLogout.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.m_btnLogout.Click += new EventHandler(this.m_btnLogout_Click);
            this.m_btnFullScreen.Location = new Point(322, 34);
            this.m_btnFullScreen.Size = new Size(30, 28);
            this.m_btnFullScreen.Image = CA.Properties.Resources.img_changeDisplaydown;
            this.m_btnFullScreen.Click += new EventHandler(this.m_btnFullScreen_Click);
            this.m_lblStatus.ImageAlign = ContentAlignment.MiddleLeft;
            this.m_lblStatus.TextAlign = ContentAlignment.MiddleRight;
            this.m_lblStatus.Location = new Point(8, 70);
            this.m_lblStatus.Size = new Size(110, 32);
            this.m_btnWrapUp.Location = new Point(124, 72);
            this.m_btnWrapUp.Size = new Size(110, 28);
            this.m_btnWrapUp.Click += new EventHandler(this.m_btnWrapUp_Click);
            this.m_btnStopWrapUp.Location = new Point(242, 72);
            this.m_btnStopWrapUp.Size = new Size(110, 28);
            this.m_btnStopWrapUp.Click += new EventHandler(this.m_btnStopWrapUp_Click);
            this.BackgroundImage = CA.Properties.Resources.img_985x653;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(360, 110);
            this.Controls.Add(this.m_lblGroup);
            this.Controls.Add(this.m_lblMyStatus);
            this.Controls.Add(this.m_btnLogin);
            this.Controls.Add(this.m_btnLogout);
            this.Controls.Add(this.m_btnFullScreen);
            this.Controls.Add(this.m_lblStatus);
            this.Controls.Add(this.m_btnWrapUp);
            this.Controls.Add(this.m_btnStopWrapUp);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "ICD_Group_Compact";
            this.StartPosition = FormStartPosition.Manual;
            this.VisibleChanged += new EventHandler(this.ICD_Group_Compact_VisibleChanged);
            this.FormClosed += new FormClosedEventHandler(this.ICD_Group_Compact_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
