/*
 * Builds and sends conference join requests, and answers the join messages that arrive from other
 * parties. An outgoing join runs in steps, each started by the previous result:
 * JoinConferenceRoom_LoginStateRequest stores a JoinInviteInfo and asks for the target's login
 * state, JoinConferenceRoom_LoginStateResult then asks for its IP address,
 * JoinConferenceRoom_GetCAIPAddressResult moves the invite into a ConfIPInfo and asks for a port,
 * and JoinConferenceRoom_GetCAConferenePortResult sends a JoinRequest token through
 * m_ConfAckController. The pending invites and IP entries live in m_JoinInviteInfo and
 * m_ConfIPList, each guarded by its own lock. Incoming tokens enter through OnMessageReceived and
 * are routed by message type, result and requestor, either into the current conference group's
 * members or into the management view. The room edit window is likewise shared state, guarded by
 * m_lockConfRoomEdit and touched only on the UI thread.
 */
using System;
using System.Management;
using System.ServiceProcess;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using CA.DataStructure;
using CA.Chat;
using CA.CallControl;
using CA.Conference;
using CA.DataAccess;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Components.CCustomItems;
using Components.CForm;
using Components.CDialog;
using Ldap.LdapCommunicationsHelper;
using LoggerIF;
using System.Linq;

namespace CA.Main
{
    public partial class CMain : Components.CForm.CABaseForm
    {
        #region Conference Room Edit UI

        /// <summary>
        /// Opens a fresh room edit window unless the shared conference data already reports one as
        /// open; any previous instance is closed and disposed before it is replaced.
        /// </summary>
        private void OpenConferenceRoomEdit()
        {
            // Calls from other threads are re-posted to the UI thread and return at once, so the
            // window is always created and shown on the thread that owns the form.
            if (InvokeRequired)
            {
                BeginInvoke((GenericEventHandler)OpenConferenceRoomEdit);
                return;
            }

            lock (m_lockConfRoomEdit)
            {
                // The opened flag lives in CDataBuffer's conference data, not in m_ConfRoomEdit,
                // so an existing reference alone does not stop a new window from being created.
                if (CDataBuffer.m_ConferenceData.IsConfRoomEditUIOpened)
                {
                    return;
                }

                if (m_ConfRoomEdit != null)
                {
                    // The using block disposes the old form even when it was already disposed and
                    // Close is skipped.
                    using (m_ConfRoomEdit)
                    {
                        if (!m_ConfRoomEdit.IsDisposed)
                        {
                            m_ConfRoomEdit.Close();
                        }
                    }

                    m_ConfRoomEdit = null;
                }

                m_ConfRoomEdit = new ConferenceRoomEdit();
                m_ConfRoomEdit.Show();
            }
        }

        /// <summary>
        /// Drops the reference to the room edit window once the shared data says it is no longer
        /// open; while it is still open the reference is kept.
        /// </summary>
        private void GarbageCollectConferenceRoomEdit()
        {
            if (InvokeRequired)
            {
                BeginInvoke((GenericEventHandler)GarbageCollectConferenceRoomEdit);
                return;
            }

            lock (m_lockConfRoomEdit)
            {
                if (CDataBuffer.m_ConferenceData.IsConfRoomEditUIOpened)
                {
                    return;
                }

                m_ConfRoomEdit = null;
            }
        }

        /// <summary>
        /// Closes the room edit window. With IsForceClose true it calls ForceClose, otherwise the
        /// normal Close path.
        /// </summary>
        private void CloseConferenceRoomEdit(bool IsForceClose)
        {
            if (InvokeRequired)
            {
                // Re-posts through the m_DelCloseConferenceRoomEdit delegate because this method
                // takes an argument and does not fit GenericEventHandler.
                BeginInvoke(m_DelCloseConferenceRoomEdit, IsForceClose);
                return;
            }

            lock (m_lockConfRoomEdit)
            {
                // Does nothing when the shared data says no window is open, even if m_ConfRoomEdit
                // still holds a form.
                if (!CDataBuffer.m_ConferenceData.IsConfRoomEditUIOpened)
                {
                    return;
                }

                if (m_ConfRoomEdit != null && !m_ConfRoomEdit.IsDisposed)
                {
                    if (IsForceClose)
                    {
                        m_ConfRoomEdit.ForceClose();
                    }
                    else
                    {
                        m_ConfRoomEdit.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Passes a single user to the open room edit window as a one-element clsConferenceUsers
        /// collection and focuses that window. It returns false without changes when the window is
        /// not open.
        /// </summary>
        private bool AddMembersToConferenceSetting(clsConferenceUser User)
        {
            clsConferenceUsers ConfUsers = null;

            lock (m_lockConfRoomEdit)
            {
                if (!CDataBuffer.m_ConferenceData.IsConfRoomEditUIOpened)
                {
                    return false;
                }

                ConfUsers = new clsConferenceUsers();
                ConfUsers.Add(User);
                m_ConfRoomEdit.AddMembersToConference(ConfUsers);
                m_ConfRoomEdit.Focus();

                return true;
            }
        }

        #endregion

        #region Join Invite Operation

        /// <summary>
        /// Queues a pending invite for the join flow. It returns false and adds nothing when a
        /// matching entry already exists. New entries start with IsLogin false, which is what
        /// UpdateJoinInviteInfoForLoginState looks for.
        /// </summary>
        private bool AddJoinInviteInfo(int GroupNo, int ServerType, string Extension, string PBXAccessCode)
        {
            JoinInviteInfo item = null;
            JoinInviteInfo info = null;

            lock (m_lockJoinInviteInfo)
            {
                // For the own server a match needs only the trimmed extension. Any other server
                // type also needs the same trimmed PBX access code, so extension "123" under
                // access codes "8" and "9" makes two separate entries.
                if (ServerType == CDataStrucServerInfor.serverType.ownServer)
                    item = this.m_JoinInviteInfo.Find(delegate(JoinInviteInfo e)
                    {
                        if (!e.Extension.Trim().Equals(Extension.Trim()))
                            return false;
                        return true;
                    }
                    );
                else
                    item = this.m_JoinInviteInfo.Find(delegate(JoinInviteInfo e)
                    {
                        if (!e.Extension.Trim().Equals(Extension.Trim()) ||
                            !e.PBXAccessCode.Trim().Equals(PBXAccessCode.Trim()))
                            return false;
                        return true;
                    }
                    );

                // A duplicate is rejected rather than updated, so the first entry keeps its
                // GroupNo.
                if (item != null)
                {
                    return false;
                }

                info = new JoinInviteInfo();
                info.GroupNo = GroupNo;
                info.Extension = Extension;
                info.PBXAccessCode = PBXAccessCode;
                info.ServerType = ServerType;
                info.IsLogin = false;
                m_JoinInviteInfo.Add(info);
                return true;
            }
        }

        /// <summary>
        /// Applies a login state result to the first queued invite whose IsLogin is still false,
        /// assuming results come back in request order. The entry is copied into info first, then
        /// marked logged in when bStatus is true or removed when it is false. For example, with [A
        /// logged, B not, C not] only B is changed. If no entry qualifies, info stays as the caller
        /// created it.
        /// </summary>
        private void UpdateJoinInviteInfoForLoginState(bool bStatus, JoinInviteInfo info)
        {
            int nIndex;

            lock (m_lockJoinInviteInfo)
            {
                for (nIndex = 0; nIndex < m_JoinInviteInfo.Count; nIndex++)
                {
                    if (!m_JoinInviteInfo[nIndex].IsLogin)
                    {
                        info.Copy(m_JoinInviteInfo[nIndex]);

                        if (bStatus)
                        {
                            m_JoinInviteInfo[nIndex].IsLogin = true;
                        }
                        else
                        {
                            m_JoinInviteInfo.RemoveAt(nIndex);
                        }

                        // Only one entry is handled per call. Breaking here also keeps the loop
                        // from running on after RemoveAt has shifted the indexes.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Copies and removes the oldest queued invite. On an empty list it leaves info untouched.
        /// </summary>
        private void RemoveTopJoinInviteInfo(JoinInviteInfo info)
        {
            lock (m_lockJoinInviteInfo)
            {
                if (m_JoinInviteInfo.Count > 0)
                {
                    info.Copy(m_JoinInviteInfo[0]);
                    m_JoinInviteInfo.RemoveAt(0);
                }
            }
        }

        /// <summary>
        /// Copies and removes the first invite whose trimmed extension equals sExtension. The
        /// access code is ignored here, unlike in AddJoinInviteInfo. It returns false when info is
        /// null, the extension is null or blank, or nothing matches.
        /// </summary>
        private bool RemoveJoinInviteInfo(string sExtension, JoinInviteInfo info)
        {
            int nIndex;

            lock (m_lockJoinInviteInfo)
            {
                if (info == null)
                {
                    return false;
                }

                if (sExtension == null || string.IsNullOrEmpty(sExtension.Trim()))
                {
                    return false;
                }

                nIndex = m_JoinInviteInfo.FindIndex(delegate(JoinInviteInfo e)
                {
                    if (e.Extension.Trim().Equals(sExtension.Trim()))
                        return true;
                    return false;
                }
                );

                if (nIndex == -1)
                {
                    return false;
                }

                info.Copy(m_JoinInviteInfo[nIndex]);
                m_JoinInviteInfo.RemoveAt(nIndex);

                return true;
            }
        }

        private void ClearJoinInviteInfo()
        {
            lock (m_lockJoinInviteInfo)
            {
                m_JoinInviteInfo.Clear();
            }
        }

        #endregion

        #region Conference IP Info Operation

        /// <summary>
        /// Records the IP address result for an extension so the later port result can be matched
        /// to its invite. It returns false on any null or empty argument, or when an entry with the
        /// same trimmed extension already exists. A false result stops the caller from requesting a
        /// port.
        /// </summary>
        private bool AddConferenceIPInfo(string extensionNo, JoinInviteInfo info, CDataStrucPBXControl.GetCAIPAddress result)
        {
            int index;
            ConfIPInfo item;

            lock (m_lockConfIPList)
            {
                if (info == null)
                {
                    return false;
                }

                if (result == null)
                {
                    return false;
                }

                if (string.IsNullOrEmpty(extensionNo))
                {
                    return false;
                }

                index = m_ConfIPList.FindIndex(delegate(ConfIPInfo e)
                {
                    if (e.extensionNo.Trim().Equals(extensionNo.Trim()))
                        return true;
                    return false;
                }
                );

                if (index != -1)
                {
                    return false;
                }

                // The new entry holds the invite info object and the result object as passed in,
                // and the port-result handler later reads both back.
                item = new ConfIPInfo(extensionNo, info, result);
                m_ConfIPList.Add(item);

                return true;
            }
        }

        /// <summary>
        /// Removes the IP entry for the trimmed extension and hands it back through info. On a
        /// blank extension or no match, info keeps whatever value the caller passed in and the
        /// method returns false.
        /// </summary>
        private bool RemoveConferenceIPInfo(string sExtension, ref ConfIPInfo info)
        {
            int index;

            lock (m_lockConfIPList)
            {
                if (sExtension == null || string.IsNullOrEmpty(sExtension.Trim()))
                {
                    return false;
                }

                index = m_ConfIPList.FindIndex(delegate(ConfIPInfo e)
                {
                    if (e.extensionNo.Trim().Equals(sExtension.Trim()))
                        return true;
                    return false;
                }
                );

                if (index == -1)
                {
                    return false;
                }

                info = m_ConfIPList[index];
                m_ConfIPList.RemoveAt(index);

                return true;
            }
        }

        /// <summary>
        /// Empties the IP list under its lock, leaving the invite list untouched.
        /// </summary>
        private void ClearConferenceIPInfo()
        {
            lock (m_lockConfIPList)
            {
                m_ConfIPList.Clear();
            }
        }

        #endregion

        #region Request & Response

        /// <summary>
        /// Second step of a join: handles the login state reply for the oldest invite not yet
        /// marked logged in. A missing, empty or LOGOUT reply removes that invite, and if the
        /// management view is open it resets the join button and shows an error. Otherwise it marks
        /// the invite logged in and requests the target's IP address.
        /// </summary>
        private void JoinConferenceRoom_LoginStateResult(CDataStrucPBXControl.GetCALoginState result)
        {
            CDebugLog.writeInfo("[CMain][JoinConferenceRoom_LoginStateResult]");

            // LoginState : Result function
            m_IsRequestCALoginStateFromConf = false;

            // Find Invite Info Data
            JoinInviteInfo info = new JoinInviteInfo();

            // Only the first element of listCALoginState is checked; any further entries are
            // ignored.
            if (result.listCALoginState == null || result.listCALoginState.Count < 1 || result.listCALoginState[0].solbetorCaType == CDataStrucMain.ExtensionStatus.LOGOUT)
            {
                UpdateJoinInviteInfoForLoginState(false, info);

                // Re-CA Login State : Result Error Check
                if (CDataBuffer.m_ConferenceData.IsConferenceManagementOpened)
                {
                    // info was filled by the call above, so this resets the button for that
                    // invite's group. If no invite was pending, GroupNo is the default of a new
                    // JoinInviteInfo.
                    ResetConfManagementJoinButtonState(info.GroupNo);
                    CMessageBox.GetInstances().showMsg(CConstant.GetInstance.CONF_MBX_FAILREQTOOTHERPARTY, CMessageBox.buttontype.OK, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
                }
                
                return;
            }

            // When the management view has been closed in the meantime, the invite is dropped
            // instead of going on to the IP request.
            if (CDataBuffer.m_ConferenceData.IsConferenceManagementOpened)
            {
                // Re-CA Login State : Result Success
                UpdateJoinInviteInfoForLoginState(true, info);

                // CA IP Request
                m_IsRequestCAIPAddressFromConf = true;
                // The IP request uses the extension and ascId echoed in the reply, not the values
                // stored in the invite.
                CClientEngineClientIF.GetCAIPAddress(result.listCALoginState[0].solbetorExtNumber, result.ascId);
            }
            else
            {
                UpdateJoinInviteInfoForLoginState(false, info);
            }
        }

        /// <summary>
        /// First step of a join: prepares the selected extension of User, queues an invite and
        /// sends a login state request. The own extension on the own server is refused with a
        /// warning.
        /// </summary>
        private void JoinConferenceRoom_LoginStateRequest(int GroupNo, clsConferenceUser User, int ServerType)
        {
            LoggerIF.CDebugLog.writeInfo("[CMain][JoinConferenceRoom_LoginStateRequest]");

            // LoginState : Request Function
            m_IsRequestCALoginStateFromConf = false;

            // Get extension
            string strExtension = User.GetSelectedExt(false);

            // For a network server a leading PBX access code is stripped. With access code "8" and
            // extension "8123" the request goes out for "123".
            if (ServerType == CDataStrucServerInfor.serverType.networkServer)
            {
                if (strExtension.StartsWith(User.PBXAccessCode.Trim()))
                {
                    strExtension = strExtension.Substring(User.PBXAccessCode.Trim().Length);
                }
            }

            // This compares the unstripped selected extension with the own extension, and only for
            // the own server.
            if (ServerType == CDataStrucServerInfor.serverType.ownServer && User.GetSelectedExt(false).Equals(CDataBuffer.strExt.Trim()))
            {
                ResetConfManagementJoinButtonState(GroupNo);
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.CONF_MBX_OWNEXTISNOTALLOW, CMessageBox.buttontype.OK, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Exclamation);
                return;
            }

            // Save invite info
            AddJoinInviteInfo(GroupNo, ServerType, strExtension, User.PBXAccessCode);

            // Target : CA Login State Request
            m_IsRequestCALoginStateFromConf = true;
            CClientEngineClientIF.GetCALoginStateForBasicModeChat(strExtension.Trim(), ServerType);
        }

        /// <summary>
        /// Third step of a join: handles the IP address reply. A null address drops the oldest
        /// invite and reports a failure. Otherwise the invite is matched by the target extension,
        /// and on OK an IP entry is stored and the port request is sent.
        /// </summary>
        private void JoinConferenceRoom_GetCAIPAddressResult(CDataStrucPBXControl.GetCAIPAddress result)
        {
            LoggerIF.CDebugLog.writeInfo("[CMain][JoinConferenceRoom_GetCAIPAddressResult]");

            // CA-IP Address : Result function
            m_IsRequestCAIPAddressFromConf = false;
            JoinInviteInfo info = new JoinInviteInfo();

            if (result.ipAddress == null)
            {
                // With no address there is no extension to match on, so the oldest invite in the
                // list is removed instead.
                RemoveTopJoinInviteInfo(info);

                // CA IP Request : Result Error Check
                if (CDataBuffer.m_ConferenceData.IsConferenceManagementOpened)
                {
                    ResetConfManagementJoinButtonState(info.GroupNo);
                    CMessageBox.GetInstances().showMsg(CConstant.GetInstance.CONF_MBX_FAILREQTOOTHERPARTY, CMessageBox.buttontype.OK, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
                }
                
                return;
            }

            // A reply with no matching invite is ignored, with no message shown.
            if (!RemoveJoinInviteInfo(result.targetCallNo.Trim(), info))
            {
                return;
            }

            if (result.reqResult == CDataStrucMain.RequestCommonResult.OK)
            {
                // CA IP Request : Result Success
                if (CDataBuffer.m_ConferenceData.IsConferenceManagementOpened)
                {
                    // The invite has already been taken out of m_JoinInviteInfo, so from here on
                    // the IP entry is the only record of this join.
                    if (AddConferenceIPInfo(result.targetCallNo, info, result))
                    {
                        JoinConferenceRoom_GetCAConferencePortRequest(result);
                    }
                }
            }
            else
            {
                // CA IP Request : Result Error Check
                if (result.reqResult == ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.NG &&
                    CDataBuffer.m_ConferenceData.IsConferenceManagementOpened)
                {
                    ResetConfManagementJoinButtonState(info.GroupNo);
                    CMessageBox.GetInstances().showMsg(CConstant.GetInstance.CONF_MBX_FAILREQTOOTHERPARTY, CMessageBox.buttontype.OK, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
                }
            }
        }

        /// <summary>
        /// Hands the IP result to myCA, whose port answer comes back through
        /// JoinConferenceRoom_GetCAConferenePortResult.
        /// </summary>
        private void JoinConferenceRoom_GetCAConferencePortRequest(CDataStrucPBXControl.GetCAIPAddress result)
        {
            myCA.CheckConferencePortRequest(result);
        }

        /// <summary>
        /// Last step of a join: e carries the target call number (Value1) and its conference port
        /// (Value2). The matching IP entry is removed, and a port of 0 or a failed encode reports
        /// an error. Otherwise a JoinRequest token is sent to the target's IP and port, and
        /// management is updated. Nothing happens when no entry matches the call number.
        /// </summary>
        private void JoinConferenceRoom_GetCAConferenePortResult(object sender, EventArgs<string, int> e)
        {
            string CallNo = e.Value1;
            int CAConfPort = e.Value2;

            // Find Invite Info Data
            ConfIPInfo info = default(ConfIPInfo);

            if (RemoveConferenceIPInfo(CallNo, ref info))
            {
                CDataStrucPBXControl.GetCAIPAddress ClientInfo = info.result;
                JoinInviteInfo InviteInfo = info.info;

                if (CAConfPort == 0)
                {
                    // Re-CA Login State : Result Error Check
                    if (CDataBuffer.m_ConferenceData.IsConferenceManagementOpened)
                    {
                        ResetConfManagementJoinButtonState(InviteInfo.GroupNo);
                        CMessageBox.GetInstances().showMsg(CConstant.GetInstance.CONF_MBX_FAILREQTOOTHERPARTY, CMessageBox.buttontype.OK, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
                    }
                    
                    return;
                }

                // Make the object for sending request message
                clsConferenceCommToken CommToken = new clsConferenceCommToken();
                // The token carries both endpoints: ClientIP and ClientPort are the target's, and
                // TokenIP and TokenPort are this PC's ack address and port.
                CommToken.ClientIP = ClientInfo.ipAddress;
                CommToken.ClientPort = CAConfPort;
                CommToken.OwnExtension = CDataBuffer.strExt;
                CommToken.TokenExtension = ClientInfo.targetCallNo.Trim();
                CommToken.TokenIP = m_ConfAckController.GetCurrentPCIPAddress();
                CommToken.TokenPort = CDataBuffer.iConfAckPort;
                // The invite is copied into RequestInfo, so its GroupNo travels with the token and
                // is later read by OnConfAckJoinReqRsp.
                CommToken.RequestInfo.Copy(InviteInfo);
                CommToken.MessageType = clsConferenceCommToken.CommunicationType.JoinRequest;
                // A request asks to join (OK); a JoinRequest marked NG withdraws one.
                CommToken.Result = clsConferenceCommToken.ResultType.OK;

                if (CommToken.GenerateEncodeMessage() == false)
                {
                    // Re-CA Login State : Result Error Check
                    if (CDataBuffer.m_ConferenceData.IsConferenceManagementOpened)
                    {
                        ResetConfManagementJoinButtonState(InviteInfo.GroupNo);
                        CMessageBox.GetInstances().showMsg(CConstant.GetInstance.CONF_MBX_FAILREQTOOTHERPARTY, CMessageBox.buttontype.OK, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
                    }
                    return;
                }

                // The button is reset after a successful send as well as on failure, so it is
                // cleared whichever way the attempt ends.
                m_ConfAckController.SendMessage(CommToken);
                ResetConfManagementJoinButtonState(InviteInfo.GroupNo);

                // For Management
                OnConfAckJoinReqRsp(ConfManagementStruct3.EVENTTYPE.JOINREQ, CommToken);
            }
        }

        #endregion

        #region Conference Ack Operation

        /// <summary>
        /// Creates the ack controller and subscribes to its messages, only if none exists, so
        /// repeated calls do not add duplicate handlers.
        /// </summary>
        private void StartConferenceAckService()
        {
            if (m_ConfAckController == null)
            {
                m_ConfAckController = new clsConferenceAckController();
                m_ConfAckController.OnMessageReceived += OnMessageReceived;
            }
        }

        /// <summary>
        /// Stops the service, unsubscribes and disposes the controller, then clears the field so
        /// StartConferenceAckService can build a new one. It returns true whether or not a
        /// controller existed.
        /// </summary>
        private bool StopConferenceAckService()
        {
            if (m_ConfAckController != null)
            {
                m_ConfAckController.StopService();
                m_ConfAckController.OnMessageReceived -= OnMessageReceived;
                m_ConfAckController.Dispose();
                m_ConfAckController = null;
            }

            return true;
        }

        /// <summary>
        /// Reacts to a party logging in or out, for the party's server type. Only the own server
        /// with the conference room or management view open leads to an action: cancelling that
        /// extension's pending requests. Other server types, or no controller, change nothing.
        /// </summary>
        private void ConfPartyLoginLogoutCA(string ExtensionNo, int serverType)
        {
            if (m_ConfAckController != null)
            {
                string strOwnServerIP = CDataBuffer.strIP;

                // serverType is compared with OwnServerAscId to tell the own server apart from the
                // others.
                if (serverType != CDataBuffer.OwnServerAscId)
                {
                    if (CA.DataAccess.clsNetworkOperationData.m_singleton.IsNetworkLogin)
                    {
                        string strNetworkServerIP = CA.DataAccess.clsNetworkOperationData.m_singleton.GetServerIPAddress(serverType);
                        return;
                    }
                }
                else
                {
                    if (CDataBuffer.m_ConferenceData.IsConfRoomUIOpened
                        || CDataBuffer.m_ConferenceData.IsConferenceManagementOpened)
                    {
                        m_ConfAckController.CancelRequestOnCALogout(ExtensionNo);
                    }
                }
            }
        }

        /// <summary>
        /// Cancels pending join requests for the requestor in e. When the requestor is a Member,
        /// the pending invites and IP entries are also cleared, so a later port or IP reply finds
        /// no match and is ignored.
        /// </summary>
        private void OnCancelConfAck(object sender, CancelConfAckEventArgs e)
        {
            System.Console.WriteLine("[CMain][OnCancelConfAck] - " + e.Requestor);

            if (e.Requestor == clsConferenceCommToken.RequestorType.Member)
            {
                // Reset JoinInvite & ConfIP
                ClearJoinInviteInfo();
                ClearConferenceIPInfo();
            }

            m_ConfAckController.CancelRequest(e.Requestor);
        }

        /// <summary>
        /// Cancels the join requests tied to the trimmed extension, through the ack controller.
        /// </summary>
        private void CancelJoinRequestByInitiator(string Extension)
        {
            System.Console.WriteLine("[CMain][CancelJoinRequestByInitiator] - Extension: " + Extension);

            m_ConfAckController.CancelRequestByInitiator(Extension.Trim());
        }

        /// <summary>
        /// Routes an incoming token by message type and then by result to one of the four join
        /// handlers. Unknown types and results are dropped.
        /// </summary>
        private void OnMessageReceived(object sender, EventArgs<clsConferenceCommToken> e)
        {
            clsConferenceCommToken CommToken = null;

            System.Console.WriteLine("[CMain][OnMessageReceived] - " + e.Value1.MessageType);
            // The handlers work on a copy made here, so the changes they make before replying do
            // not touch e.Value1.
            CommToken = new clsConferenceCommToken(e.Value1);

            switch (CommToken.MessageType)
            {
                case clsConferenceCommToken.CommunicationType.JoinRequest:
                    {
                        switch (CommToken.Result)
                        {
                            case clsConferenceCommToken.ResultType.OK:
                                OnConfAckJoinRequest_OK(CommToken);
                                break;
                            case clsConferenceCommToken.ResultType.NG:
                                OnConfAckJoinRequest_NG(CommToken);
                                break;

                            default:
                                return;
                        }
                        break;
                    }
                case clsConferenceCommToken.CommunicationType.JoinResponse:
                    {
                        switch (CommToken.Result)
                        {
                            case clsConferenceCommToken.ResultType.OK:
                                OnConfAckJoinResponse_OK(CommToken);
                                break;
                            case clsConferenceCommToken.ResultType.NG:
                                OnConfAckJoinResponse_NG(CommToken);
                                break;

                            default:
                                return;
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Sets or clears the shared request-to-join state from a token, then passes a copy to the
        /// management view. Only a JOINREQ with result OK marks the token's group as requested; any
        /// other event or result clears it, so a JOINRSP always resets it.
        /// </summary>
        private void OnConfAckJoinReqRsp(ConfManagementStruct3.EVENTTYPE EventType, clsConferenceCommToken Token)
        {
            // For Action Button - [JOIN]
            if (EventType == ConfManagementStruct3.EVENTTYPE.JOINREQ &&
                Token.Result == clsConferenceCommToken.ResultType.OK)
            {
                CDataBuffer.m_ConferenceData.SetRequestToJoin(Token.RequestInfo.GroupNo);
            }
            else
            {
                CDataBuffer.m_ConferenceData.ResetRequestToJoin();
            }

            ConfManagementStruct3 stEvent = new ConfManagementStruct3();
            stEvent.GroupNo = Token.RequestInfo.GroupNo;
            // A copy is stored so that later changes to Token do not reach the event the
            // management view holds.
            stEvent.Token = new clsConferenceCommToken(Token);

            UpdateConferenceManagementOperation(EventType, stEvent);
        }

        /// <summary>
        /// Handles a JoinRequest with result OK. On the Initiator side it either replies NG right
        /// away or records the requester as a member in REQUESTING state. On the Member side it
        /// only updates management.
        /// </summary>
        private void OnConfAckJoinRequest_OK(clsConferenceCommToken Token)
        {
            System.Console.WriteLine("[CMain][OnConfAckJoinRequest_OK] - Sent to " + Token.Requestor);

            switch (Token.Requestor)
            {
                case clsConferenceCommToken.RequestorType.Initiator:    // Conference Initiator will receive this.
                    {
                        // The receiving thread is blocked for 200 ms before any state is checked.
                        System.Threading.Thread.Sleep(200);

                        // A refusal reuses the received token, changing only MessageType and
                        // Result, so every other field goes back as received. This first refusal
                        // sets no ReasonType.
                        if (CDataBuffer.m_ConferenceData.IsConfRoomUIOpened == false)
                        {
                            Token.MessageType = clsConferenceCommToken.CommunicationType.JoinResponse;
                            Token.Result = clsConferenceCommToken.ResultType.NG;
                            m_ConfAckController.SendMessage(Token);
                            return;
                        }

                        if (IsAllowJoinConferenceRoom == false)
                        {
                            Token.MessageType = clsConferenceCommToken.CommunicationType.JoinResponse;
                            Token.Result = clsConferenceCommToken.ResultType.NG;
                            Token.ReasonType = clsConferenceCommToken.ReasonTypeEnum.NotAllowJoin;
                            m_ConfAckController.SendMessage(Token);
                            return;
                        }

                        // ---- First Search
                        clsConferenceUser JoinUser = new clsConferenceUser();
                        JoinUser.OfficePhone = Token.TokenExtension.Trim();
                        JoinUser.IsOwnServer = true;
                        JoinUser.CallFlowType = clsConferenceUser.CALLFLOWTYPE.INCOMING;

                        // The checks run in a fixed order: room closed, join not allowed, all
                        // members active, then existing member. Only the first one that applies
                        // sends a reply.
                        if (CDataBuffer.m_ConferenceData.ConferenceRoomData.IsAllCurrentConfGroupMemberActive())
                        {
                            Token.MessageType = clsConferenceCommToken.CommunicationType.JoinResponse;
                            Token.Result = clsConferenceCommToken.ResultType.NG;
                            Token.ReasonType = clsConferenceCommToken.ReasonTypeEnum.MaximumConnectionReach;
                            m_ConfAckController.SendMessage(Token);
                            return;
                        }

                        // The requester is matched by office phone against the current group. A
                        // known member is updated in place, and an unknown one is added further
                        // below.
                        if (CDataBuffer.m_ConferenceData.ConferenceRoomData.IsCurrentConfGroupMemberExist(JoinUser))
                        {
                            clsConferenceUser TempUser = new clsConferenceUser();
                            TempUser.OfficePhone = JoinUser.OfficePhone;
                            CDataBuffer.m_ConferenceData.ConferenceRoomData.GetCurrentConfGroupMemberByExtension(TempUser);

                            JoinUser.DisplayName = TempUser.DisplayName;

                            bool IsNoAck = false;

                            // A member already on a connected or outgoing call, or one whose
                            // normal request is not yet OK, gets an NG reply without a reason.
                            if (TempUser.ExtensionStatus == CDataStrucMain.LineStatus.CALLCONNECT ||
                                TempUser.ExtensionStatus == CDataStrucMain.LineStatus.CALLOUTGOING)
                            {
                                IsNoAck = true;
                            }
                            else if (TempUser.RequestType == clsConferenceUser.REQUESTTYPE.NORMAL)
                            {
                                if (TempUser.RequestOperation != clsConferenceUser.REQUEST_OPER.OK)
                                {
                                    IsNoAck = true;
                                }
                            }

                            // If the user that already requested don't need to respond to the new requestor.
                            if (IsNoAck == true)
                            {
                                Token.MessageType = clsConferenceCommToken.CommunicationType.JoinResponse;
                                Token.Result = clsConferenceCommToken.ResultType.NG;
                                m_ConfAckController.SendMessage(Token);
                                return;
                            }

                            if (string.IsNullOrEmpty(JoinUser.DisplayName) == true)
                            {
                                JoinUser.DisplayName = CClsCallControl.GetCallerName(JoinUser.OfficePhone, "Phone", string.Empty);
                            }

                            JoinUser.ExtensionFlag = clsUser.EXTFLAG.EXTENSION;
                            JoinUser.RequestType = clsConferenceUser.REQUESTTYPE.JOIN;
                            JoinUser.RequestOperation = clsConferenceUser.REQUEST_OPER.REQUESTING;
                            JoinUser.ExtensionStatus = CDataStrucMain.LineStatus.RECIEVEDATA;
                            JoinUser.CallInfo.CallID = string.Empty;

                            // Update Member
                            CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMember(clsConferenceUser.OPERATION.PRIORITYNO, JoinUser);

                            FocusOnConferenceRoom(JoinUser.OfficePhone);
                        }
                        else
                        {
                            // ---- Second Search
                            if (string.IsNullOrEmpty(JoinUser.DisplayName) == true)
                            {
                                JoinUser.DisplayName = CClsCallControl.GetCallerName(JoinUser.OfficePhone, "Phone", string.Empty);
                            }

                            JoinUser.ExtensionFlag = clsUser.EXTFLAG.EXTENSION;
                            JoinUser.RequestType = clsConferenceUser.REQUESTTYPE.JOIN;
                            JoinUser.RequestOperation = clsConferenceUser.REQUEST_OPER.REQUESTING;
                            JoinUser.ExtensionStatus = CDataStrucMain.LineStatus.RECIEVEDATA;
                            JoinUser.CallInfo.CallID = string.Empty;

                            // An unknown requester is added as a new room member with the same
                            // JOIN and REQUESTING state and an empty call ID.
                            this.AddMembersToConferenceRoom(JoinUser);
                        }
                        break;
                    }
                case clsConferenceCommToken.RequestorType.Member:       // Conference Members will receive this.
                    {
                        OnConfAckJoinReqRsp(ConfManagementStruct3.EVENTTYPE.JOINREQ, Token);  // For Management
                        break;
                    }
            }
        }

        /// <summary>
        /// Handles a JoinRequest with result NG. The Initiator side removes the requester from the
        /// current group by extension. The Member side updates management, which clears
        /// request-to-join because the result is not OK, and shows an error unless the reason is
        /// JoinByPT.
        /// </summary>
        private void OnConfAckJoinRequest_NG(clsConferenceCommToken Token)
        {
            System.Console.WriteLine("[CMain][OnConfAckJoinRequest_OK] - Sent to " + Token.Requestor);

            switch (Token.Requestor)
            {
                case clsConferenceCommToken.RequestorType.Initiator:
                    {
                        clsConferenceUser JoinUser = new clsConferenceUser();
                        JoinUser.OfficePhone = Token.TokenExtension.Trim();
                        CDataBuffer.m_ConferenceData.ConferenceRoomData.RemoveMemberFromCurrentConfGroup(JoinUser);
                        break;
                    }
                case clsConferenceCommToken.RequestorType.Member:
                    {
                        OnConfAckJoinReqRsp(ConfManagementStruct3.EVENTTYPE.JOINREQ, Token);  // For Management

                        if (Token.ReasonType != clsConferenceCommToken.ReasonTypeEnum.JoinByPT)
                        {
                            CMessageBox.GetInstances().showMsg(CConstant.GetInstance.CONF_MBX_NOTABLETOJOIN, CMessageBox.buttontype.OK, "Communication Assistant", CMessageBox.iconType.Error);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Handles a JoinResponse with result OK. The Initiator side turns a pending join into a
        /// normal member and, if it has no call yet, marks it as calling out and starts its ringing
        /// timer. The Member side updates management and places the call named in MakeCallString.
        /// </summary>
        private void OnConfAckJoinResponse_OK(clsConferenceCommToken Token)
        {
            System.Console.WriteLine("[CMain][OnConfAckJoinRequest_OK] - Sent to " + Token.Requestor);

            switch (Token.Requestor)
            {
                case clsConferenceCommToken.RequestorType.Initiator:    // Conference Initiator will receive this.
                    {
                        if (Token.Result == clsConferenceCommToken.ResultType.OK)
                        {
                            clsConferenceUser JoinUser = new clsConferenceUser();
                            JoinUser.OfficePhone = Token.TokenExtension.Trim();
                            JoinUser.IsOwnServer = true;
                            CDataBuffer.m_ConferenceData.ConferenceRoomData.GetCurrentConfGroupMemberByExtension(JoinUser);

                            // Only a member still in a non-normal, not-yet-OK request state is
                            // changed, so a repeated response does nothing further.
                            if (JoinUser.RequestType != clsConferenceUser.REQUESTTYPE.NORMAL
                                && JoinUser.RequestOperation != clsConferenceUser.REQUEST_OPER.OK)
                            {
                                CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberRequestStatus(JoinUser, clsConferenceUser.REQUESTTYPE.NORMAL, clsConferenceUser.REQUEST_OPER.OK);

                                // An empty call ID means no call exists yet for the member, so it
                                // is marked CALLOUTGOING and a ringing timer is started. A member
                                // that already has a call keeps its state.
                                if (string.IsNullOrEmpty(JoinUser.CallInfo.CallID.Trim()) == true)
                                {
                                    CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberCallStatus(clsConferenceUser.OPERATION.PRIORITYNO, JoinUser, CDataStrucMain.LineStatus.CALLOUTGOING);

                                    AddConferenceRoomRingingTimer(JoinUser);
                                }
                            }
                        }
                        break;
                    }
                case clsConferenceCommToken.RequestorType.Member:
                    {
                        // JOINRSP is not JOINREQ, so this call also resets the request-to-join
                        // state before the call is placed.
                        OnConfAckJoinReqRsp(ConfManagementStruct3.EVENTTYPE.JOINRSP, Token);  // For Management
                        CDataBuffer.m_ConferenceData.CheckInitiatorMakeConfCall(Token.MakeCallString.Trim());
                        // The call goes from the own extension to the trimmed MakeCallString taken
                        // from the token.
                        CDataBuffer.MakeCall(CDataBuffer.strExt, Token.MakeCallString.Trim());
                        break;
                    }
            }
        }
        #endregion
    }
}
