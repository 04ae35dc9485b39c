/*
 * Runs the window for a live conference. It shows a name and PIN header, a grid of member panels
 * and a running duration, and keeps them in step with the shared state in
 * CDataBuffer.m_ConferenceData. The constructor marks that shared state, builds the panels,
 * subscribes to room events and arms a one-shot refresh timer. Each refresh pass re-arms that
 * timer on the UI thread and closes the form once the shared shutdown state is DONE or the status
 * is STOPPED. Calls from timer or event threads re-post themselves through BeginInvoke with
 * delegate fields set in RegisterEventHandler. FormClosing can veto the close through
 * CloseChecking, and FormClosed resets the shared state and disposes the timers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ClientEngine.Controller;
using CA.DataAccess;
using CA.DataStructure;
using Components.CDialog;
using CA.CallControl;
using System.Timers;
using ClientEngine.DataStructure;
using Components.CCustomItems;
using LoggerIF;
using CA.Main;
using Components.CForm;
using System.Threading;



namespace CA.Conference
{
    public partial class ConferenceRoom : CABaseForm
    {
        /// <summary>
        /// Lifecycle reported by FormStatus. It is STARTING while the constructor runs and STARTED
        /// near the end of setup, set before the name and PIN are filled in. FormClosed sets it to
        /// STOPPED.
        /// </summary>
        public enum FORMSTATUS
        {
            STOPPED,
            STARTING,
            STARTED
        }

        /// <summary>
        /// Each delegate type matches the signature of a method that re-posts itself to the UI
        /// thread; the matching instances live in the m_Del* fields.
        /// </summary>
        private delegate void Delegate_AddMemberToConference(clsConferenceUser User);
        private delegate void Delegate_AddRingingTimer(clsConferenceUser User);
        private delegate void Delegate_OnConfRoomEvents(object sender, ConfRoomEventArgs e);
        private delegate void Delegate_OnRingingTimeout(string SelectedExt);
        private delegate void Delegate_RemoveRingingTimer(clsConferenceUser User);
        private delegate void Delegate_UpdateMemberField(clsConferenceUser User);

        #region Variables Declaration
        /// <summary>
        /// Set in FormClosing only after the close has been accepted. The panel loops and the
        /// refresh callback check it so they stop touching panels whose resources are being
        /// released.
        /// </summary>
        private bool m_IsClosingForm;                               // set to true while the form is closing
        private List<CA.DataStructure.clsDBConferenceGroup> m_DBGroups = new List<CA.DataStructure.clsDBConferenceGroup>();
        private string m_SelectedGroup = string.Empty;              // Selected conference group
        /// <summary>
        /// Set when the room opens on an already started conference and when EXECUTETIMER first
        /// enables m_Timer; ConferenceTimer_Elapsed subtracts it from the current time.
        /// </summary>
        private DateTime m_dtStartConfTime = new DateTime();        // Conference start time
        /// <summary>
        /// Ticks every 1000 ms on a thread-pool thread once EXECUTETIMER enables it; AutoReset
        /// keeps its default, so it repeats.
        /// </summary>
        private System.Timers.Timer m_Timer = new System.Timers.Timer();     // to calculate conference duration
        /// <summary>
        /// Runs once per start (AutoReset is false) at 550 ms, and OnRefreshUI restarts it at the
        /// end of each pass, so refresh passes never overlap.
        /// </summary>
        private System.Timers.Timer m_RefreshTimer = new System.Timers.Timer();     // to refresh the window
        /// <summary>
        /// Set by ForceClose. It makes CloseChecking return true with no prompt or hang-up and
        /// keeps FormClosing from calling StopConfGroupMonitor.
        /// </summary>
        private bool m_IsLanDisconnected;   // set to true when LAN is disconnected
        /// <summary>
        /// Both are updated on every Resize, so m_PreviousState holds the state before the latest
        /// resize; SetFocus restores a minimized window to it. Both start as Normal, the enum
        /// default.
        /// </summary>
        private FormWindowState m_PreviousState;
        private FormWindowState m_CurrentState;
        private FORMSTATUS m_FormStatus;    // to store the form status - either stopped, starting, started
        private ToolTip m_ToolTip = null;
        /// <summary>
        /// Comes from the constructor and is replaced by GETCONFGROUP events; ClearConferenceInfo
        /// reads it and treats zero as nothing to clear.
        /// </summary>
        private int m_ConfGroupNo;
        /// <summary>
        /// Private copy of the selected settings, taken before the constructor clears the shared
        /// selection.
        /// </summary>
        private CA.DataStructure.clsDBConferenceGroup m_SelectedConfSetting = new clsDBConferenceGroup();
        /// <summary>
        /// Starts true and is replaced by SetSelectedConfSettingIntoRoom; other code reads it
        /// through IsAllowJoin.
        /// </summary>
        private bool m_IsAllowJoin = true;          // Is allow new member join the coference
        /// <summary>
        /// True while m_TopMostTimer is counting. It blocks a second start and tells
        /// RegisterEventHandler(false) to stop the timer.
        /// </summary>
        private bool m_IsCountTopMost = false;
        /// <summary>
        /// Interval is 2.5 s; TopMostTimer_Elapsed stops it on its first tick, so it acts once per
        /// start.
        /// </summary>
        private System.Timers.Timer m_TopMostTimer = new System.Timers.Timer();     // Timer for calculating set topmost time 
        /// <summary>
        /// When true, CloseChecking sends ClearConferenceInfo as part of closing.
        /// </summary>
        private bool m_IsStartFromConfManagement = false;
        /// <summary>
        /// Structure for store member's ringing timer
        /// </summary>
        private struct RingingTimerInfo
        {
            /// <summary>
            /// Key compared, after Trim, with User.GetSelectedExt(false) when timers are looked up
            /// or removed.
            /// </summary>
            public string SelectedExt;
            /// <summary>
            /// One-shot 10 s timer whose expiry marks the extension as not responding.
            /// </summary>
            public System.Timers.Timer RingingTimer;
        }
        /// <summary>
        /// Entries are appended in start order. AddRingingTimer removes any entry for the same
        /// extension before appending, so each extension has at most one entry.
        /// </summary>
        private List<RingingTimerInfo> m_RingTimeoutQueue = new List<RingingTimerInfo>();  // Ringing Timer for Members
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <remarks></remarks>
        public ConferenceRoom(int GroupNo, bool IsStartFromConfManagement)
        {
            // signal start
            m_FormStatus = FORMSTATUS.STARTING;
            // The group number is stored before anything else so later steps and
            // ClearConferenceInfo can use it.
            m_ConfGroupNo = GroupNo;
            // The shared flags are set before the controls exist. The room is marked open, the
            // shutdown sequence is reset, the conference management window is closed and the
            // conference main menu is disabled; FormClosing enables the menu again.
            CDataBuffer.m_ConferenceData.IsConfRoomUIOpened = true;
            CDataBuffer.m_ConferenceData.ShutdownState = clsConferenceData.SHUTDOWNSEQ.NOTSTARTED;
            CDataBuffer.m_ConferenceData.TriggerConfManagementWindowEvents(ConfManagementStruct2.EVENTTYPE.CLOSEUI, null);
            CDataBuffer.m_ConferenceData.TriggerConfRoomUI(ConfRoomStruct1.EVENTTYPE.DISABLECONFMAINMENU);

            // Must run before any control below is touched.
            InitializeComponent();

            // The group monitor starts only when AddMonitor for the window source returns true.
            // FormClosing undoes this with RemoveMonitor and StopConfGroupMonitor.
            if (CDataBuffer.m_ConferenceData.ConferenceMonitorData.AddMonitor(clsConferenceGroupMonitorData.MonitorFrom.ConferenceWindow,""))
                CClientEngineClientIF.StartConfGroupMonitor(CDataBuffer.strExt);

            // set the objects - labels and buttons
            if (m_ToolTip == null)
                m_ToolTip = new ToolTip();

            // initialisation of the form object
            IntPtr hWnd = this.Handle;

            // initialize some control fields
            InitMembersField();

            // register the event handler
            RegisterEventHandler(true);

            // initialise language
            InitLanguage();

            // set the params if conference has been created
            if (CDataBuffer.m_ConferenceData.ConferenceStatus == clsConferenceData.CONFSTATUS.STARTED)
            {
                // When the room opens on a conference that has already started, the duration
                // counts from now. A later EXECUTETIMER resets this only if m_Timer is not already
                // running.
                m_dtStartConfTime = DateTime.Now;
                btnConferenceAction.Enabled = true;
            }

            // RegisterEventHandler has already set the 550 ms interval, so the first refresh pass
            // comes about 550 ms after this point.
            m_RefreshTimer.AutoReset = false;
            m_RefreshTimer.Start();

            m_FormStatus = FORMSTATUS.STARTED;

            
            // GETCONFGROUP events may replace this name later.
            txtConfName.Text = CDataBuffer.m_ConferenceData.ConferenceRoomData.CurrentConfGroupName;

            // Must run before ClearSelectedConfSetting on the next line, because it copies the
            // shared selection that the next line clears.
            SetSelectedConfSettingIntoRoom();

            CDataBuffer.m_ConferenceData.ConferenceRoomData.ClearSelectedConfSetting();

            // Queues a request for the group number passed to the constructor.
            CDataBuffer.m_RequestManagerData.AddConfGroupRequest(m_ConfGroupNo);

            // Stored here and read only by CloseChecking when the room closes.
            m_IsStartFromConfManagement = IsStartFromConfManagement;

            CDebugLog.writeInfo("[ConferenceRoom][ConferenceRoom] - FormLoad");
        }

        /// <summary>
        /// Applies localized text to the title, labels, action button, tooltips and each member
        /// panel, then widens the minimum size if the translated controls need more room. It calls
        /// the base version first.
        /// </summary>
        public override void InitLanguage()
        {
            base.InitLanguage();
            // Change window Title
            this.Text = CConstant.GetInstance.CONF_DEFAULT_ROOM;
            lblPIN.Text = CConstant.GetInstance.CONF_CRW_CONFPIN;
            lblConfName.Text = CConstant.GetInstance.CONF_DEFAULT_ROOM + ":";
            lblDurationName.Text = CConstant.GetInstance.LB_DURATION;
            btnConferenceAction.Text = CConstant.GetInstance.CONF_CRW_ENDCONF;

            m_ToolTip.SetToolTip(this.lblConfName, CConstant.GetInstance.CONF_DEFAULT_ROOM);
            m_ToolTip.SetToolTip(this.lblPIN, CConstant.GetInstance.CONF_CRW_CONFPIN);
            m_ToolTip.SetToolTip(this.lblDurationName, CConstant.GetInstance.LB_DURATION);

            // update the language of the member panels

            foreach (Control ctp in tblLPParticipant.Controls)
            {
                // Leaves the loop once closing has started, because the panels may already be
                // releasing their resources.
                if (m_IsClosingForm) break;

                if (ctp != null)
                {
                    var mp = ctp as ConferenceMemberPanel;

                    if (mp != null)
                        mp.InitLanguage();
                }
            }

            // Set Form Minimum Size
            int nFormMinimumWidth = lblConfName.Width + txtConfName.Width + btnConferenceAction.Width + 20;
            // The minimum width only grows. For example, a 180 px label, a 178 px box and a 101 px
            // button give 479, which is above 464, so the minimum becomes 489. With the default 96
            // px label the sum is 395, and the 464 minimum stays.
            if (this.MinimumSize.Width <= nFormMinimumWidth)
                this.MinimumSize = new System.Drawing.Size(nFormMinimumWidth + 10, this.MinimumSize.Height);
        }

        /// <summary>
        /// Is joining process is allow join
        /// </summary>
        public bool IsAllowJoin
        {
            // Read-only view of m_IsAllowJoin after the settings have been applied.
            get { return m_IsAllowJoin; }
        }

        /// <summary>
        /// Copies the selected setting, publishes its PIN as the current group PIN, shows the PIN
        /// and takes its allow-join flag. For a setting with ID 0 and a non-empty InitiatorPIN, the
        /// initiator value can override both.
        /// </summary>
        void SetSelectedConfSettingIntoRoom()
        {
            m_SelectedConfSetting.Copy(CDataBuffer.m_ConferenceData.ConferenceRoomData.GetSelectedConfSetting());

            CDataBuffer.m_ConferenceData.ConferenceRoomData.CurrentConfGroupPIN = m_SelectedConfSetting.PIN;

            txtPIN.Text = m_SelectedConfSetting.PIN;
            m_IsAllowJoin = m_SelectedConfSetting.IsAllowJoin;

            // Example: ID 0, joining allowed and InitiatorPIN "*" turn joining off and keep the
            // setting's PIN. InitiatorPIN "1234" keeps joining allowed and makes "1234" both the
            // shown and the shared PIN.
            if (m_IsAllowJoin && m_SelectedConfSetting.ID == 0 && !string.IsNullOrEmpty(CDataBuffer.m_ConferenceData.InitiatorPIN))
            {
                m_IsAllowJoin = !CDataBuffer.m_ConferenceData.InitiatorPIN.Equals("*") && m_IsAllowJoin;

                if (!CDataBuffer.m_ConferenceData.InitiatorPIN.Equals("*"))
                {
                    txtPIN.Text = CDataBuffer.m_ConferenceData.ConferenceRoomData.CurrentConfGroupPIN = CDataBuffer.m_ConferenceData.InitiatorPIN;
                }
            }
            
            // Cleared on every path, after it has been read.
            CDataBuffer.m_ConferenceData.ResetInitiatorPIN();
        }

        #region [Init]

        /// <summary>
        /// Subscribe the EventHandler to OnConferenceRoomEvents event handler
        /// </summary>
        private void RegisterEventHandler(Boolean bRegister)
        {
            // Passing true subscribes to room events, configures the three timers and creates the
            // delegate instances used by the BeginInvoke paths. Passing false unsubscribes, then
            // stops, disposes and nulls all three timers, so no timer field may be used after that
            // call.
            if (bRegister)
            {
                // Conference Event
                CDataBuffer.m_ConferenceData.OnConfRoomEvents += new ConfRoomEventHandler(OnConfRoomEvents);
                // Conference Timer
                m_Timer.Interval = 1000;
                // With AutoReset left at its default, this fires every second once EXECUTETIMER
                // enables the timer.
                m_Timer.Elapsed += new System.Timers.ElapsedEventHandler(ConferenceTimer_Elapsed);

                m_RefreshTimer.Interval = 550;
                m_RefreshTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.RefreshTimer_Elapsed);

                // These fields must exist before any method below re-posts itself through
                // BeginInvoke. They are created here in the constructor, before the refresh timer
                // starts.
                m_DelOnRingingTimeout = new Delegate_OnRingingTimeout(OnRingingTimeout);
                m_DelOnConfRoomEvents = new Delegate_OnConfRoomEvents(OnConfRoomEvents);
                m_DelAddMemberToConference = new Delegate_AddMemberToConference(AddMembersToConference);
                m_DelAddRingingTimer = new Delegate_AddRingingTimer(AddRingingTimer);
                m_DelRemoveRingingTimer = new Delegate_RemoveRingingTimer(RemoveRingingTimer);
                m_DelUpdateMemberField = new Delegate_UpdateMemberField(UpdateMemberField);

                // TopMost lasts 2.5 s after SetFocus before ResetTopMost clears it.
                m_TopMostTimer.Interval = 2500d;
                m_TopMostTimer.Elapsed += new System.Timers.ElapsedEventHandler(TopMostTimer_Elapsed);
            }
            else
            {
                // Removing a handler through a new delegate instance works because delegate
                // equality compares the target object and the method.
                CDataBuffer.m_ConferenceData.OnConfRoomEvents -= new ConfRoomEventHandler(OnConfRoomEvents);

                // Conference Timer
                m_Timer.Elapsed -= new System.Timers.ElapsedEventHandler(ConferenceTimer_Elapsed);

                // Stops the timer before disposing it, then nulls the field so nothing uses the
                // disposed timer.
                if (m_Timer.Enabled)    m_Timer.Stop();
                m_Timer.Dispose();
                m_Timer = null;

                m_RefreshTimer.Elapsed -= new System.Timers.ElapsedEventHandler(this.RefreshTimer_Elapsed);

                if (m_RefreshTimer.Enabled)    m_RefreshTimer.Stop();
                m_RefreshTimer.Dispose();
                m_RefreshTimer = null;

                // Stop TopMost Count Timer
                if (m_IsCountTopMost) m_TopMostTimer.Stop();

                // The handler is detached before Dispose, as for the other two timers.
                m_TopMostTimer.Elapsed -= new System.Timers.ElapsedEventHandler(TopMostTimer_Elapsed);
                m_TopMostTimer.Dispose();
                m_TopMostTimer = null;
            }
        }

        /// <summary>
        /// Get Form Status
        /// </summary>
        public FORMSTATUS FormStatus
        {
            // Other code reads the lifecycle stage through this property.
            get { return m_FormStatus; }
        }

        /// <summary>
        /// Initialte the initial status of the fields
        /// </summary>
        private void InitMembersField()
        {
            // Builds one panel per slot: 31 in AlertAll mode, otherwise 7. AddMembersToConference
            // and KickInactiveMember use the same 31/7 rule and must stay consistent with it.
            tblLPParticipant.Controls.Clear();
            tblLPParticipant.RowStyles.Clear();

            int MemberCount = CDataBuffer.m_ConferenceData.ConferenceRoomData.CurrentConfGroupMode == CDataStrucMain.GroupCallMode.AlertAll ? 31 : 7;

            tblLPParticipant.RowCount = MemberCount;

            // Seven rows at 14 percent each fill 98 percent of the grid. In the 31-slot case each
            // row gets a fixed 70 px, and the grid scrolls through AutoScroll.
            float nMemberPanelHeight = 14f;

            for (int i = 0; i < MemberCount; i++)
            {

                if(MemberCount == 31)
                    tblLPParticipant.RowStyles.Add(new RowStyle(SizeType.Absolute, 70F));
                else
                    tblLPParticipant.RowStyles.Add(new RowStyle(SizeType.Percent, nMemberPanelHeight));
                // add in ConferenceMemberPanel
                var memNew = new ConferenceMemberPanel(i);
                // The same three handlers are detached in FormClosing before the panel resources
                // are released.
                memNew.OnCloseButtonClicked += ConferenceMemberPanel_OnCloseButtonClicked;
                memNew.OnAllowMemberJoinButtonClicked += ConferenceMemberPanel_OnAllowMemberJoinButtonClicked;
                memNew.OnToolstripButtonClicked += ConferenceMemberPanel_OnToolstripButtonClicked;

                memNew.Dock = DockStyle.Fill;

                // The panel is built with i and placed in row i at child index i, so grid order
                // matches slot order.
                tblLPParticipant.Controls.Add(memNew, 0, i);
                tblLPParticipant.Controls.SetChildIndex(memNew, i);
            }
        }
        #endregion

        #region [Conference Room function control]

        private Delegate_UpdateMemberField m_DelUpdateMemberField;
        /// <summary>
        /// Re-posts itself to the UI thread when needed. On the UI thread it does not read User: it
        /// re-enables the form and, while the conference is STARTED, runs CheckAllMembersStatus,
        /// which can close the form. Exceptions are logged, not rethrown.
        /// </summary>
        public void UpdateMemberField(clsConferenceUser User)
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke returns at once, so the caller does not wait for the check or for a
                // possible close.
                this.BeginInvoke(m_DelUpdateMemberField, User);
                return;
            }

            if (!this.Enabled)
                this.Enabled = true;

            try
            {

                    if (CDataBuffer.m_ConferenceData.ConferenceStatus == clsConferenceData.CONFSTATUS.STARTED)
                        CheckAllMembersStatus();

            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[ConferenceRoom][UpdateMemberField] - " + ex.Message);
            }
        }

        private Delegate_OnConfRoomEvents m_DelOnConfRoomEvents;
        /// <summary>
        /// Handles three event types. UICHANGED enables or disables the header and the panel grid,
        /// GETCONFGROUP refreshes the name and group number, and EXECUTETIMER starts the duration
        /// clock. Any other type is ignored.
        /// </summary>
        private void OnConfRoomEvents(object sender, ConfRoomEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(m_DelOnConfRoomEvents, sender, e);
                return;
            }

            switch (e.EventType)
            {
                case ConfRoomStruct2.EVENTTYPE.UICHANGED:
                    {
                        tblControlCentre.Enabled = e.Info.UIEnabled;
                        tblLPParticipant.Enabled = e.Info.UIEnabled;
                        break;
                    }
                case ConfRoomStruct2.EVENTTYPE.GETCONFGROUP:
                    {
                        // Update the conference name
                        txtConfName.Text = CDataBuffer.m_ConferenceData.ConferenceRoomData.CurrentConfGroupName;
                        m_ConfGroupNo = CDataBuffer.m_ConferenceData.ConferenceRoomData.CurrentConfGroupNo;
                        CDebugLog.writeInfo("[ConferenceRoom][OnConfRoomEvents] - GroupName: " + CDataBuffer.m_ConferenceData.ConferenceRoomData.CurrentConfGroupName + ", GroupNo: "+ CDataBuffer.m_ConferenceData.ConferenceRoomData.CurrentConfGroupNo);
                        break;
                    }
                case ConfRoomStruct2.EVENTTYPE.EXECUTETIMER:
                    {
                        // Only the first EXECUTETIMER while the clock is stopped resets the start
                        // time; repeats leave the running duration alone.
                        if (!m_Timer.Enabled)
                        {
                            m_dtStartConfTime = DateTime.Now;
                            m_Timer.Enabled = true;
                        }
                        break;
                    }
            }
        }
        
        // event when the call to a member failed
        public void OnFailedEvent(clsConferenceUser User)
        {
            // For busy, invalid number format or unrecognized prefix, the shutdown sequence moves
            // to STARTING. If that failed call also has a blank call ID, the conference is marked
            // STOPPED and the form closes. Every other cause leaves the state as it is.
            switch (User.CallInfo.EventCause)
            {
                case CDataStrucCallStatusEvent.EventCause.CauseBusy:
                case CDataStrucCallStatusEvent.EventCause.CauseInvalidNumberFormat:
                case CDataStrucCallStatusEvent.EventCause.CauseUnrecognizedPrefix:
                    {
                        CDataBuffer.m_ConferenceData.ShutdownState = clsConferenceData.SHUTDOWNSEQ.STARTING;                        
                        if (string.IsNullOrEmpty(User.CallInfo.CallID.Trim()))
                        {
                            CDataBuffer.m_ConferenceData.ConferenceStatus = clsConferenceData.CONFSTATUS.STOPPED;
                            // Status is STOPPED before Close, so FormClosing cannot cancel this
                            // close and CloseChecking asks no question.
                            this.Close();
                        }                                                
                        break;
                    }
                case CDataStrucCallStatusEvent.EventCause.CauseIncompatibleDestination:
                case CDataStrucCallStatusEvent.EventCause.CauseInitPrefixUnallocated:
                case CDataStrucCallStatusEvent.EventCause.CauseNoRouteforDestination:
                case CDataStrucCallStatusEvent.EventCause.CauseNationalCongestionControl:
                case CDataStrucCallStatusEvent.EventCause.CauseNetworkCongestion:
                case CDataStrucCallStatusEvent.EventCause.CauseQoSUnavailable:
                case CDataStrucCallStatusEvent.EventCause.CauseBChnUnacceptable:
                case CDataStrucCallStatusEvent.EventCause.CauseManualINClearSend:
                case CDataStrucCallStatusEvent.EventCause.CauseINCallControl:
                case CDataStrucCallStatusEvent.EventCause.CauseTemporaryFailure:
                case CDataStrucCallStatusEvent.EventCause.CauseCallTNotImpl:
                    break;
                default:
                    break;
            }
        }
        #endregion

        private Delegate_AddMemberToConference m_DelAddMemberToConference;
        /// <summary>
        /// Adds a user to the current group after checks. The window is raised first. Users with an
        /// empty extension, the user's own extension, an existing member, and an OTHER-flag user
        /// after the conference has started are all dropped. When the group is full,
        /// KickInactiveMember handles the user instead.
        /// </summary>
        public void AddMembersToConference(clsConferenceUser User)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(m_DelAddMemberToConference, User);
                return;
            }

            // Runs before every check, so a request that is then rejected still raises the window.
            SetFocus(User.OfficePhone);

            // check no. or non member is equals to active user
            if (String.IsNullOrEmpty(User.GetSelectedExt(false))) return;

            // The own extension is compared after Trim; the user's extension is compared
            // untrimmed.
            if (CDataBuffer.strExt.Trim().Equals(User.GetSelectedExt(false))) return;
            if (CDataBuffer.m_ConferenceData.ConferenceRoomData.IsCurrentConfGroupMemberExist(User.GetSelectedExt(false))) return;

            // ansi-cr0084 - auto connect not allow if conference has already start
            if (User.ExtensionFlag == clsUser.EXTFLAG.OTHER && CDataBuffer.m_ConferenceData.ConferenceStatus == clsConferenceData.CONFSTATUS.STARTED)
            {
                return;
            }

            // get max no. of participants
            int MemberCount = CDataBuffer.m_ConferenceData.ConferenceRoomData.CurrentConfGroupMode == CDataStrucMain.GroupCallMode.AlertAll ? 31 : 7;

            // Example: a non-AlertAll group already holding 7 members. KickInactiveMember tries to
            // replace a slot, and if no slot qualifies the user is not added at all.
            if (CDataBuffer.m_ConferenceData.ConferenceRoomData.CurrentConfGroupMemberCount >= MemberCount)
            {
                KickInactiveMember(User);
                return;
            }

            string nonFormatted = User.GetSelectedExt(false);
            // For a network server user, the first server entry whose feature number prefixes the
            // extension sets PBXAccessCode. Example: feature number "81" and extension "81234"
            // give access code "81" and remainder "234". The extension must be longer than the
            // prefix, so "81" by itself is left alone.
            if (User.ServerType == CDataStrucServerInfor.serverType.networkServer && CDataBuffer.g_lstOtherCAServersInfoList != null)
            {
                foreach (CDataStrucServerInfor.OtherCAServersInfo ocsInfo in CDataBuffer.g_lstOtherCAServersInfoList)
                {
                    if (ocsInfo.bCAServerFeatureNo && !String.IsNullOrEmpty(ocsInfo.CAServerFeatureNo) && nonFormatted.StartsWith(ocsInfo.CAServerFeatureNo) && nonFormatted.Length > ocsInfo.CAServerFeatureNo.Length)
                    {
                        User.PBXAccessCode = ocsInfo.CAServerFeatureNo.Trim();
                        nonFormatted = nonFormatted.Substring(ocsInfo.CAServerFeatureNo.Trim().Length);
                        break;
                    }
                }
            }

            CDataBuffer.m_ConferenceData.ConferenceRoomData.AddMemberToCurrentConfGroup(User);                                
        }

        /// <summary>
        /// Check if any member is online for conference
        /// </summary>
        /// <returns>true - someone is alive | false - Everyone doesn't response to LINE</returns>
        private bool CheckAllMembersStatus()
        {
            // A member counts as alive when it is CALLING or ONLINE. With no alive member,
            // including an empty member list, the conference is marked STOPPED and the form
            // closes.
            bool bSomeoneAlive = false;
            clsConferenceGroup ConferenceGroup = CDataBuffer.m_ConferenceData.ConferenceRoomData.GetCurrentConfGroup();

            foreach (clsConferenceUser member in ConferenceGroup.Members)
            {
                if (member.ExtensionStatus == CDataStrucMain.LineStatus.CALLING || member.ExtensionStatus == CDataStrucMain.LineStatus.ONLINE)
                {
                    bSomeoneAlive = true;
                    break;
                }
            }

            if (!bSomeoneAlive)
            {
                CDebugLog.writeInfo("[ConferenceRoom][CheckAllMembersStatus] - Close Form");
                CDataBuffer.m_ConferenceData.ConferenceStatus = clsConferenceData.CONFSTATUS.STOPPED;
                // Since status is now STOPPED, CloseChecking shows no confirmation and FormClosing
                // cannot cancel.
                this.Close();
            }
            return bSomeoneAlive;
        }

        /// <summary>
        /// function to update the button status
        /// </summary>
        private void UpdateButtons()
        {
            // Re-enables the form, header and grid while the conference is STARTED. It never
            // disables them; in the shown code only the UICHANGED event does that.
            if(CDataBuffer.m_ConferenceData.ConferenceStatus == clsConferenceData.CONFSTATUS.STARTED)
            {
                if (!this.Enabled) this.Enabled = true;

                if (tblControlCentre.Enabled == false) tblControlCentre.Enabled = true;
                if (tblLPParticipant.Enabled == false) tblLPParticipant.Enabled = true;
            }
        }

        /// <summary>
        /// Clear conference info 
        /// </summary>
        private void ClearConferenceInfo()
        {
            // Sends a single FIXGROUP function with LocationNo -1 for the stored group number, and
            // sends nothing when the number is zero.
            if (m_ConfGroupNo != 0)
            {
                List<CDataStrucMain.ConfGroupFunction> lstConfFunctions = new List<CDataStrucMain.ConfGroupFunction>();
                CDataStrucMain.ConfGroupFunction function = new CDataStrucMain.ConfGroupFunction();
                function.GroupType = CDataStrucMain.CONFGROUPTYPE.FIXGROUP;
                function.LocationNo = -1;
                function.GroupNo = m_ConfGroupNo;
                lstConfFunctions.Add(function);

                CClientEngineClientIF.SetConfGroupFunctionList(CDataBuffer.strExt, lstConfFunctions);
            }
        }

        //! \brief       Checking everything ok or not before close the conference
        //! \details     If yes, do a cleanup
        //!              If no, stop the windows from closing
        //! \exception   none
        //! \warning     none
        //! \remarks     none

        /// <summary>
        /// Checking everything ok or not before close the conference
        /// </summary>
        /// <returns>true - success | false - fail</returns>
        private bool CloseChecking()
        {
            // Returns false only when the user declines the end-conference question. After
            // ForceClose it returns true with no prompt and no hang-up. When the conference is
            // STARTED and the user confirms, it clears the calls. The group info is cleared for
            // rooms opened from conference management, whether or not the conference had started.
            if (!m_IsLanDisconnected)
            {
                if (CDataBuffer.m_ConferenceData.ConferenceStatus == clsConferenceData.CONFSTATUS.STARTED)
                {
                    CDebugLog.writeInfo("[ConferenceRoom][CloseChecking] End Conference Confirmation Messagebox");
                    // disconnect all members normally
                    DialogResult res = ShowMessageBox(CConstant.GetInstance.CONF_MBX_CONFIRMENDCONF, CMessageBox.buttontype.YesNo, CMessageBox.iconType.Warning);
                    if (res != System.Windows.Forms.DialogResult.Yes)
                        return false;

                    // clear all connections
                    clsConferenceGroup ConferenceGroup = CDataBuffer.m_ConferenceData.ConferenceRoomData.GetCurrentConfGroup();
                    foreach (clsConferenceUser member in ConferenceGroup.Members)
                    {
                        // Members that are OFFLINE, not responding, or have a blank call ID have
                        // no call to clear and are skipped.
                        if (member.ExtensionStatus != CDataStrucMain.LineStatus.OFFLINE 
                            && member.ExtensionStatus != CDataStrucMain.LineStatus.AUTOCONNECT_FAIL_NOTRESPONSE 
                            && !String.IsNullOrEmpty(member.CallInfo.CallID.Trim()))
                        {
                            int nRequestID = 0;

                            // The request ID comes back by ref and is recorded only when
                            // ClearConnection reports success.
                            if (CClientEngineClientIF.ClearConnection(CDataBuffer.strExt.Trim(), 0, member.CallInfo.CallID.Trim(), ref nRequestID))
                            {
                                CDataBuffer.m_ConferenceData.ConferenceCallData.AddClearConnectionReqID(nRequestID);
                            }
                        }
                    }
                }

                // clear the group number
                if (m_IsStartFromConfManagement)
                    ClearConferenceInfo();
            }
            return true;
        }        

        /// <summary>
        /// Sets the LAN flag before closing, so the close shows no prompt, sends no ClearConnection
        /// and does not stop the group monitor.
        /// </summary>
        public void ForceClose()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new GenericEventHandler(ForceClose));
                return;
            }

            m_IsLanDisconnected = true;
            this.Close();
        }

        /// <summary>
        /// Re-posts to the UI thread and closes through the normal checks, so the user may still be
        /// asked and may cancel.
        /// </summary>
        public void NormalClose()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new GenericEventHandler(NormalClose));
                return;
            }

            this.Close();
        }

        /// <summary>
        /// Makes room for NewUser in a full group using two passes over the slots; slots that
        /// GetMemberFromCurrentConfGroup cannot fill are skipped. If neither pass finds a slot,
        /// NewUser is not added.
        /// </summary>
        public void KickInactiveMember(clsConferenceUser NewUser)
        {
            bool bKick = false;
            int MemberCount = CDataBuffer.m_ConferenceData.ConferenceRoomData.CurrentConfGroupMode == ClientEngine.DataStructure.CDataStrucMain.GroupCallMode.AlertAll ? 31 : 7;
            for (int i = 0; i < MemberCount; i++)
            {
                // A fresh object for each slot, filled in by the lookup below.
                clsConferenceUser Member = new clsConferenceUser();
                if (!CDataBuffer.m_ConferenceData.ConferenceRoomData.GetMemberFromCurrentConfGroup(i, Member))
                    continue;

                if (Member.RequestType == clsConferenceUser.REQUESTTYPE.JOIN)
                    continue;
                // First pass: the first non-JOIN slot whose member is OFFLINE or not responding is
                // replaced. Example: slot 0 ONLINE and slot 1 OFFLINE, so slot 1 takes the new
                // user.
                if ((Member.ExtensionStatus == CDataStrucMain.LineStatus.OFFLINE) || (Member.ExtensionStatus == CDataStrucMain.LineStatus.AUTOCONNECT_FAIL_NOTRESPONSE))
                {
                    CDataBuffer.m_ConferenceData.ConferenceRoomData.ReplaceMemberFromCurrentConfGroup(i, NewUser);
                    bKick = true;
                    break;
                }
            }

            // if no empty slot found from the group
            // find the joining slot 
            if (!bKick)
            {
                // Second pass: takes the first slot that is either a JOIN request or a NORMAL
                // member with an empty call ID. A pending JOIN request is declined before its slot
                // is reused, and the slot's ringing timer is removed either way.
                for (int i = 0; i < MemberCount; i++)
                {
                    clsConferenceUser Member = new clsConferenceUser();

                    if (!CDataBuffer.m_ConferenceData.ConferenceRoomData.GetMemberFromCurrentConfGroup(i, Member))
                        continue;

                    // find a slot that is waiting for join response first, otherwise find inactive slot
                    if (Member.RequestType == clsConferenceUser.REQUESTTYPE.JOIN)
                    {
                        if (Member.RequestOperation == clsConferenceUser.REQUEST_OPER.REQUESTING)
                        {
                            // so send timeout event to this user and update status
                            CDataBuffer.m_ConferenceData.TriggerOnJoinResponse(false, Member);
                        }

                        RemoveRingingTimer(Member);

                        CDataBuffer.m_ConferenceData.ConferenceRoomData.ReplaceMemberFromCurrentConfGroup(i, NewUser);
                        bKick = true;
                        break;
                    }
                    else if (Member.RequestType == clsConferenceUser.REQUESTTYPE.NORMAL && String.IsNullOrEmpty(Member.CallInfo.CallID))
                    {
                        RemoveRingingTimer(Member);

                        CDataBuffer.m_ConferenceData.ConferenceRoomData.ReplaceMemberFromCurrentConfGroup(i, NewUser);
                        bKick = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The box is owned by this form unless the form is disposed, and is centered on it. The
        /// message is trimmed, and the button the user picked is returned.
        /// </summary>
        private DialogResult ShowMessageBox(string Message, CMessageBox.buttontype buttonType, CMessageBox.iconType iconType)
        {
            CMessageBox messageBox = new CMessageBox();
            if (!this.IsDisposed)
                messageBox.Owner = this;

            messageBox.StartPosition = FormStartPosition.CenterParent;

            return messageBox.showMsg(Message.Trim(), buttonType, "Communication Assistant", iconType);
        }

        /// <summary>
        /// Update the Conference member panel with current data
        /// </summary>
        /// <remarks></remarks>
        private void UpdateConferenceMemberPanelData()
        {
            // Brings each panel in line with the slot at its Index. An unchanged member only gets
            // its extension status refreshed. A changed or missing member is copied into the panel
            // and redrawn, and the lookup's success flag tells UpdateUI whether the slot holds a
            // member. Exceptions are logged.
            try
            {
                foreach (Control ctp in tblLPParticipant.Controls)
                {
                    if (m_IsClosingForm) break;
                    if (ctp != null)
                    {
                        var mp = ctp as ConferenceMemberPanel;

                        if (mp != null)
                        {
                            clsConferenceUser User = new clsConferenceUser();
                            bool bSuccess = CDataBuffer.m_ConferenceData.ConferenceRoomData.GetMemberFromCurrentConfGroup(mp.Index, User);

                            if (mp.Member.IsEqual(User))
                            {
                                mp.RefreshExtensionStatus();
                            }
                            else
                            {
                                mp.Member.Copy(User);
                                mp.UpdateUI(bSuccess);
                                mp.Refresh();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[ConferenceRoom][UpdateConferenceMemberPanelData] - " + ex.Message);
            }
        }

        /// <summary>
        /// Set focus to this window
        /// </summary>
        public void SetFocus(string Extension)
        {
            // Raises the window for about 2.5 s as TopMost, restores it if minimized, focuses it
            // and brings it to the front.
            if (!TopMost)
                TopMost = true;

            if (this.WindowState == FormWindowState.Minimized)
                this.WindowState = m_PreviousState;

            if (!this.Focused)
                this.Focus();

            BringToFront();

            StartTopMostTimer();
        }

        private void StartTopMostTimer()
        {
            // A call made while the timer is counting does not extend it; TopMost ends 2.5 s after
            // the call that started the count.
            if (m_IsCountTopMost)
                return;

            m_IsCountTopMost = true;
            m_TopMostTimer.Start();

        }

        /// <summary>
        /// Runs on a timer thread. Stopping first makes it act once; ResetTopMost then moves to the
        /// UI thread.
        /// </summary>
        private void TopMostTimer_Elapsed(object sender, EventArgs e)
        {
            m_TopMostTimer.Stop();
            ResetTopMost();
        }

        /// <summary>
        /// Clears m_IsCountTopMost on the UI thread, so the next SetFocus can start a new count.
        /// </summary>
        private void ResetTopMost()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new GenericEventHandler(ResetTopMost));
                return;
            }

            TopMost = false;
            m_IsCountTopMost = false;

        }

        /// <summary>
        /// Runs on a thread-pool thread. The timer is already one-shot, and the stop here is
        /// harmless. No pass starts once the form is closing.
        /// </summary>
        private void RefreshTimer_Elapsed(object sender, EventArgs e)
        {
            try
            {
                m_RefreshTimer.Stop();

                if (!m_IsClosingForm)
                    OnRefreshUI();
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[ConferenceRoom][RefreshTimer_Elapsed] - " + ex.Message);
            }
        }

        /// <summary>
        /// Runs one refresh pass on the UI thread: panel data, buttons, then history. Errors from
        /// those steps are logged and do not skip the shutdown checks that follow. The timer is
        /// re-armed only when the form stays open, which ends the loop on close.
        /// </summary>
        private void OnRefreshUI()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new GenericEventHandler(OnRefreshUI));
                return;
            }

            try
            {
            UpdateConferenceMemberPanelData();
            UpdateButtons();

            UpdateConfHistory();
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[ConferenceRoom][OnRefreshUI] - " + ex.Message);
            }

            // Both close paths leave status STOPPED before Close, so FormClosing does not cancel
            // them.
            if (CDataBuffer.m_ConferenceData.ShutdownState == clsConferenceData.SHUTDOWNSEQ.DONE)
            {
                LoggerIF.CErrorLog.writeError("[ConferenceRoom][OnRefreshUI] - ShutdownState = DONE ");
                CDataBuffer.m_ConferenceData.ShutdownState = clsConferenceData.SHUTDOWNSEQ.NOTSTARTED;
                CDataBuffer.m_ConferenceData.ConferenceStatus = clsConferenceData.CONFSTATUS.STOPPED;
                this.Close();
                return;
            }

            if (CDataBuffer.m_ConferenceData.ConferenceStatus == clsConferenceData.CONFSTATUS.STOPPED)
            {
                LoggerIF.CErrorLog.writeError("[ConferenceRoom][OnRefreshUI] - ConferenceStatus = STOPPED");
                this.Close();
                return;
            }

            m_RefreshTimer.Start();
        }

        /// <summary>
        /// Save the call history to the database
        /// </summary>
        private void UpdateConfHistory()
        {
            // Runs on each refresh pass and once more in FormClosing.
            CClsCallControl.GetCallControlInstance().UpdateHistoryToDB(null);
        }

        #region [Control Events]
        /// <summary>
        /// Only digits and Backspace get through; every other key is swallowed. The box is also
        /// read-only and disabled, with a maximum of 8 characters.
        /// </summary>
        private void txtPIN_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsDigit(e.KeyChar) || e.KeyChar == (char)Keys.Back)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Formats the time since m_dtStartConfTime as two-digit hours, minutes and seconds.
        /// Example: 1 h 5 min 9 s gives "01:05:09". TimeSpan.Hours leaves out whole days, so 25 h
        /// shows as "01". Exceptions are logged.
        /// </summary>
        private void ConferenceTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
            TimeSpan oDiff;
            MethodInvoker oMethodDelegate = null;

            // retrieve the difference from the start time
            oDiff = DateTime.Now.Subtract(m_dtStartConfTime);

            //create the string formatted value for displaying in page
            var timeInString = "";
            timeInString = oDiff.Hours < 10 ? "0" + oDiff.Hours.ToString() : oDiff.Hours.ToString();
                timeInString = timeInString + ":" + (oDiff.Minutes < 10 ? "0" + oDiff.Minutes.ToString() : oDiff.Minutes.ToString());
                timeInString = timeInString + ":" + (oDiff.Seconds < 10 ? "0" + oDiff.Seconds.ToString() : oDiff.Seconds.ToString());

            if (lblDuration.InvokeRequired)
            {
                    // Invoke blocks this timer thread until the UI thread has set the label.
                    lblDuration.Invoke(oMethodDelegate ?? (oMethodDelegate = () => lblDuration.Text = timeInString.Trim()));
            }
            else
            {
                lblDuration.Text = timeInString.Trim();
            }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[ConferenceRoom][ConferenceTimer_Elapsed] - " + ex.Message);
            }

        }

        /// <summary>
        /// Closes through the same FormClosing checks as the action button.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Only calls Close; the end-conference question and the hang-ups come from FormClosing
        /// through CloseChecking.
        /// </summary>
        private void btnConferenceAction_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region [RingingTimerInfo]
        private Delegate_AddRingingTimer m_DelAddRingingTimer;
        /// <summary>
        /// Starts a one-shot 10 s timer for the user's extension on the UI thread. An existing
        /// timer for the same extension is removed first, so a repeat call starts the countdown
        /// again.
        /// </summary>
        public void AddRingingTimer(clsConferenceUser User)
        {

            if (this.InvokeRequired)
            {
                this.BeginInvoke(m_DelAddRingingTimer, User);
                return;
            }

            bool bFound = false;

            foreach (RingingTimerInfo theTimer in m_RingTimeoutQueue)
            {
                if (theTimer.SelectedExt.Trim().Equals(User.GetSelectedExt(false)))
                {
                    bFound = true;
                    break;
                }
            }

            if (bFound)
                RemoveRingingTimer(User);

            RingingTimerInfo info;
            info.SelectedExt = User.GetSelectedExt(false);
            info.RingingTimer = new System.Timers.Timer();
            // 10000 ms, so a member not answering within 10 s is marked as not responding by
            // OnRingingTimeout.
            info.RingingTimer.Interval = 10000;
            info.RingingTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.RingingTimer_Elapsed);
            info.RingingTimer.AutoReset = false;
            info.RingingTimer.Start();

            m_RingTimeoutQueue.Add(info);
        }

        private Delegate_RemoveRingingTimer m_DelRemoveRingingTimer;
        /// <summary>
        /// Detaches and stops the timer of every entry whose trimmed extension equals
        /// User.GetSelectedExt(false), and removes those entries from the queue.
        /// </summary>
        public void RemoveRingingTimer(clsConferenceUser User)
        {

            if (this.InvokeRequired)
            {
                this.BeginInvoke(m_DelRemoveRingingTimer, User);
                return;
            }

            for (int i = 0; i < m_RingTimeoutQueue.Count; i++)
            {
                RingingTimerInfo theTimer = m_RingTimeoutQueue[i];
                if (theTimer.SelectedExt.Trim().Equals(User.GetSelectedExt(false)))
                {
                    theTimer.RingingTimer.Elapsed -= new System.Timers.ElapsedEventHandler(this.RingingTimer_Elapsed);
                    theTimer.RingingTimer.Stop();
                    m_RingTimeoutQueue.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Called from FormClosing on the UI thread; it empties the queue from the head, detaching
        /// and stopping each timer.
        /// </summary>
        public void RemoveAllRingingTimer()
        {
            while (m_RingTimeoutQueue.Count != 0)
            {
                RingingTimerInfo theTimer = m_RingTimeoutQueue[0];
                theTimer.RingingTimer.Elapsed -= new System.Timers.ElapsedEventHandler(this.RingingTimer_Elapsed);
                theTimer.RingingTimer.Stop();

                m_RingTimeoutQueue.RemoveAt(0);

            }
        }

        /// <summary>
        /// Entries are appended in start order and all run 10 s, so the head is the earliest
        /// started. An empty queue throws at the index, and the catch logs it.
        /// </summary>
        private void RingingTimer_Elapsed(object sender, EventArgs e)
        {
            try
            {
            // we will check only the first one, then remove it
            RingingTimerInfo theTimer = m_RingTimeoutQueue[0];
            theTimer.RingingTimer.Stop();

            // remove this event, preventing the stop is called twice
            theTimer.RingingTimer.Elapsed -= new System.Timers.ElapsedEventHandler(this.RingingTimer_Elapsed);
            m_RingTimeoutQueue.RemoveAt(0);

            this.OnRingingTimeout(theTimer.SelectedExt.Trim());
        }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[ConferenceRoom][RingingTimer_Elapsed] - " + ex.Message);
            }

        }

        private Delegate_OnRingingTimeout m_DelOnRingingTimeout;
        /// <summary>
        /// Marks the extension's member AUTOCONNECT_FAIL_NOTRESPONSE, using the PRIORITYNO
        /// operation, then runs UpdateMemberField, which may close the form if nobody is left
        /// CALLING or ONLINE. That status also makes the member a first-pass candidate in
        /// KickInactiveMember and excludes it from the hang-up in CloseChecking.
        /// </summary>
        private void OnRingingTimeout(string SelectedExt)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(m_DelOnRingingTimeout, SelectedExt);
                return;
            }

            try
            {
                // set this extension as timeout
                clsConferenceUser User = new clsConferenceUser();
                // Only the extension is known here; the lookup on the next line fills in the rest
                // of the member.
                User.OfficePhone = SelectedExt.Trim();

                CDataBuffer.m_ConferenceData.ConferenceRoomData.GetCurrentConfGroupMemberByExtension(User);
                CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberCallStatus(clsConferenceUser.OPERATION.PRIORITYNO, User, CDataStrucMain.LineStatus.AUTOCONNECT_FAIL_NOTRESPONSE);
                UpdateMemberField(User);
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[ConferenceRoom][OnTimeout] - " + ex.Message);
            }
        }
        #endregion

        #region [Form Events]
        /// <summary>
        /// The close is cancelled only when the user declines and the conference is not STOPPED.
        /// Otherwise the teardown runs in order: closing flag, refresh timer stop, panel handlers
        /// detached and panel resources released, ringing timers stopped, cancel ack sent as
        /// initiator, main menu re-enabled, monitor removed, and history saved.
        /// </summary>
        private void ConferenceRoom_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Abort the form from closing if the conference isn't shutdown
            // by the progress
            if (!CloseChecking() && CDataBuffer.m_ConferenceData.ConferenceStatus != clsConferenceData.CONFSTATUS.STOPPED)
            {
                e.Cancel = true;
                return;
            }

            // Set before the panel loop, so the loops in InitLanguage and
            // UpdateConferenceMemberPanelData leave early from now on.
            m_IsClosingForm = true;

            m_RefreshTimer.Stop();

            foreach (Control ctp in tblLPParticipant.Controls)
            {
                if (ctp != null)
                {
                    var mp = ctp as ConferenceMemberPanel;

                    if (mp != null)
                    {
                        mp.OnCloseButtonClicked -= new System.EventHandler<EventArgs<int, clsConferenceUser>>(ConferenceMemberPanel_OnCloseButtonClicked);
                        mp.OnAllowMemberJoinButtonClicked -= new System.EventHandler<EventArgs<int, clsConferenceUser>>(ConferenceMemberPanel_OnAllowMemberJoinButtonClicked);
                        mp.OnToolstripButtonClicked -= new System.EventHandler<EventArgs<string, ConferenceMemberPanel.MEMBERCONTROLTYPE>>(ConferenceMemberPanel_OnToolstripButtonClicked);

                        mp.ReleaseAllResources();
                    }
                }
            }

            RemoveAllRingingTimer();

            CDataBuffer.m_ConferenceData.TriggerOnCancelConfAck(clsConferenceCommToken.RequestorType.Initiator);
            CDataBuffer.m_ConferenceData.TriggerConfRoomUI(ConfRoomStruct1.EVENTTYPE.ENALBECONFMAINMENU);

            // The monitor stop goes out only when RemoveMonitor returns true and the close is not
            // a ForceClose after a LAN disconnect.
            if (CDataBuffer.m_ConferenceData.ConferenceMonitorData.RemoveMonitor(clsConferenceGroupMonitorData.MonitorFrom.ConferenceWindow, "") && !m_IsLanDisconnected)
                CClientEngineClientIF.StopConfGroupMonitor(CDataBuffer.strExt);

            UpdateConfHistory();

            CDebugLog.writeInfo("[ConferenceRoom][ConferenceRoom] - FormClosing");
        }

        private void ConferenceRoom_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Returns the shared conference data to idle values, then disposes the timers. That
            // disposal has to come after FormClosing has stopped the refresh timer. Last, it
            // signals the garbage collector event for the conference window.
            m_FormStatus = FORMSTATUS.STOPPED;
            CDataBuffer.m_ConferenceData.ShutdownState = clsConferenceData.SHUTDOWNSEQ.NOTSTARTED;
            CDataBuffer.m_ConferenceData.ConferenceStatus = clsConferenceData.CONFSTATUS.STOPPED;
            CDataBuffer.m_ConferenceData.IsConfRoomUIOpened = false;
            CDataBuffer.m_ConferenceData.ConferenceRoomData.SetCurrentConfGroup(new clsConferenceGroup());
            CDataBuffer.m_ConferenceData.InitiatorGroupNo = 0;
            CDataBuffer.m_ConferenceData.IsConfCallSucceed = false;
            RegisterEventHandler(false);

            CDataBuffer.m_CommonData.TriggerOnGarbageCollector(GarbageCollectorEventArgs.CollectType.ConferenceWindow);

            CDebugLog.writeInfo("[ConferenceRoom][ConferenceRoom] - FormClosed");
        }


        private void ConferenceRoom_Resize(object sender, EventArgs e)
        {
            // Shifts the states on every resize, so minimizing leaves the state from before the
            // minimize in m_PreviousState.
            m_PreviousState = m_CurrentState;
            m_CurrentState = this.WindowState;
        }

        /// <summary>
        /// Ends one member after a confirmation. A JOIN request is declined if still pending and
        /// then removed from the group. Any other member loses its ringing timer and is marked not
        /// responding, and the call is cleared if the member was CALLING or ONLINE with a call ID.
        /// The status check and focus reset at the end run even when the answer is No.
        /// </summary>
        private void ConferenceMemberPanel_OnCloseButtonClicked(object sender, EventArgs<int, clsConferenceUser> e)
        {
            clsConferenceUser theSelectedMember = new clsConferenceUser(e.Value2);

            // always confirm the disconnection from the user
            DialogResult res = ShowMessageBox(CConstant.GetInstance.CONF_MBX_CONFIRMDISCONNECTMEMBER, CMessageBox.buttontype.YesNo, CMessageBox.iconType.Warning);
            if (res == System.Windows.Forms.DialogResult.Yes)
            {
                if (theSelectedMember.RequestType == clsConferenceUser.REQUESTTYPE.JOIN)
                {
                    // get related data from the datastore
                    if (CDataBuffer.m_ConferenceData.ConferenceRoomData.GetCurrentConfGroupMemberByExtension(theSelectedMember))
                    {
                        if (theSelectedMember.RequestOperation == clsConferenceUser.REQUEST_OPER.REQUESTING)
                        {
                            // send response to CTI server
                            CDataBuffer.m_ConferenceData.TriggerOnJoinResponse(false, theSelectedMember);
                        }

                        // clear everything
                        // update the data store
                        CDataBuffer.m_ConferenceData.ConferenceRoomData.RemoveMemberFromCurrentConfGroup(theSelectedMember);
                    }
                }
                else
                {
                    // update the timer first
                    RemoveRingingTimer(theSelectedMember);

                    // update the data store
                    CDataStrucMain.LineStatus PreviousLineStatus = theSelectedMember.ExtensionStatus;
                    // PreviousLineStatus is read before this update, so the hang-up decision uses
                    // the status the member had before being marked not responding.
                    if (CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberCallStatus(clsConferenceUser.OPERATION.PRIORITYNO, theSelectedMember, CDataStrucMain.LineStatus.AUTOCONNECT_FAIL_NOTRESPONSE))
                    {
                        if (PreviousLineStatus == CDataStrucMain.LineStatus.CALLING || PreviousLineStatus == CDataStrucMain.LineStatus.ONLINE)
                        {
                            if (!String.IsNullOrEmpty(theSelectedMember.CallInfo.CallID.Trim()))
                            {
                                int nRequestID = 0;

                                if (CClientEngineClientIF.ClearConnection(CDataBuffer.strExt.Trim(), 0, theSelectedMember.CallInfo.CallID.Trim(), ref nRequestID))
                                {
                                    CDataBuffer.m_ConferenceData.ConferenceCallData.AddClearConnectionReqID(nRequestID);
                                }
                            }
                        }
                    }
                }
            }

            // May close the room if this member was the last one CALLING or ONLINE.
            if (CDataBuffer.m_ConferenceData.ConferenceStatus != clsConferenceData.CONFSTATUS.STOPPED)
                CheckAllMembersStatus();

            // update the related fields
            UpdateButtons();
            btnConferenceAction.Focus();
        }

        /// <summary>
        /// Marks the member as a JOIN waiting for a response, then accepts the join; the decline
        /// path in this form passes false instead.
        /// </summary>
        private void ConferenceMemberPanel_OnAllowMemberJoinButtonClicked(object sender, EventArgs<int, clsConferenceUser> e)
        {
            // update the member status
            CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberRequestStatus(e.Value2, clsConferenceUser.REQUESTTYPE.JOIN, clsConferenceUser.REQUEST_OPER.WAITRESPONSE);

            CDataBuffer.m_ConferenceData.TriggerOnJoinResponse(true, e.Value2);

            btnConferenceAction.Focus();
        }

        /// <summary>
        /// Value1 carries the call ID of the member's call. NORMAL, HOLD and MUTE map one to one onto the
        /// engine's flow status.
        /// </summary>
        private void ConferenceMemberPanel_OnToolstripButtonClicked(object sender, EventArgs<string, ConferenceMemberPanel.MEMBERCONTROLTYPE> e)
        {
            // The group number comes from the shared room data, not m_ConfGroupNo, and any other
            // control type sends nothing.
            switch (e.Value2)
            {
                case ConferenceMemberPanel.MEMBERCONTROLTYPE.NORMAL:
                    {
                        CClientEngineClientIF.SetConfGroupFlowStatus(CDataBuffer.m_ConferenceData.ConferenceRoomData.CurrentConfGroupNo, e.Value1, ClientEngine.DataStructure.CDataStrucMain.ConfFlowStatus.NORMAL);
                        break;
                    }
                case ConferenceMemberPanel.MEMBERCONTROLTYPE.HOLD:
                    {
                        CClientEngineClientIF.SetConfGroupFlowStatus(CDataBuffer.m_ConferenceData.ConferenceRoomData.CurrentConfGroupNo, e.Value1, ClientEngine.DataStructure.CDataStrucMain.ConfFlowStatus.HOLD);
                        break;
                    }
                case ConferenceMemberPanel.MEMBERCONTROLTYPE.MUTE:
                    {
                        CClientEngineClientIF.SetConfGroupFlowStatus(CDataBuffer.m_ConferenceData.ConferenceRoomData.CurrentConfGroupNo, e.Value1, ClientEngine.DataStructure.CDataStrucMain.ConfFlowStatus.MUTE);
                        break;
                    }
            }

            // Focus returns to the action button after each panel action.
            btnConferenceAction.Focus();

        }
        #endregion
    }
}
