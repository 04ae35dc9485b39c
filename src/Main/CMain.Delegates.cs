/*
 * Declares the delegate types nested in CMain, each fixing the exact signature of one callback.
 * Every one returns void and takes either no argument or a single result, event or value object,
 * mostly from the ClientEngine.DataStructure classes. The file adds no fields, methods or state.
 * It only gives method groups a named type, so they can be wrapped, for example as new
 * Delegate_MakeCall(handler), and passed where a System.Delegate is expected, such as Invoke or
 * BeginInvoke. When a delegate is run that way, arguments are bound at run time, so their count
 * and types must match the delegate exactly or the call throws instead of failing to compile.
 */
using System.Collections.Generic;

namespace CA.Main
{
    using ClientEngine.DataStructure;

    public partial class CMain : Components.CForm.CABaseForm
    {
        /// <summary>
        /// Each public delegate here is nested, so code outside CMain names it as
        /// CMain.Delegate_..., and its parameter type must be reachable there too. Two delegate
        /// types with identical parameters are still distinct types, so an instance of one cannot
        /// be assigned to a variable of the other without wrapping the method anew.
        /// </summary>
        public delegate void Delegate_GetAllTenantSpeedDialRevision(CDataStrucPBXControl.GetAllTenantSpeedDialRevisionResult result);
        /// <summary>
        /// This is the only signature taking a generic collection, and the reason
        /// System.Collections.Generic is imported above. The list is a reference type, so a handler
        /// works on the caller's own list object, and nothing in the signature rejects a null or
        /// empty list.
        /// </summary>
        public delegate void Delegate_GetAllTenantSystemSpeedDial(List<CDataStructGetListMember.SystemSpeedDial> result);
        public delegate void Delegate_GetAllWakeUpList(CDataStructGetListMember.GetAllWakeUpListResult result);
        public delegate void Delegate_GetBroadcastGroupList(CDataStructGetListMember.GetBroadcastGroupList result);
        public delegate void Delegate_GetBroadcastGroupMember(CDataStructGetListMember.GetBroadcastGroupMember result);
        /// <summary>
        /// ICD group delegates draw their parameters from more than one class: this one and the
        /// login, logout, monitor and wrap-up ones use CDataStrucICDGroup, while
        /// Delegate_GetICDGroupLoginLogoutState uses CDataStructGetListMember, so check the class
        /// before writing a handler.
        /// </summary>
        public delegate void Delegate_GetCAEnabledICDGroupList(CDataStrucICDGroup.GetCAEnabledICDGroupList result);
        public delegate void Delegate_GetCAIPAddress(CDataStrucPBXControl.GetCAIPAddress result);
        public delegate void Delegate_GetCALoginState(CDataStrucPBXControl.GetCALoginState result);
        public delegate void Delegate_GetCAServerCOSManagerSetting(CDataStrucServerInfor.CAServerCOSManagerSetting result);
        public delegate void Delegate_GetCAServerComContactList(CDataStrucServerInfor.GetCAServerComContactList result);
        public delegate void Delegate_GetCAServerDataRevision(CDataStrucServerInfor.GetCAServerDataRevision result);
        public delegate void Delegate_GetCAServerDialModification(CDataStrucServerInfor.GetCAServerDialModification result);
        public delegate void Delegate_GetCAServerFunctionList(CDataStrucServerInfor.GetCAServerFunctionList result);
        public delegate void Delegate_GetCAServerFunctionName(CDataStrucServerInfor.GetCAServerFunctionName result);
        public delegate void Delegate_GetCAServerLdapInfoListResult(CDataStrucServerInfor.LdapInfoListResult result);
        public delegate void Delegate_GetCAServerLicenseInfo(CDataStrucServerInfor.GetCAServerLicenseInfo result);
        public delegate void Delegate_GetCAServerMissedCall(CDataStrucServerInfor.GetCAServerMissedCall result);
        public delegate void Delegate_GetCAServerNetworkDepartment(CDataStrucServerInfor.GetCAServerNetworkDepartment result);
        public delegate void Delegate_GetCAServerOtherCAServersInfo(CDataStrucServerInfor.GetCAServerOtherCAServersInfo result);
        public delegate void Delegate_GetCAServerScheduleList(CDataStrucServerInfor.GetCAServerScheduleList result);
        public delegate void Delegate_GetCAServerSystemAlarm(CDataStrucServerInfor.GetCAServerSystemAlarm result);
        public delegate void Delegate_GetCAServerUserProfile(CDataStrucServerInfor.GetCAServerUserProfile result);
        public delegate void Delegate_GetCAServerVMInfo(CDataStrucServerInfor.GetCAServerVMInfo result);
        public delegate void Delegate_GetCOSSettingList(CDataStructGetListMember.GetCOSSettingListResult result);
        public delegate void Delegate_GetCallInfo(CDataStructCallControl.GetCallInfo result);
        public delegate void Delegate_GetCentralizedVMList(CDataStructGetListMember.GetCentralizedVMListResult result);
        public delegate void Delegate_GetConfGroupAttendeeList(CDataStructGetListMember.GetConfGroupAttendeeListResult result);
        public delegate void Delegate_GetConfGroupCallMode(CDataStrucPBXControl.GetConfGroupCallModeResult result);
        public delegate void Delegate_GetConfGroupList(CDataStructGetListMember.GetConfGroupListResult result);
        public delegate void Delegate_GetConfGroupMemberList(CDataStructGetListMember.GetConfGroupMemberListResult result);
        public delegate void Delegate_GetDeviceLocation(CDataStrucPBXControl.GetDeviceLocation result);
        public delegate void Delegate_GetDoorphoneList(CDataStructGetListMember.GetDoorphoneList result);
        public delegate void Delegate_GetExchangeScheduleKeyword(CDataStrucServerInfor.GetExchangeScheduleKeywordList result);
        public delegate void Delegate_GetExtDevData(CDataStructGetListMember.GetExtDevData result);
        public delegate void Delegate_GetExtensionGroupList(CDataStructGetListMember.GetExtensionGroupList result);
        public delegate void Delegate_GetExtensionGroupMember(CDataStructGetListMember.GetExtensionGroupMember result);
        public delegate void Delegate_GetExternalPager(CDataStructGetListMember.GetExternalPager result);
        public delegate void Delegate_GetExternalSensorList(CDataStructGetListMember.GetExternalSensorList result);
        public delegate void Delegate_GetFeatureList(CDataStructGetListMember.GetFeatureList result);
        public delegate void Delegate_GetFwdDnd(CDataStructGetListMember.GetFwdDnd result);
        /// <summary>
        /// The name and the parameter type differ: the argument is a
        /// CDataStrucServerInfor.GetCAServerIDResult, so a matching handler must accept that type,
        /// or a less derived reference type, which method group conversion also allows.
        /// </summary>
        public delegate void Delegate_GetGenericNetworkServerID(CDataStrucServerInfor.GetCAServerIDResult result);
        public delegate void Delegate_GetGenericServerVersion(CDataStrucServerInfor.GetCAServerVersion result);
        public delegate void Delegate_GetICDGroupLoginLogoutState(CDataStructGetListMember.GetICDGroupLoginLogoutState result);
        public delegate void Delegate_GetIncomingGroupList(CDataStructGetListMember.GetIncomingGroupList result);
        public delegate void Delegate_GetIncomingGroupMember(CDataStructGetListMember.GetIncomingGroupMember result);
        public delegate void Delegate_GetMessageWaiting(CDataStructGetListMember.GetMessageWaiting result);
        public delegate void Delegate_GetNetworkInterfaceDeviceList(CDataStructGetListMember.GetNetworkInterfaceDeviceList result);
        public delegate void Delegate_GetPagingGroup(CDataStructGetListMember.GetPagingGroup result);
        public delegate void Delegate_GetParkDevice(CDataStructGetListMember.GetParkDevice result);
        public delegate void Delegate_GetPbxNumber(CDataStructGetListMember.GetPbxNumberResult result);
        public delegate void Delegate_GetSVMList(CDataStructGetListMember.GetSVMList result);
        /// <summary>
        /// Takes no argument, so when run through Invoke or BeginInvoke it must get no argument
        /// values; passing any throws a parameter count exception at run time rather than a compile
        /// error.
        /// </summary>
        public delegate void Delegate_GetScheduleListEvent();
        public delegate void Delegate_GetSupervisorReport(CDataStrucPBXControl.GetSupervisorReport result);
        public delegate void Delegate_GetSystemDataInfoCOS(CDataStrucPBXControl.GetSystemDataInfoCOSResult result);
        public delegate void Delegate_GetSystemDataInfoCallLockLog(CDataStrucServerInfor.GetSystemDataInfoCallLockLog result);
        public delegate void Delegate_GetSystemDataInfoRemoteLock(CDataStrucServerInfor.GetSystemDataInfoRemoteLock result);
        public delegate void Delegate_GetSystemDataInfoSxdpMaster(CDataStrucPBXControl.GetSystemDataInfoSxdpMaster result);
        public delegate void Delegate_GetSystemDataInfoWakeUp(CDataStrucServerInfor.GetSystemDataInfoWakeUp result);
        public delegate void Delegate_GetSystemID(CDataStrucPBXControl.GetSystemID result);
        public delegate void Delegate_GetSystemInformation(CDataStrucPBXControl.GetSystemInformation result);
        public delegate void Delegate_GetSystemSpeedDial(CDataStructGetListMember.GetSystemSpeedDial result);
        public delegate void Delegate_GetTimeService(CDataStrucPBXControl.GetTimeService result);
        public delegate void Delegate_GetTrunkGroupList(CDataStructGetListMember.GetTrunkGroupList result);
        public delegate void Delegate_GetTrunkGroupMember(CDataStructGetListMember.GetTrunkGroupMember result);
        public delegate void Delegate_GetUMGroupList(CDataStructGetListMember.GetUMGroupList result);
        public delegate void Delegate_GetUMGroupMember(CDataStructGetListMember.GetUMGroupMember result);
        public delegate void Delegate_GetVMGroupList(CDataStructGetListMember.GetVMGroupList result);
        public delegate void Delegate_GetVMGroupMember(CDataStructGetListMember.GetVMGroupMember result);
        /// <summary>
        /// The held, originated, retrieved, service initiated, transferred and unconferenced
        /// delegates take CDataStrucCallStatusEvent types, while the call control ones take
        /// CDataStructCallControl types; the two class names differ by one letter, Struc versus
        /// Struct, and the parameter must name the exact class.
        /// </summary>
        public delegate void Delegate_HeldEvent(CDataStrucCallStatusEvent.HeldEvent result);
        public delegate void Delegate_HoldCall(CDataStructCallControl.HoldCall result);
        public delegate void Delegate_ICDGroupLogin(CDataStrucICDGroup.ICDGroupLogin result);
        public delegate void Delegate_ICDGroupLogout(CDataStrucICDGroup.ICDGroupLogout result);
        public delegate void Delegate_ICDGroupMonitorEvent(CDataStrucPBXEvent.ICDGroupMonitorEvent result);
        public delegate void Delegate_ICDGroupReportEvent(CDataStrucPBXEvent.ICDGroupReportEvent result);
        public delegate void Delegate_LANDisconnectedEvent(CDataStrucPBXEvent.LANDisconnectedEvent result);
        public delegate void Delegate_LeaveMessageWaiting(CDataStructCallControl.LeaveMessageWaiting result);
        public delegate void Delegate_ListenIn(CDataStructCallControl.ListenIn result);
        public delegate void Delegate_LocalAlarmEvent(CDataStrucPBXEvent.LocalAlarmEvent result);
        public delegate void Delegate_LocationStatusEvent(CDataStrucPBXEvent.LocationStatusEvent result);
        /// <summary>
        /// Takes the CDataStructCallControl.MakeCall result, not a number;
        /// Delegate_ThirdPartyCRM_MakeCall further down is the one that takes the dial string.
        /// </summary>
        public delegate void Delegate_MakeCall(CDataStructCallControl.MakeCall result);
        public delegate void Delegate_MessageWaitingEvent(CDataStrucPBXEvent.MessageWaitingEvent result);
        /// <summary>
        /// Private, so only CMain and its nested types can name it. Its CallEvent parameter is
        /// unqualified and resolves through ordinary name lookup from inside CMain, the CA.Main
        /// namespace and the imported ClientEngine.DataStructure namespace.
        /// </summary>
        private delegate void Delegate_NotifyCallEventToUI(CallEvent info);
        /// <summary>
        /// The group number is an int. Passed through an object array to Invoke it is boxed, and an
        /// argument of another type, such as a string or a long, throws at run time instead of
        /// being converted.
        /// </summary>
        private delegate void Delegate_OpenConferenceRoom(int GroupNo);
        public delegate void Delegate_OriginatedEvent(CDataStrucCallStatusEvent.OriginatedEvent result);
        public delegate void Delegate_OutOfServiceEvent(CDataStrucPBXEvent.OutOfServiceEvent result);
        /// <summary>
        /// The connected and disconnected delegates take the same CAServerPBXConnectEvent type, so
        /// one handler method fits either. The wrapping delegate type does not change the argument,
        /// so a handler cannot tell connect from disconnect by the parameter type alone.
        /// </summary>
        public delegate void Delegate_PBXConnectedEvent(CDataStrucPBXEvent.CAServerPBXConnectEvent result);
        public delegate void Delegate_PBXDisconnectedEvent(CDataStrucPBXEvent.CAServerPBXConnectEvent result);
        public delegate void Delegate_ParkCall(CDataStructCallControl.ParkCall result);
        public delegate void Delegate_ParkRetrieve(CDataStructCallControl.ParkRetrieve result);
        public delegate void Delegate_PrepareConference(CDataStructCallControl.PrepareConference result);
        public delegate void Delegate_PrepareTransfer(CDataStructCallControl.PrepareTransfer result);
        public delegate void Delegate_RedirectCall(CDataStructCallControl.RedirectCall result);
        public delegate void Delegate_ResetReportICDGroup(CDataStrucICDGroup.ResetReportICDGroup result);
        public delegate void Delegate_RetrieveCall(CDataStructCallControl.RetrieveCall result);
        public delegate void Delegate_RetrievedEvent(CDataStrucCallStatusEvent.RetrievedEvent result);
        public delegate void Delegate_RingStatusEvent(CDataStrucPBXEvent.RingStatusEvent result);
        public delegate void Delegate_SendDTMF(CDataStructCallControl.SendDTMF result);
        public delegate void Delegate_SendFlash(CDataStructCallControl.SendFlash result);
        /// <summary>
        /// Unlike its neighbours the name has no Event suffix, but the parameter is
        /// CDataStrucPBXEvent.ServiceCompletionFailureEvent; go by that type when writing a
        /// handler.
        /// </summary>
        public delegate void Delegate_ServiceCompletionFailure(CDataStrucPBXEvent.ServiceCompletionFailureEvent result);
        public delegate void Delegate_ServiceInitiatedEvent(CDataStrucCallStatusEvent.ServiceInitiatedEvent result);
        public delegate void Delegate_SetAbsentMessage(CDataStrucPBXControl.SetAbsentMessage result);
        public delegate void Delegate_SetCAIPAddress(CDataStrucPBXControl.SetCAIPAddress result);
        public delegate void Delegate_SetCAServerComContactList(CDataStrucServerInfor.SetCAServerComContactList result);
        public delegate void Delegate_SetCAServerFunctionList(CDataStrucServerInfor.SetCAServerFunctionList result);
        public delegate void Delegate_SetCAServerFunctionName(CDataStrucServerInfor.SetCAServerFunctionName result);
        public delegate void Delegate_SetCAServerLdapInfoList(CDataStrucServerInfor.SetCAServerLdapInfoList result);
        public delegate void Delegate_SetCAServerScheduleList(CDataStrucServerInfor.SetCAServerScheduleList result);
        public delegate void Delegate_SetCAServerUserProfile(CDataStrucServerInfor.SetCAServerUserProfile result);
        public delegate void Delegate_SetCAServerWebLogonSecurity(CDataStrucServerInfor.SetCAServerWebLogonSecurity result);
        public delegate void Delegate_SetExchangeScheduleKeyword(CDataStrucServerInfor.SetExchangeScheduleKeywordResult result);
        public delegate void Delegate_SetFwdDnd(CDataStrucPBXControl.SetFwdDnd result);
        public delegate void Delegate_SetSystemDataInfoRemoteLock(CDataStrucServerInfor.SetSystemDataInfoRemoteLock result);
        public delegate void Delegate_SetSystemDataInfoWakeUp(CDataStrucServerInfor.SetSystemDataInfoWakeUp result);
        public delegate void Delegate_SetSystemDataPasswordClear(CDataStrucServerInfor.SetSystemDataPasswordClear result);
        public delegate void Delegate_SetSystemSpeedDial(CDataStrucPBXControl.SetSystemSpeedDial result);
        public delegate void Delegate_SetTimeService(CDataStrucPBXControl.SetTimeService result);
        public delegate void Delegate_SetWrapUp(CDataStrucICDGroup.SetWrapUp result);
        /// <summary>
        /// Like Delegate_GetScheduleListEvent, this takes nothing, so any data a handler needs must
        /// come from state it can reach, not from the call.
        /// </summary>
        public delegate void Delegate_SpeedDialChangeEvent();
        public delegate void Delegate_SplitCall(CDataStructCallControl.SplitCall result);
        public delegate void Delegate_StartCAMonitor(CDataStrucPBXControl.StartCAMonitor result);
        public delegate void Delegate_StartMonitor(CDataStrucPBXControl.StartMonitor result);
        public delegate void Delegate_StartMonitorICDGroup(CDataStrucICDGroup.StartMonitorICDGroup result);
        public delegate void Delegate_StopMonitor(CDataStrucPBXControl.StopMonitor result);
        public delegate void Delegate_StopMonitorICDGroup(CDataStrucICDGroup.StopMonitorICDGroup result);
        public delegate void Delegate_SystemDataChangedEvent(CDataStrucPBXEvent.SystemDataChangedEvent result);
        public delegate void Delegate_TakeOver(CDataStructCallControl.TakeOver result);
        /// <summary>
        /// CA.CRM.ErrorMessage is written out in full because no using directive in this file
        /// imports CA.CRM.
        /// </summary>
        public delegate void Delegate_ThirdPartyCRM_Dispose(CA.CRM.ErrorMessage msg);
        /// <summary>
        /// Takes the number as a plain string; nothing in the signature keeps it from being null or
        /// empty, so any check is left to the handler.
        /// </summary>
        public delegate void Delegate_ThirdPartyCRM_MakeCall(string dialNumber);
        public delegate void Delegate_TollChange(CDataStructCallControl.TollChange result);
        public delegate void Delegate_TransferCall(CDataStructCallControl.TransferCall result);
        public delegate void Delegate_TransferToVM(CDataStructCallControl.TransferToVM result);
        public delegate void Delegate_TransferredEvent(CDataStrucCallStatusEvent.TransferredEvent result);
        public delegate void Delegate_TwoWayRec(CDataStructCallControl.TwoWayRec result);
        public delegate void Delegate_UnconferencedEvent(CDataStrucCallStatusEvent.UnconferencedEvent result);
        /// <summary>
        /// Private and parameterless, like StartTapiSrv below. Neither follows the Delegate_
        /// prefix, and both fit any void method with no parameters, whatever that method does.
        /// </summary>
        private delegate void PrintAllDataThread();
        private delegate void StartTapiSrv();
        /// <summary>
        /// An event handler run again on the window's thread through BeginInvoke, with its sender
        /// and arguments.
        /// </summary>
        private delegate void GenericEventHandlerWithArgs(object sender, System.EventArgs e);
    }
}
