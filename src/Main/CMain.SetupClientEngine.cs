/*
 * Part of the main form that connects ClientEngine results and events to the form's handler
 * methods, and handles a few of those results itself. SetupClientEngine stores one delegate per
 * request response or event in the m_Del* fields, each bound to a Response_*, *_Event or Event_*
 * method. The handlers below filter each result and pass it on. Answer and dial results go to the
 * CRM bridge (m_CATspCRM) when one is set. Login, clear-connection and login-state results go to
 * the call control singleton, the CA panel, chat or the conference join flow. Shared state
 * includes the CDataBuffer static flags, boAcquisitionPBXInfo and htActiveCalls. During PBX
 * information acquisition, any failing step in these handlers ends the sequence through
 * CAProgressingBar_acquiredFail.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using ClientEngine.Controller;
using ClientEngine.DataStructure;
using LoggerIF;

using CA;
using CA.CallControl;
using CA.ClientEngineHandle;
using CA.CRM;
using CA.Login;

using Components.CForm;

namespace CA.Main
{
    public partial class CMain : CABaseForm
    {
        /// <summary>
        /// Assigns every m_Del* handler field used for ClientEngine callbacks, binding each to a
        /// method on this form. Apart from building the local CCallBackResultHandle, it only
        /// constructs delegates. Running it again replaces each field with a new delegate that
        /// targets the same method. Code that invokes one of these fields depends on this method
        /// having run first, because a field that was never assigned holds null.
        /// </summary>
        private void SetupClientEngine()
        {
            // Instant ClientEngine
            CCallBackResultHandle cCallBackResult = new CCallBackResultHandle(this);

            // Call control and CA session request responses. Each Response_* method takes the
            // result structure of its matching request, for example AnswerCall or CALogin.
            m_DelAnswerCall = new Delegate_AnswerCall(Response_AnswerCall); // delegate for answer call method
            m_DelCALogin = new Delegate_CALogin(Response_CALogin); // delegate for ca login method
            m_DelClearConnection = new Delegate_ClearConnection(Response_ClearConnection); // delegate for clear connection method
            m_DelDialDigit = new Delegate_DialDigit(Response_DialDigit); // delegate for dial digit method
            m_DelGetCALoginState = new Delegate_GetCALoginState(Response_GetCALoginState); // delegate for get CA Login state method
            m_DelGetSystemID = new Delegate_GetSystemID(Response_GetSystemID); // delegate for get system ID method
            // The system information and time service results each get their own handler, so a
            // lookup result never arrives at a handler meant for another request.
            m_DelGetSystemInformation = new Delegate_GetSystemInformation(Response_GetSystemInformation); // delegate for get system information name list method
            m_DelGetTimeService = new Delegate_GetTimeService(Response_GetTimeService); // delegate for get time service alarm list method
            m_DelMakeCall = new Delegate_MakeCall(Response_MakeCall); // delegate for make call method
            m_DelStartCAMonitor = new Delegate_StartCAMonitor(Response_StartCAMonitor); // delegate for start ca monitor method
            // StartMonitor, StopMonitor and StartCAMonitor are three separate delegates, so each
            // monitor request's result is handled by its own method.
            m_DelStartMonitor = new Delegate_StartMonitor(Response_StartMonitor); // delegate for start monitor method
            m_DelStopMonitor = new Delegate_StopMonitor(Response_StopMonitor); // delegate for stop monitor method

            // Inbound
            m_DelCALogout = new Delegate_CALogout(Response_CALogout); // delegate for ca logout method
            // Feature responses. Each Get*GroupList and Get*GroupMember pair has two separate
            // delegates, so a list result and a member result for the same kind of group arrive at
            // different handlers.
            m_DelCallWaiting = new Delegate_CallWaiting(Response_CallWaiting); // delegate for call waiting feature method
            m_DelDNDOverride = new Delegate_DNDOverride(Response_DNDOverride); // delegate for DND override feature method
            m_DelCallBack = new Delegate_CallBack(Response_CallBack); // delegate for call back feature method
            m_DelGetFeatureList = new Delegate_GetFeatureList(Response_GetFeatureList);
            m_DelGetTrunkGroupList = new Delegate_GetTrunkGroupList(Response_GetTrunkGroupList); // delegate for get trunk group list feature method
            m_DelGetTrunkGroupMember = new Delegate_GetTrunkGroupMember(Response_GetTrunkGroupMember); // delegate for get trunk group member feature method
            m_DelGetExtensionGroupList = new Delegate_GetExtensionGroupList(Response_GetExtensionGroupList); // delegate for get extension group list feature method
            m_DelGetExtensionGroupMember = new Delegate_GetExtensionGroupMember(Response_GetExtensionGroupMember); // delegate for get extension group member feature method
            m_DelGetIncomingGroupList = new Delegate_GetIncomingGroupList(Response_GetIncomingGroupList); // delegate for get incoming group list feature method
            m_DelGetIncomingGroupMember = new Delegate_GetIncomingGroupMember(Response_GetIncomingGroupMember); // delegate for get incoming group member feature method
            m_DelGetVMGroupList = new Delegate_GetVMGroupList(Response_GetVMGroupList); // delegate for get voice mail group list feature method
            m_DelGetVMGroupMember = new Delegate_GetVMGroupMember(Response_GetVMGroupMember); // delegate for get voice mail group member feature method
            m_DelGetDoorphoneList = new Delegate_GetDoorphoneList(Response_GetDoorphoneList); // delegate for get doorphone list feature method
            m_DelGetExternalSensorList = new Delegate_GetExternalSensorList(Response_GetExternalSensorList);
            m_DelGetSVMList = new Delegate_GetSVMList(Response_GetSVMList);
            // Absent message and forward/DND queries exist in single and "All" forms. Each form
            // has its own delegate and handler.
            m_DelGetAbsentMessage = new Delegate_GetAbsentMessage(Response_GetAbsentMessage);
            m_DelGetAllAbsentMessage = new Delegate_GetAllAbsentMessage(Response_GetAllAbsentMessage);
            m_DelGetFwdDnd = new Delegate_GetFwdDnd(Response_GetFwdDnd);
            m_DelGetAllFwdDnd = new Delegate_GetAllFwdDnd(Response_GetAllFwdDnd);
            m_DelGetSystemSpeedDial = new Delegate_GetSystemSpeedDial(Response_GetSystemSpeedDial);
            // Setting and reading the CA IP address use separate delegates. The read handler is
            // assigned further down, next to the other call-handling responses.
            m_DelSetCAIPAddress = new Delegate_SetCAIPAddress(Response_SetCAIPAddress);
            m_DelGetBroadcastGroupList = new Delegate_GetBroadcastGroupList(Response_GetBroadcastGroupList);
            m_DelGetBroadcastGroupMember = new Delegate_GetBroadcastGroupMember(Response_GetBroadcastGroupMember);
            m_DelGetMessageWaiting = new Delegate_GetMessageWaiting(Response_GetMessageWaiting);
            // ICD group login/logout state, supervisor report, extension device data and park
            // device results are each routed to their own handler.
            m_DelGetICDGroupLoginLogoutState = new Delegate_GetICDGroupLoginLogoutState(Response_GetICDGroupLoginLogoutState);
            m_DelGetSupervisorReport = new Delegate_GetSupervisorReport(Response_GetSupervisorReport);
            m_DelGetExtDevData = new Delegate_GetExtDevData(Response_GetExtDevData);
            m_DelGetParkDevice = new Delegate_GetParkDevice(Response_GetParkDevice);
            m_DelLeaveMessageWaiting = new Delegate_LeaveMessageWaiting(Response_LeaveMessageWaiting);
            // Set* and change requests (password, absent message, forward/DND, system speed dial)
            // return through handlers separate from the matching Get* requests above.
            m_DelChangeLoginPassword = new Delegate_ChangeLoginPassword(Response_ChangeLoginPassword);
            m_DelSetAbsentMessage = new Delegate_SetAbsentMessage(Response_SetAbsentMessage);
            m_DelSetFwdDnd = new Delegate_SetFwdDnd(Response_SetFwdDnd);
            m_DelSetSystemSpeedDial = new Delegate_SetSystemSpeedDial(Response_SetSystemSpeedDial);
            // Call manipulation responses: pickup, call info, transfer, hold, conference and park.
            m_DelCallPickup = new Delegate_CallPickup(Response_CallPickup); // delegate for call pickup method
            m_DelGetCallInfo = new Delegate_GetCallInfo(Response_GetCallInfo); // delegate for call get infor method
            // PrepareTransfer and TransferCall are separate delegates. The preparation result and
            // the completion result of a transfer therefore reach different handlers.
            // PrepareConference and ConferenceCall below are split in the same way.
            m_DelPrepareTransfer = new Delegate_PrepareTransfer(Response_PrepareTransfer); // delegate for prepare transfer method
            m_DelTransferCall = new Delegate_TransferCall(Response_TransferCall); // delegate for transfer method
            m_DelHoldCall = new Delegate_HoldCall(Response_HoldCall); // delegate for hold method
            m_DelPrepareConference = new Delegate_PrepareConference(Response_PrepareConference); // delegate for pre conference method
            m_DelConferenceCall = new Delegate_ConferenceCall(Response_ConferenceCall); // delegate for conference method
            m_DelParkCall = new Delegate_ParkCall(Response_ParkCall); // delegate for park method
            // Transfer to voice mail, two-way recording, DTMF, flash and split each report through
            // their own response handler.
            m_DelTransferToVM = new Delegate_TransferToVM(Response_TransferToVM); // delegate for transfer to voice mail method
            m_DelTwoWayRec = new Delegate_TwoWayRec(Response_TwoWayRec); // delegate for two way recording method
            m_DelSendDTMF = new Delegate_SendDTMF(Response_SendDTMF); // delegate for send dtmf method
            m_DelSendFlash = new Delegate_SendFlash(Response_SendFlash); // delegate for send flash method
            m_DelSplitCall = new Delegate_SplitCall(Response_SplitCall); // delegate for split call for consultation method
            // RetrieveCall and ParkRetrieve are different delegates, so retrieving a held call and
            // retrieving a parked call are handled separately.
            m_DelRetrieveCall = new Delegate_RetrieveCall(Response_RetrieveCall); // delegate for retrieve call method
            m_DelParkRetrieve = new Delegate_ParkRetrieve(Response_ParkRetrieve);
            m_DelDoorOpen = new Delegate_DoorOpen(Response_DoorOpen); // delegate for open door method
            m_DelTollChange = new Delegate_TollChange(Response_TollChange); // delegate for change toll method
            // Door open, toll change and time service updates are feature responses that are not
            // tied to a specific call.
            m_DelSetTimeService = new Delegate_SetTimeService(Response_SetTimeService); // delegate for set time service method
            m_DelGetCAIPAddress = new Delegate_GetCAIPAddress(Response_GetCAIPAddress);
            m_DelDeleteMessageWaiting = new Delegate_DeleteMessageWaiting(Response_DeleteMessageWaiting);
            m_DelRedirectCall = new Delegate_RedirectCall(Response_RedirectCall);
            // ListenIn, BusyOverride and TakeOver results each have their own handler.
            m_DelListenIn = new Delegate_ListenIn(Response_ListenIn);
            m_DelBusyOverride = new Delegate_BusyOverride(Response_BusyOverride);
            m_DelTakeOver = new Delegate_TakeOver(Response_TakeOver);
            // ICD group agent handlers: login status, group login and logout, and the list of
            // CA-enabled ICD groups.
            m_DelGetAgentLoginStatus = new Delegate_GetAgentLoginStatus(Response_GetAgentLoginStatus);
            m_DelICDGroupLogin = new Delegate_ICDGroupLogin(Response_ICDGroupLogin);
            m_DelICDGroupLogout = new Delegate_ICDGroupLogout(Response_ICDGroupLogout);
            m_DelGetCAEnabledICDGroupList = new Delegate_GetCAEnabledICDGroupList(Response_GetCAEnabledICDGroupList);
            // Starting and stopping an ICD group monitor, and resetting its report, are three
            // independent responses.
            m_DelStartMonitorICDGroup = new Delegate_StartMonitorICDGroup(Response_StartMonitorICDGroup);
            m_DelStopMonitorICDGroup = new Delegate_StopMonitorICDGroup(Response_StopMonitorICDGroup);
            m_DelResetReportICDGroup = new Delegate_ResetReportICDGroup(Response_ResetReportICDGroup);

            // Event Delegate            
            // CALL_STATUS_CONFERENCED_E
            m_DelCallSatusConferencedEvent = new Delegate_ConferencedEvent(CallStatusConferenced_Event);

            // CALL_STATUS_CONNECTION_CLEARED_E
            m_DelCallSatusConnectionClearedEvent = new Delegate_ConnectionClearedEvent(CallStatusConnectionCleared_Event);

            // CALL_STATUS_DELIVERED_E
            m_DelCallSatusDeliveredEvent = new Delegate_DeliveredEvent(CallStatusDelivered_Event);

            // CALL_STATUS_DIVERTED_E
            m_DelCallSatusDivertedEvent = new Delegate_DivertedEvent(CallStatusDiverted_Event);

            // CALL_STATUS_ESTABLISHED_E
            m_DelCallSatusEstablishedEvent = new Delegate_EstablishedEvent(CallStatusEstablished_Event);

            // CALL_STATUS_FAILED_E
            m_DelCallSatusFailedEvent = new Delegate_FailedEvent(CallStatusFailed_Event);

            // CALL_STATUS_HELD_E
            m_DelCallSatusHeldEvent = new Delegate_HeldEvent(CallStatusHeld_Event);

            // CALL_STATUS_ORIGINATED_E
            m_DelCallSatusOriginatedEvent = new Delegate_OriginatedEvent(CallStatusOriginated_Event);

            // CALL_STATUS_RETRIEVED_E
            m_DelCallSatusRetrievedEvent = new Delegate_RetrievedEvent(CallStatusRetrieved_Event);

            // CALL_STATUS_SERVICE_INITIATED_E
            m_DelCallSatusServiceInitiatedEvent = new Delegate_ServiceInitiatedEvent(CallStatusServiceInitiated_Event);

            // CALL_STATUS_TRANSFERRED_E 	
            m_DelCallSatusTransferredEvent = new Delegate_TransferredEvent(CallStatusTransferred_Event);

            // CALL_STATUS_UNCONFERENCED_E 
            m_DelCallSatusUnconferencedEvent = new Delegate_UnconferencedEvent(CallStatusUnconferenced_Event);

            // CA_LOGOUT_EVENT_M
            m_DelCALogoutEvent = new Delegate_CALougoutEvent(CALogoutEvent_Event);

            // SYSTEM_DATA_CHANGED_EVENT_M
            m_DelSystemDataChangedEvent = new Delegate_SystemDataChangedEvent(SystemDataChangedEvent_Event);

            // DEVICE_LINE_STATUS_EVENT_M
            m_DelDeviceLineStatusEvent = new Delegate_DeviceLineStatusEvent(DeviceLineStatusEvent_Event);

            // MESSAGE_WAITING_EVENT_M
            m_DelMessageWaitingEvent = new Delegate_MessageWaitingEvent(MessageWaitingEvent_Event);

            // LOCAL_ALARM_EVENT_M
            m_DelLocalAlarmEvent = new Delegate_LocalAlarmEvent(LocalAlarmEvent_Event);

            // RING_STATUS_EVENT_M
            m_DelRingStatusEvent = new Delegate_RingStatusEvent(RingStatusEvent_Event);

            // AGENT_LOGIN_STATUS_EVENT_M
            m_DelAgentLoginStatusEvent = new Delegate_AgentLoginStatusEvent(AgentLoginStatusEvent_Event);

            // ICD_GROUP_MONITOR_EVENT_M
            m_DelICDGroupMonitorEvent = new Delegate_ICDGroupMonitorEvent(ICDGroupMonitorEvent_Event);

            // ICD_GROUP_REPORT_EVENT_M
            m_DelICDGroupReportEvent = new Delegate_ICDGroupReportEvent(ICDGroupReportEvent_Event);

            // ALL_AGENT_LOGIN_STATUS_EVENT_M
            m_DelAllAgentLoginStatusEvent = new Delegate_AllAgentLoginStatusEvent(AllAgentLoginStatusEvent_Event);

            // LAN_DISCONNECTED_EVENT_M
            m_DelLANDisconnectedEvent = new Delegate_LANDisconnectedEvent(LANDisconnectedEvent_Event);
            
            // CA_LOGIN_STATE_EVENT_M
            m_DelCALoginStateEvent = new Delegate_CALoginStateEvent(CALoginStateEvent_Event);


            // Paging group and external pager results, followed by wrap-up setting.
            m_DelGetPagingGroup = new Delegate_GetPagingGroup(Response_GetPagingGroup);
            m_DelGetExternalPager = new Delegate_GetExternalPager(Response_GetExternalPager);
            // SetWrapUp and CancelWrapUp are separate delegates. The result of a cancel never
            // arrives at the set handler.
            m_DelSetWrapUp = new Delegate_SetWrapUp(Response_SetWrapUp);
            // CR 3964
            m_DelCancelWrapUp = new Delegate_CancelWrapUp(Response_CancelWrapUp);

            // CA Server Modify
            m_DelGetCAServerComContactList = new Delegate_GetCAServerComContactList(Response_GetCAServerComContactList);
            // CA server data is read and written in Get/Set pairs (common contacts, function
            // lists, schedules, user profile). Each direction has its own delegate.
            m_DelSetCAServerComContactList = new Delegate_SetCAServerComContactList(Response_SetCAServerComContactList);
            m_DelGetCAServerFunctionList = new Delegate_GetCAServerFunctionList(Response_GetCAServerFunctionList);
            m_DelSetCAServerFunctionList = new Delegate_SetCAServerFunctionList(Response_SetCAServerFunctionList);
            // Data revision, system alarm, voice mail info and dial modification are read-only CA
            // server queries.
            m_DelGetCAServerDataRevision = new Delegate_GetCAServerDataRevision(Response_GetCAServerDataRevision);
            m_DelGetCAServerSystemAlarm = new Delegate_GetCAServerSystemAlarm(Response_GetCAServerSystemAlarm);
            m_DelGetCAServerVMInfo = new Delegate_GetCAServerVMInfo( Response_GetCAServerVMInfo );
            m_DelGetCAServerDialModification = new Delegate_GetCAServerDialModification(Response_GetCAServerDialModification);
            m_DelSetCAServerWebLogonSecurity = new Delegate_SetCAServerWebLogonSecurity(Response_SetCAServerWebLogonSecurity);
            // Login verification against the CA server has its own response, separate from the PBX
            // CA login handled by Response_CALogin.
            m_DelCAServerVerifyLogin = new Delegate_CAServerVerifyLogin(Response_CAServerVerifyLogin);
            m_DelSetCAServerUserProfile = new Delegate_SetCAServerUserProfile(Response_SetCAServerUserProfile);
            m_DelGetCAServerUserProfile = new Delegate_GetCAServerUserProfile(Response_GetCAServerUserProfile);
            m_DelGetCAServerNetworkDepartment = new Delegate_GetCAServerNetworkDepartment(Response_GetCAServerNetworkDepartment);
            m_DelGetCAServerScheduleList = new Delegate_GetCAServerScheduleList(Response_GetCAServerScheduleList);
            m_DelSetCAServerScheduleList = new Delegate_SetCAServerScheduleList(Response_SetCAServerScheduleList);
            // System data info for wake-up, call lock log and remote lock. Wake-up and remote lock
            // also have Set responses, and password clear is a separate Set.
            m_DelGetSystemDataInfoWakeUp = new Delegate_GetSystemDataInfoWakeUp(Response_GetSystemDataInfoWakeUp);
            m_DelGetSystemDataInfoCallLockLog = new Delegate_GetSystemDataInfoCallLockLog(Response_GetSystemDataInfoCallLockLog);
            m_DelGetSystemDataInfoRemoteLock = new Delegate_GetSystemDataInfoRemoteLock(Response_GetSystemDataInfoRemoteLock);
            m_DelSetSystemDataInfoWakeUp = new Delegate_SetSystemDataInfoWakeUp(Response_SetSystemDataInfoWakeUp);
            m_DelSetSystemDataInfoRemoteLock = new Delegate_SetSystemDataInfoRemoteLock(Response_SetSystemDataInfoRemoteLock);
            m_DelSetSystemDataPasswordClear = new Delegate_SetSystemDataPasswordClear(Response_SetSystemDataPasswordClear);
            // Missed call and other-CA-server queries are CA server responses like the ones above.
            m_DelGetCAServerMissedCall = new Delegate_GetCAServerMissedCall(Response_GetCAServerMissedCall);
            m_DelGetCAServerOtherCAServersInfo = new Delegate_GetCAServerOtherCAServersInfo(Response_GetCAServerOtherCAServersInfo);
            // CA server events are bound to Event_* methods, unlike the earlier events, whose
            // handler names end in _Event. New code has to follow whichever name the bound method
            // actually has.
            m_DelCAServerContactAvailabilityEvent = new Delegate_CAServerContactAvailabilityEvent(Event_CAServerContactAvailabilityEvent);
            m_DelCAServerDataChangedEvent = new Delegate_CAServerDataChangedEvent(Event_CAServerDataChangedEvent);            
            m_DelCallBackNotificationEvent = new Delegate_CallBackNotificationEvent(Event_CallBackNotificationEvent);
            
            // Setting and reading CA server function names use two separate delegates.
            m_DelSetCAServerFunctionName = new Delegate_SetCAServerFunctionName( Response_SetCAServerFunctionName );
            m_DelGetCAServerFunctionName = new Delegate_GetCAServerFunctionName( Response_GetCAServerFunctionName );

            // get Link CallControl CA
            m_DelCallBackInvoke = new Delegate_CallBackInvoke(Response_CallBackInvoke);

            // Button press CA Server
            m_DelButtonPress = new Delegate_ButtonPress(Response_ButtonPress);

            // Device call status, button press and schedule list events.
            m_DelDeviceCallStatusEvent = new Delegate_DeviceCallStatusEvent(Event_DeviceCallStatusEvent);
            m_DelButtonPressEvent = new Delegate_ButtonPressEvent(Event_ButtonPressEvent);
            m_DelGetScheduleListEvent = new Delegate_GetScheduleListEvent(Event_GetScheduleListEvent);

            // Service status events: API error, back in service and out of service, plus
            // per-device service status.
            m_DelAPIErrorEvent = new Delegate_APIErrorEvent(Event_APIErrorEvent);
            m_DelBackInServiceEvent = new Delegate_BackInServiceEvent(Event_BackInServiceEvent);
            m_DelOutOfServiceEvent = new Delegate_OutOfServiceEvent(Event_OutOfServiceEvent);
            m_DelDeviceServiceStatusEvent = new Delegate_DeviceServiceStatusEvent(Event_DeviceServiceStatusEvent);
            // Speed dial change and CA server restart events are bound here, separately from the
            // speed dial Get/Set responses.
            m_DelSpeedDialChangeEvent = new Delegate_SpeedDialChangeEvent( Event_SpeedDialChangeEvent );
            m_DelCAServerRestartEvent = new Delegate_CAServerRestartEvent( Event_CAServerRestartEvent );
            
            // PBX connection state changes arrive as two events, connected and disconnected, each
            // with its own handler.
            m_DelPBXConnectedEvent = new Delegate_PBXConnectedEvent(Event_PBXConnectedEvent);
            m_DelPBXDisconnectedEvent = new Delegate_PBXDisconnectedEvent(Event_PBXDisconnectedEvent);
            m_DelCallBackMessageEvent = new Delegate_CallBackMessageEvent(Event_CallBackMessageEvent);

            // Call information events are handled separately from the GetCallInfo response above.
            m_DelCallInformationEvent = new Delegate_CallInformationEvent( Event_CallInformationEvent );

            // The LDAP read uses a delegate type whose name ends in "ListResult" but is bound to
            // Response_GetCAServerLdapInfo. The write uses Delegate_SetCAServerLdapInfoList.
            m_DelGetCAServerLdapInfo = new Delegate_GetCAServerLdapInfoListResult( Response_GetCAServerLdapInfo );
            m_DelSetCAServerLdapInfoList = new Delegate_SetCAServerLdapInfoList( Response_SetCAServerLdapInfoList );

            // Tenant-wide "GetAll" queries for speed dial, wake-up, call lock log and remote lock
            // each report through their own handler.
            m_DelGetAllTenantSystemSpeedDial = new Delegate_GetAllTenantSystemSpeedDial(Response_GetAllTenantSystemSpeedDial);
            m_DelGetAllWakeUpList = new Delegate_GetAllWakeUpList(Response_GetAllWakeUpList);
            m_DelGetAllCallLockLog = new Delegate_GetAllCallLockLog(Response_GetAllCallLockLog);
            m_DelGetAllRemoteLock = new Delegate_GetAllRemoteLock(Response_GetAllRemoteLock);
            // The tenant speed dial revision query is separate from the speed dial data query
            // above.
            m_DelGetAllTenantSpeedDialRevision = new Delegate_GetAllTenantSpeedDialRevision( Response_GetAllTenantSpeedDialRevision );

            // Absent message changes also arrive as an event, in addition to the Get/Set absent
            // message responses.
            m_DelAbsentMessageEvent = new Delegate_AbsentMessageEvent( Event_AbsentMessageEvent );

            // COS system data and the CA server COS manager setting are two separate responses.
            m_DelGetSystemDataInfoCOS = new Delegate_GetSystemDataInfoCOS(Response_GetSystemDataInfoCOS);
            m_DelGetCAServerCOSManagerSetting = new Delegate_GetCAServerCOSManagerSetting(Response_GetCAServerCOSManagerSetting);

            // NCOS
            m_DelServiceCompletionFailureEvent = new Delegate_ServiceCompletionFailure(Event_ServiceCompletionFailureEvent);

            // Conference Group
            m_DelStartConfGroupMonitor = new PBXEventHandler( Response_StartConfGroupMonitor );
            // StartConfGroupMonitor, StopConfGroupMonitor, SetConfGroupFunctionList and
            // SetConfGroupFlowStatus all use the shared PBXEventHandler type, so their handlers
            // share one signature. The other conference group delegates use dedicated types.
            m_DelStopConfGroupMonitor = new PBXEventHandler( Response_StopConfGroupMonitor );
            m_DelGetConfGroupCallMode = new Delegate_GetConfGroupCallMode( Response_GetConfGroupCallMode );
            // Conference group status and flow status are events. The list, member and attendee
            // lookups are responses.
            m_DelConfGroupStatusEvent = new Delegate_ConfGroupStatusEvent( ConfGroupStatusEvent_Event );
            m_DelGetConfGroupList = new Delegate_GetConfGroupList( Response_GetConfGroupList );
            m_DelGetConfGroupMemberList = new Delegate_GetConfGroupMemberList( Response_GetConfGroupMemberList );
            m_DelSetConfGroupFunctionList = new PBXEventHandler( Response_SetConfGroupFunctionList );
            m_DelSetConfGroupFlowStatus = new PBXEventHandler( Response_SetConfGroupFlowStatus );
            m_DelConfGroupFlowStatusEvent = new Delegate_ConfGroupFlowStatusEvent( ConfGroupFlowStatusEvent_Event );
            m_DelGetConfGroupAttendeeList = new Delegate_GetConfGroupAttendeeList( Response_GetConfGroupAttendeeList );

            // System Data Info
            m_DelGetCOSSettingList = new Delegate_GetCOSSettingList( Response_GetSystemDataInfoCOSSetting );
            // The COS setting list and centralized VM delegates are bound to
            // Response_GetSystemDataInfo* methods, even though the delegate names lack that
            // prefix.
            m_DelGetCentralizedVMList = new Delegate_GetCentralizedVMList( Response_GetSystemDataInfoCentralizedVM );

            // get pbx number delegate
            m_DelGetPbxNumber = new Delegate_GetPbxNumber(Response_GetSystemDataInfoPbxNumber);
            // get generic network server ID delegate
            m_DelGetGenericNetworkServerID = new Delegate_GetGenericNetworkServerID(Response_GetGenericNetworkServerID);
            // get generic server version delegate
            m_DelGenericServerVersion = new Delegate_GetGenericServerVersion(Response_GetGenericServerVersion);
            // CA server license info has its own response handler, next to the generic server ID
            // and version handlers.
            m_DelGetCAServerLicenseInfo = new Delegate_GetCAServerLicenseInfo(Response_GetCAServerLicenseInfo);
            
            // SXDP
            m_DelGetSystemDataInfoSxdpMaster = new Delegate_GetSystemDataInfoSxdpMaster(Response_GetSystemDataInfoSxdpMaster);
            // The SXDP master data and the per-extension SXDP master list are separate responses.
            m_DelGetAllSxdpMasterExtension = new Delegate_GetAllSxdpMasterExtension(Response_GetAllSxdpMasterExtension);

            // UM group list and member results follow the same list/member split as the other
            // groups.
            m_DelGetUMGroupList = new Delegate_GetUMGroupList(Response_GetUMGroupList);
            m_DelGetUMGroupMember = new Delegate_GetUMGroupMember(Response_GetUMGroupMember);

            // Device location and network interface device list queries. Location changes are also
            // pushed through the event below.
            m_DelGetDeviceLocation = new Delegate_GetDeviceLocation(Response_GetDeviceLocation);
            m_DelGetNetworkInterfaceDeviceList = new Delegate_GetNetworkInterfaceDeviceList(Response_GetNetworkInterfaceDeviceList); 

            m_DelLocationStatusEvent = new Delegate_LocationStatusEvent(Event_LocationStatusEvent);
            
            // The exchange schedule keyword delegate types are named in the singular, while the
            // fields and handlers end in "List".
            m_DelGetExchangeScheduleKeywordList = new Delegate_GetExchangeScheduleKeyword(Response_GetExchangeScheduleKeywordList);
            m_DelSetExchangeScheduleKeywordList = new Delegate_SetExchangeScheduleKeyword(Response_SetExchangeScheduleKeywordList);
        }
        #region ********** Delagate Methods(Wait response from ClientEngine.dll **************

        // Note: "Response_*" for mothod delegate_* : Wait response from ClientEngine.dll 

        public void Response_AnswerCall(CDataStructCallControl.AnswerCall result)
        {
            // Support Contact Center CTI SDK
            if (m_CATspCRM != null)
            {
                // The CRM bridge gets the call ID only when reqResult is ResultNone. Any other
                // result sends an empty string. Whether or not a bridge exists, the result is then
                // always passed to the call control singleton.
                m_CATspCRM.MakeCallResult(result.reqResult == CDataStrucMain.RequestCommonResult.ResultNone ? result.CallID : string.Empty);
            }
            // End Support Contact Center CTI SDK         
            CClsCallControl.GetCallControlInstance().AnswerCallResult(result);
        }
        #region ********** Response_CA_LOGIN_M ***********
        /// <summary>
        /// Responds to login. Then starts monitoring.
        /// </summary>
        public void Response_CALogin(CDataStrucPBXControl.CALogin result)
        {
            // While bIsLANReconnectionStarted or CDataBuffer.NetworkReconnection is true, a result
            // with ascId above 1 is dropped before logging or validation. For example, ascId 2
            // during reconnection returns here, while ascId 1 continues. Outside reconnection,
            // every ascId continues.
            if (((bIsLANReconnectionStarted == true) || (CDataBuffer.NetworkReconnection == true)) && (result.ascId > 1))
            {
                return;//no login self CA toi uu neu do ca sap treo khi doi sang CA khac

            }
            // The login result enum is written through writeError whether the login succeeded or
            // not, so every result that passes the filter above appears in the error log.
            LoggerIF.CErrorLog.writeError("[Response_CALogin] - " + result.enumLoginResult.ToString());
            // The menu panel is hidden only when LoginValidation returns true. On false, the panel
            // is left as it is.
            if (CALogin.LoginValidation(result))
            {
                this.panelMenu.Hide();
            }
        }
        #endregion

        #region ********** Response_CLEAR_CONNECTION_M ***
        /// <summary>
        /// Responds to clear connection button.
        /// </summary>
        public void Response_ClearConnection(CDataStructCallControl.ClearConnection result)
        {
            // The conference data gets the request ID first. When RemoveClearConnectionReqID
            // returns true, the result belongs to a conference operation and the call control
            // never sees it.
            if (CDataBuffer.m_ConferenceData.ConferenceCallData.RemoveClearConnectionReqID(result.RequestID) == true)
            {
                return;
            }
            // A result is forwarded only when its request ID differs from both iReqID and the
            // integer value of CCallControl.pClearListenIn.First. For example, with iReqID 7, a
            // result with ID 7 is dropped and one with ID 8 goes to ClearConnectionResult.
            if (result.RequestID != iReqID && result.RequestID != (int)CCallControl.pClearListenIn.First)
            {
                // iReqID is held the same value as RequestID (result) received from Client.Engine.                            
                // This is actual requestID of generating error.
                CClsCallControl.GetCallControlInstance().ClearConnectionResult(result);
            }
            
        }
        #endregion

        #region ********** Response_DIAL_DIGITS_M ********
        /// <summary>
        /// Respond to DialDigit Event.
        /// </summary>
        public void Response_DialDigit(CDataStructCallControl.DialDigits result)
        {
            // This value is never changed and the result parameter is not read. The CRM bridge
            // therefore receives an empty string whatever the dial-digit outcome was.
            string strCallIDConverted = string.Empty;

            // Support Contact Center CTI SDK
            if (m_CATspCRM != null)
            {
                // When no CRM bridge is set, the method does nothing.
                m_CATspCRM.MakeCallResult(strCallIDConverted);
            }
            // End Support Contact Center CTI SDK          
        }
        #endregion

        #region ********** Response_GET_CA_LOGIN_STATE_M *
        // CLIENT
        public void Response_GetCALoginState(CDataStrucPBXControl.GetCALoginState result)
        {
            // When the login state was requested by the conference join flow, a ResultNone result
            // is ignored. Any other result goes to JoinConferenceRoom_LoginStateResult. In both
            // cases the method returns here, skipping the panel, chat, absent-update and
            // acquisition handling below.
            if (m_IsRequestCALoginStateFromConf == true)
            {
                if (result.reqResult == CDataStrucMain.RequestCommonResult.ResultNone)
                {
                    return;
                }
                JoinConferenceRoom_LoginStateResult(result);
                return;                
            }
            List<CDataStrucPBXControl.CALoginState> listCALogin = result.listCALoginState;
            // boUpdateAbsent picks between the normal path and the absent-update path. Only one of
            // the two branches runs for a given result.
            if (CDataBuffer.boUpdateAbsent == false)
            {
                if (result.reqResult == CDataStrucMain.RequestCommonResult.ResultOK)
                {
                    // oriAPICall identifies the request behind this result. APIGetCALoginState
                    // updates the CA panel and the dialer call's chat button, and APICheckLoginExt
                    // feeds the chat login check.
                    if (result.oriAPICall == CDataStrucMain.APIFunctonList.APIGetCALoginState)
                    {
                        this.myCA.LoginState(result.listCALoginState, result.ascId);

                        // CR 3206
                        string strDialerCallID = CClsCallControl.FindSpecificCallType("Busy");
                        if (!string.IsNullOrEmpty(strDialerCallID))
                        {
                            DataRow drCallInfo = CClsCallControl.dtblActiveCall.Rows.Find(strDialerCallID);
                            if (drCallInfo != null)
                            {
                                string strExtension = drCallInfo["dcCallExtension"].ToString();
                                // Only the first entry of listCALoginState is compared. For
                                // example, if the call's dcCallExtension is "201" and the first
                                // entry's kmeExtNumber is 201, the chat button is updated. If the
                                // first entry is 202, nothing changes.
                                if (strExtension.Equals(result.listCALoginState[0].kmeExtNumber.ToString()) == true)
                                {
                                    // Any CA state other than logged out counts as logged in
                                    // and enables Start Chat. The same flag is sent to the
                                    // console when one exists.
                                    if (result.listCALoginState[0].kmeCaType != CDataStrucMain.ExtensionStatus.LOGOUT)
                                    {
                                        ((CCallControl)htActiveCalls[strDialerCallID]).UpdateStartChatButton(true);
                                        // The console is optional. When present, it receives the
                                        // same enable flag as the call's own chat button.
                                        if (this.myConsole != null)
                                            this.myConsole.UpdateStartChat(strDialerCallID, true);
                                    }
                                    else
                                    {
                                        ((CCallControl)htActiveCalls[strDialerCallID]).UpdateStartChatButton(false);
                                        // The disabled state is mirrored to the console in the
                                        // same way, when a console exists.
                                        if (this.myConsole != null)
                                            this.myConsole.UpdateStartChat(strDialerCallID, false);
                                    }
                                }
                            }

                        }
                    }
                    else if (result.oriAPICall == CDataStrucMain.APIFunctonList.APICheckLoginExt)
                    {                        
                        // Results of a chat extension check go to the chat login-state handler,
                        // together with ascId.
                        myCA.Chat_GetLoginState(result.listCALoginState, result.ascId);
                    }
                }
                else if (result.reqResult == CDataStrucMain.RequestCommonResult.ResultError)
                {
                    // On the normal path, an error only has an effect for a chat extension check.
                    // The chat failure message is shown and CScreen.strOutlookChatExt is reset to
                    // empty. An error for APIGetCALoginState causes no action here.
                    if (result.oriAPICall == CDataStrucMain.APIFunctonList.APICheckLoginExt)
                    {
                        CA.Chat.CChatErrorMessageHandle.DisplayChatErrorMessage(CA.Chat.ErrorMessageType.FailToConnectParty);
                        CScreen.strOutlookChatExt = string.Empty;
                    }
                }
            }
            else if (CDataBuffer.boUpdateAbsent == true)
            {
                // Absent-update path. On success, CounterLoginState goes back to 0, the progress
                // bar is told the step succeeded, and the states reach the CA panel. Results from
                // other APIs are ignored on this path.
                if (result.reqResult == CDataStrucMain.RequestCommonResult.ResultOK
                    && result.oriAPICall == CDataStrucMain.APIFunctonList.APIGetCALoginState)
                {
                    CDataBuffer.CounterLoginState = 0;
                    this.myCA.UpdateProgressBar(true);
                    this.myCA.LoginState(result.listCALoginState, result.ascId);
                }
                else if (result.reqResult == CDataStrucMain.RequestCommonResult.ResultError
                    && result.oriAPICall == CDataStrucMain.APIFunctonList.APIGetCALoginState)
                {
                    if (result.reqResult == CDataStrucMain.RequestCommonResult.ResultError)
                    {
                        // On failure, the progress bar is told the step failed, and the panel's
                        // login states are not updated.
                        this.myCA.UpdateProgressBar(false);
                    }
                }
            }

                   
            // This runs after either path whenever PBX information acquisition is in progress, so
            // a login-state result also counts as an acquisition step. The conference join return
            // above skips it.
            if (this.boAcquisitionPBXInfo == true)
            {
                bool success = false;
                // The result code alone decides success here, because no data is passed. A false
                // return aborts the whole acquisition.
                success = CAProgressingBar.AcquisitionResultHandle(CA.Login.CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetCALoginState, result.reqResult, null);
                if (success == false)
                {
                    CAProgressingBar_acquiredFail();
                }
            }
        }

        /// <summary>
        /// Acts as a gate in PBX information acquisition. An OK result during acquisition leads to
        /// the extension device data request only when the CA server major version is above 3. An
        /// OK result outside acquisition does nothing.
        /// </summary>
        public void Response_GetGenericServerVersion(CDataStrucServerInfor.GetCAServerVersion result)
        {
            try
            {
                if (result.reqResult.Equals(CDataStrucMain.RequestCommonResult.ResultOK))
                {

                    if (this.boAcquisitionPBXInfo == true)
                    {
                        LoggerIF.CVersionLog.writeInfo(string.Format("CA Server Version: {0}", result.CAServerVersion));
                        // Version needs at least major.minor. For example, "4.1.0" gives Major 4
                        // and continues, while "3.9.2" gives Major 3 and the server is rejected. A
                        // null string, a single-part string or a non-numeric string throws and
                        // lands in the catch below, which also fails the acquisition.
                        Version caServerVersion = new Version(result.CAServerVersion);
                        if (caServerVersion.Major > 3)
                        {
                            // CR #1969, Get some attribute (Caller Station Address, Device ID) of phone set. 
                            if (CClientEngineClientIF.GetExtDevData(CDataBuffer.strExt) == false)
                            {
                                LoggerIF.CErrorLog.writeError("[CMain:Response_GetGenericServerVersion - API GetExtDevData request Fail] ");
                                CAProgressingBar_acquiredFail();
                            }
                        }
                        else
                        {
                            LoggerIF.CErrorLog.writeError(string.Format("[CMain:Response_GetGenericServerVersion - CA Server version Not support: {0}]", result.CAServerVersion));
                            CAProgressingBar_acquiredFail();
                        }
                    }
                }
                else if (result.reqResult.Equals(CDataStrucMain.RequestCommonResult.ResultError))
                {
                    // An error result fails the acquisition even when boAcquisitionPBXInfo is
                    // false, unlike the OK branch, which checks that flag.
                    LoggerIF.CErrorLog.writeError("[CMain:Response_GetGenericServerVersion - API request Fail] ");
                    CAProgressingBar_acquiredFail();
                }
            }
            catch (Exception e)
            {
                // Any exception is logged with its message and ends the acquisition, so a
                // malformed version string fails the acquisition instead of escaping this handler.
                LoggerIF.CErrorLog.writeError(string.Format("[CMain:Response_GetGenericServerVersion - {0}", e.Message));
                CAProgressingBar_acquiredFail();
            }            
        }


        #endregion               
        
        #endregion
     }
}
