/*
 * Receives the result and event callbacks raised by the client engine layer
 * (CClientEngineClientIF) and passes each one on to the main CMain object, or to the
 * network-acquisition or reconnection components when they issued the request. The constructor
 * stores the CMain instance, calls initCallBack, then registers one handler per result or event
 * type. Each handler is a thin relay that does no processing of its own. Most relays post to CMain
 * with m_CAMain.BeginInvoke, so the CMain handler runs later on CMain's thread in posting order; a
 * smaller group calls a CMain delegate's own BeginInvoke, which runs it on a thread-pool thread.
 * Some queries first match the result's request ID against NetworkAcqCtrl, then CAcqNetworkFlow,
 * and also NetworkReconnection for login; only results that none of them claims reach CMain.
 */
using System;
using System.Collections.Generic;

using ClientEngine.Controller;
using ClientEngine.DataStructure;
using CA.Network;
using CA.Network_Reconnection;
using CA.Main;

namespace CA.ClientEngineHandle
{
    /// <summary>
    /// Holds no state besides the CMain reference. Its public methods are the callbacks handed to
    /// the engine in the constructor, and each returns as soon as its result has been routed or
    /// queued.
    /// </summary>
    class CCallBackResultHandle
    {
        /// <summary>
        /// Target of every relay. It is set once in the constructor and never reassigned, so every
        /// callback goes to the CMain instance given at construction. Only CALogoutEvent_Event
        /// checks it for null; every other relay dereferences it directly, so cmain must be
        /// non-null by the time any callback fires.
        /// </summary>
        private CA.Main.CMain m_CAMain;

        /// <summary>
        /// Registration only stores delegates. The m_Del fields on CMain are read later, when each
        /// callback fires, so they need to be assigned by then rather than at construction time.
        /// </summary>
        public CCallBackResultHandle(CA.Main.CMain cmain)
        {
            // Assigned before any registration, so the field is already set when the first handler
            // is handed to the engine.
            m_CAMain = cmain;

            // Called once, before all the _Result and _Event registrations that follow. A new
            // registration belongs after this call, in the same order as the existing ones.
            CClientEngineClientIF.initCallBack();
            // Each registration wraps a method of this class in the engine's matching delegate
            // type (here AnswerCall_Return) and passes it to the engine's setter. A new result
            // type needs both a handler method and a registration here, because a method that is
            // never registered is never called.
            CClientEngineClientIF.AnswerCall_Result(new CClientEngineClientIF.AnswerCall_Return(AnswerCall_CallBack));
            // CALogin_CallBack is the one handler that also consults NetworkReconnection, so login
            // results for reconnection attempts depend on this registration.
            CClientEngineClientIF.CALogin_Result(new CClientEngineClientIF.CALogin_Return(CALogin_CallBack));
            CClientEngineClientIF.ClearConnection_Result(new CClientEngineClientIF.ClearConnection_Return(ClearConnection_CallBack));
            CClientEngineClientIF.DialDigits_Result(new CClientEngineClientIF.DialDigits_Return(DialDigit_CallBack));
            CClientEngineClientIF.GetCALoginState_Result(new CClientEngineClientIF.GetCALoginState_Return(GetCALoginState_CallBack));
            CClientEngineClientIF.GetSystemID_Result(new CClientEngineClientIF.GetSystemID_Return(GetSystemID_CallBack));
            CClientEngineClientIF.GetSystemInformation_Result(new CClientEngineClientIF.GetSystemInformation_Return(GetSystemInformation_CallBack));
            CClientEngineClientIF.GetTimeService_Result(new CClientEngineClientIF.GetTimeService_Return(GetTimeService_CallBack));
            CClientEngineClientIF.MakeCall_Result(new CClientEngineClientIF.MakeCall_Return(MakeCall_CallBack));
            CClientEngineClientIF.StartCAMonitor_Result(new CClientEngineClientIF.StartCAMonitor_Return(StartCAMonitor_CallBack));
            CClientEngineClientIF.StartMonitor_Result(new CClientEngineClientIF.StartMonitor_Return(StartMonitor_CallBack));
            CClientEngineClientIF.StopMonitor_Result(new CClientEngineClientIF.StopMonitor_Return(StopMonitor_CallBack));
            CClientEngineClientIF.CALogout_Result(new CClientEngineClientIF.CALogout_Return(CALogout_CallBack));
            CClientEngineClientIF.CallWaiting_Result(new CClientEngineClientIF.CallWaiting_Return(CallWaiting_CallBack));
            CClientEngineClientIF.DNDOverride_Result(new CClientEngineClientIF.DNDOverride_Return(DNDOverride_CallBack));
            CClientEngineClientIF.CallBack_Result(new CClientEngineClientIF.CallBack_Return(CallBack_CallBack));
            CClientEngineClientIF.GetFeatureList_Result(new CClientEngineClientIF.GetFeatureList_Return(GetFeatureList_CallBack));
            CClientEngineClientIF.GetTrunkGroupList_Result(new CClientEngineClientIF.GetTrunkGroupList_Return(GetTrunkGroupList_CallBack));
            CClientEngineClientIF.GetTrunkGroupMember_Result(new CClientEngineClientIF.GetTrunkGroupMember_Return(GetTrunkGroupMember_CallBack));
            CClientEngineClientIF.GetExtensionGroupList_Result(new CClientEngineClientIF.GetExtensionGroupList_Return(GetExtensionGroupList_CallBack));
            CClientEngineClientIF.GetExtensionGroupMember_Result(new CClientEngineClientIF.GetExtensionGroupMember_Return(GetExtensionGroupMember_CallBack));
            CClientEngineClientIF.GetIncomingGroupList_Result(new CClientEngineClientIF.GetIncomingGroupList_Return(GetIncomingGroupList_CallBack));
            CClientEngineClientIF.GetIncomingGroupMember_Result(new CClientEngineClientIF.GetIncomingGroupMember_Return(GetIncomingGroupMember_CallBack));
            CClientEngineClientIF.GetVMGroupList_Result(new CClientEngineClientIF.GetVMGroupList_Return(GetVMGroupList_CallBack));
            CClientEngineClientIF.GetVMGroupMember_Result(new CClientEngineClientIF.GetVMGroupMember_Return(GetVMGroupMember_CallBack));
            CClientEngineClientIF.GetDoorphoneList_Result(new CClientEngineClientIF.GetDoorphoneList_Return(GetDoorphoneList_CallBack));
            CClientEngineClientIF.GetExternalSensorList_Result(new CClientEngineClientIF.GetExternalSensorList_Return(GetExternalSensorList_CallBack));
            CClientEngineClientIF.GetSVMList_Result(new CClientEngineClientIF.GetSVMList_Return(GetSVMList_CallBack));
            CClientEngineClientIF.GetAbsentMessage_Result(new CClientEngineClientIF.GetAbsentMessage_Return(GetAbsentMessage_CallBack));
            CClientEngineClientIF.GetAllAbsentMessage_Result(new CClientEngineClientIF.GetAllAbsentMessage_Return(GetAllAbsentMessage_CallBack));
            CClientEngineClientIF.GetFwdDnd_Result(new CClientEngineClientIF.GetFwdDnd_Return(GetFwdDnd_CallBack));
            CClientEngineClientIF.GetAllFwdDnd_Result(new CClientEngineClientIF.GetAllFwdDnd_Return(GetAllFwdDnd_CallBack));
            CClientEngineClientIF.GetSystemSpeedDial_Result(new CClientEngineClientIF.GetSystemSpeedDial_Return(GetSystemSpeedDial_CallBack));
            CClientEngineClientIF.SetCAIPAddress_Result(new CClientEngineClientIF.SetCAIPAddress_Return(SetCAIPAddress_CallBack));
            CClientEngineClientIF.GetBroadcastGroupList_Result(new CClientEngineClientIF.GetBroadcastGroupList_Return(GetBroadcastGroupList_CallBack));
            CClientEngineClientIF.GetBroadcastGroupMember_Result(new CClientEngineClientIF.GetBroadcastGroupMember_Return(GetBroadcastGroupMember_CallBack));
            CClientEngineClientIF.GetMessageWaiting_Result(new CClientEngineClientIF.GetMessageWaiting_Return(GetMessageWaiting_CallBack));
            CClientEngineClientIF.GetICDGroupLoginLogoutState_Result(new CClientEngineClientIF.GetICDGroupLoginLogoutState_Return(GetICDGroupLoginLogoutState_CallBack));
            CClientEngineClientIF.GetSupervisorReport_Result(new CClientEngineClientIF.GetSupervisorReport_Return(GetSupervisorReport_CallBack));
            CClientEngineClientIF.GetExtDevData_Result(new CClientEngineClientIF.GetExtDevData_Return(GetExtDevData_CallBack));
            CClientEngineClientIF.GetParkDevice_Result(new CClientEngineClientIF.GetParkDevice_Return(GetParkDevice_CallBack));
            // The call-status events from here use setters named …Event and fully qualified
            // delegate types. The wiring is the same; only the engine-side names differ.
            CClientEngineClientIF.CallStatusConferencedEvent(new ClientEngine.Controller.CClientEngineClientIF.CallStatusConferenced_Event(CallStatusConferenced_Event));
            CClientEngineClientIF.CallStatusConnectionClearedEvent(new ClientEngine.Controller.CClientEngineClientIF.CallStatusConnectionCleared_Event(CallStatusConnectionCleared_Event));
            CClientEngineClientIF.CallStatusDeliveredEvent(new ClientEngine.Controller.CClientEngineClientIF.CallStatusDelivered_Event(CallStatusDelivered_Event));
            CClientEngineClientIF.CallStatusDivertedEvent(new ClientEngine.Controller.CClientEngineClientIF.CallStatusDiverted_Event(CallStatusDiverted_Event));
            CClientEngineClientIF.CallStatusEstablishedEvent(new ClientEngine.Controller.CClientEngineClientIF.CallStatusEstablished_Event(CallStatusEstablished_Event));
            CClientEngineClientIF.CallStatusFailedEvent(new ClientEngine.Controller.CClientEngineClientIF.CallStatusFailed_Event(CallStatusFailed_Event));
            CClientEngineClientIF.CallStatusHeldEvent(new ClientEngine.Controller.CClientEngineClientIF.CallStatusHeld_Event(CallStatusHeld_Event));
            CClientEngineClientIF.CallStatusOriginatedEvent(new ClientEngine.Controller.CClientEngineClientIF.CallStatusOriginated_Event(CallStatusOriginated_Event));
            CClientEngineClientIF.CallStatusRetrievedEvent(new ClientEngine.Controller.CClientEngineClientIF.CallStatusRetrieved_Event(CallStatusRetrieved_Event));
            CClientEngineClientIF.CallStatusServiceInitiatedEvent(new ClientEngine.Controller.CClientEngineClientIF.CallStatusServiceInitiated_Event(CallStatusServiceInitiated_Event));
            CClientEngineClientIF.CallStatusTransferredEvent(new ClientEngine.Controller.CClientEngineClientIF.CallStatusTransferred_Event(CallStatusTransferred_Event));
            CClientEngineClientIF.CallStatusUnconferencedEvent(new ClientEngine.Controller.CClientEngineClientIF.CallStatusUnconferenced_Event(CallStatusUnconferenced_Event));
            CClientEngineClientIF.CALogoutEvent_Event(new ClientEngine.Controller.CClientEngineClientIF.CALogout_Event(CALogoutEvent_Event));
            CClientEngineClientIF.SystemDataChangedEvent_Event(new ClientEngine.Controller.CClientEngineClientIF.SystemDataChanged_Event(SystemDataChangedEvent_Event));
            CClientEngineClientIF.DeviceLineStatusEvent_Event(new ClientEngine.Controller.CClientEngineClientIF.DeviceLineStatus_Event(DeviceLineStatusEvent_Event));
            CClientEngineClientIF.LeaveMessageWaiting_Result(new CClientEngineClientIF.LeaveMessageWaiting_Return(LeaveMessageWaiting_CallBack));
            CClientEngineClientIF.ChangeLoginPassword_Result(new CClientEngineClientIF.ChangeLoginPassword_Return(ChangeLoginPassword_CallBack));
            CClientEngineClientIF.SetAbsentMessage_Result(new CClientEngineClientIF.SetAbsentMessage_Return(SetAbsentMessage_CallBack));
            CClientEngineClientIF.SetFwdDnd_Result(new CClientEngineClientIF.SetFwdDnd_Return(SetFwdDnd_CallBack));
            CClientEngineClientIF.SetSystemSpeedDial_Result(new CClientEngineClientIF.SetSystemSpeedDial_Return(SetSystemSpeedDial_CallBack));
            CClientEngineClientIF.CallPickup_Result(new CClientEngineClientIF.CallPickup_Return(CallPickup_CallBack));
            CClientEngineClientIF.GetCallInfo_Result(new CClientEngineClientIF.GetCallInfo_Return(GetCallInfo_CallBack));
            CClientEngineClientIF.PrepareTransfer_Result(new CClientEngineClientIF.PrepareTransfer_Return(PrepareTransfer_CallBack));
            CClientEngineClientIF.TransferCall_Result(new CClientEngineClientIF.TransferCall_Return(TransferCall_CallBack));
            CClientEngineClientIF.HoldCall_Result(new CClientEngineClientIF.HoldCall_Return(HoldCall_CallBack));
            CClientEngineClientIF.PrepareConference_Result(new CClientEngineClientIF.PrepareConference_Return(PrepareConference_CallBack));
            CClientEngineClientIF.ConferenceCall_Result(new CClientEngineClientIF.ConferenceCall_Return(ConferenceCall_CallBack));
            CClientEngineClientIF.ParkCall_Result(new CClientEngineClientIF.ParkCall_Return(ParkCall_CallBack));
            CClientEngineClientIF.TransferToVM_Result(new CClientEngineClientIF.TransferToVM_Return(TransferToVM_CallBack));
            CClientEngineClientIF.TwoWayRec_Result(new CClientEngineClientIF.TwoWayRec_Return(TwoWayRec_CallBack));
            CClientEngineClientIF.SendDTMF_Result(new CClientEngineClientIF.SendDTMF_Return(SendDTMF_CallBack));
            CClientEngineClientIF.SendFlash_Result(new CClientEngineClientIF.SendFlash_Return(SendFlash_CallBack));
            CClientEngineClientIF.SplitCall_Result(new CClientEngineClientIF.SplitCall_Return(SplitCall_CallBack));
            CClientEngineClientIF.RetrieveCall_Result(new CClientEngineClientIF.RetrieveCall_Return(RetrieveCall_CallBack));
            CClientEngineClientIF.ParkRetrieve_Result(new CClientEngineClientIF.ParkRetrieve_Return(ParkRetrieve_CallBack));
            CClientEngineClientIF.DoorOpen_Result(new CClientEngineClientIF.DoorOpen_Return(DoorOpen_CallBack));
            CClientEngineClientIF.TollChange_Result(new CClientEngineClientIF.TollChange_Return(TollChange_CallBack));
            CClientEngineClientIF.SetTimeService_Result(new CClientEngineClientIF.SetTimeService_Return(SetTimeService_CallBack));
            CClientEngineClientIF.GetCAIPAddress_Result(new CClientEngineClientIF.GetCAIPAddress_Return(GetCAIPAddress_CallBack));
            CClientEngineClientIF.DeleteMessageWaiting_Result(new CClientEngineClientIF.DeleteMessageWaiting_Return(DeleteMessageWaiting_CallBack));
            CClientEngineClientIF.MessageWaitingEvent_Event(new ClientEngine.Controller.CClientEngineClientIF.MessageWaiting_Event(MessageWaitingEvent_Event));
            CClientEngineClientIF.LocalAlarmEvent_Event(new ClientEngine.Controller.CClientEngineClientIF.LocalAlarm_Event(LocalAlarmEvent_Event));
            CClientEngineClientIF.RingStatusEvent_Event(new ClientEngine.Controller.CClientEngineClientIF.RingStatus_Event(RingStatusEvent_Event));
            CClientEngineClientIF.RedirectCall_Result(new CClientEngineClientIF.RedirectCall_Return(RedirectCall_CallBack));
            CClientEngineClientIF.ListenIn_Result(new CClientEngineClientIF.ListenIn_Return(ListenIn_CallBack));
            CClientEngineClientIF.BusyOverride_Result(new CClientEngineClientIF.BusyOverride_Return(BusyOverride_CallBack));
            CClientEngineClientIF.TakeOver_Result(new CClientEngineClientIF.TakeOver_Return(TakeOver_CallBack));
            CClientEngineClientIF.GetAgentLoginStatus_Result(new CClientEngineClientIF.GetAgentLoginStatus_Return(GetAgentLoginStatus_CallBack));
            CClientEngineClientIF.ICDGroupLogin_Result(new CClientEngineClientIF.ICDGroupLogin_Return(ICDGroupLogin_CallBack));
            CClientEngineClientIF.ICDGroupLogout_Result(new CClientEngineClientIF.ICDGroupLogout_Return(ICDGroupLogout_CallBack));
            CClientEngineClientIF.GetCAEnabledICDGroupList_Result(new CClientEngineClientIF.GetCAEnabledICDGroupList_Return(GetCAEnabledICDGroupList_CallBack));
            CClientEngineClientIF.StartMonitorICDGroup_Result(new CClientEngineClientIF.StartMonitorICDGroup_Return(StartMonitorICDGroup_CallBack));
            CClientEngineClientIF.StopMonitorICDGroup_Result(new CClientEngineClientIF.StopMonitorICDGroup_Return(StopMonitorICDGroup_CallBack));
            CClientEngineClientIF.ResetReportICDGroup_Result(new CClientEngineClientIF.ResetReportICDGroup_Return(ResetReportICDGroup_CallBack));
            // The agent and ICD events from here through LANDisconnectedEvent are registered
            // through _Result setters with _Return delegate types, even though their handlers are
            // the _Event methods of this class.
            CClientEngineClientIF.AgentLoginStatusEvent_Result(new CClientEngineClientIF.AgentLoginStatusEvent_Return(AgentLoginStatusEvent_Event));
            CClientEngineClientIF.ICDGroupMonitorEvent_Result(new CClientEngineClientIF.ICDGroupMonitorEvent_Return(ICDGroupMonitorEvent_Event));
            CClientEngineClientIF.ICDGroupReportEvent_Result(new CClientEngineClientIF.ICDGroupReportEvent_Return(ICDGroupReportEvent_Event));
            CClientEngineClientIF.AllAgentLoginStatusEvent_Result(new CClientEngineClientIF.AllAgentLoginStatusEvent_Return(AllAgentLoginStatusEvent_Event));
            CClientEngineClientIF.LANDisconnectedEvent_Result(new CClientEngineClientIF.LANDisconnectedEvent_Return(LANDisconnectedEvent_Event));
            CClientEngineClientIF.CALoginStateEvent_Event(new ClientEngine.Controller.CClientEngineClientIF.CALoginState_Event(CALoginStateEvent_Event));
            CClientEngineClientIF.GetExternalPager_Result(new CClientEngineClientIF.GetExternalPager_Return(GetExternalPager_CallBack));
            CClientEngineClientIF.GetPagingGroup_Result(new CClientEngineClientIF.GetPagingGroup_Return(GetPagingGroup_CallBack));
            CClientEngineClientIF.SetWrapUp_Result(new CClientEngineClientIF.SetWrapUp_Return(SetWrapUp_CallBack));
            CClientEngineClientIF.CancelWrapUp_Result(new CClientEngineClientIF.CancelWrapUp_Return(CancelWrapUp_CallBack));
            CClientEngineClientIF.AbsentMessageEvent_Event(new ClientEngine.Controller.CClientEngineClientIF.AbsentMessage_Event(AbsentMessageEvent_Event));
            CClientEngineClientIF.GetCAServerComContactList_Result(new CClientEngineClientIF.GetCAServerComContactList_Return(GetCAServerComContactList_CallBack));
            CClientEngineClientIF.SetCAServerComContactList_Result(new CClientEngineClientIF.SetCAServerComContactList_Return(SetCAServerComContactList_CallBack));
            CClientEngineClientIF.GetCAServerFunctionList_Result(new CClientEngineClientIF.GetCAServerFunctionList_Return(GetCAServerFunctionList_CallBack));
            CClientEngineClientIF.SetCAServerFunctionList_Result(new CClientEngineClientIF.SetCAServerFunctionList_Return(SetCAServerFunctionList_CallBack));
            CClientEngineClientIF.GetCAServerDataRevision_Result(new CClientEngineClientIF.GetCAServerDataRevision_Return(GetCAServerDataRevision_CallBack));
            CClientEngineClientIF.GetCAServerSystemAlarm_Result(new CClientEngineClientIF.GetCAServerSystemAlarm_Return(GetCAServerSystemAlarm_CallBack));
            CClientEngineClientIF.GetCAServerVMInfo_Result(new CClientEngineClientIF.GetCAServerVMInfo_Return(GetCAServerVMInfo_CallBack));
            CClientEngineClientIF.GetCAServerDialModification_Result(new CClientEngineClientIF.GetCAServerDialModification_Return(GetCAServerDialModification_CallBack));
            CClientEngineClientIF.SetCAServerWebLogonSecurity_Result(new CClientEngineClientIF.SetCAServerWebLogonSecurity_Return(SetCAServerWebLogonSecurity_CallBack));
            CClientEngineClientIF.CAServerVerifyLogin_Result(new CClientEngineClientIF.CAServerVerifyLogin_Return(CAServerVerifyLogin_CallBack));
            CClientEngineClientIF.SetCAServerUserProfile_Result(new CClientEngineClientIF.SetCAServerUserProfile_Return(SetCAServerUserProfile_CallBack));
            CClientEngineClientIF.GetCAServerUserProfile_Result(new CClientEngineClientIF.GetCAServerUserProfile_Return(GetCAServerUserProfile_CallBack));
            CClientEngineClientIF.GetCAServerNetworkDepartment_Result(new CClientEngineClientIF.GetCAServerNetworkDepartment_Return(GetCAServerNetworkDepartment_CallBack));
            CClientEngineClientIF.GetCAServerScheduleList_Result(new CClientEngineClientIF.GetCAServerScheduleList_Return(GetCAServerScheduleList_CallBack));
            CClientEngineClientIF.SetCAServerScheduleList_Result(new CClientEngineClientIF.SetCAServerScheduleList_Return(SetCAServerScheduleList_CallBack));
            CClientEngineClientIF.GetSystemDataInfoWakeUp_Result(new CClientEngineClientIF.GetSystemDataInfoWakeUp_Return(GetSystemDataInfoWakeUp_CallBack));
            CClientEngineClientIF.GetSystemDataInfoCallLockLog_Result(new CClientEngineClientIF.GetSystemDataInfoCallLockLog_Return(GetSystemDataInfoCallLockLog_CallBack));
            CClientEngineClientIF.GetSystemDataInfoRemoteLock_Result(new CClientEngineClientIF.GetSystemDataInfoRemoteLock_Return(GetSystemDataInfoRemoteLock_CallBack));
            CClientEngineClientIF.SetSystemDataInfoWakeUp_Result(new CClientEngineClientIF.SetSystemDataInfoWakeUp_Return(SetSystemDataInfoWakeUp_CallBack));
            CClientEngineClientIF.SetSystemDataInfoRemoteLock_Result(new CClientEngineClientIF.SetSystemDataInfoRemoteLock_Return(SetSystemDataInfoRemoteLock_CallBack));
            CClientEngineClientIF.SetSystemDataPasswordClear_Result(new CClientEngineClientIF.SetSystemDataPasswordClear_Return(SetSystemDataPasswordClear_CallBack));
            CClientEngineClientIF.GetCAServerMissedCall_Result(new CClientEngineClientIF.GetCAServerMissedCall_Return(GetCAServerMissedCall_CallBack));
            CClientEngineClientIF.GetCAServerOtherCAServersInfo_Result(new CClientEngineClientIF.GetCAServerOtherCAServersInfo_Return(GetCAServerOtherCAServersInfo_CallBack));
            CClientEngineClientIF.SetCAServerFunctionName_Result(new CClientEngineClientIF.SetCAServerFunctionName_Return(SetCAServerFunctionName_CallBack));
            CClientEngineClientIF.GetCAServerFunctionName_Result(new CClientEngineClientIF.GetCAServerFunctionName_Return(GetCAServerFunctionName_CallBack));
            CClientEngineClientIF.CallBackInvoke_Result(new CClientEngineClientIF.CallBackInvoke_Return(CallBackInvoke_CallBack));
            CClientEngineClientIF.ButtonPress_Result(new CClientEngineClientIF.ButtonPress_Return(ButtonPress_CallBack));
            CClientEngineClientIF.GetCAServerLdapInfo_Result(new CClientEngineClientIF.GetCAServerLdapInfo_Return(GetCAServerLdapInfo_CallBack));
            CClientEngineClientIF.SetCAServerLdapInfoList_Result(new CClientEngineClientIF.SetCAServerLdapInfoList_Return(SetCAServerLdapInfoList_CallBack));
            CClientEngineClientIF.GetAllTenantSystemSpeedDial_Result(new CClientEngineClientIF.GetAllTenantSystemSpeedDial_Return(GetAllTenantSystemSpeedDial_CallBack));
            CClientEngineClientIF.GetAllWakeup_Result(new CClientEngineClientIF.GetAllWakeup_Return(GetAllWakeup_CallBack));
            CClientEngineClientIF.GetAllCallLockLog_Result(new CClientEngineClientIF.GetAllCallLockLog_Return(GetAllCallLockLog_CallBack));
            CClientEngineClientIF.GetAllRemoteLock_Result(new CClientEngineClientIF.GetAllRemoteLock_Return(GetAllRemoteLock_CallBack));
            // The setter GetAllTenantSystemSpeedDialRevision_Result is paired with the handler
            // GetAllTenantSpeedDialRevision_CallBack. The names differ, so search by the handler
            // name when tracing this result.
            CClientEngineClientIF.GetAllTenantSystemSpeedDialRevision_Result(new CClientEngineClientIF.GetAllTenantSystemSpeedDialRevision_Return(GetAllTenantSpeedDialRevision_CallBack));

            //PBXEventHandle
            CClientEngineClientIF.CAServerDataChangedEvent_Event(new CClientEngineClientIF.CAServerDataChanged_Event(CAServerDataChangedEvent_CallBack));
            // These CA server events are relays to CMain through m_CAMain.BeginInvoke, with these
            // exceptions: APIErrorEvent routes by request ID, and GetScheduleListEvent and
            // SpeedDialChangeEvent carry no payload at all.
            CClientEngineClientIF.CAServerContactAvailabilityEvent_Event(new CClientEngineClientIF.CAServerContactAvailability_Event(CAServerContactAvailabilityEvent_CallBack));
            CClientEngineClientIF.CallBackNotificationEvent_Event(new CClientEngineClientIF.CallBackNotification_Event(CallBackNotificationEvent_CallBack));
            CClientEngineClientIF.DeviceCallStatusEvent_Event(new CClientEngineClientIF.DeviceCallStatus_Event(DeviceCallStatusEvent_CallBack));
            CClientEngineClientIF.ButtonPressEvent_Event(new CClientEngineClientIF.ButtonPress_Event(ButtonPressEvent_CallBack));
            CClientEngineClientIF.GetScheduleListEvent_Event(new CClientEngineClientIF.GetScheduleList_Event(GetScheduleListEvent_CallBack));
            // APIErrorEvent_CallBack also serves as the failure path for acquisition requests: it
            // completes a claimed request by passing a null result.
            CClientEngineClientIF.APIErrorEvent_Event(new CClientEngineClientIF.APIError_Event(APIErrorEvent_CallBack));
            CClientEngineClientIF.OutOfServiceEvent_Event(new CClientEngineClientIF.OutOfService_Event(OutOfServiceEvent_CallBack));
            CClientEngineClientIF.DeviceServiceStatusEvent_Event(new CClientEngineClientIF.DeviceServiceStatus_Event(DeviceServiceStatus_CallBack));
            CClientEngineClientIF.BackInServiceEvent_Event(new CClientEngineClientIF.BackInService_Event(BackInServiceEvent_CallBack));
            CClientEngineClientIF.SpeedDialChangeEvent_Event(new CClientEngineClientIF.SpeedDialChange_Event(SpeedDialChangeEvent_CallBack));
            CClientEngineClientIF.CAServerRestartEvent_Event(new CClientEngineClientIF.CAServerRestart_Event(CAServerRestartEvent_CallBack));
            // The connected and disconnected handlers take the same CAServerPBXConnectEvent
            // payload type. Only the registration decides which CMain delegate receives it.
            CClientEngineClientIF.PBXConnectedEvent_Event(new CClientEngineClientIF.PBXConnected_Event(PBXConnectedEvent_CallBack));
            CClientEngineClientIF.PBXDisconnectedEvent_Event(new CClientEngineClientIF.PBXDisconnected_Event(PBXDisconnectedEvent_CallBack));
            CClientEngineClientIF.CallBackMessageEvent_Event(new CClientEngineClientIF.CallBackMessage_Event(CallBackMessageEvent_CallBack));
            CClientEngineClientIF.CallInformationEvent_Event(new CClientEngineClientIF.CallInformation_Event(CallInformationEvent_CallBack));
            CClientEngineClientIF.GetSystemDataInfoCOS_Result(new CClientEngineClientIF.GetSystemDataInfoCOS_Return(GetSystemDataInfoCOS_CallBack));
            CClientEngineClientIF.CAServerCOSManagerSetting_Result(new CClientEngineClientIF.CAServerCOSManagerSetting_Return(CAServerCOSManagerSetting_CallBack));
            CClientEngineClientIF.ServiceCompletionFailureEvent_Event(new CClientEngineClientIF.ServiceCompletionFailure_Event(ServiceCompletionFailureEvent_CallBack));

            // ConfGroup
            CClientEngineClientIF.StartConfGroupMonitor_Result(new ClientEngine.DataStructure.PBXEventHandler(StartConfGroupMonitor_CallBack));
            // The ConfGroup start, stop and set operations use the shared PBXEventHandler delegate
            // type, and their handlers receive a generic PBXEventArgs instead of an
            // operation-specific result.
            CClientEngineClientIF.StopConfGroupMonitor_Result(new ClientEngine.DataStructure.PBXEventHandler(StopConfGroupMonitor_CallBack));
            // In this block, GetConfGroupCallMode, GetCOSSettingList and GetCentralizedVMList post
            // to CMain's thread. The other ConfGroup handlers run their CMain delegates on the
            // thread pool.
            CClientEngineClientIF.GetConfGroupCallMode_Result(new CClientEngineClientIF.GetConfGroupCallMode_Return(GetConfGroupCallMode_CallBack));
            CClientEngineClientIF.GetConfGroupList_Result(new CClientEngineClientIF.GetConfGroupList_Return(GetConfGroupList_CallBack));
            CClientEngineClientIF.GetConfGroupMemberList_Result(new CClientEngineClientIF.GetConfGroupMemberList_Return(GetConfGroupMemberList_CallBack));
            CClientEngineClientIF.ConfGroupStatusEvent_Event(new CClientEngineClientIF.ConfGroupStatus_Event(ConfGroupStatusEvent_CallBack));
            CClientEngineClientIF.SetConfGroupFunctionList_Result(new ClientEngine.DataStructure.PBXEventHandler(SetConfGroupFunctionList_CallBack));
            CClientEngineClientIF.SetConfGroupFlowStatus_Result(new ClientEngine.DataStructure.PBXEventHandler(SetConfGroupFlowStatus_CallBack));
            CClientEngineClientIF.ConfGroupFlowStatusEvent_Event(new CClientEngineClientIF.ConfGroupFlowStatus_Event(ConfGroupFlowStatusEvent_CallBack));
            CClientEngineClientIF.GetConfGroupAttendeeList_Result(new CClientEngineClientIF.GetConfGroupAttendeeList_Return(GetConfGroupAttendeeList_CallBack));
            CClientEngineClientIF.GetCOSSettingList_Result(new CClientEngineClientIF.GetCOSSettingList_Return(GetCOSSettingList_CallBack));
            CClientEngineClientIF.GetCentralizedVMList_Result(new CClientEngineClientIF.GetCentralizedVMList_Return(GetCentralizedVMList_CallBack));
   
            // GetPbxNumber
            CClientEngineClientIF.GetPbxNumber_Result(new CClientEngineClientIF.GetPbxNumber_Return(GetPbxNumber_CallBack));
            // License-info results, and the network server ID results registered further down, are
            // routed by request ID like the other acquisition queries.
            CClientEngineClientIF.GetCAServerLicenseInfo_Result(new CClientEngineClientIF.GetCAServerLicenseInfo_Return(GetCAServerLicenseInfo_CallBack));
            CClientEngineClientIF.GetSystemDataInfoSxdpMaster_Result(new CClientEngineClientIF.GetSystemDataInfoSxdpMaster_Return(GetSystemDataInfoSxdpMaster_CallBack));
            // GetAllSxdpMaster_Result takes a GetAllSxdpMasterExtension_Return delegate, so its
            // handler is GetAllSxdpMasterExtension_CallBack.
            CClientEngineClientIF.GetAllSxdpMaster_Result(new CClientEngineClientIF.GetAllSxdpMasterExtension_Return(GetAllSxdpMasterExtension_CallBack));

            // Exchange
            CClientEngineClientIF.GetExchangeScheduleKeywordList_Result(new CClientEngineClientIF.GetExchangeScheduleKeywordResult_Return(GetExchangeScheduleKeywordList_CallBack));
            // The getter registered just before this uses a
            // GetExchangeScheduleKeywordResult_Return delegate, and its handler parameter is
            // GetExchangeScheduleKeywordList. This setter's handler takes
            // SetExchangeScheduleKeywordResult.
            CClientEngineClientIF.SetExchangeScheduleKeywordList_Result(new CClientEngineClientIF.SetExchangeScheduleKeywordList_Return(SetExchangeScheduleKeywordList_CallBack));

            // Service
            CClientEngineClientIF.GetGenericServerVersion_Result(new CClientEngineClientIF.GetGenericServerVersion_Return(GetGenericServerVersion_CallBack));
            // In this last group, LocationStatusEvent_Event is the one that bypasses CMain's
            // thread, and GetGenericNetworkServerID is the one routed by request ID.
            CClientEngineClientIF.GetUMGroupList_Result(new CClientEngineClientIF.GetUMGroupList_Return(GetUMGroupList_CallBack));            
            CClientEngineClientIF.GetUMGroupMember_Result(new CClientEngineClientIF.GetUMGroupMember_Return(GetUMGroupMember_CallBack));
            CClientEngineClientIF.GetDeviceLocation_Result(new CClientEngineClientIF.GetDeviceLocation_Return(GetDeviceLocation_CallBack));
            CClientEngineClientIF.GetNetworkInterfaceDeviceList_Result(new CClientEngineClientIF.GetNetworkInterfaceDeviceList_Return(GetNetworkInterfaceDeviceList_CallBack));
            CClientEngineClientIF.LocationStatusEvent_Event(new CClientEngineClientIF.LocationStatus_Event(LocationStatusEvent_Event));
            CClientEngineClientIF.GetGenericNetworkServerID_Result(new CClientEngineClientIF.GetGenericNetworkServerID_Return(GetGenericNetworkServerID_CallBack));
        }

        #region 下位レイヤ.AnswerCallBack関係
       /// <summary>
        /// AnswerCallBack
        /// </summary>
        /// <param name="result"></param>
        public void AnswerCall_CallBack(CDataStructCallControl.AnswerCall result)
        {
            // Control returns to the engine as soon as the call is queued. CMain's m_DelAnswerCall
            // handler runs afterwards on CMain's thread, so nothing it does is visible here. The
            // result is the single element of the argument array. That array is matched to the
            // delegate's parameters only when the call runs, so a parameter type that does not
            // accept AnswerCall fails then, on CMain's thread, not at compile time.
            m_CAMain.BeginInvoke(m_CAMain.m_DelAnswerCall, new object[] { result });
        }
        #endregion

        #region 下位レイヤ.CALoginResultCallBack関係

        /// <summary>
        /// handle whether callback result data is to this CA
        /// </summary>
        /// <param name="result">result data</param>
        public void CALogin_CallBack(CDataStrucPBXControl.CALogin result)
        {
            // Routing order matters: NetworkAcqCtrl is asked first, then CAcqNetworkFlow, then
            // NetworkReconnection, and the first that recognises reqId takes the result
            // exclusively. Example: a login with reqId 7 that only CAcqNetworkFlow holds makes
            // contain(7) false, so CAcqNetworkFlow.OnLoginResultCallBack receives it and CMain
            // never sees it.
            if (NetworkAcqCtrl.m_singleton.contain(result.reqId))
            {
                // Login results go to OnLoginResultCallBack, whereas the other routed queries in
                // this class use OnResultCallBack. It runs on the thread that invoked this
                // callback, before the engine's call returns.
                NetworkAcqCtrl.m_singleton.OnLoginResultCallBack(result);
                // The return ends routing here. The else-if chain alone would also stop the result
                // reaching a second destination.
                return;
            }
            else if (CAcqNetworkFlow.m_singleton.Contain(result.reqId))
            {
                CAcqNetworkFlow.m_singleton.OnLoginResultCallBack(result);
                return;
            }
            else if (NetworkReconnection.m_singleton.Contain(result.reqId))
            {
                // Reconnection receives the result through its own delegate's BeginInvoke, so it
                // runs on a thread-pool thread and this method does not wait. No EndInvoke is
                // called, so an exception inside that delegate is never rethrown here.
                NetworkReconnection.m_singleton.m_DelOnConnectCallBack.BeginInvoke(result, null, null);
                return;
            }
            else
            {                
                // Only a login result that none of the three components claims reaches CMain, on
                // CMain's thread.
                m_CAMain.BeginInvoke(m_CAMain.m_DelCALogin, new object[] { result });
            }
        }
        #endregion

        #region ClearConnection

        /// <summary>
        /// ClearConnection
        /// </summary>
        /// <param name="result"></param>
        public void ClearConnection_CallBack(CDataStructCallControl.ClearConnection result)
        {
            // The engine's thread only queues the call. An exception in the target of
            // m_DelClearConnection is raised on CMain's thread, not here.
            m_CAMain.BeginInvoke(m_CAMain.m_DelClearConnection, new object[] { result });
        }
        #endregion

        #region ダイヤル関係

        /// <summary>
        /// ダイヤル
        /// </summary>
        /// <param name="result"></param>
        public void DialDigit_CallBack(CDataStructCallControl.DialDigits result)
        {
            // The handler name DialDigit_CallBack is registered against DialDigits_Result; the
            // payload type is DialDigits, with the trailing s.
            m_CAMain.BeginInvoke(m_CAMain.m_DelDialDigit, new object[] { result });
        }
        #endregion

        #region 下位レイヤ.GetCALoginState関係
        /// <summary>
        /// 下位レイヤ.GetCALoginState
        /// </summary>
        /// <param name="result">下位レイヤ.GetCALoginState情報</param>
        public void GetCALoginState_CallBack(CDataStrucPBXControl.GetCALoginState result)
        {
            // The try covers the request-ID lookups, the routed OnResultCallBack calls (which run
            // synchronously here) and the posting itself. Errors raised later inside CMain's
            // handler happen on CMain's thread and are not caught here.
            try
            {
                // Same routing as the login result, minus the NetworkReconnection stage.
                if (NetworkAcqCtrl.m_singleton.contain(result.reqId))
                {
                    // Uses the general OnResultCallBack, not the login-specific entry point used
                    // for CALogin results.
                    NetworkAcqCtrl.m_singleton.OnResultCallBack(result);
                    return;
                }
                else if (CAcqNetworkFlow.m_singleton.Contain(result.reqId))
                {
                    CAcqNetworkFlow.m_singleton.OnResultCallBack(result);
                    return;
                }
                else
                {
                    // Reached only when neither acquisition component holds reqId.
                    m_CAMain.BeginInvoke(m_CAMain.m_DelGetCALoginState, new object[] { result });
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, under the class and method tag. The result
                // is dropped and the engine's call returns normally.
                LoggerIF.CErrorLog.writeError(string.Format("[CCallBackResultHandle][GetCALoginState_CallBack] Error: {0}", ex.Message));
            }
        }
        #endregion

        #region GetSystemID

        /// <summary>
        /// GetSystemID
        /// </summary>
        /// <param name="result"></param>
        public void GetSystemID_CallBack(CDataStrucPBXControl.GetSystemID result)
        {
            // Unlike GetCALoginState, this result is not checked against the acquisition
            // components; every GetSystemID result goes to CMain.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetSystemID, new object[] { result });
        }


        #endregion

        #region GetSystemInformation
        /// <summary>
        /// GetSystemInformation
        /// </summary>
        /// <param name="result"></param>
        public void GetSystemInformation_CallBack(CDataStrucPBXControl.GetSystemInformation result)
        {
            // CMain's handler reads the payload when it runs, after this method has already
            // returned.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetSystemInformation, new object[] { result });
        }

        #endregion

        #region GetTimeService

        /// <summary>
        /// GetTimeService
        /// </summary>
        /// <param name="result"></param>
        public void GetTimeService_CallBack(CDataStrucPBXControl.GetTimeService result)
        {
            // Pairs with SetTimeService_CallBack. Both post to CMain's thread, so their handlers
            // run in the order the engine delivered the two results.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetTimeService, new object[] { result });
        }

        #endregion

        #region MakeCall関係

        /// <summary>
        /// MakeCall
        /// </summary>
        /// <param name="result"></param>
        public void MakeCall_CallBack(CDataStructCallControl.MakeCall result)
        {
            // Posting order is kept on CMain's thread. A MakeCall result delivered before a
            // call-status event is therefore handled before it, since both go through
            // m_CAMain.BeginInvoke.
            m_CAMain.BeginInvoke(m_CAMain.m_DelMakeCall, new object[] { result });
        }

        #endregion

        #region StartCAMonitor関係

        /// <summary>
        /// StartCAMonitor
        /// </summary>
        /// <param name="result"></param>
        public void StartCAMonitor_CallBack(CDataStrucPBXControl.StartCAMonitor result)
        {
            // Not routed by request ID; every StartCAMonitor result goes to CMain.
            m_CAMain.BeginInvoke(m_CAMain.m_DelStartCAMonitor, new object[] { result });
        }

        #endregion
        #region StartMonitor関係

        /// <summary>
        /// StartMonitor
        /// </summary>
        /// <param name="result"></param>
        public void StartMonitor_CallBack(CDataStrucPBXControl.StartMonitor result)
        {
            // StartMonitor and StopMonitor results share CMain's queue, so a start result followed
            // by a stop result is handled in that order.
            m_CAMain.BeginInvoke(m_CAMain.m_DelStartMonitor, new object[] { result });
        }

        #endregion
        #region StopMonitor関係

        /// <summary>
        /// StopMonitor
        /// </summary>
        /// <param name="result"></param>
        public void StopMonitor_CallBack(CDataStrucPBXControl.StopMonitor result)
        {
            // Counterpart of StartMonitor_CallBack; the same ordering holds.
            m_CAMain.BeginInvoke(m_CAMain.m_DelStopMonitor, new object[] { result });
        }

        #endregion
        #region 下位レイヤ.CALogout結果情報

        /// <summary>
        /// CALogout
        /// </summary>
        /// <param name="result"></param>
        public void CALogout_CallBack(CDataStrucPBXControl.CALogout result)
        {
            // The only synchronous work here is the post, so the try can catch only a failure of
            // BeginInvoke itself. For example, BeginInvoke on a control whose handle does not
            // exist throws InvalidOperationException; that exception is logged instead of reaching
            // the engine.
            try
            {
                m_CAMain.BeginInvoke(m_CAMain.m_DelCALogout, new object[] { result });
            }
            catch (Exception ex)
            {
                // Only ex.Message is written; the stack trace is not.
                LoggerIF.CErrorLog.writeError(string.Format("[CCallBackResultHandle][CALogout_CallBack] Error: {0}", ex.Message));
            }
        }
        #endregion

        #region CallWaiting

        /// <summary>
        /// CallWaiting
        /// </summary>
        /// <param name="result"></param>
        public void CallWaiting_CallBack(CDataStructCallControl.CallWaiting result)
        {
            // Call-control results such as this one have no request-ID routing and go straight to
            // CMain's thread.
            m_CAMain.BeginInvoke(m_CAMain.m_DelCallWaiting, new object[] { result });
        }

        #endregion

        #region DNDOverride

        /// <summary>
        /// DNDOverride
        /// </summary>
        /// <param name="result"></param>
        public void DNDOverride_CallBack(CDataStructCallControl.DNDOverride result)
        {
            // m_DelDNDOverride must accept a DNDOverride argument; this is checked only when the
            // posted call runs.
            m_CAMain.BeginInvoke(m_CAMain.m_DelDNDOverride, new object[] { result });
        }

        #endregion

        #region CallBack

        /// <summary>
        /// CallBack
        /// </summary>
        /// <param name="result"></param>
        public void CallBack_CallBack(CDataStructCallControl.CallBack result)
        {
            // Result of the engine's CallBack request. CallBackInvoke_CallBack and
            // CallBackNotificationEvent_CallBack are separate results with their own CMain
            // delegates.
            m_CAMain.BeginInvoke(m_CAMain.m_DelCallBack, new object[] { result });
        }

        #endregion

        #region Get機能一覧情報

        /// <summary>
        /// Get機能一覧情報
        /// </summary>
        /// <param name="result">Get機能一覧情報</param>
        public void GetFeatureList_CallBack(CDataStructGetListMember.GetFeatureList result)
        {
            // Feature-list results are routed by reqId: NetworkAcqCtrl first, CAcqNetworkFlow
            // second, CMain last.
            if (NetworkAcqCtrl.m_singleton.contain(result.reqId))
            {
                // OnResultCallBack runs here synchronously, before this callback returns to the
                // engine, and nothing is posted to CMain for this result.
                NetworkAcqCtrl.m_singleton.OnResultCallBack(result);
                return;
            }
            else if (CAcqNetworkFlow.m_singleton.Contain(result.reqId))
            {
                CAcqNetworkFlow.m_singleton.OnResultCallBack(result);
                return;
            }
            else
            {
                // Any reqId unknown to both components lands here.
                m_CAMain.BeginInvoke(m_CAMain.m_DelGetFeatureList, new object[] { result });
            }
        }


        #endregion

        #region GetTrunkGroupList

        /// <summary>
        /// GetTrunkGroupList
        /// </summary>
        /// <param name="result"></param>
        public void GetTrunkGroupList_CallBack(CDataStructGetListMember.GetTrunkGroupList result)
        {
            // Of the group list and member results, only extension group members are routed; trunk
            // group results always go to CMain.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetTrunkGroupList, new object[] { result });
        }

        #endregion

        #region GetTrunkGroupMember

        /// <summary>
        /// GetTrunkGroupMember
        /// </summary>
        /// <param name="result"></param>
        public void GetTrunkGroupMember_CallBack(CDataStructGetListMember.GetTrunkGroupMember result)
        {
            // Member results arrive separately from list results, and CMain receives them as
            // independent posts in arrival order.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetTrunkGroupMember, new object[] { result });
        }

        #endregion

        #region GetExtensionGroupList

        /// <summary>
        /// GetExtensionGroupList
        /// </summary>
        /// <param name="result"></param>
        public void GetExtensionGroupList_CallBack(CDataStructGetListMember.GetExtensionGroupList result)
        {
            // The list result is not routed; only the member result handled by
            // GetExtensionGroupMember_CallBack is.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetExtensionGroupList, new object[] { result });
        }

        #endregion

        #region 下位レイヤ.GetExtensionGroupMember.Result情報

        /// <summary>
        /// 下位レイヤ.GetExtensionGroupMember.Result情報
        /// </summary>
        /// <param name="result">下位レイヤ.GetExtensionGroupMember.Result情報</param>
        public void GetExtensionGroupMember_CallBack(CDataStructGetListMember.GetExtensionGroupMember result)
        {
            // Routed by reqId. A result claimed by an acquisition component never reaches CMain.
            if (NetworkAcqCtrl.m_singleton.contain(result.reqId))
            {
                NetworkAcqCtrl.m_singleton.OnResultCallBack(result);
                return;
            }
            // This is a plain if rather than else if, but the return above means it runs only when
            // NetworkAcqCtrl declined the result. The behaviour therefore matches the else-if
            // chains elsewhere.
            if (CAcqNetworkFlow.m_singleton.Contain(result.reqId))
            {
                CAcqNetworkFlow.m_singleton.OnResultCallBack(result);
                return;
            }
            else
            {
                // Reached when neither component holds reqId.
                m_CAMain.BeginInvoke(m_CAMain.m_DelGetExtensionGroupMember, new object[] { result });
            }
        }

        #endregion

        #region GetIncomingGroupList

        /// <summary>
        /// GetIncomingGroupList
        /// </summary>
        /// <param name="result"></param>
        public void GetIncomingGroupList_CallBack(CDataStructGetListMember.GetIncomingGroupList result)
        {
            // Incoming group list and member results follow the unrouted pattern.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetIncomingGroupList, new object[] { result });
        }

        #endregion

        #region GetIncomingGroupMember

        /// <summary>
        /// GetIncomingGroupMember
        /// </summary>
        /// <param name="result"></param>
        public void GetIncomingGroupMember_CallBack(CDataStructGetListMember.GetIncomingGroupMember result)
        {
            // Unrouted; posted in arrival order after any incoming group list result already
            // queued.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetIncomingGroupMember, new object[] { result });
        }

        #endregion

        #region GetVMGroupList

        /// <summary>
        /// GetVMGroupList
        /// </summary>
        /// <param name="result"></param>
        public void GetVMGroupList_CallBack(CDataStructGetListMember.GetVMGroupList result)
        {
            // Voice-mail group results are not routed, in contrast to GetSVMList_CallBack, which
            // is.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetVMGroupList, new object[] { result });
        }

        #endregion

        #region GetVMGroupMember

        /// <summary>
        /// GetVMGroupMember
        /// </summary>
        /// <param name="result"></param>
        public void GetVMGroupMember_CallBack(CDataStructGetListMember.GetVMGroupMember result)
        {
            // Member result for voice-mail groups; goes to CMain without a request-ID check.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetVMGroupMember, new object[] { result });
        }

        #endregion

        #region GetDoorphoneList

        /// <summary>
        /// GetDoorphoneList
        /// </summary>
        /// <param name="result"></param>
        public void GetDoorphoneList_CallBack(CDataStructGetListMember.GetDoorphoneList result)
        {
            // Doorphone and external-sensor lists share the routed pattern. A result claimed by
            // either acquisition component is never seen by CMain.
            if (NetworkAcqCtrl.m_singleton.contain(result.reqId))
            {
                NetworkAcqCtrl.m_singleton.OnResultCallBack(result);
                return;
            }
            // As in GetExtensionGroupMember_CallBack, a plain if that runs only after
            // NetworkAcqCtrl declined.
            if (CAcqNetworkFlow.m_singleton.Contain(result.reqId))
            {
                CAcqNetworkFlow.m_singleton.OnResultCallBack(result);
                return;
            }
            else
            {
                // Unclaimed doorphone lists go to CMain's thread.
                m_CAMain.BeginInvoke(m_CAMain.m_DelGetDoorphoneList, new object[] { result });
            }
        }

        #endregion

        #region GetExternalSensorList

        /// <summary>
        /// GetExternalSensorList
        /// </summary>
        /// <param name="result"></param>
        public void GetExternalSensorList_CallBack(CDataStructGetListMember.GetExternalSensorList result)
        {
            // Routed in the same order as the doorphone list: NetworkAcqCtrl, then
            // CAcqNetworkFlow, then CMain.
            if (NetworkAcqCtrl.m_singleton.contain(result.reqId))
            {
                NetworkAcqCtrl.m_singleton.OnResultCallBack(result);
                return;
            }
            // Runs only when the return above was not taken.
            if (CAcqNetworkFlow.m_singleton.Contain(result.reqId))
            {
                CAcqNetworkFlow.m_singleton.OnResultCallBack(result);
                return;
            }
            else
            {
                m_CAMain.BeginInvoke(m_CAMain.m_DelGetExternalSensorList, new object[] { result });
            }
        }

        #endregion

        #region 下位レイヤ.GetSVMList機能一覧情報

        /// <summary>
        /// 下位レイヤ.GetSVMList機能一覧情報
        /// </summary>
        /// <param name="result">GetSVMList情報</param>
        public void GetSVMList_CallBack(CDataStructGetListMember.GetSVMList result)
        {
            // Routed and guarded. Any exception from the lookups, from OnResultCallBack or from
            // posting is logged and swallowed, so it never reaches the thread that invoked this
            // callback.
            try
            {
                if (NetworkAcqCtrl.m_singleton.contain(result.reqId))
                {
                    NetworkAcqCtrl.m_singleton.OnResultCallBack(result);
                    return;
                }
                else if (CAcqNetworkFlow.m_singleton.Contain(result.reqId))
                {
                    CAcqNetworkFlow.m_singleton.OnResultCallBack(result);
                    return;
                }
                else
                {
                    m_CAMain.BeginInvoke(m_CAMain.m_DelGetSVMList, new object[] { result });
                }
            }
            catch (Exception ex)
            {
                // The tag names this method, so log entries can be traced to the SVM list path.
                LoggerIF.CErrorLog.writeError(string.Format("[CCallBackResultHandle][GetSVMList_CallBack] Error: {0}", ex.Message));
            }
        }
        #endregion
        #region GetAbsentMessage

        /// <summary>
        /// GetAbsentMessage
        /// </summary>
        /// <param name="result"></param>
        public void GetAbsentMessage_CallBack(CDataStructGetListMember.GetAbsentMessage result)
        {
            // Unlike most relays, this calls the delegate's own BeginInvoke. CMain's handler
            // therefore runs on a thread-pool thread, not on CMain's thread, and may run at the
            // same time as other handlers. Anything it does that needs CMain's thread must be
            // marshalled there by the handler itself.
            m_CAMain.m_DelGetAbsentMessage.BeginInvoke(result, null, null);
        }

        #endregion

        #region GetAllAbsentMessage

        /// <summary>
        /// GetAllAbsentMessage
        /// </summary>
        /// <param name="result"></param>
        public void GetAllAbsentMessage_CallBack(CDataStructGetListMember.GetAllAbsentMessage result)
        {
            // The all-entries variant is routed by reqId, while the single GetAbsentMessage is
            // not. The two also reach CMain on different threads: this one through
            // m_CAMain.BeginInvoke.
            if (NetworkAcqCtrl.m_singleton.contain(result.reqId))
            {
                NetworkAcqCtrl.m_singleton.OnResultCallBack(result);
                return;
            }
            else if (CAcqNetworkFlow.m_singleton.Contain(result.reqId))
            {
                CAcqNetworkFlow.m_singleton.OnResultCallBack(result);
                return;
            }
            else
            {
                m_CAMain.BeginInvoke(m_CAMain.m_DelGetAllAbsentMessage, new object[] { result });
            }
        }

        #endregion

        #region GetFwdDnd

        /// <summary>
        /// GetFwdDnd
        /// </summary>
        /// <param name="result"></param>
        public void GetFwdDnd_CallBack(CDataStructGetListMember.GetFwdDnd result)
        {
            // Thread-pool delivery again, as with GetAbsentMessage_CallBack. No EndInvoke follows,
            // so an exception in m_DelGetFwdDnd's target is never rethrown here.
            m_CAMain.m_DelGetFwdDnd.BeginInvoke(result, null, null);
        }

        #endregion

        #region GetAllFwdDnd

        /// <summary>
        /// GetAllFwdDnd
        /// </summary>
        /// <param name="result"></param>
        public void GetAllFwdDnd_CallBack(CDataStructGetListMember.GetAllFwdDnd result)
        {
            // Routed counterpart of GetFwdDnd. Example: a reqId held by CAcqNetworkFlow but not by
            // NetworkAcqCtrl fails the first test and is taken by the second branch.
            if (NetworkAcqCtrl.m_singleton.contain(result.reqId))
            {
                NetworkAcqCtrl.m_singleton.OnResultCallBack(result);
                return;
            }
            else if (CAcqNetworkFlow.m_singleton.Contain(result.reqId))
            {
                CAcqNetworkFlow.m_singleton.OnResultCallBack(result);
                return;
            }
            else
            {
                m_CAMain.BeginInvoke(m_CAMain.m_DelGetAllFwdDnd, new object[] { result });
            }
        }

        #endregion
        #region GetSystemSpeedDial

        /// <summary>
        /// GetSystemSpeedDial
        /// </summary>
        /// <param name="result"></param>
        public void GetSystemSpeedDial_CallBack(CDataStructGetListMember.GetSystemSpeedDial result)
        {
            // Single speed-dial result. The all-tenant list and its revision arrive through
            // separate handlers.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetSystemSpeedDial, new object[] { result });
        }


        #endregion
        #region 下位レイヤ．SetCAIPAddressを受けた関係

        /// <summary>
        /// 下位レイヤ．SetCAIPAddressを受けた
        /// </summary>
        /// <param name="result"></param>
        public void SetCAIPAddress_CallBack(CDataStrucPBXControl.SetCAIPAddress result)
        {          
            // Set results are passed on unread; this class neither inspects nor stores them.
            m_CAMain.BeginInvoke(m_CAMain.m_DelSetCAIPAddress, new object[] { result });
        }


        #endregion

        #region GetBroadcastGroupList

        /// <summary>
        /// GetBroadcastGroupList
        /// </summary>
        /// <param name="result"></param>
        public void GetBroadcastGroupList_CallBack(CDataStructGetListMember.GetBroadcastGroupList result)
        {
            // Broadcast group list and member results are both unrouted relays.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetBroadcastGroupList, new object[] { result });
        }

        #endregion

        #region GetBroadcastGroupMember

        /// <summary>
        /// GetBroadcastGroupMember
        /// </summary>
        /// <param name="result"></param>
        public void GetBroadcastGroupMember_CallBack(CDataStructGetListMember.GetBroadcastGroupMember result)
        {
            // Posted after any broadcast list result already in CMain's queue.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetBroadcastGroupMember, new object[] { result });
        }

        #endregion

        #region GetMessageWaiting

        /// <summary>
        /// GetMessageWaiting
        /// </summary>
        /// <param name="result"></param>
        public void GetMessageWaiting_CallBack(CDataStructGetListMember.GetMessageWaiting result)
        {
            // The query result only; unsolicited message-waiting changes arrive through
            // MessageWaitingEvent_Event.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetMessageWaiting, new object[] { result });
        }

        #endregion

        #region GetICDGroupLoginLogoutState

        /// <summary>
        /// GetICDGroupLoginLogoutState
        /// </summary>
        /// <param name="result"></param>
        public void GetICDGroupLoginLogoutState_CallBack(CDataStructGetListMember.GetICDGroupLoginLogoutState result)
        {
            // Result of the ICD group login/logout state query. The agent login status events
            // deliver later changes on the thread pool instead of through CMain's queue.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetICDGroupLoginLogoutState, new object[] { result });
        }

        #endregion

        #region GetSupervisorReport

        /// <summary>
        /// GetSupervisorReport
        /// </summary>
        /// <param name="result"></param>
        public void GetSupervisorReport_CallBack(CDataStrucPBXControl.GetSupervisorReport result)
        {
            // The result type comes from CDataStrucPBXControl, while ICD group events come from
            // CDataStrucPBXEvent; each only has to match its own CMain delegate.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetSupervisorReport, new object[] { result });
        }

        #endregion

        #region GetExtDevData

        /// <summary>
        /// GetExtDevData
        /// </summary>
        /// <param name="result"></param>
        public void GetExtDevData_CallBack(CDataStructGetListMember.GetExtDevData result)
        {
            try
            {
                // The try protects only the post. An InvalidOperationException from BeginInvoke,
                // for instance when CMain has no handle yet, is logged instead of being thrown
                // back to the engine.
                m_CAMain.BeginInvoke(m_CAMain.m_DelGetExtDevData, new object[] { result });
            }
            catch (Exception ex)
            {
                // Message-only log line; the result is dropped after logging.
                LoggerIF.CErrorLog.writeError(string.Format("[CCallBackResultHandle][GetExtDevData_CallBack] Error: {0}", ex.Message));
            }
        }

        #endregion

        #region GetParkDevice

        /// <summary>
        /// GetParkDevice
        /// </summary>
        /// <param name="result"></param>
        public void GetParkDevice_CallBack(CDataStructGetListMember.GetParkDevice result)
        {
            // Park device data, ParkCall and ParkRetrieve results all post to CMain's thread, in
            // arrival order.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetParkDevice, new object[] { result });
        }

        #endregion

        #region LeaveMessageWaiting

        /// <summary>
        /// LeaveMessageWaiting
        /// </summary>
        /// <param name="result"></param>
        public void LeaveMessageWaiting_CallBack(CDataStructCallControl.LeaveMessageWaiting result)
        {
            // Leave and delete message-waiting results go to separate CMain delegates; this class
            // does not pair them up.
            m_CAMain.BeginInvoke(m_CAMain.m_DelLeaveMessageWaiting, new object[] { result });
        }

        #endregion

        #region ChangeLoginPassword

        /// <summary>
        /// ChangeLoginPassword
        /// </summary>
        /// <param name="result"></param>
        public void ChangeLoginPassword_CallBack(CDataStrucPBXControl.ChangeLoginPassword result)
        {
            // Only the result object is passed on; no copy is kept here.
            m_CAMain.BeginInvoke(m_CAMain.m_DelChangeLoginPassword, new object[] { result });
        }

        #endregion

        #region SetAbsentMessage

        /// <summary>
        /// SetAbsentMessage
        /// </summary>
        /// <param name="result"></param>
        public void SetAbsentMessage_CallBack(CDataStrucPBXControl.SetAbsentMessage result)
        {
            // Set results go to CMain's thread, whereas GetAbsentMessage results run on the thread
            // pool. Their relative order at CMain is therefore not fixed.
            m_CAMain.BeginInvoke(m_CAMain.m_DelSetAbsentMessage, new object[] { result });
        }

        #endregion

        #region SetFwdDnd

        /// <summary>
        /// SetFwdDnd
        /// </summary>
        /// <param name="result"></param>
        public void SetFwdDnd_CallBack(CDataStrucPBXControl.SetFwdDnd result)
        {
            // SetFwdDnd goes to CMain's thread while GetFwdDnd uses the thread pool. A set result
            // may be handled before or after a get result that arrived earlier.
            m_CAMain.BeginInvoke(m_CAMain.m_DelSetFwdDnd, new object[] { result });
        }

        #endregion

        #region SetSystemSpeedDial

        /// <summary>
        /// SetSystemSpeedDial
        /// </summary>
        /// <param name="result"></param>
        public void SetSystemSpeedDial_CallBack(CDataStrucPBXControl.SetSystemSpeedDial result)
        {
            // Acknowledgement relay. The SpeedDialChangeEvent relay is separate and carries no
            // payload.
            m_CAMain.BeginInvoke(m_CAMain.m_DelSetSystemSpeedDial, new object[] { result });
        }

        #endregion

        #region CallPickup

        /// <summary>
        /// CallPickup
        /// </summary>
        /// <param name="result"></param>
        public void CallPickup_CallBack(CDataStructCallControl.CallPickup result)
        {
            // Unrouted call-control relay to CMain's thread.
            m_CAMain.BeginInvoke(m_CAMain.m_DelCallPickup, new object[] { result });
        }

        #endregion

        #region GetCallInfo

        /// <summary>
        /// GetCallInfo
        /// </summary>
        /// <param name="result"></param>
        public void GetCallInfo_CallBack(CDataStructCallControl.GetCallInfo result)
        {
            // Call information query result. CallInformationEvent_CallBack delivers the event form
            // separately.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetCallInfo, new object[] { result });
        }

        #endregion

        #region PrepareTransfer

        /// <summary>
        /// PrepareTransfer
        /// </summary>
        /// <param name="result"></param>
        public void PrepareTransfer_CallBack(CDataStructCallControl.PrepareTransfer result)
        {
            // PrepareTransfer and TransferCall results come back as separate callbacks. Both go
            // through CMain's queue, so CMain sees the prepare result first whenever the engine
            // delivers them in that order.
            m_CAMain.BeginInvoke(m_CAMain.m_DelPrepareTransfer, new object[] { result });
        }

        #endregion

        #region TransferCall

        /// <summary>
        /// TransferCall
        /// </summary>
        /// <param name="result"></param>
        public void TransferCall_CallBack(CDataStructCallControl.TransferCall result)
        {
            // Second step of the transfer pair; queued behind any prepare result already posted.
            m_CAMain.BeginInvoke(m_CAMain.m_DelTransferCall, new object[] { result });
        }

        #endregion

        #region HoldCall

        /// <summary>
        /// HoldCall
        /// </summary>
        /// <param name="result"></param>
        public void HoldCall_CallBack(CDataStructCallControl.HoldCall result)
        {
            // HoldCall and RetrieveCall results, and the Held and Retrieved call-status events,
            // all use CMain's queue. Their relative order at CMain therefore matches the order in
            // which the engine called these methods.
            m_CAMain.BeginInvoke(m_CAMain.m_DelHoldCall, new object[] { result });
        }

        #endregion

        #region PrepareConference

        /// <summary>
        /// PrepareConference
        /// </summary>
        /// <param name="result"></param>
        public void PrepareConference_CallBack(CDataStructCallControl.PrepareConference result)
        {
            // The two-step conference results keep their arrival order in the same way as the
            // transfer pair.
            m_CAMain.BeginInvoke(m_CAMain.m_DelPrepareConference, new object[] { result });
        }

        #endregion

        #region ConferenceCall

        /// <summary>
        /// ConferenceCall
        /// </summary>
        /// <param name="result"></param>
        public void ConferenceCall_CallBack(CDataStructCallControl.ConferenceCall result)
        {
            // Conference result; the Conferenced and Unconferenced call-status events reach CMain
            // through the same queue.
            m_CAMain.BeginInvoke(m_CAMain.m_DelConferenceCall, new object[] { result });
        }

        #endregion

        #region ParkCall

        /// <summary>
        /// ParkCall
        /// </summary>
        /// <param name="result"></param>
        public void ParkCall_CallBack(CDataStructCallControl.ParkCall result)
        {
            // Park result; retrieving a parked call reports through ParkRetrieve_CallBack.
            m_CAMain.BeginInvoke(m_CAMain.m_DelParkCall, new object[] { result });
        }

        #endregion

        #region TransferToVM

        /// <summary>
        /// TransferToVM
        /// </summary>
        /// <param name="result"></param>
        public void TransferToVM_CallBack(CDataStructCallControl.TransferToVM result)
        {
            // Unrouted relay; CMain's m_DelTransferToVM must take a TransferToVM argument.
            m_CAMain.BeginInvoke(m_CAMain.m_DelTransferToVM, new object[] { result });
        }

        #endregion

        #region TwoWayRec

        /// <summary>
        /// TwoWayRec
        /// </summary>
        /// <param name="result"></param>
        public void TwoWayRec_CallBack(CDataStructCallControl.TwoWayRec result)
        {
            // Relay of the two-way recording result to CMain's thread.
            m_CAMain.BeginInvoke(m_CAMain.m_DelTwoWayRec, new object[] { result });
        }

        #endregion

        #region SendDTMF

        /// <summary>
        /// SendDTMF
        /// </summary>
        /// <param name="result"></param>
        public void SendDTMF_CallBack(CDataStructCallControl.SendDTMF result)
        {
            // Result of sending DTMF, distinct from the DialDigits result handled by
            // DialDigit_CallBack; each has its own CMain delegate.
            m_CAMain.BeginInvoke(m_CAMain.m_DelSendDTMF, new object[] { result });
        }

        #endregion

        #region SendFlash

        /// <summary>
        /// SendFlash
        /// </summary>
        /// <param name="result"></param>
        public void SendFlash_CallBack(CDataStructCallControl.SendFlash result)
        {
            // m_DelSendFlash must take a SendFlash argument; this is checked when the posted call
            // runs.
            m_CAMain.BeginInvoke(m_CAMain.m_DelSendFlash, new object[] { result });
        }

        #endregion

        #region SplitCall

        /// <summary>
        /// SplitCall
        /// </summary>
        /// <param name="result"></param>
        public void SplitCall_CallBack(CDataStructCallControl.SplitCall result)
        {
            // Split result; queued in arrival order with the other call-control results.
            m_CAMain.BeginInvoke(m_CAMain.m_DelSplitCall, new object[] { result });
        }

        #endregion

        #region RetrieveCall

        /// <summary>
        /// RetrieveCall
        /// </summary>
        /// <param name="result"></param>
        public void RetrieveCall_CallBack(CDataStructCallControl.RetrieveCall result)
        {
            // Retrieve result; see the ordering note on HoldCall_CallBack.
            m_CAMain.BeginInvoke(m_CAMain.m_DelRetrieveCall, new object[] { result });
        }

        #endregion

        #region ParkRetrieve

        /// <summary>
        /// ParkRetrieve
        /// </summary>
        /// <param name="result"></param>
        public void ParkRetrieve_CallBack(CDataStructCallControl.ParkRetrieve result)
        {
            // Park-retrieve result, posted behind any earlier ParkCall result.
            m_CAMain.BeginInvoke(m_CAMain.m_DelParkRetrieve, new object[] { result });
        }

        #endregion

        #region DoorOpen

        /// <summary>
        /// DoorOpen
        /// </summary>
        /// <param name="result"></param>
        public void DoorOpen_CallBack(CDataStructCallControl.DoorOpen result)
        {
            // Door-open result; the doorphone list itself comes through the routed
            // GetDoorphoneList_CallBack.
            m_CAMain.BeginInvoke(m_CAMain.m_DelDoorOpen, new object[] { result });
        }

        #endregion

        #region TollChange

        /// <summary>
        /// TollChange
        /// </summary>
        /// <param name="result"></param>
        public void TollChange_CallBack(CDataStructCallControl.TollChange result)
        {
            // Relay only; nothing here depends on the result's content.
            m_CAMain.BeginInvoke(m_CAMain.m_DelTollChange, new object[] { result });
        }

        #endregion

        #region SetTimeService

        /// <summary>
        /// SetTimeService
        /// </summary>
        /// <param name="result"></param>
        public void SetTimeService_CallBack(CDataStrucPBXControl.SetTimeService result)
        {
            // Counterpart of GetTimeService_CallBack; the same ordering holds.
            m_CAMain.BeginInvoke(m_CAMain.m_DelSetTimeService, new object[] { result });
        }

        #endregion

        #region GetCAIPAddress

        /// <summary>
        /// GetCAIPAddress
        /// </summary>
        /// <param name="result"></param>
        public void GetCAIPAddress_CallBack(CDataStrucPBXControl.GetCAIPAddress result)
        {
            // Counterpart of SetCAIPAddress_CallBack; neither is routed.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetCAIPAddress, new object[] { result });
        }

        #endregion

        #region DeleteMessageWaiting

        /// <summary>
        /// DeleteMessageWaiting
        /// </summary>
        /// <param name="result"></param>
        public void DeleteMessageWaiting_CallBack(CDataStructCallControl.DeleteMessageWaiting result)
        {
            // Delete result; unrelated to the leave result except through CMain's shared queue
            // order.
            m_CAMain.BeginInvoke(m_CAMain.m_DelDeleteMessageWaiting, new object[] { result });
        }

        #endregion

        #region RedirectCall

        /// <summary>
        /// RedirectCall
        /// </summary>
        /// <param name="result"></param>
        public void RedirectCall_CallBack(CDataStructCallControl.RedirectCall result)
        {
            // Redirect result posted to CMain's thread.
            m_CAMain.BeginInvoke(m_CAMain.m_DelRedirectCall, new object[] { result });
        }

        #endregion

        #region ListenIn

        /// <summary>
        /// ListenIn
        /// </summary>
        /// <param name="result"></param>
        public void ListenIn_CallBack(CDataStructCallControl.ListenIn result)
        {
            // ListenIn, BusyOverride and TakeOver results each have their own CMain delegate and
            // share only the queue.
            m_CAMain.BeginInvoke(m_CAMain.m_DelListenIn, new object[] { result });
        }

        #endregion

        #region BusyOverride

        /// <summary>
        /// BusyOverride
        /// </summary>
        /// <param name="result"></param>
        public void BusyOverride_CallBack(CDataStructCallControl.BusyOverride result)
        {
            // Unrouted relay.
            m_CAMain.BeginInvoke(m_CAMain.m_DelBusyOverride, new object[] { result });
        }

        #endregion

        #region TakeOver

        /// <summary>
        /// TakeOver
        /// </summary>
        /// <param name="result"></param>
        public void TakeOver_CallBack(CDataStructCallControl.TakeOver result)
        {
            // Unrouted relay; posted after any earlier call-control result.
            m_CAMain.BeginInvoke(m_CAMain.m_DelTakeOver, new object[] { result });
        }

        #endregion
        #region GetAgentLoginStatus

        /// <summary>
        /// GetAgentLoginStatus
        /// </summary>
        /// <param name="result"></param>
        public void GetAgentLoginStatus_CallBack(CDataStrucICDGroup.GetAgentLoginStatus result)
        {
            // Query result on CMain's thread. AgentLoginStatusEvent_Event and
            // AllAgentLoginStatusEvent_Event deliver status on the thread pool, so CMain may
            // process a newer event before an older query result.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetAgentLoginStatus, new object[] { result });
        }

        #endregion

        #region ICDGroupLogin

        /// <summary>
        /// ICDGroupLogin
        /// </summary>
        /// <param name="result"></param>
        public void ICDGroupLogin_CallBack(CDataStrucICDGroup.ICDGroupLogin result)
        {
            // ICD group login result; CMain's thread, in arrival order.
            m_CAMain.BeginInvoke(m_CAMain.m_DelICDGroupLogin, new object[] { result });
        }

        #endregion
        #region ICDGroupLogout

        /// <summary>
        /// ICDGroupLogout
        /// </summary>
        /// <param name="result"></param>
        public void ICDGroupLogout_CallBack(CDataStrucICDGroup.ICDGroupLogout result)
        {
            // Logout result, queued after any login result already posted.
            m_CAMain.BeginInvoke(m_CAMain.m_DelICDGroupLogout, new object[] { result });
        }

        #endregion
        #region GetCAEnabledICDGroupList

        /// <summary>
        /// GetCAEnabledICDGroupList
        /// </summary>
        /// <param name="result"></param>
        public void GetCAEnabledICDGroupList_CallBack(CDataStrucICDGroup.GetCAEnabledICDGroupList result)
        {
            // List of CA-enabled ICD groups; not routed.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetCAEnabledICDGroupList, new object[] { result });
        }
        #endregion
        #region StartMonitorICDGroup

        /// <summary>
        /// StartMonitorICDGroup
        /// </summary>
        /// <param name="result"></param>
        public void StartMonitorICDGroup_CallBack(CDataStrucICDGroup.StartMonitorICDGroup result)
        {
            // Monitoring start result. ICDGroupMonitorEvent_Event data reaches CMain on the thread
            // pool, not through this queue.
            m_CAMain.BeginInvoke(m_CAMain.m_DelStartMonitorICDGroup, new object[] { result });
        }

        #endregion
        #region StopMonitorICDGroup

        /// <summary>
        /// StopMonitorICDGroup
        /// </summary>
        /// <param name="result"></param>
        public void StopMonitorICDGroup_CallBack(CDataStrucICDGroup.StopMonitorICDGroup result)
        {
            // Stop result; shares CMain's queue with the start result, so a start result posted
            // earlier is handled first.
            m_CAMain.BeginInvoke(m_CAMain.m_DelStopMonitorICDGroup, new object[] { result });
        }
        #endregion
        #region ResetReportICDGroup

        /// <summary>
        /// ResetReportICDGroup
        /// </summary>
        /// <param name="result"></param>
        public void ResetReportICDGroup_CallBack(CDataStrucICDGroup.ResetReportICDGroup result)
        {
            // Report reset result. ICDGroupReportEvent_Event uses the thread pool, so the order
            // between this and a report event is not fixed.
            m_CAMain.BeginInvoke(m_CAMain.m_DelResetReportICDGroup, new object[] { result });
        }

        #endregion

        #region GetExternalPager

        /// <summary>
        /// GetExternalPager
        /// </summary>
        /// <param name="result"></param>
        public void GetExternalPager_CallBack(CDataStructGetListMember.GetExternalPager result)
        {
            // External pager data relay.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetExternalPager, new object[] { result });
        }
        #endregion

        #region GetPagingGroup

        /// <summary>
        /// GetPagingGroup
        /// </summary>
        /// <param name="result"></param>
        public void GetPagingGroup_CallBack(CDataStructGetListMember.GetPagingGroup result)
        {
            // Paging group data relay.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetPagingGroup, new object[] { result });
        }

        #endregion

        #region SetWrapUp

        /// <summary>
        /// SetWrapUp
        /// </summary>
        /// <param name="result"></param>
        public void SetWrapUp_CallBack(CDataStrucICDGroup.SetWrapUp result)
        {
            // Wrap-up set result, posted to CMain's thread.
            m_CAMain.BeginInvoke(m_CAMain.m_DelSetWrapUp, new object[] { result });
        }

        #endregion

        #region CancelWrapUp

        /// <summary>
        /// CancelWrapUp
        /// </summary>
        /// <param name="result"></param>
        public void CancelWrapUp_CallBack(CDataStrucICDGroup.CancelWrapUp result)
        {
            // Cancel result, queued after any earlier wrap-up set result.
            m_CAMain.BeginInvoke(m_CAMain.m_DelCancelWrapUp, new object[] { result });
        }

        #endregion
        #region GetCAServerComContactList結果情報

        /// <summary>
        /// GetCAServerComContactList結果情報
        /// </summary>
        /// <param name="result">GetCAServerComContactList結果情報</param>
        public void GetCAServerComContactList_CallBack(CDataStrucServerInfor.GetCAServerComContactList result)
        {
            // Routed like the others but without return statements. The else-if chain alone keeps
            // each result to a single destination, so a new branch must stay inside the chain.
            if (NetworkAcqCtrl.m_singleton.contain(result.reqId))
            {
                // After OnResultCallBack returns, control falls out of the chain and the method
                // ends.
                NetworkAcqCtrl.m_singleton.OnResultCallBack(result);
            }
            else if (CAcqNetworkFlow.m_singleton.Contain(result.reqId))
            {
                CAcqNetworkFlow.m_singleton.OnResultCallBack(result);
            }
            else
            {
                m_CAMain.BeginInvoke(m_CAMain.m_DelGetCAServerComContactList, new object[] { result });
            }
        }
        #endregion


        #region SetCAServerComContactList

        /// <summary>
        /// SetCAServerComContactList
        /// </summary>
        /// <param name="result"></param>
        public void SetCAServerComContactList_CallBack(CDataStrucServerInfor.SetCAServerComContactList result)
        {
            // Set acknowledgement; not routed, unlike its getter.
            m_CAMain.BeginInvoke(m_CAMain.m_DelSetCAServerComContactList, new object[] { result });
        }

        #endregion
        #region GetCAServerFunctionList結果情報

        /// <summary>
        /// GetCAServerFunctionList結果情報
        /// </summary>
        /// <param name="result">GetCAServerFunctionList結果情報</param>
        public void GetCAServerFunctionList_CallBack(CDataStrucServerInfor.GetCAServerFunctionList result)
        {
            // Not routed, unlike the ComContactList getter.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetCAServerFunctionList, new object[] { result });
        }
        #endregion


        #region SetCAServerFunctionList

        /// <summary>
        /// SetCAServerFunctionList
        /// </summary>
        /// <param name="result"></param>
        public void SetCAServerFunctionList_CallBack(CDataStrucServerInfor.SetCAServerFunctionList result)
        {
            // Set acknowledgement relay.
            m_CAMain.BeginInvoke(m_CAMain.m_DelSetCAServerFunctionList, new object[] { result });
        }

        #endregion
        #region GetCAServerDataRevision関係

        /// <summary>
        /// GetCAServerDataRevision
        /// </summary>
        /// <param name="result"></param>
        public void GetCAServerDataRevision_CallBack(CDataStrucServerInfor.GetCAServerDataRevision result)
        {
            // Revision result. CAServerDataChangedEvent_CallBack carries change notifications
            // separately.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetCAServerDataRevision, new object[] { result });
        }
        #endregion

        #region GetCAServerSystemAlarm関係

        /// <summary>
        /// GetCAServerSystemAlarm
        /// </summary>
        /// <param name="result"></param>
        public void GetCAServerSystemAlarm_CallBack(CDataStrucServerInfor.GetCAServerSystemAlarm result)
        {
            // System alarm query relay. LocalAlarmEvent_Event is a separate event.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetCAServerSystemAlarm, new object[] { result });
        }
        #endregion

        #region GetCAServerVMInfo

        /// <summary>
        /// GetCAServerVMInfo
        /// </summary>
        /// <param name="result"></param>
        public void GetCAServerVMInfo_CallBack(CDataStrucServerInfor.GetCAServerVMInfo result)
        {
            // Routed by reqId through both acquisition components before CMain.
            if (NetworkAcqCtrl.m_singleton.contain(result.reqId))
            {
                NetworkAcqCtrl.m_singleton.OnResultCallBack(result);
                return;
            }
            else if (CAcqNetworkFlow.m_singleton.Contain(result.reqId))
            {
                CAcqNetworkFlow.m_singleton.OnResultCallBack(result);
                return;
            }
            else
            {
                m_CAMain.BeginInvoke(m_CAMain.m_DelGetCAServerVMInfo, new object[] { result });
            }
        }
        #endregion

        #region GetCAServerDialModification

        /// <summary>
        /// GetCAServerDialModification
        /// </summary>
        /// <param name="result"></param>
        public void GetCAServerDialModification_CallBack(CDataStrucServerInfor.GetCAServerDialModification result)
        {
            // Unrouted relay of dial-modification data.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetCAServerDialModification, new object[] { result });
        }

        #endregion

        #region SetCAServerWebLogonSecurity

        /// <summary>
        /// SetCAServerWebLogonSecurity
        /// </summary>
        /// <param name="result"></param>
        public void SetCAServerWebLogonSecurity_CallBack(CDataStrucServerInfor.SetCAServerWebLogonSecurity result)
        {
            // Set acknowledgement relay.
            m_CAMain.BeginInvoke(m_CAMain.m_DelSetCAServerWebLogonSecurity, new object[] { result });
        }

        #endregion
        #region CAServerVerifyLogin関係

        /// <summary>
        /// CAServerVerifyLogin
        /// </summary>
        /// <param name="result"></param>
        public void CAServerVerifyLogin_CallBack(CDataStrucServerInfor.CAServerVerifyLogin result)
        {
            // Not routed, so every VerifyLogin result goes to CMain.
            m_CAMain.BeginInvoke(m_CAMain.m_DelCAServerVerifyLogin, new object[] { result });
        }

        #endregion

        #region SetCAServerUserProfile

        /// <summary>
        /// SetCAServerUserProfile
        /// </summary>
        /// <param name="result"></param>
        public void SetCAServerUserProfile_CallBack(CDataStrucServerInfor.SetCAServerUserProfile result)
        {
            // Set acknowledgement relay.
            m_CAMain.BeginInvoke(m_CAMain.m_DelSetCAServerUserProfile, new object[] { result });
        }

        #endregion

        #region GetCAServerUserProfile

        /// <summary>
        /// GetCAServerUserProfile
        /// </summary>
        /// <param name="result"></param>
        public void GetCAServerUserProfile_CallBack(CDataStrucServerInfor.GetCAServerUserProfile result)
        {
            // Profile query relay; not routed.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetCAServerUserProfile, new object[] { result });
        }

        #endregion
        #region GetCAServerNetworkDepartment

        /// <summary>
        /// GetCAServerNetworkDepartment
        /// </summary>
        /// <param name="result"></param>
        public void GetCAServerNetworkDepartment_CallBack(CDataStrucServerInfor.GetCAServerNetworkDepartment result)
        {
            // Routed; a claimed department result never reaches CMain.
            if (NetworkAcqCtrl.m_singleton.contain(result.reqId))
            {
                NetworkAcqCtrl.m_singleton.OnResultCallBack(result);
                return;
            }
            else if (CAcqNetworkFlow.m_singleton.Contain(result.reqId))
            {
                CAcqNetworkFlow.m_singleton.OnResultCallBack(result);
                return;
            }
            else
            {
                m_CAMain.BeginInvoke(m_CAMain.m_DelGetCAServerNetworkDepartment, new object[] { result });
            }
        }

        #endregion
        #region GetCAServerScheduleList

        /// <summary>
        /// GetCAServerScheduleList
        /// </summary>
        /// <param name="result"></param>
        public void GetCAServerScheduleList_CallBack(CDataStrucServerInfor.GetCAServerScheduleList result)
        {
            // Schedule list query relay. GetScheduleListEvent_CallBack is a separate payload-free
            // notification.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetCAServerScheduleList, new object[] { result });
        }

        #endregion
        #region SetCAServerScheduleList

        /// <summary>
        /// SetCAServerScheduleList
        /// </summary>
        /// <param name="result"></param>
        public void SetCAServerScheduleList_CallBack(CDataStrucServerInfor.SetCAServerScheduleList result)
        {
            // Set acknowledgement relay.
            m_CAMain.BeginInvoke(m_CAMain.m_DelSetCAServerScheduleList, new object[] { result });
        }
        #endregion

        #region GetSystemDataInfoWakeUp

        /// <summary>
        /// GetSystemDataInfoWakeUp
        /// </summary>
        /// <param name="result"></param>
        public void GetSystemDataInfoWakeUp_CallBack(CDataStrucServerInfor.GetSystemDataInfoWakeUp result)
        {
            // System-data query relay. The GetAll wake-up list arrives through
            // GetAllWakeup_CallBack.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetSystemDataInfoWakeUp, new object[] { result });
        }

        #endregion

        #region GetSystemDataInfoCallLockLog

        /// <summary>
        /// GetSystemDataInfoCallLockLog
        /// </summary>
        /// <param name="result"></param>
        public void GetSystemDataInfoCallLockLog_CallBack(CDataStrucServerInfor.GetSystemDataInfoCallLockLog result)
        {
            // Query relay. The GetAll call-lock log arrives through GetAllCallLockLog_CallBack.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetSystemDataInfoCallLockLog, new object[] { result });
        }

        #endregion

        #region GetSystemDataInfoRemoteLock

        /// <summary>
        /// GetSystemDataInfoRemoteLock
        /// </summary>
        /// <param name="result"></param>
        public void GetSystemDataInfoRemoteLock_CallBack(CDataStrucServerInfor.GetSystemDataInfoRemoteLock result)
        {
            // Query relay. The GetAll remote-lock list arrives through GetAllRemoteLock_CallBack.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetSystemDataInfoRemoteLock, new object[] { result });
        }

        #endregion

        #region SetSystemDataInfoWakeUp

        /// <summary>
        /// SetSystemDataInfoWakeUp
        /// </summary>
        /// <param name="result"></param>
        public void SetSystemDataInfoWakeUp_CallBack(CDataStrucServerInfor.SetSystemDataInfoWakeUp result)
        {
            // Set acknowledgement relay.
            m_CAMain.BeginInvoke(m_CAMain.m_DelSetSystemDataInfoWakeUp, new object[] { result });
        }

        #endregion

        #region SetSystemDataInfoRemoteLock

        /// <summary>
        /// SetSystemDataInfoRemoteLock
        /// </summary>
        /// <param name="result"></param>
        public void SetSystemDataInfoRemoteLock_CallBack(CDataStrucServerInfor.SetSystemDataInfoRemoteLock result)
        {
            // Set acknowledgement relay.
            m_CAMain.BeginInvoke(m_CAMain.m_DelSetSystemDataInfoRemoteLock, new object[] { result });
        }

        #endregion

        #region SetSystemDataPasswordClear

        /// <summary>
        /// SetSystemDataPasswordClear
        /// </summary>
        /// <param name="result"></param>
        public void SetSystemDataPasswordClear_CallBack(CDataStrucServerInfor.SetSystemDataPasswordClear result)
        {
            // Set acknowledgement relay; the result is passed unread.
            m_CAMain.BeginInvoke(m_CAMain.m_DelSetSystemDataPasswordClear, new object[] { result });
        }

        #endregion

        #region GetCAServerMissedCall

        /// <summary>
        /// GetCAServerMissedCall
        /// </summary>
        /// <param name="result"></param>
        public void GetCAServerMissedCall_CallBack(CDataStrucServerInfor.GetCAServerMissedCall result)
        {
            // Missed-call data relay.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetCAServerMissedCall, new object[] { result });
        }
       
        #endregion

        #region GetCAServerOtherCAServersInfo

        /// <summary>
        /// GetCAServerOtherCAServersInfo
        /// </summary>
        /// <param name="result"></param>
        public void GetCAServerOtherCAServersInfo_CallBack(CDataStrucServerInfor.GetCAServerOtherCAServersInfo result)
        {
            // Relay of data about other CA servers; not routed.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetCAServerOtherCAServersInfo, new object[] { result });
        }

        #endregion

        #region CAServerContactAvailabilityEvent

        /// <summary>
        /// CAServerContactAvailabilityEvent
        /// </summary>
        /// <param name="result"></param>
        public void CAServerContactAvailabilityEvent_CallBack(CDataStrucServerInfor.CAServerContactAvailabilityEvent result)
        {
            // Server event relay to CMain's thread.
            m_CAMain.BeginInvoke(m_CAMain.m_DelCAServerContactAvailabilityEvent, new object[] { result });
        }
        #endregion

        #region CAServerDataChangedEvent

        /// <summary>
        /// CAServerDataChangedEvent
        /// </summary>
        /// <param name="result"></param>
        public void CAServerDataChangedEvent_CallBack(CDataStrucServerInfor.CAServerDataChangedEvent result)
        {
            // Change notification, distinct from the revision query result.
            m_CAMain.BeginInvoke(m_CAMain.m_DelCAServerDataChangedEvent, new object[] { result });
        }
        #endregion

        #region CallBackNotificationEvent

        /// <summary>
        /// CallBackNotificationEvent
        /// </summary>
        /// <param name="result"></param>
        public void CallBackNotificationEvent_CallBack(CDataStrucServerInfor.CallBackNotificationEvent result)
        {
            // Notification relay, separate from the CallBack request result.
            m_CAMain.BeginInvoke(m_CAMain.m_DelCallBackNotificationEvent, new object[] { result });
        }
        #endregion

        #region DeviceCallStatusEvent

        /// <summary>
        /// DeviceCallStatusEvent
        /// </summary>
        /// <param name="result"></param>
        public void DeviceCallStatusEvent_CallBack(CDataStrucPBXEvent.DeviceCallStatusEventResult result)
        {
            // Per-device call status event, posted to CMain's thread.
            m_CAMain.BeginInvoke(m_CAMain.m_DelDeviceCallStatusEvent, new object[] { result });
        }
        #endregion

        #region ServiceCompletionFailureEvent

        /// <summary>
        /// ServiceCompletionFailureEvent
        /// </summary>
        /// <param name="result"></param>
        public void ServiceCompletionFailureEvent_CallBack(CDataStrucPBXEvent.ServiceCompletionFailureEvent result)
        {
            // Failure event relay; unrelated to the APIError routing.
            m_CAMain.BeginInvoke(m_CAMain.m_DelServiceCompletionFailureEvent, new object[] { result });
        }

        #endregion

        #region ButtonPressEvent

        /// <summary>
        /// ButtonPressEvent
        /// </summary>
        /// <param name="result"></param>
        public void ButtonPressEvent_CallBack(CDataStrucPBXEvent.ButtonPressEvent result)
        {
            // Event form of a button press, distinct from the ButtonPress result handled by
            // ButtonPress_CallBack.
            m_CAMain.BeginInvoke(m_CAMain.m_DelButtonPressEvent, new object[] { result });
        }

        #endregion
        #region GetScheduleListEvent

        /// <summary>
        /// GetScheduleListEvent
        /// </summary>
        public void GetScheduleListEvent_CallBack()
        {
            // The event has no payload, so BeginInvoke is called without an argument array, and
            // m_DelGetScheduleListEvent must take no parameters. A delegate that expects an
            // argument would fail when the posted call runs.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetScheduleListEvent);
        }


        #endregion

        #region APIErrorEvent_CallBack

        /// <summary>
        /// APIErrorEvent
        /// </summary>
        /// <param name="result"></param>
        public void APIErrorEvent_CallBack(CDataStrucPBXEvent.APIError result)
        {
            // Matches on reqID, the APIError field name, against the same two acquisition
            // components. A claimed error is completed by calling OnResultCallBack(null), so those
            // components get null where a data result was expected. Example: an acquisition
            // request with reqID 12 fails; NetworkAcqCtrl holds 12, so it receives null and CMain
            // is never told.
            if (NetworkAcqCtrl.m_singleton.contain(result.reqID))
            {
                // Null stands for the failed request; the APIError details are not passed on.
                NetworkAcqCtrl.m_singleton.OnResultCallBack(null);
                return;
            }
            else if (CAcqNetworkFlow.m_singleton.Contain(result.reqID))
            {
                // Second routing stage: also given null.
                CAcqNetworkFlow.m_singleton.OnResultCallBack(null);
                return;
            }
            else
            {            
                // m_DelAPIErrorEvent is invoked with no arguments; the APIError object is not
                // passed to CMain.
                m_CAMain.BeginInvoke(m_CAMain.m_DelAPIErrorEvent);
            }
        }
        #endregion

        #region BackInServiceEvent_CallBack

        /// <summary>
        /// BackInServiceEvent
        /// </summary>
        /// <param name="result"></param>
        public void BackInServiceEvent_CallBack(CDataStrucPBXEvent.BackInServiceEvent result)
        {
            // Service-restored event relay to CMain's thread.
            m_CAMain.BeginInvoke(m_CAMain.m_DelBackInServiceEvent, new object[] { result });
        }

        #endregion

        #region SpeedDialChangeEvent_CallBack

        /// <summary>
        /// SpeedDialChangeEvent
        /// </summary>
        public void SpeedDialChangeEvent_CallBack()
        {
            // Payload-free like GetScheduleListEvent_CallBack, so m_DelSpeedDialChangeEvent must
            // take no parameters.
            m_CAMain.BeginInvoke(m_CAMain.m_DelSpeedDialChangeEvent);
        }

        #endregion

        #region CAServerRestartEvent_CallBack

        /// <summary>
        /// CAServerRestartEvent
        /// </summary>
        /// <param name="result"></param>
        public void CAServerRestartEvent_CallBack(CDataStrucPBXEvent.CAServerRestartEvent result)
        {
            // Restart event relay, posted in arrival order.
            m_CAMain.BeginInvoke(m_CAMain.m_DelCAServerRestartEvent, new object[] { result });
        }

        #endregion

        #region PBXConnectedEvent_CallBack

        /// <summary>
        /// PBXConnectedEvent
        /// </summary>
        /// <param name="result"></param>
        public void PBXConnectedEvent_CallBack(CDataStrucPBXEvent.CAServerPBXConnectEvent result)
        {
            // Same payload type as the disconnected event; only the target delegate differs.
            m_CAMain.BeginInvoke(m_CAMain.m_DelPBXConnectedEvent, new object[] { result });
        }

        #endregion

        #region PBXDisconnectedEvent_CallBack

        /// <summary>
        /// PBXDisconnectedEvent
        /// </summary>
        /// <param name="result"></param>
        public void PBXDisconnectedEvent_CallBack(CDataStrucPBXEvent.CAServerPBXConnectEvent result)
        {
            // Posted to the disconnected delegate with a CAServerPBXConnectEvent payload.
            m_CAMain.BeginInvoke(m_CAMain.m_DelPBXDisconnectedEvent, new object[] { result });
        }

        #endregion

        #region CallBackMessageEvent_CallBack

        /// <summary>
        /// CallBackMessageEvent
        /// </summary>
        /// <param name="result"></param>
        public void CallBackMessageEvent_CallBack(CDataStrucPBXEvent.CallBackMessageEvent result)
        {
            // Message event relay.
            m_CAMain.BeginInvoke(m_CAMain.m_DelCallBackMessageEvent, new object[] { result });
        }

        #endregion

        #region CallInformationEvent_CallBack

        /// <summary>
        /// CallInformationEvent
        /// </summary>
        /// <param name="result"></param>
        public void CallInformationEvent_CallBack(CDataStrucPBXEvent.CallInformationEvent result)
        {
            // Event form of call information; the query result comes through GetCallInfo_CallBack.
            m_CAMain.BeginInvoke(m_CAMain.m_DelCallInformationEvent, new object[] { result });
        }

        #endregion

        #region OutOfServiceEvent_CallBack

        /// <summary>
        /// OutOfServiceEvent
        /// </summary>
        /// <param name="result"></param>
        public void OutOfServiceEvent_CallBack(CDataStrucPBXEvent.OutOfServiceEvent result)
        {
            // Out-of-service event, queued with BackInServiceEvent so that CMain sees the two in
            // arrival order.
            m_CAMain.BeginInvoke(m_CAMain.m_DelOutOfServiceEvent, new object[] { result });
        }

        #endregion

        #region DeviceServiceStatus_CallBack

        /// <summary>
        /// DeviceServiceStatusEvent
        /// </summary>
        /// <param name="result"></param>
        public void DeviceServiceStatus_CallBack(CDataStrucPBXEvent.DeviceServiceStatusEvent result)
        {
            // Device service status event relay.
            m_CAMain.BeginInvoke(m_CAMain.m_DelDeviceServiceStatusEvent, new object[] { result });
        }

        #endregion

        #region SetCAServerFunctionName

        /// <summary>
        /// 下位レイヤ.SetCAServerFunctionName.Result情報
        /// </summary>
        /// <param name="result"></param>
        public void SetCAServerFunctionName_CallBack(CDataStrucServerInfor.SetCAServerFunctionName result)
        {
            // Set acknowledgement relay.
            m_CAMain.BeginInvoke(m_CAMain.m_DelSetCAServerFunctionName, new object[] { result });
        }
        #endregion

        #region GetCAServerFunctionName.Result情報

        /// <summary>
        /// 下位レイヤ.GetCAServerFunctionName.Result情報
        /// </summary>
        /// <param name="result"></param>
        public void GetCAServerFunctionName_CallBack(CDataStrucServerInfor.GetCAServerFunctionName result)
        {
            // Query relay; not routed.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetCAServerFunctionName, new object[] { result });
        }
        #endregion

        #region CallBackInvoke

        /// <summary>
        /// CallBackInvoke
        /// </summary>
        /// <param name="result"></param>
        public void CallBackInvoke_CallBack(CDataStructCallControl.CallBackInvoke result)
        {
            // CallBackInvoke result, separate from CallBack_CallBack.
            m_CAMain.BeginInvoke(m_CAMain.m_DelCallBackInvoke, new object[] { result });
        }

        #endregion

        #region ButtonPress

        /// <summary>
        /// ButtonPress
        /// </summary>
        /// <param name="result"></param>
        public void ButtonPress_CallBack(CDataStructCallControl.ButtonPress result)
        {
            // Result of a ButtonPress request, separate from the ButtonPressEvent relay.
            m_CAMain.BeginInvoke(m_CAMain.m_DelButtonPress, new object[] { result });
        }

        #endregion

        #region GetCAServerLdapInfo

        /// <summary>
        /// GetCAServerLdapInfo
        /// </summary>
        /// <param name="result"></param>
        public void GetCAServerLdapInfo_CallBack(CDataStrucServerInfor.LdapInfoListResult result)
        {
            // The payload type is LdapInfoListResult; m_DelGetCAServerLdapInfo must accept it.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetCAServerLdapInfo, new object[] { result });
        }
        #endregion

        #region SetCAServerLdapInfoList

        /// <summary>
        /// SetCAServerLdapInfoList
        /// </summary>
        /// <param name="result"></param>
        public void SetCAServerLdapInfoList_CallBack(CDataStrucServerInfor.SetCAServerLdapInfoList result)
        {
            // Set acknowledgement relay.
            m_CAMain.BeginInvoke(m_CAMain.m_DelSetCAServerLdapInfoList, new object[] { result });
        }
        #endregion
        #region GetAllTenantSystemSpeedDial

        /// <summary>
        /// GetAllTenantSystemSpeedDial
        /// </summary>
        /// <param name="result"></param>
        public void GetAllTenantSystemSpeedDial_CallBack(List<CDataStructGetListMember.SystemSpeedDial> result)
        {
            // The list is wrapped as the single element of a new object[], so CMain's delegate
            // receives the whole List as one argument. An empty list is passed on unchanged, and
            // nothing here checks for null.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetAllTenantSystemSpeedDial, new object[] { result });
        }
        #endregion

        #region GetAllWakeup
        /// <summary>
        /// GetAllWakeup
        /// </summary>
        /// <param name="result"></param>
        public void GetAllWakeup_CallBack(CDataStructGetListMember.GetAllWakeUpListResult result)
        {
            // Wake-up list result relay; CMain's delegate is m_DelGetAllWakeUpList.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetAllWakeUpList, new object[] { result });
        }
        #endregion

        #region GetAllCallLockLog
        /// <summary>
        /// GetAllCallLockLog
        /// </summary>
        /// <param name="result"></param>
        public void GetAllCallLockLog_CallBack(CDataStructGetListMember.GetAllCallLockLogResult result)
        {
            // Call-lock log list relay.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetAllCallLockLog, new object[] { result });
        }
        #endregion

        #region GetAllRemoteLock
        /// <summary>
        /// GetAllRemoteLock
        /// </summary>
        /// <param name="result"></param>
        public void GetAllRemoteLock_CallBack(CDataStructGetListMember.GetAllRemoteLockResult result)
        {
            // Remote-lock list relay.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetAllRemoteLock, new object[] { result });
        }
        #endregion

        #region GetAllTenantSystemSpeedDialRevision
        /// <summary>
        /// GetAllTenantSpeedDialRevision_CallBack
        /// </summary>
        /// <param name="result"></param>
        public void GetAllTenantSpeedDialRevision_CallBack(ClientEngine.DataStructure.CDataStrucPBXControl.GetAllTenantSpeedDialRevisionResult result)
        {
            // Revision of the all-tenant speed dial data, passed to CMain separately from the list
            // itself.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetAllTenantSpeedDialRevision, new object[] { result });
        }
        #endregion

        #region GetSystemDataInfoCOS
        /// <summary>
        /// GetSystemDataInfoCOS
        /// </summary>
        /// <param name="result"></param>
        public void GetSystemDataInfoCOS_CallBack(CDataStrucPBXControl.GetSystemDataInfoCOSResult result)
        {
            // COS data relay.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetSystemDataInfoCOS, new object[] { result });
        }
        #endregion

        #region GetSystemDataInfoCOSManagerSetting
        /// <summary>
        /// GetSystemDataInfoCOSManagerSetting
        /// </summary>
        /// <param name="result"></param>
        public void CAServerCOSManagerSetting_CallBack(CDataStrucServerInfor.CAServerCOSManagerSetting result)
        {
            // CMain's delegate is named m_DelGetCAServerCOSManagerSetting, while the handler and
            // registration use CAServerCOSManagerSetting.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetCAServerCOSManagerSetting, new object[] { result });
        }
        #endregion

        #region GetGenericServerVersion
        /// <summary>
        /// GetGenericServerVersion
        /// </summary>
        /// <param name="result"></param>
        public void GetGenericServerVersion_CallBack(CDataStrucServerInfor.GetCAServerVersion result)
        {
            // The payload type is GetCAServerVersion, and CMain's delegate is
            // m_DelGenericServerVersion.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGenericServerVersion, new object[] { result });
        }
        #endregion

        #region StartConfGroupMonitor

        /// <summary>
        /// StartConfGroupMonitor
        /// </summary>
        /// <param name="result"></param>
        public void StartConfGroupMonitor_CallBack(ClientEngine.DataStructure.PBXEventArgs result)
        {
            // Thread-pool delivery: CMain's handler runs on a pool thread and does not wait for
            // CMain's queue. The PBXEventArgs is passed as is.
            m_CAMain.m_DelStartConfGroupMonitor.BeginInvoke(result, null, null);
        }

        #endregion

        #region StopConfGroupMonitor

        /// <summary>
        /// StopConfGroupMonitor
        /// </summary>
        /// <param name="result"></param>
        public void StopConfGroupMonitor_CallBack(ClientEngine.DataStructure.PBXEventArgs result)
        {
            // Thread-pool delivery. A stop result may be handled while a start handler is still
            // running, since pool calls can overlap.
            m_CAMain.m_DelStopConfGroupMonitor.BeginInvoke(result, null, null);
        }

        #endregion

        #region GetConfGroupCallMode

        /// <summary>
        /// GetConfGroupCallMode
        /// </summary>
        /// <param name="result"></param>
        public void GetConfGroupCallMode_CallBack(CDataStrucPBXControl.GetConfGroupCallModeResult result)
        {
            // Unlike its ConfGroup neighbours, this result goes through CMain's queue.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetConfGroupCallMode, new object[] { result });
        }

        #endregion

        #region GetConfGroupList

        /// <summary>
        /// GetConfGroupList
        /// </summary>
        /// <param name="result"></param>
        public void GetConfGroupList_CallBack(CDataStructGetListMember.GetConfGroupListResult result)
        {
            // Thread-pool delivery; no EndInvoke, so errors in the target stay on the pool thread.
            m_CAMain.m_DelGetConfGroupList.BeginInvoke(result,null,null);
        }

        #endregion

        #region GetConfGroupMemberList

        /// <summary>
        /// GetConfGroupMemberList
        /// </summary>
        /// <param name="result"></param>
        public void GetConfGroupMemberList_CallBack(CDataStructGetListMember.GetConfGroupMemberListResult result)
        {               
            // Thread-pool delivery, so no ordering relative to GetConfGroupList_CallBack is
            // guaranteed.
            m_CAMain.m_DelGetConfGroupMemberList.BeginInvoke(result, null, null);
        }
        #endregion

        #region SetConfGroupFunctionList
        
        /// <summary>
        /// SetConfGroupFunctionList
        /// </summary>
        /// <param name="result"></param>
        public void SetConfGroupFunctionList_CallBack(ClientEngine.DataStructure.PBXEventArgs result)
        {
            // Thread-pool delivery of a generic PBXEventArgs acknowledgement.
            m_CAMain.m_DelSetConfGroupFunctionList.BeginInvoke(result,null,null);
        }

        #endregion

        #region ConfGroupStatusEvent

        /// <summary>
        /// ConfGroupStatusEvent
        /// </summary>
        /// <param name="result"></param>
        public void ConfGroupStatusEvent_CallBack(CDataStrucPBXEvent.ConfGroupStatusEvent result)
        {
            // ConfGroup status events run on the thread pool and may be handled concurrently with
            // one another.
            m_CAMain.m_DelConfGroupStatusEvent.BeginInvoke(result, null, null);
        }

        #endregion

        #region SetConfGroupFlowStatus

        /// <summary>
        /// SetConfGroupFlowStatus
        /// </summary>
        /// <param name="result"></param>
        public void SetConfGroupFlowStatus_CallBack(ClientEngine.DataStructure.PBXEventArgs result)
        {
            // Thread-pool delivery of the set acknowledgement.
            m_CAMain.m_DelSetConfGroupFlowStatus.BeginInvoke(result, null, null);
        }

        #endregion

        #region ConfGroupFlowStatusEvent

        /// <summary>
        /// ConfGroupFlowStatusEvent
        /// </summary>
        /// <param name="result"></param>
        public void ConfGroupFlowStatusEvent_CallBack(CDataStrucPBXEvent.ConfGroupFlowStatusEvent result)
        {
            // Flow status events also use the thread pool, so their order relative to the set
            // result is not fixed.
            m_CAMain.m_DelConfGroupFlowStatusEvent.BeginInvoke(result, null, null);
        }

        #endregion

        #region GetConfGroupAttendeeList

        /// <summary>
        /// GetConfGroupAttendeeList
        /// </summary>
        /// <param name="result"></param>
        public void GetConfGroupAttendeeList_CallBack(CDataStructGetListMember.GetConfGroupAttendeeListResult result)
        {             
            // Thread-pool delivery of the attendee list.
            m_CAMain.m_DelGetConfGroupAttendeeList.BeginInvoke(result, null, null);
        }

        #endregion

        #region GetCOSSettingList

        /// <summary>
        /// GetCOSSettingList
        /// </summary>
        /// <param name="result"></param>
        public void GetCOSSettingList_CallBack(CDataStructGetListMember.GetCOSSettingListResult result)
        {
            // Posted through CMain's queue, unlike the ConfGroup pool deliveries around it.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetCOSSettingList, new object[] { result });
        }

        #endregion

        #region GetCentralizedVMList

        /// <summary>
        /// GetCentralizedVMList
        /// </summary>
        /// <param name="result"></param>
        public void GetCentralizedVMList_CallBack(CDataStructGetListMember.GetCentralizedVMListResult result)
        {
            // Centralized voice-mail list, posted through CMain's queue.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetCentralizedVMList, new object[] { result });
        }

        #endregion


        #region GetPbxNumber

        /// <summary>
        /// GetPbxNumber
        /// </summary>
        /// <param name="result"></param>
        public void GetPbxNumber_CallBack(CDataStructGetListMember.GetPbxNumberResult result)
        {
            // PBX number result relay; not routed.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetPbxNumber, new object[] { result });
        }
        #endregion
        #region GetCAServerLicenseInfo

        /// <summary>
        /// GetCAServerLicenseInfo
        /// </summary>
        /// <param name="result"></param>
        public void GetCAServerLicenseInfo_CallBack(CDataStrucServerInfor.GetCAServerLicenseInfo result)
        {

            // Routed by reqId: NetworkAcqCtrl, then CAcqNetworkFlow, and only then CMain.
            if (NetworkAcqCtrl.m_singleton.contain(result.reqId))
            {
                NetworkAcqCtrl.m_singleton.OnResultCallBack(result);
                return;
            }
            else if (CAcqNetworkFlow.m_singleton.Contain(result.reqId))
            {
                CAcqNetworkFlow.m_singleton.OnResultCallBack(result);
                return;
            }
            else
            {
                m_CAMain.BeginInvoke(m_CAMain.m_DelGetCAServerLicenseInfo, new object[] { result });
            }
        }
        #endregion

        #region GetGenericNetworkServerID

        /// <summary>
        /// GetGenericNetworkServerID
        /// </summary>
        /// <param name="result"></param>
        public void GetGenericNetworkServerID_CallBack(CDataStrucServerInfor.GetCAServerIDResult result)
        {

            // Routed in the same order as the license info; the payload type is
            // GetCAServerIDResult.
            if (NetworkAcqCtrl.m_singleton.contain(result.reqId))
            {
                NetworkAcqCtrl.m_singleton.OnResultCallBack(result);
                return;
            }
            else if (CAcqNetworkFlow.m_singleton.Contain(result.reqId))
            {
                CAcqNetworkFlow.m_singleton.OnResultCallBack(result);
                return;
            }
            else
            {
                m_CAMain.BeginInvoke(m_CAMain.m_DelGetGenericNetworkServerID, new object[] { result });
            }
        }
        #endregion

        #region GetSystemDataInfoSxdpMaster

        /// <summary>
        /// GetSystemDataInfoSxdpMaster
        /// </summary>
        /// <param name="result"></param>
        public void GetSystemDataInfoSxdpMaster_CallBack(CDataStrucPBXControl.GetSystemDataInfoSxdpMaster result)
        {
            // System-data relay, unrouted.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetSystemDataInfoSxdpMaster, new object[] { result });
        }

        #endregion

        #region GetAllSxdpMasterExtension

        /// <summary>
        /// Registered through GetAllSxdpMaster_Result; posts the GetAllSxdpMaster payload to
        /// CMain's thread.
        /// </summary>
        public void GetAllSxdpMasterExtension_CallBack(CDataStructGetListMember.GetAllSxdpMaster result)
        {
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetAllSxdpMasterExtension, new object[] { result });
        }

        #endregion

        #region GetDeviceLocation

        /// <summary>
        /// GetDeviceLocation
        /// </summary>
        /// <param name="result"></param>
        public void GetDeviceLocation_CallBack(CDataStrucPBXControl.GetDeviceLocation result)
        {
            // Location query result through CMain's queue. Location status events use the thread
            // pool instead.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetDeviceLocation, new object[] { result });
        }

        #endregion

        #region GetNetworkInterfaceDeviceList

        /// <summary>
        /// GetNetworkInterfaceDeviceList
        /// </summary>
        /// <param name="result"></param>
        public void GetNetworkInterfaceDeviceList_CallBack(CDataStructGetListMember.GetNetworkInterfaceDeviceList result)
        {
            // Network interface device list relay.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetNetworkInterfaceDeviceList, new object[] { result });
        }

        #endregion

        #region LocationStatusEvent

        /// <summary>
        /// LocationStatusEvent
        /// </summary>
        /// <param name="result"></param>
        public void LocationStatusEvent_Event(CDataStrucPBXEvent.LocationStatusEvent result)
        {
            // Thread-pool delivery, so this event may reach CMain's handler before an earlier
            // GetDeviceLocation result queued on CMain's thread.
            m_CAMain.m_DelLocationStatusEvent.BeginInvoke(result, null, null);
        }

        #endregion

        #region  CallStatus
        /// <summary>
        /// The call-status events post to CMain's thread through delegates named m_DelCallSatus…,
        /// and keep their arrival order.
        /// </summary>
        public void CallStatusConferenced_Event(CDataStrucCallStatusEvent.ConferencedEvent result)
        {
            m_CAMain.BeginInvoke(m_CAMain.m_DelCallSatusConferencedEvent, new object[] { result });
        }

        /// <summary>
        /// Connection-cleared event, queued behind earlier call-status events.
        /// </summary>
        public void CallStatusConnectionCleared_Event(CDataStrucCallStatusEvent.ConnectionClearedEvent result)
        {
            m_CAMain.BeginInvoke(m_CAMain.m_DelCallSatusConnectionClearedEvent, new object[] { result });
        }

        /// <summary>
        /// Example of the ordering: a Delivered event followed by Established for the same call is
        /// handled by CMain in that order.
        /// </summary>
        public void CallStatusDelivered_Event(CDataStrucCallStatusEvent.DeliveredEvent result)
        {
            m_CAMain.BeginInvoke(m_CAMain.m_DelCallSatusDeliveredEvent, new object[] { result });
        }

        /// <summary>
        /// Diverted event relay.
        /// </summary>
        public void CallStatusDiverted_Event(CDataStrucCallStatusEvent.DivertedEvent result)
        {
            m_CAMain.BeginInvoke(m_CAMain.m_DelCallSatusDivertedEvent, new object[] { result });
        }

        /// <summary>
        /// Established event relay; see the ordering example on CallStatusDelivered_Event.
        /// </summary>
        public void CallStatusEstablished_Event(CDataStrucCallStatusEvent.EstablishedEvent result)
        {
            m_CAMain.BeginInvoke(m_CAMain.m_DelCallSatusEstablishedEvent, new object[] { result });
        }

        /// <summary>
        /// Failed event relay.
        /// </summary>
        public void CallStatusFailed_Event(CDataStrucCallStatusEvent.FailedEvent result)
        {
            m_CAMain.BeginInvoke(m_CAMain.m_DelCallSatusFailedEvent, new object[] { result });
        }

        /// <summary>
        /// Held event, ordered with the HoldCall result in CMain's queue.
        /// </summary>
        public void CallStatusHeld_Event(CDataStrucCallStatusEvent.HeldEvent result)
        {
            m_CAMain.BeginInvoke(m_CAMain.m_DelCallSatusHeldEvent, new object[] { result });
        }

        /// <summary>
        /// Originated event relay.
        /// </summary>
        public void CallStatusOriginated_Event(CDataStrucCallStatusEvent.OriginatedEvent result)
        {
            m_CAMain.BeginInvoke(m_CAMain.m_DelCallSatusOriginatedEvent, new object[] { result });
        }

        /// <summary>
        /// Retrieved event, ordered with the RetrieveCall result.
        /// </summary>
        public void CallStatusRetrieved_Event(CDataStrucCallStatusEvent.RetrievedEvent result)
        {
            m_CAMain.BeginInvoke(m_CAMain.m_DelCallSatusRetrievedEvent, new object[] { result });
        }

        /// <summary>
        /// Service-initiated event relay.
        /// </summary>
        public void CallStatusServiceInitiated_Event(CDataStrucCallStatusEvent.ServiceInitiatedEvent result)
        {
            m_CAMain.BeginInvoke(m_CAMain.m_DelCallSatusServiceInitiatedEvent, new object[] { result });
        }

        /// <summary>
        /// Transferred event, queued after any transfer results already posted.
        /// </summary>
        public void CallStatusTransferred_Event(CDataStrucCallStatusEvent.TransferredEvent result)
        {
            m_CAMain.BeginInvoke(m_CAMain.m_DelCallSatusTransferredEvent, new object[] { result });
        }

        /// <summary>
        /// Unconferenced event relay.
        /// </summary>
        public void CallStatusUnconferenced_Event(CDataStrucCallStatusEvent.UnconferencedEvent result)
        {
            m_CAMain.BeginInvoke(m_CAMain.m_DelCallSatusUnconferencedEvent, new object[] { result });
        }
        #endregion

        #region GetUMGroupList

        /// <summary>
        /// GetUMGroupList
        /// </summary>
        /// <param name="result"></param>
        public void GetUMGroupList_CallBack(CDataStructGetListMember.GetUMGroupList result)
        {
            // UM group list relay; not routed.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetUMGroupList, new object[] { result });
        }
        #endregion

        #region CDataStructGetListMember.GetUMGroupMember_CallBack

        /// <summary>
        /// GetUMGroupMember
        /// </summary>
        /// <param name="result"></param>
        public void GetUMGroupMember_CallBack(CDataStructGetListMember.GetUMGroupMember result)
        {
            // UM group member relay.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetUMGroupMember, new object[] { result });
        }
        #endregion
        #region GetExchangeScheduleKeywordList

        /// <summary>
        /// GetExchangeScheduleKeywordList
        /// </summary>
        /// <param name="result"></param>
        public void GetExchangeScheduleKeywordList_CallBack(CDataStrucServerInfor.GetExchangeScheduleKeywordList result)
        {
            // The handler parameter is GetExchangeScheduleKeywordList even though the engine
            // delegate type is GetExchangeScheduleKeywordResult_Return.
            m_CAMain.BeginInvoke(m_CAMain.m_DelGetExchangeScheduleKeywordList, new object[] { result });
        }

        #endregion

        #region SetExchangeScheduleKeywordList

        /// <summary>
        /// SetExchangeScheduleKeywordList
        /// </summary>
        /// <param name="result"></param>
        public void SetExchangeScheduleKeywordList_CallBack(CDataStrucServerInfor.SetExchangeScheduleKeywordResult result)
        {
            // Set acknowledgement relay.
            m_CAMain.BeginInvoke(m_CAMain.m_DelSetExchangeScheduleKeywordList, new object[] { result });
        }

        #endregion
        #region CALogoutEvent

        /// <summary>
        /// CALogoutEvent
        /// </summary>
        /// <param name="result"></param>
        public void CALogoutEvent_Event(CDataStrucPBXControl.CALogoutEvent result)
        {
            // The only relay guarded this way. If m_CAMain is null or has no handle, whether not
            // yet created or already destroyed, the event is dropped without logging; BeginInvoke
            // on a control without a handle would otherwise throw InvalidOperationException.
            if ((null != m_CAMain) && (m_CAMain.IsHandleCreated))
            {
                m_CAMain.BeginInvoke(m_CAMain.m_DelCALogoutEvent, new object[] { result });
            }
        }

        #endregion

        #region SystemDataChangedEvent_CallBack

        /// <summary>
        /// SystemDataChangedEvent
        /// </summary>
        /// <param name="result"></param>
        public void SystemDataChangedEvent_Event(CDataStrucPBXEvent.SystemDataChangedEvent result)
        {
            // Thread-pool delivery; the handler must not assume it runs on CMain's thread.
            m_CAMain.m_DelSystemDataChangedEvent.BeginInvoke(result, null, null);
        }

        #endregion

        #region DeviceLineStatusEvent_CallBack

        /// <summary>
        /// DeviceLineStatusEvent
        /// </summary>
        /// <param name="result"></param>
        public void DeviceLineStatusEvent_Event(CDataStrucPBXEvent.DeviceLineStatusEvent result)
        {
            // Line status events run on the thread pool and can overlap one another.
            m_CAMain.m_DelDeviceLineStatusEvent.BeginInvoke(result, null, null);
        }

        #endregion

        #region MessageWaitingEvent

        /// <summary>
        /// MessageWaitingEvent
        /// </summary>
        /// <param name="result"></param>
        public void MessageWaitingEvent_Event(CDataStrucPBXEvent.MessageWaitingEvent result)
        {
            // Posted through CMain's queue, in arrival order with the other queued results.
            m_CAMain.BeginInvoke(m_CAMain.m_DelMessageWaitingEvent, new object[] { result });
        }

        #endregion

        #region LocalAlarmEvent

        /// <summary>
        /// LocalAlarmEvent
        /// </summary>
        /// <param name="result"></param>
        public void LocalAlarmEvent_Event(CDataStrucPBXEvent.LocalAlarmEvent result)
        {
            // Local alarm event through CMain's queue.
            m_CAMain.BeginInvoke(m_CAMain.m_DelLocalAlarmEvent, new object[] { result });
        }

        #endregion

        #region RingStatusEvent

        /// <summary>
        /// RingStatusEvent
        /// </summary>
        /// <param name="result"></param>
        public void RingStatusEvent_Event(CDataStrucPBXEvent.RingStatusEvent result)
        {
            // Ring status event through CMain's queue.
            m_CAMain.BeginInvoke(m_CAMain.m_DelRingStatusEvent, new object[] { result });
        }

        #endregion

        #region AgentLoginStatusEvent

        /// <summary>
        /// AgentLoginStatusEvent
        /// </summary>
        /// <param name="result"></param>
        public void AgentLoginStatusEvent_Event(CDataStrucPBXEvent.AgentLoginStatusEvent result)
        {
            // Thread-pool delivery; see the ordering note on GetAgentLoginStatus_CallBack.
            m_CAMain.m_DelAgentLoginStatusEvent.BeginInvoke(result, null, null);
        }

        #endregion

        #region ICDGroupMonitorEvent

        /// <summary>
        /// ICDGroupMonitorEvent
        /// </summary>
        /// <param name="result"></param>
        public void ICDGroupMonitorEvent_Event(CDataStrucPBXEvent.ICDGroupMonitorEvent result)
        {
            // Thread-pool delivery of ICD group monitor data.
            m_CAMain.m_DelICDGroupMonitorEvent.BeginInvoke(result, null, null);
        }

        #endregion

        #region ICDGroupReportEvent

        /// <summary>
        /// ICDGroupReportEvent
        /// </summary>
        /// <param name="result"></param>
        public void ICDGroupReportEvent_Event(CDataStrucPBXEvent.ICDGroupReportEvent result)
        {
            // Thread-pool delivery of ICD group report data.
            m_CAMain.m_DelICDGroupReportEvent.BeginInvoke(result, null, null);
        }

        #endregion

        #region AllAgentLoginStatusEvent

        /// <summary>
        /// AllAgentLoginStatusEvent
        /// </summary>
        /// <param name="result"></param>
        public void AllAgentLoginStatusEvent_Event(CDataStrucPBXEvent.AllAgentLoginStatusEvent result)
        {
            // Thread-pool delivery of the status of all agents.
            m_CAMain.m_DelAllAgentLoginStatusEvent.BeginInvoke(result, null, null);
        }

        #endregion

        #region LANDisconnectedEvent_CallBack

        /// <summary>
        /// LANDisconnectedEvent
        /// </summary>
        /// <param name="result"></param>
        public void LANDisconnectedEvent_Event(CDataStrucPBXEvent.LANDisconnectedEvent result)
        {
            // Posted through CMain's queue, unlike the agent and ICD events before it.
            m_CAMain.BeginInvoke(m_CAMain.m_DelLANDisconnectedEvent, new object[] { result });
        }

        #endregion

        #region CALoginStateEvent

        /// <summary>
        /// CALoginStateEvent
        /// </summary>
        /// <param name="result"></param>
        public void CALoginStateEvent_Event(CDataStrucPBXEvent.CALoginStateEvent result)
        {
            // Login-state changes use the thread pool, while the GetCALoginState query result goes
            // through CMain's queue or an acquisition component. The two can therefore reach
            // CMain's handlers in either order.
            m_CAMain.m_DelCALoginStateEvent.BeginInvoke(result, null, null);
        }

        #endregion

        #region AbsentMessageEvent

        /// <summary>
        /// AbsentMessageEvent
        /// </summary>
        /// <param name="result"></param>
        public void AbsentMessageEvent_Event(CDataStrucPBXEvent.AbsentMessageEvent result)
        {
            // Thread-pool delivery, unlike SetAbsentMessage results, which go through CMain's
            // queue.
            m_CAMain.m_DelAbsentMessageEvent.BeginInvoke(result, null, null);
        }

        #endregion
    }
}
