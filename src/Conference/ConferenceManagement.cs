/*
 * Shows one ConferenceRoomPanel per conference group and runs two flows from their buttons:
 * starting a conference on a Free group and joining a Busy one. Starting is a chain of
 * asynchronous steps: request a group, send the member function list, dial the group, then wait
 * for the call event. Each result handler re-enters on the UI thread through BeginInvoke and acts
 * only while SetCurrentProcedure has raised the flag for its step; any failure goes through the
 * Reset branch, which clears every flag. A join holds m_IsSendingJoinRequest, keeping the settings
 * button disabled until a join response, a failed join request or a granted join cancel.
 * UpdateConfManagementWindowOperation refreshes every panel after each event, and closing the form
 * cancels pending work and clears the shared conference data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using ClientEngine.DataStructure;
using ClientEngine.Controller;
using CA.Main;
using Components.CForm;
using Components.CDialog;
using LoggerIF;
using CA.DataStructure;
using CA.DataAccess;
using CA.CallControl;

namespace CA.Conference
{
    public partial class ConferenceManagement : CABaseForm
    {
        /// <summary>
        /// Start-chain flags, one per step (group request, function list, make call, call event).
        /// SetCurrentProcedure raises each one and clears the previous one, so a late or duplicate
        /// result for an earlier step is ignored by its handler.
        /// </summary>
        private bool m_StartConfGetConfGroup = false;
        private bool m_StartConfSetConfInfo = false;
        private bool m_StartConfMakeCall = false;
        private bool m_StartConfCallEvent = false;
        /// <summary>
        /// Setting name passed with the Free room click. OnConfGroupResult matches it (trimmed)
        /// against m_DBGroups; it is emptied once the function-list step begins or on Reset.
        /// </summary>
        private string m_SelectedConfSettingName = string.Empty;
        /// <summary>
        /// Copy of the matched DB group plus its members, read when building the member list and
        /// the dial string; cleared on Reset.
        /// </summary>
        private CA.DataStructure.clsDBConferenceGroup m_SelectedConfSetting = new CA.DataStructure.clsDBConferenceGroup();
        /// <summary>
        /// Set when a make-call result arrives during a start and exposed through
        /// IsMakeCallFromConfManagement; nothing in this class clears it.
        /// </summary>
        private bool m_IsMakeCallFromConfManagement = false;
        private bool m_IsSendingJoinRequest = false;
        /// <summary>
        /// Group number of the room whose start was requested; used for the STARTREQ/STARTRSP panel
        /// updates and in the dial string, and reset to 0 on Reset.
        /// </summary>
        private int m_SelectedConfGroupNo = 0; //ack : if select refresh button or after joinrsp
        /// <summary>
        /// Set only by ForceClose so that FormClosed skips StopConfGroupMonitor.
        /// </summary>
        private bool m_IsLanDisconnected = false;
        /// <summary>
        /// Filled from CDataBuffer and shared with every room panel through SetDBGroups;
        /// OnConfGroupResult searches it by name.
        /// </summary>
        private List<clsDBConferenceGroup> m_DBGroups = new List<clsDBConferenceGroup>();
        /// <summary>
        /// Guards enumeration and rebuilding of tableLayoutPanel.Controls in the methods that take
        /// it.
        /// </summary>
        private object m_LockControl = new object();

        #region ##### Delegate #####
        /// <summary>
        /// Delegates passed to BeginInvoke so each public handler can re-enter itself on the UI
        /// thread with the same arguments.
        /// </summary>
        private Delegate_UpdateConfManagementWindowOperation m_DelUpdateConfManagementWindowOperation;
        private delegate void Delegate_UpdateConfManagementWindowOperation(ConfManagementStruct3.EVENTTYPE EventType, ConfManagementStruct3 Info);
        private Delegate_ConfGroupFunctionListResult m_DelConfGroupFunctionListResult;
        private delegate void Delegate_ConfGroupFunctionListResult(bool bStatus);
        private Delegate_GetConfGroupResult m_DelGetConfGroupResult;
        private delegate void Delegate_GetConfGroupResult(CDataStructGetListMember.GetConfGroupListResult result);
        private Delegate_ConfMakeCallResult m_DelConfMakeCallResult;
        private delegate void Delegate_ConfMakeCallResult(CDataStructCallControl.MakeCall result);
        private Delegate_ConfCallEventResult m_DelConfCallEventResult;
        private delegate void Delegate_ConfCallEventResult(bool IsSucceed);
        #endregion

        #region Structure in Queue

        /// <summary>
        /// Steps handed to SetCurrentProcedure to move the start or join flow forward.
        /// </summary>
        private enum StartConfProcedure
        {
            /// <summary>
            /// Has no case of its own in SetCurrentProcedure; it falls into the default branch,
            /// which clears all state.
            /// </summary>
            Reset,
            GetConfGroup,
            SetConfInfo,
            MakeCall,
            JoinRequest,
            ResetJoinRequest,
            ConfCallEventResult,
        };
        #endregion

        /// <summary>
        /// ConferenceManagements Method
        /// </summary>
        public ConferenceManagement()
        {
            // Marks the form as open before anything else runs.
            CDataBuffer.m_ConferenceData.IsConferenceManagementOpened = true;

            // Controls must exist before the rooms are built; at this point tableLayoutPanel has
            // no room panels, so the panel loop in InitLanguage has nothing to update.
            InitializeComponent();
            InitLanguage();
            GetAllRooms();
            // Created before any event can arrive, because the InvokeRequired path in
            // UpdateConfManagementWindowOperation posts this delegate.
            m_DelUpdateConfManagementWindowOperation = new Delegate_UpdateConfManagementWindowOperation(UpdateConfManagementWindowOperation);

            // Runs after GetAllRooms because it pushes the DB groups into the panels that method
            // created.
            LoadDBGroups();

            // false: the groups were loaded on the line above, so only the button state is set
            // here.
            UpdateConferenceSettingButton(false);

            // Builds the delegates that the result handlers post to themselves.
            RegisterEventHandler(true);

            CDebugLog.writeInfo("[ConferenceManagement][ConferenceManagement] - FormLoad");
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            // Form caption and button text come from the localized constants instead of the
            // designer strings.
            this.Text = CConstant.GetInstance.DG_KEYCONFERENCE;

            btnEditSetting.Text = CConstant.GetInstance.CONF_CMW_EDITCONFSETTING;

            // Only room panels are re-localized; any other child control is skipped.
            foreach (Control c in tableLayoutPanel.Controls)
            {
                if (c is ConferenceRoomPanel)
                {
                    (c as ConferenceRoomPanel).InitLanguage();
                }

            }
        }

        /// <summary>
        /// Passing false does nothing, so the delegates stay set for the life of the form.
        /// </summary>
        private void RegisterEventHandler(bool bRegister)
        {
            if (bRegister)
            {
                m_DelConfGroupFunctionListResult = new Delegate_ConfGroupFunctionListResult(OnConfGroupFunctionListResult);
                m_DelGetConfGroupResult = new Delegate_GetConfGroupResult(OnConfGroupResult);
                m_DelConfMakeCallResult = new Delegate_ConfMakeCallResult(OnMakeCallResult);
                m_DelConfCallEventResult = new Delegate_ConfCallEventResult(OnConfCallEventResult);
            }
        }
        private void LoadDBGroups()
        {
            // Fills m_DBGroups in place and then hands the same list to each room panel.
            CDataBuffer.m_ConferenceData.GetAllDBConferenceGroups(m_DBGroups);
            UpdateConferenceRoomGroupSettings();
        }

        private void GetAllRooms()
        {
            // Rebuilds the grid: one row and one panel per group, numbered from 1 up to MaxGroup.
            lock (m_LockControl)
            {
                tableLayoutPanel.Controls.Clear();

                tableLayoutPanel.RowCount = CDataBuffer.m_ConferenceData.MaxGroup;
                // Integer division before conversion to float: for MaxGroup 3 each row gets 33
                // percent. Percent rows are relative weights, so equal values still share the
                // height evenly.
                float percentage = 100 / CDataBuffer.m_ConferenceData.MaxGroup;
                for (int i = 0; i < CDataBuffer.m_ConferenceData.MaxGroup; i++)
                {
                    // Panel i in row i handles group i + 1, so the first row is group 1.
                    ConferenceRoomPanel confRoom = new ConferenceRoomPanel(i + 1);
                    // Every room click comes back here with the group number and setting name.
                    confRoom.OnConferenceRoomButtonClicked += new EventHandler<Components.CCustomItems.EventArgs<int, string>>(OnConferenceRoomButtonClicked);
                    confRoom.RegisterEventHandler(true);
                    confRoom.BorderStyle = BorderStyle.None;
                    confRoom.Dock = DockStyle.Fill;

                    confRoom.RefreshInfo();
                    this.tableLayoutPanel.Controls.Add(confRoom, 0, i);

                    RowStyle rs = new RowStyle(SizeType.Percent, percentage);
                    this.tableLayoutPanel.RowStyles.Add(rs);
                }
            }
        }

        /// <summary>
        /// Gives each panel the same m_DBGroups list as its setting choices.
        /// </summary>
        private void UpdateConferenceRoomGroupSettings()
        {
            lock (m_LockControl)
            {
                foreach (Control c in tableLayoutPanel.Controls)
                {
                    ConferenceRoomPanel room = c as ConferenceRoomPanel;
                    room.SetDBGroups(m_DBGroups);
                }
            }
        }

        /// <summary>
        /// Enables the settings button unless a conference room UI or its edit UI is open. While a
        /// join request is pending the button is left as it is. IsLoadSetting also reloads the DB
        /// groups, but only when neither room UI is open.
        /// </summary>
        private void UpdateConferenceSettingButton(bool IsLoadSetting)
        {
            if (CDataBuffer.m_ConferenceData.IsConfRoomEditUIOpened ||
                CDataBuffer.m_ConferenceData.IsConfRoomUIOpened)
            {
                btnEditSetting.Enabled = false;
                return;
            }

            if (!m_IsSendingJoinRequest)
            {
                btnEditSetting.Enabled = true;
            }

            if (IsLoadSetting)
            {
                LoadDBGroups();
            }
        }

        /// <summary>
        /// Returns true if a panel for a different group has its join button clicked. Passing -1,
        /// which matches no group, checks every panel: if group 2 has a pending join, starting
        /// group 1 calls this with -1 and gets true, so the start is dropped.
        /// </summary>
        private bool IsSendingJoinRequest(int GroupNo)
        {
            lock (m_LockControl)
            {
                foreach (Control c in tableLayoutPanel.Controls)
                {
                    ConferenceRoomPanel confRoom = c as ConferenceRoomPanel;
                    if (confRoom.IsJoinButtonClicked &&
                        confRoom.GroupNo != GroupNo)
                    {
                        CDebugLog.writeInfo("[ConferenceManagement][IsSendingJoinRequest] - Other join request exist");
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// e.Value1 is the group number and e.Value2 the selected setting name. A group unknown to
        /// ConferenceManagementData is ignored, and so is any status other than Free or Busy.
        /// </summary>
        private void OnConferenceRoomButtonClicked(object sender, Components.CCustomItems.EventArgs<int, string> e)
        {
            CA.DataStructure.clsConferenceGroup selectedRoom = new clsConferenceGroup();
            if (!CDataBuffer.m_ConferenceData.ConferenceManagementData.GetGroupByID(e.Value1, selectedRoom))
                return;

            switch (selectedRoom.Status)
            {
                default:
                    return;
                // case: start conference
                case CDataStrucMain.ConfGroupStatus.Free:
                    {
                        CDebugLog.writeInfo("[ConferenceManagement][OnConferenceRoomButtonClicked] - Start Conference");
                        // No start while any panel has a join pending.
                        if (IsSendingJoinRequest(-1))
                            return;

                        // Argument order must match the casts in SetCurrentProcedure: name first,
                        // then group number.
                        SetCurrentProcedure(StartConfProcedure.GetConfGroup, e.Value2, e.Value1);
                        // The result arrives later through OnConfGroupResult, which acts only
                        // because the flag was raised on the line above.
                        CDataBuffer.m_RequestManagerData.AddConfGroupRequest(e.Value1);
                    }
                    break;

                // case:join conference
                case CDataStrucMain.ConfGroupStatus.Busy:
                    {
                        CDebugLog.writeInfo("[ConferenceManagement][OnConferenceRoomButtonClicked] - Join Conference");
                        // Blocks the join if an active or incoming call is tied to this group, or
                        // if another panel already has a join pending.
                        bool IsExistActive = false;

                        // check if any monitor call exist for this conference
                        // to prevent user join conference that has been monitor
                        if (CClsCallControl.dtblActiveCall != null)
                        {
                            foreach (DataRow row in CClsCallControl.dtblActiveCall.Rows)
                            {
                                // Compares the trimmed dcConfGroupNo text with the group number as
                                // a string, so group 3 matches "3" or " 3 ".
                                if (row["dcConfGroupNo"].ToString().Trim().Equals(e.Value1.ToString()))
                                {
                                    CDebugLog.writeInfo("[ConferenceManagement][OnConferenceRoomButtonClicked] - Join Conference - ActiveCall exist");
                                    IsExistActive = true;
                                    break;
                                }
                            }
                        }

                        // Incoming calls are checked only when no active call matched.
                        if (!IsExistActive && CClsCallControl.dtblIncomingCall != null)
                        {
                            foreach (DataRow row in CClsCallControl.dtblIncomingCall.Rows)
                            {
                                if (row["dcConfGroupNo"].ToString().Trim().Equals(e.Value1.ToString()))
                                {
                                    CDebugLog.writeInfo("[ConferenceManagement][OnConferenceRoomButtonClicked] - Join Conference - IncomingCall exist");
                                    IsExistActive = true;
                                    break;
                                }
                            }
                        }


                        if (!IsExistActive)
                        {
                            IsExistActive = IsSendingJoinRequest(e.Value1);
                        }

                        if (!IsExistActive)
                        {
                            // Disables the settings button and marks the join pending before the
                            // join request is triggered.
                            SetCurrentProcedure(StartConfProcedure.JoinRequest);
                            CDataBuffer.m_ConferenceData.TriggerOnJoinRequest(e.Value1, selectedRoom.Initiator);
                        }
                        else
                        {
                            // Clears the clicked state on this group's panel and ends the
                            // pending-join state.
                            ResetConferenceRoomJoinButton(e.Value1);
                        }
                    }
                    break;
            }
        }

        private void ConferenceManagement_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Each panel drops this form's click handler and releases its own resources before the
            // form goes away.
            foreach (Control c in tableLayoutPanel.Controls)
            {
                ConferenceRoomPanel confRoom = c as ConferenceRoomPanel;
                confRoom.OnConferenceRoomButtonClicked -= new EventHandler<Components.CCustomItems.EventArgs<int, string>>(OnConferenceRoomButtonClicked);
                confRoom.ReleaseAllResources();
                confRoom.RegisterEventHandler(false);
            }

            // Clears the shared starting flag so other code no longer sees a start in progress.
            CDataBuffer.m_ConferenceData.ConferenceManagementData.IsStartingConference = false;

            // cancel bomb registered socket
            if (m_StartConfSetConfInfo)
            {
                // A function-list request is still pending, so it is cancelled, followed by a 50
                // ms pause before the cancel ack is sent.
                CClientEngineClientIF.CancelSetConfGroupFunctionList();
                System.Threading.Thread.Sleep(50);
            }
            // Sent on every close, whether or not a join was in progress, and followed by clearing
            // the pending join request.
            CDataBuffer.m_ConferenceData.TriggerOnCancelConfAck(clsConferenceCommToken.RequestorType.Member);
            CDataBuffer.m_ConferenceData.ResetRequestToJoin();

            CDebugLog.writeInfo("[ConferenceManagement][ConferenceManagement] - FormClosing");
        }

        private void ConferenceManagement_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the open flag and the cached groups so a later instance starts from empty
            // data.
            CDataBuffer.m_ConferenceData.IsConferenceManagementOpened = false;

            CDataBuffer.m_ConferenceData.ConferenceManagementData.ClearAllGroups();

            // The server-side group monitor is stopped only when RemoveMonitor returns true for
            // this form's entry. When the LAN was lost (ForceClose), the stop request is not sent.
            if (CDataBuffer.m_ConferenceData.ConferenceMonitorData.RemoveMonitor(clsConferenceGroupMonitorData.MonitorFrom.ConferenceManagement, string.Empty))
            {
                if (!m_IsLanDisconnected)
                {
                    CClientEngineClientIF.StopConfGroupMonitor(CDataBuffer.strExt);
                }
            }

            // Triggers the shared garbage-collector event tagged with this form's type.
            CDataBuffer.m_CommonData.TriggerOnGarbageCollector(GarbageCollectorEventArgs.CollectType.ConferenceManagement);

            CDebugLog.writeInfo("[ConferenceManagement][ConferenceManagement] - FormClosed");
        }

        /// <summary>
        /// Central refresh for all panels. It re-runs itself on the UI thread when called from
        /// another thread. Every panel is refreshed, and only the panel whose GroupNo equals
        /// Info.GroupNo gets the event-specific status text.
        /// </summary>
        public void UpdateConfManagementWindowOperation(ConfManagementStruct3.EVENTTYPE EventType, ConfManagementStruct3 Info)
        {
            if (this.InvokeRequired)  // not in UI thread?
            {
                this.BeginInvoke(m_DelUpdateConfManagementWindowOperation, EventType, Info);  // make it so!
                return;
            }
            CDebugLog.writeInfo("[ConferenceManagement][UpdateConfManagementWindowOperation]");
            // DELAYREFRESH blocks the UI thread before refreshing: 800 ms in server mode, 100 ms
            // otherwise.
            if (EventType == ConfManagementStruct3.EVENTTYPE.DELAYREFRESH)
            {
                if (CDataBuffer.boIsServerMode)
                {
                    System.Threading.Thread.Sleep(800);
                }
                else
                {
                    System.Threading.Thread.Sleep(100);
                }
            }

            // A granted join cancel ends the join in progress, so the settings button can be
            // enabled again.
            if (EventType == ConfManagementStruct3.EVENTTYPE.CANCELJOINREQ
                && Info != null
                && Info.Token.Result == clsConferenceCommToken.ResultType.OK)
            {
                // Clears the pending-join flag and enables the settings button unless the edit UI
                // is open.
                SetCurrentProcedure(StartConfProcedure.ResetJoinRequest);
            }

            // Solve can't start conference when join event exist.
            bool bChangeBtnEnable = true;

            // A panel that throws is logged, and the loop goes on to the next panel.
            foreach (Control c in tableLayoutPanel.Controls)
            {
                try
                {
                    ConferenceRoomPanel confRoom = c as ConferenceRoomPanel;
                    confRoom.RefreshInfo();

                    if (Info != null
                        && confRoom.GroupNo == Info.GroupNo)
                    {
                        switch (EventType)
                        {
                            case ConfManagementStruct3.EVENTTYPE.JOINREQ:
                                // A successful join request shows the wait text; a failed one
                                // clears it and ends the join state.
                                if (Info.Token.Result == clsConferenceCommToken.ResultType.OK)
                                {
                                    confRoom.StatusMessage = CConstant.GetInstance.CONF_DEFAULT_PLEASEWAIT;
                                }
                                else
                                {
                                    confRoom.StatusMessage = "";
                                    SetCurrentProcedure(StartConfProcedure.ResetJoinRequest);
                                }
                                break;
                            case ConfManagementStruct3.EVENTTYPE.JOINRSP:
                                confRoom.StatusMessage = "";
                                SetCurrentProcedure(StartConfProcedure.ResetJoinRequest);
                                // A successful join response closes this form.
                                if (Info.Token.Result == clsConferenceCommToken.ResultType.OK)
                                {
                                    this.Close();
                                }
                                break;
                            case ConfManagementStruct3.EVENTTYPE.STARTREQ:
                                confRoom.StatusMessage = CConstant.GetInstance.CONF_DEFAULT_PLEASEWAIT;
                                // STARTREQ and STARTRSP skip the button update at the end, so the
                                // button state set by SetCurrentProcedure is kept and the groups
                                // are not reloaded.
                                bChangeBtnEnable = false;
                                
                                break;
                            case ConfManagementStruct3.EVENTTYPE.STARTRSP:
                                confRoom.StatusMessage = "";
                                bChangeBtnEnable = false;
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    CErrorLog.writeError("[ConferenceManagement][UpdateConfManagementWindowOperation] - " + ex.Message);
                }
            }

            // For all other events, and for events that match no panel, the button state is
            // recomputed and the DB groups are reloaded.
            if (bChangeBtnEnable)
            {
                UpdateConferenceSettingButton(true);
            }
        }

        private void btnEditSetting_Click(object sender, EventArgs e)
        {
            // Only raises the event that opens the conference setting editor; the button is
            // disabled here while that UI is open.
            CDataBuffer.m_ConferenceData.TriggerConfRoomUI(ConfRoomStruct1.EVENTTYPE.OPENCONFEDIT);
        }

        /// <summary>
        /// Step 1 of a start, the group request result. It acts only while m_StartConfGetConfGroup
        /// is set. Pending is ignored while waiting for a final result. Failure or an empty list
        /// resets and shows the server-busy message; otherwise it builds the member function list
        /// and sends it.
        /// </summary>
        public void OnConfGroupResult(CDataStructGetListMember.GetConfGroupListResult result)
        {
            if (this.InvokeRequired)  // not in UI thread?
            {
                this.BeginInvoke(m_DelGetConfGroupResult, result);  // make it so!
                return;
            }
            else
            {
                if (!m_StartConfGetConfGroup)
                {
                    return;
                }
                if (result.reqResult == CDataStrucMain.RequestCommonResult.Pending)
                {
                    return;
                }

                if (result.reqResult != CDataStrucMain.RequestCommonResult.Success ||
                        result.ConfGroupList == null ||
                        result.ConfGroupList.Count == 0)
                {
                    SetCurrentProcedure(StartConfProcedure.Reset);
                    ShowMessageBox(CConstant.GetInstance.CONF_CMW_SERVERBUSY, CMessageBox.buttontype.noButton, CMessageBox.iconType.information);
                    return;
                }

                // Only the first name match is copied. If none matches, m_SelectedConfSetting
                // keeps its earlier contents (empty after a Reset).
                foreach (clsDBConferenceGroup group in m_DBGroups)
                {
                    if (group.Name.Trim().Equals(m_SelectedConfSettingName.Trim()))
                    {
                        m_SelectedConfSetting.Copy(group);
                        break;
                    }
                }

                // Loads the member list into m_SelectedConfSetting before the count check and the
                // loop below.
                CDataBuffer.m_ConferenceData.GetDBConferenceGroupMember(m_SelectedConfSetting);

                // Only the first returned group is used. In Loud mode more than 7 members is
                // rejected: 8 members resets the start and shows the exceed-member message.
                if (result.ConfGroupList[0].GroupMode == ClientEngine.DataStructure.CDataStrucMain.GroupCallMode.Loud &&
                    m_SelectedConfSetting.Members.Count > 7)
                {
                    SetCurrentProcedure(StartConfProcedure.Reset);
                    ShowMessageBox(CConstant.GetInstance.CONF_CMW_EXCEEDMEMBER, CMessageBox.buttontype.noButton, CMessageBox.iconType.information);
                    return;
                }

                // Raised before the request is sent so that the immediate-failure call below
                // passes the handler's guard.
                SetCurrentProcedure(StartConfProcedure.SetConfInfo);

                List<CDataStrucMain.ConfGroupFunction> memberList = new List<CDataStrucMain.ConfGroupFunction>();

                // The first entry uses LocationNo -1 and has no dialing number; members follow at
                // LocationNo 0, 1, 2 and so on, all with the returned group number.
                CDataStrucMain.ConfGroupFunction initiator = new CDataStrucMain.ConfGroupFunction();
                    initiator.GroupType = CDataStrucMain.CONFGROUPTYPE.Dynamic;
                    initiator.LocationNo = -1;
                    initiator.GroupNo = result.ConfGroupList[0].GroupNo;
                memberList.Add(initiator);

                for (int i = 0; i < m_SelectedConfSetting.Members.Count; i++)
                {
                    CDataStrucMain.ConfGroupFunction member = new CDataStrucMain.ConfGroupFunction();
                    member.GroupType = CDataStrucMain.CONFGROUPTYPE.Dynamic;
                    member.LocationNo = i;
                    member.GroupNo = result.ConfGroupList[0].GroupNo;

                    // Members without a PBX access code dial their selected extension as is;
                    // otherwise feature number 4 is put in front of it.
                    if (string.IsNullOrEmpty(m_SelectedConfSetting.Members[i].PBXAccessCode.Trim()))
                    {
                        member.DialingNumber = m_SelectedConfSetting.Members[i].GetSelectedExt(false);
                    }
                    else
                    {
                        member.DialingNumber = CDialModifier.GetInstance().GetFeatureNum(4) +
                                                            m_SelectedConfSetting.Members[i].GetSelectedExt(false);
                    }

                    memberList.Add(member);
                }


                // A false return is treated as an immediate failure; otherwise the result arrives
                // through OnConfGroupFunctionListResult.
                if (!CClientEngineClientIF.SetConfGroupFunctionList(CDataBuffer.strExt, memberList))
                {
                    OnConfGroupFunctionListResult(false);
                }
            }
        }

        /// <summary>
        /// The form becomes the owner only if it is not disposed. The box is closed and disposed
        /// right after showMsg returns.
        /// </summary>
        private void ShowMessageBox(string Msg, CMessageBox.buttontype buttonType, CMessageBox.iconType iconType)
        {
            CMessageBox msg = new CMessageBox();
            if (!this.IsDisposed)
            {
                msg.Owner = this;
            }
            msg.StartPosition = FormStartPosition.CenterParent;
            msg.showMsg(Msg, buttonType, CConstant.GetInstance.CA_APPNAME, iconType);

            msg.Close();
            msg.Dispose();
            msg = null;
        }

        /// <summary>
        /// Moves the start or join flow to a step. Each start step raises its own flag and clears
        /// the previous one, so only one result handler is active at a time. Reset and any step
        /// without a case fall into the default branch.
        /// </summary>
        private void SetCurrentProcedure(StartConfProcedure CurrentProcedure, params object[] infos)
        {
            switch (CurrentProcedure)
            {
                case StartConfProcedure.GetConfGroup:
                    {
                        m_StartConfGetConfGroup = true;
                        // infos must be (string name, int group number); any other types would
                        // throw on these casts.
                        m_SelectedConfSettingName = (string)infos[0];
                        m_SelectedConfGroupNo = (int)infos[1];

                        CDataBuffer.m_ConferenceData.ConferenceManagementData.IsStartingConference = true;
                        btnEditSetting.Enabled = false;

                        ConfManagementStruct3 start_req = new ConfManagementStruct3();
                        start_req.Token = null;
                        start_req.GroupNo = m_SelectedConfGroupNo;

                        // Calls the refresh directly so the chosen room shows the wait text, and
                        // the STARTREQ path keeps the button disabled.
                        UpdateConfManagementWindowOperation(ConfManagementStruct3.EVENTTYPE.STARTREQ, start_req);
                    }
                    break;

                case StartConfProcedure.SetConfInfo:
                    {
                        m_StartConfSetConfInfo = true;

                        m_StartConfGetConfGroup = false;
                        // The name is no longer needed once the setting has been copied into
                        // m_SelectedConfSetting.
                        m_SelectedConfSettingName = string.Empty;
                    }
                    break;

                case StartConfProcedure.MakeCall:
                    {
                        m_StartConfMakeCall = true;

                        m_StartConfSetConfInfo = false;
                    }
                    break;

                case StartConfProcedure.JoinRequest:
                    {
                        btnEditSetting.Enabled = false;
                        m_IsSendingJoinRequest = true;
                    }
                    break;

                case StartConfProcedure.ResetJoinRequest:
                    {
                        // Unlike the Reset branch, this branch enables the button only when the
                        // edit UI is closed.
                        m_IsSendingJoinRequest = false;

                        if (!CDataBuffer.m_ConferenceData.IsConfRoomEditUIOpened)
                        {
                            btnEditSetting.Enabled = true;
                        }
                    }
                    break;

                case StartConfProcedure.ConfCallEventResult:
                    {
                        m_StartConfCallEvent = true;

                        m_StartConfMakeCall = false;
                    }
                    break;

                default:
                    // Sends STARTRSP to the selected room if a start was in progress, otherwise a
                    // plain REFRESH, and then clears every flag and selection.
                    ConfManagementStruct3 start_rsp = new ConfManagementStruct3();
                    start_rsp.Token = null;
                    start_rsp.GroupNo = m_SelectedConfGroupNo;

                    if (CDataBuffer.m_ConferenceData.ConferenceManagementData.IsStartingConference)
                    {
                        CDataBuffer.m_ConferenceData.ConferenceManagementData.IsStartingConference = false;
                        UpdateConfManagementWindowOperation(ConfManagementStruct3.EVENTTYPE.STARTRSP, start_rsp);
                    }
                    else
                    {
                        UpdateConfManagementWindowOperation(ConfManagementStruct3.EVENTTYPE.REFRESH, null);
                    }

                    m_StartConfGetConfGroup = false;
                    m_StartConfSetConfInfo = false;
                    m_StartConfMakeCall = false;
                    m_StartConfCallEvent = false;

                    m_SelectedConfGroupNo = 0;
                    m_SelectedConfSettingName = string.Empty;
                    m_SelectedConfSetting.Clear();

                    // Enabled unconditionally here, even if a room UI is open.
                    btnEditSetting.Enabled = true;
                    m_IsSendingJoinRequest = false;
                    break;
            }
        }

        /// <summary>
        /// Step 2 of a start, the function-list result. It acts only while m_StartConfSetConfInfo
        /// is set. Success dials the group; failure resets and shows the admin-setting message.
        /// </summary>
        public void OnConfGroupFunctionListResult(bool bStatus)
        {
            if (this.InvokeRequired)  // not in UI thread?
            {
                this.BeginInvoke(m_DelConfGroupFunctionListResult, bStatus);  // make it so!
                return;
            }
            else
            {
                if (!m_StartConfSetConfInfo)
                {
                    return;
                }

                if (bStatus)
                {
                    SetCurrentProcedure(StartConfProcedure.MakeCall);

                    string GroupNo = string.Empty;
                    // Dial string is feature number 74, then the group number, then the PIN when
                    // joining is allowed or "*" when it is not, then "#". For group 2 and PIN 1234
                    // that is the code followed by 21234#; without join it is the code followed by
                    // 2*#.
                    if (m_SelectedConfSetting.IsAllowJoin)
                    {
                        GroupNo = CDialModifier.GetInstance().GetFeatureNum(74) +
                            m_SelectedConfGroupNo.ToString() + m_SelectedConfSetting.PIN.Trim() + "#";
                    }
                    else
                    {
                        GroupNo = CDialModifier.GetInstance().GetFeatureNum(74) +
                            m_SelectedConfGroupNo.ToString() + "*" + "#";
                    }
                    // The initiator check is given the dial string first, then the call is placed
                    // from this user's extension.
                    CDataBuffer.m_ConferenceData.CheckInitiatorMakeConfCall(GroupNo.Trim());
                    CDataBuffer.MakeCall(CDataBuffer.strExt, GroupNo.Trim());
                }
                else
                {
                    SetCurrentProcedure(StartConfProcedure.Reset);

                    string Msg = CConstant.GetInstance.CONF_CMW_ADMINSETTINGUPDATE + CConstant.GetInstance.CONF_CMW_CONTACTADMIN;
                    ShowMessageBox(Msg, CMessageBox.buttontype.noButton, CMessageBox.iconType.information);
                }
            }
        }

        /// <summary>
        /// Step 3 of a start, the make-call result. Only Pending continues: it stores the selected
        /// setting for the conference room data and waits for the call event. Any other result
        /// resets and shows the server-busy message.
        /// </summary>
        public void OnMakeCallResult(CDataStructCallControl.MakeCall result)
        {
            if (this.InvokeRequired)  // not in UI thread?
            {
                this.BeginInvoke(m_DelConfMakeCallResult, result);  // make it so!
                return;
            }
            else
            {
                if (!m_StartConfMakeCall)
                {
                    return;
                }

                m_IsMakeCallFromConfManagement = true;

                if (result.reqResult == CDataStrucMain.RequestCommonResult.Pending)
                {
                    CDataBuffer.m_ConferenceData.ConferenceRoomData.SetSelectedConfSetting(m_SelectedConfSetting);

                    SetCurrentProcedure(StartConfProcedure.ConfCallEventResult);
                    // the rest will wait for e_callevent to response
                }
                else
                {
                    SetCurrentProcedure(StartConfProcedure.Reset);
                    ShowMessageBox(CConstant.GetInstance.CONF_CMW_SERVERBUSY, CMessageBox.buttontype.noButton, CMessageBox.iconType.information);
                }
            }
        }

        /// <summary>
        /// Readable and writable from outside; this class only ever sets it to true.
        /// </summary>
        public bool IsMakeCallFromConfManagement
        {
            get { return m_IsMakeCallFromConfManagement; }
            set { m_IsMakeCallFromConfManagement = value; }
        }

        /// <summary>
        /// Clears the clicked state on the first panel with this group number, then ends the
        /// pending-join state even if no panel matched.
        /// </summary>
        public void ResetConferenceRoomJoinButton(int GroupNo)
        {
            lock (m_LockControl)
            {
                foreach (Control c in tableLayoutPanel.Controls)
                {
                    ConferenceRoomPanel confRoom = c as ConferenceRoomPanel;
                    if (confRoom.GroupNo == GroupNo)
                    {
                        confRoom.ResetJoinClickedState();
                        break;
                    }
                }
            }
            SetCurrentProcedure(StartConfProcedure.ResetJoinRequest);
        }

        /// <summary>
        /// force close response lan disconnected
        /// </summary>
        public void ForceClose()
        {
            // Posts itself to the UI thread. The flag is set before Close so that FormClosed sees
            // it.
            if (this.InvokeRequired)  // not in UI thread?
            {
                this.BeginInvoke(new GenericEventHandler(ForceClose));  // make it so!
                return;
            }
            m_IsLanDisconnected = true;
            Close();
        }

        /// <summary>
        /// Step 4 of a start, the call-event result. It acts only while m_StartConfCallEvent is
        /// set. Failure resets and shows the server-busy message; success leaves the flag set.
        /// </summary>
        public void OnConfCallEventResult(bool bIsSucceed)
        {
            if (this.InvokeRequired)  // not in UI thread?
            {
                this.BeginInvoke(m_DelConfCallEventResult, bIsSucceed);  // make it so!
                return;
            }
            else
            {
                if (!m_StartConfCallEvent)
                {
                    return;
                }

                if (!bIsSucceed)
                {
                    SetCurrentProcedure(StartConfProcedure.Reset);
                    ShowMessageBox(CConstant.GetInstance.CONF_CMW_SERVERBUSY, CMessageBox.buttontype.noButton, CMessageBox.iconType.information);
                }
            }
        }

        /// <summary>
        /// True from a pending make-call until the next Reset.
        /// </summary>
        public bool IsStartConfCallEvent
        {
            get { return m_StartConfCallEvent; }
        }
    }
}
