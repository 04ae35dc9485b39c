/*
 * Binds caller-supplied delegates to named slots so that the results of requests and pushed
 * notifications can be delivered to application code. Each registration method passes three things
 * to SetHandler: the table that owns the slot, a fixed string key, and the caller's delegate. The
 * tables are s_ReplyHandlers for request replies, s_CallStatusHandlers for the CallStatus events
 * and s_EventHandlers for other notifications. Because the class is static, these tables are
 * static members, so a registration made anywhere is seen by every user of the class. The declared
 * delegate type fixes the payload the callback is handed, so the key and the delegate type
 * together make up the contract of one slot. System.Collections.Generic is imported for the List
 * payload of the tenant speed-dial reply.
 */
using System.Collections.Generic;
using ClientEngine.DataStructure;

namespace ClientEngine.Controller
{
    /// <summary>
    /// The callback slots: one delegate type and one registration method per reply or event.
    /// A reply goes to the slot of the request that asked for it; an event goes to the slot of
    /// its name. A slot holds one callback; registering again replaces it.
    /// </summary>
    public static partial class CClientEngineClientIF
    {
        /// <summary>
        /// The payload comes from CDataStructCallControl, the group that holds the call-handling
        /// request results; a handler of this type gets the AnswerCall result object as its one
        /// argument.
        /// </summary>
        public delegate void AnswerCall_Return(CDataStructCallControl.AnswerCall result);

        /// <summary>
        /// Registers under the key "AnswerCall" in the reply table. The key is the method name
        /// without its _Result suffix, a pattern the reply registrations follow, so a slot can be
        /// found by searching for the request name. A null callBack is passed to SetHandler
        /// unchanged, and SetHandler decides its effect.
        /// </summary>
        public static void AnswerCall_Result(AnswerCall_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "AnswerCall", callBack);
        }

        /// <summary>
        /// The payload type comes from CDataStrucPBXControl rather than the call-control group; the
        /// two container classes are spelled differently (Struc and Struct) and must be written
        /// exactly as declared.
        /// </summary>
        public delegate void CALogin_Return(CDataStrucPBXControl.CALogin result);

        /// <summary>
        /// The reply slot "CALogin" is separate from the "CALoginState" slot in the event table, so
        /// a handler registered here does not receive login-state notifications.
        /// </summary>
        public static void CALogin_Result(CALogin_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "CALogin", callBack);
        }

        /// <summary>
        /// ClearConnection shares CDataStructCallControl with AnswerCall and MakeCall but has its
        /// own delegate type, so a handler written for one of those replies cannot be passed here
        /// without a matching signature.
        /// </summary>
        public delegate void ClearConnection_Return(CDataStructCallControl.ClearConnection result);

        public static void ClearConnection_Result(ClearConnection_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "ClearConnection", callBack);
        }

        /// <summary>
        /// The DialDigits result arrives through its own slot, separate from the SendDTMF and
        /// SendFlash replies further down, even though all three come from the call-control group.
        /// </summary>
        public delegate void DialDigits_Return(CDataStructCallControl.DialDigits result);

        public static void DialDigits_Result(DialDigits_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "DialDigits", callBack);
        }

        /// <summary>
        /// A handler of this type receives the reply to an explicit login-state query; unsolicited
        /// login-state changes go to CALoginState_Event in the event table instead.
        /// </summary>
        public delegate void GetCALoginState_Return(CDataStrucPBXControl.GetCALoginState result);

        public static void GetCALoginState_Result(GetCALoginState_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetCALoginState", callBack);
        }

        /// <summary>
        /// GetSystemID and GetGenericNetworkServerID use different keys and different payload
        /// types, so a caller that needs both must register both.
        /// </summary>
        public delegate void GetSystemID_Return(CDataStrucPBXControl.GetSystemID result);

        public static void GetSystemID_Result(GetSystemID_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetSystemID", callBack);
        }

        /// <summary>
        /// The payload type is named the same as the request, which is the usual naming in this
        /// class; the exceptions are noted where they occur.
        /// </summary>
        public delegate void GetSystemInformation_Return(CDataStrucPBXControl.GetSystemInformation result);

        public static void GetSystemInformation_Result(GetSystemInformation_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetSystemInformation", callBack);
        }

        /// <summary>
        /// The "GetTimeService" slot is separate from "SetTimeService"; the reply to a set
        /// operation does not reach a handler registered here.
        /// </summary>
        public delegate void GetTimeService_Return(CDataStrucPBXControl.GetTimeService result);

        public static void GetTimeService_Result(GetTimeService_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetTimeService", callBack);
        }

        /// <summary>
        /// The MakeCall result comes to this slot, and any later progress of the call is reported
        /// through the CallStatus event slots, which sit in a different table.
        /// </summary>
        public delegate void MakeCall_Return(CDataStructCallControl.MakeCall result);

        public static void MakeCall_Result(MakeCall_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "MakeCall", callBack);
        }

        /// <summary>
        /// StartCAMonitor, StartMonitor and StopMonitor each have their own key, so starting and
        /// stopping monitoring report back through separate handlers.
        /// </summary>
        public delegate void StartCAMonitor_Return(CDataStrucPBXControl.StartCAMonitor result);

        public static void StartCAMonitor_Result(StartCAMonitor_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "StartCAMonitor", callBack);
        }

        public delegate void StartMonitor_Return(CDataStrucPBXControl.StartMonitor result);

        /// <summary>
        /// Uses the key "StartMonitor". The string differs from "StartCAMonitor", so the two
        /// registrations do not overwrite each other.
        /// </summary>
        public static void StartMonitor_Result(StartMonitor_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "StartMonitor", callBack);
        }

        public delegate void StopMonitor_Return(CDataStrucPBXControl.StopMonitor result);

        /// <summary>
        /// The stop reply has a key of its own, so clearing the StartMonitor slot is not needed to
        /// receive it, and registering here leaves the start handler in place.
        /// </summary>
        public static void StopMonitor_Result(StopMonitor_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "StopMonitor", callBack);
        }

        /// <summary>
        /// This delegate carries CDataStrucPBXControl.CALogout, the reply to a logout request; the
        /// pushed logout notification uses the different payload CALogoutEvent through
        /// CALogout_Event.
        /// </summary>
        public delegate void CALogout_Return(CDataStrucPBXControl.CALogout result);

        /// <summary>
        /// The key "CALogout" is also used in the event table by CALogoutEvent_Event. The strings
        /// match but the tables differ, so the two registrations occupy independent slots and
        /// neither replaces the other.
        /// </summary>
        public static void CALogout_Result(CALogout_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "CALogout", callBack);
        }

        /// <summary>
        /// CallWaiting, DNDOverride and CallBack are grouped with call control and each uses a
        /// separate reply key.
        /// </summary>
        public delegate void CallWaiting_Return(CDataStructCallControl.CallWaiting result);

        public static void CallWaiting_Result(CallWaiting_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "CallWaiting", callBack);
        }

        public delegate void DNDOverride_Return(CDataStructCallControl.DNDOverride result);

        public static void DNDOverride_Result(DNDOverride_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "DNDOverride", callBack);
        }

        /// <summary>
        /// The type name CallBack_Return refers to the CallBack request, not to the callBack
        /// parameter used by every registration method; it is distinct from CallBackInvoke_Return
        /// and from the CallBack notification events.
        /// </summary>
        public delegate void CallBack_Return(CDataStructCallControl.CallBack result);

        public static void CallBack_Result(CallBack_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "CallBack", callBack);
        }

        /// <summary>
        /// This is the first of the CDataStructGetListMember payloads, which carry the results of
        /// list and member queries.
        /// </summary>
        public delegate void GetFeatureList_Return(CDataStructGetListMember.GetFeatureList result);

        public static void GetFeatureList_Result(GetFeatureList_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetFeatureList", callBack);
        }

        /// <summary>
        /// List and member queries are paired (GetTrunkGroupList with GetTrunkGroupMember, and so
        /// on), and each half has its own key, so a caller that reads a list and then its members
        /// needs a handler in both slots.
        /// </summary>
        public delegate void GetTrunkGroupList_Return(CDataStructGetListMember.GetTrunkGroupList result);

        public static void GetTrunkGroupList_Result(GetTrunkGroupList_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetTrunkGroupList", callBack);
        }

        public delegate void GetTrunkGroupMember_Return(CDataStructGetListMember.GetTrunkGroupMember result);

        public static void GetTrunkGroupMember_Result(GetTrunkGroupMember_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetTrunkGroupMember", callBack);
        }

        /// <summary>
        /// Extension group list and member replies follow the same list and member pairing, with
        /// separate keys "GetExtensionGroupList" and "GetExtensionGroupMember".
        /// </summary>
        public delegate void GetExtensionGroupList_Return(CDataStructGetListMember.GetExtensionGroupList result);

        public static void GetExtensionGroupList_Result(GetExtensionGroupList_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetExtensionGroupList", callBack);
        }

        public delegate void GetExtensionGroupMember_Return(CDataStructGetListMember.GetExtensionGroupMember result);

        public static void GetExtensionGroupMember_Result(GetExtensionGroupMember_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetExtensionGroupMember", callBack);
        }

        /// <summary>
        /// Incoming group list and member replies are split across two keys in the same way as the
        /// trunk and extension groups.
        /// </summary>
        public delegate void GetIncomingGroupList_Return(CDataStructGetListMember.GetIncomingGroupList result);

        public static void GetIncomingGroupList_Result(GetIncomingGroupList_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetIncomingGroupList", callBack);
        }

        public delegate void GetIncomingGroupMember_Return(CDataStructGetListMember.GetIncomingGroupMember result);

        public static void GetIncomingGroupMember_Result(GetIncomingGroupMember_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetIncomingGroupMember", callBack);
        }

        /// <summary>
        /// VM group list and member replies use the keys "GetVMGroupList" and "GetVMGroupMember";
        /// neither shares a slot with GetCentralizedVMList or GetCAServerVMInfo.
        /// </summary>
        public delegate void GetVMGroupList_Return(CDataStructGetListMember.GetVMGroupList result);

        public static void GetVMGroupList_Result(GetVMGroupList_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetVMGroupList", callBack);
        }

        public delegate void GetVMGroupMember_Return(CDataStructGetListMember.GetVMGroupMember result);

        public static void GetVMGroupMember_Result(GetVMGroupMember_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetVMGroupMember", callBack);
        }

        /// <summary>
        /// GetDoorphoneList, GetExternalSensorList and GetSVMList are single list queries without a
        /// member counterpart in this class.
        /// </summary>
        public delegate void GetDoorphoneList_Return(CDataStructGetListMember.GetDoorphoneList result);

        public static void GetDoorphoneList_Result(GetDoorphoneList_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetDoorphoneList", callBack);
        }

        public delegate void GetExternalSensorList_Return(CDataStructGetListMember.GetExternalSensorList result);

        public static void GetExternalSensorList_Result(GetExternalSensorList_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetExternalSensorList", callBack);
        }

        public delegate void GetSVMList_Return(CDataStructGetListMember.GetSVMList result);

        public static void GetSVMList_Result(GetSVMList_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetSVMList", callBack);
        }

        /// <summary>
        /// GetAbsentMessage and GetAllAbsentMessage are separate slots with separate payload types,
        /// so a handler for the single query is not called for the all-entries query.
        /// </summary>
        public delegate void GetAbsentMessage_Return(CDataStructGetListMember.GetAbsentMessage result);

        public static void GetAbsentMessage_Result(GetAbsentMessage_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetAbsentMessage", callBack);
        }

        public delegate void GetAllAbsentMessage_Return(CDataStructGetListMember.GetAllAbsentMessage result);

        /// <summary>
        /// The "GetAllAbsentMessage" key is distinct from "SetAbsentMessage" in the reply table and
        /// from "AbsentMessage" in the event table; the three paths do not share handlers.
        /// </summary>
        public static void GetAllAbsentMessage_Result(GetAllAbsentMessage_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetAllAbsentMessage", callBack);
        }

        /// <summary>
        /// The single and all-entries FwdDnd queries follow the same split as the absent-message
        /// queries: "GetFwdDnd" and "GetAllFwdDnd" are two keys.
        /// </summary>
        public delegate void GetFwdDnd_Return(CDataStructGetListMember.GetFwdDnd result);

        public static void GetFwdDnd_Result(GetFwdDnd_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetFwdDnd", callBack);
        }

        /// <summary>
        /// The set counterpart, SetFwdDnd, takes its payload from CDataStrucPBXControl, while this
        /// query result comes from CDataStructGetListMember.
        /// </summary>
        public delegate void GetAllFwdDnd_Return(CDataStructGetListMember.GetAllFwdDnd result);

        public static void GetAllFwdDnd_Result(GetAllFwdDnd_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetAllFwdDnd", callBack);
        }

        /// <summary>
        /// Speed dial data is spread across several slots: this query, SetSystemSpeedDial,
        /// GetAllTenantSystemSpeedDial, its revision query, and the parameterless SpeedDialChange
        /// event.
        /// </summary>
        public delegate void GetSystemSpeedDial_Return(CDataStructGetListMember.GetSystemSpeedDial result);

        public static void GetSystemSpeedDial_Result(GetSystemSpeedDial_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetSystemSpeedDial", callBack);
        }

        /// <summary>
        /// SetCAIPAddress and GetCAIPAddress are separate keys, so confirming a set and reading the
        /// value back need two handlers.
        /// </summary>
        public delegate void SetCAIPAddress_Return(CDataStrucPBXControl.SetCAIPAddress result);

        public static void SetCAIPAddress_Result(SetCAIPAddress_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "SetCAIPAddress", callBack);
        }

        /// <summary>
        /// Broadcast group list and member replies use the keys "GetBroadcastGroupList" and
        /// "GetBroadcastGroupMember", following the list and member pairing.
        /// </summary>
        public delegate void GetBroadcastGroupList_Return(CDataStructGetListMember.GetBroadcastGroupList result);

        public static void GetBroadcastGroupList_Result(GetBroadcastGroupList_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetBroadcastGroupList", callBack);
        }

        public delegate void GetBroadcastGroupMember_Return(CDataStructGetListMember.GetBroadcastGroupMember result);

        public static void GetBroadcastGroupMember_Result(GetBroadcastGroupMember_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetBroadcastGroupMember", callBack);
        }

        /// <summary>
        /// Message waiting has four separate slots: this query, LeaveMessageWaiting and
        /// DeleteMessageWaiting in the reply table, and MessageWaiting in the event table.
        /// </summary>
        public delegate void GetMessageWaiting_Return(CDataStructGetListMember.GetMessageWaiting result);

        public static void GetMessageWaiting_Result(GetMessageWaiting_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetMessageWaiting", callBack);
        }

        /// <summary>
        /// This ICD group state query takes its payload from CDataStructGetListMember, not from
        /// CDataStrucICDGroup like the other ICD group replies, so code that handles both must
        /// reference both containers.
        /// </summary>
        public delegate void GetICDGroupLoginLogoutState_Return(CDataStructGetListMember.GetICDGroupLoginLogoutState result);

        public static void GetICDGroupLoginLogoutState_Result(GetICDGroupLoginLogoutState_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetICDGroupLoginLogoutState", callBack);
        }

        /// <summary>
        /// The supervisor report payload is from CDataStrucPBXControl; it is unrelated to the
        /// "ResetReportICDGroup" reply key and the "ICDGroupReport" event key.
        /// </summary>
        public delegate void GetSupervisorReport_Return(CDataStrucPBXControl.GetSupervisorReport result);

        public static void GetSupervisorReport_Result(GetSupervisorReport_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetSupervisorReport", callBack);
        }

        /// <summary>
        /// GetExtDevData and GetParkDevice close the run of list-member query slots that started
        /// with GetFeatureList.
        /// </summary>
        public delegate void GetExtDevData_Return(CDataStructGetListMember.GetExtDevData result);

        public static void GetExtDevData_Result(GetExtDevData_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetExtDevData", callBack);
        }

        /// <summary>
        /// The GetParkDevice reply is separate from the ParkCall and ParkRetrieve replies, so
        /// querying park devices and parking a call report through different handlers.
        /// </summary>
        public delegate void GetParkDevice_Return(CDataStructGetListMember.GetParkDevice result);

        public static void GetParkDevice_Result(GetParkDevice_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetParkDevice", callBack);
        }

        /// <summary>
        /// The CallStatus events use a third delegate naming style, _Event, with payloads from
        /// CDataStrucCallStatusEvent.
        /// </summary>
        public delegate void CallStatusConferenced_Event(CDataStrucCallStatusEvent.ConferencedEvent result);

        /// <summary>
        /// Stores into s_CallStatusHandlers, not s_EventHandlers. The key keeps the "CallStatus"
        /// prefix, "CallStatusConferenced", unlike event-table keys, which are bare names. The
        /// method name ends in "Event" without an underscore, unlike the "_Event" methods that fill
        /// the event table.
        /// </summary>
        public static void CallStatusConferencedEvent(CallStatusConferenced_Event callBack)
        {
            SetHandler(s_CallStatusHandlers, "CallStatusConferenced", callBack);
        }

        public delegate void CallStatusConnectionCleared_Event(CDataStrucCallStatusEvent.ConnectionClearedEvent result);

        /// <summary>
        /// Registers "CallStatusConnectionCleared" in the call status table; it is distinct from
        /// the ClearConnection reply slot, which reports only the result of the request.
        /// </summary>
        public static void CallStatusConnectionClearedEvent(CallStatusConnectionCleared_Event callBack)
        {
            SetHandler(s_CallStatusHandlers, "CallStatusConnectionCleared", callBack);
        }

        public delegate void CallStatusDelivered_Event(CDataStrucCallStatusEvent.DeliveredEvent result);

        /// <summary>
        /// Each call state gets a separate key in s_CallStatusHandlers, so a handler for Delivered
        /// is not called for Established or any other state.
        /// </summary>
        public static void CallStatusDeliveredEvent(CallStatusDelivered_Event callBack)
        {
            SetHandler(s_CallStatusHandlers, "CallStatusDelivered", callBack);
        }

        public delegate void CallStatusDiverted_Event(CDataStrucCallStatusEvent.DivertedEvent result);

        /// <summary>
        /// Uses the key "CallStatusDiverted". Registering a Diverted handler does not affect the
        /// RedirectCall reply slot in the reply table.
        /// </summary>
        public static void CallStatusDivertedEvent(CallStatusDiverted_Event callBack)
        {
            SetHandler(s_CallStatusHandlers, "CallStatusDiverted", callBack);
        }

        public delegate void CallStatusEstablished_Event(CDataStrucCallStatusEvent.EstablishedEvent result);

        /// <summary>
        /// Established changes arrive here, separate from the AnswerCall and MakeCall reply slots
        /// that report whether those requests were accepted.
        /// </summary>
        public static void CallStatusEstablishedEvent(CallStatusEstablished_Event callBack)
        {
            SetHandler(s_CallStatusHandlers, "CallStatusEstablished", callBack);
        }

        public delegate void CallStatusFailed_Event(CDataStrucCallStatusEvent.FailedEvent result);

        /// <summary>
        /// The Failed call state has its own slot "CallStatusFailed", separate from
        /// "ServiceCompletionFailure" in the event table.
        /// </summary>
        public static void CallStatusFailedEvent(CallStatusFailed_Event callBack)
        {
            SetHandler(s_CallStatusHandlers, "CallStatusFailed", callBack);
        }

        public delegate void CallStatusHeld_Event(CDataStrucCallStatusEvent.HeldEvent result);

        /// <summary>
        /// "CallStatusHeld" pairs with "CallStatusRetrieved" below. The HoldCall and RetrieveCall
        /// replies live in the reply table under their own keys.
        /// </summary>
        public static void CallStatusHeldEvent(CallStatusHeld_Event callBack)
        {
            SetHandler(s_CallStatusHandlers, "CallStatusHeld", callBack);
        }

        public delegate void CallStatusOriginated_Event(CDataStrucCallStatusEvent.OriginatedEvent result);

        /// <summary>
        /// Originated and ServiceInitiated are separate keys, so a handler that must see both
        /// stages needs two registrations.
        /// </summary>
        public static void CallStatusOriginatedEvent(CallStatusOriginated_Event callBack)
        {
            SetHandler(s_CallStatusHandlers, "CallStatusOriginated", callBack);
        }

        public delegate void CallStatusRetrieved_Event(CDataStrucCallStatusEvent.RetrievedEvent result);

        public static void CallStatusRetrievedEvent(CallStatusRetrieved_Event callBack)
        {
            SetHandler(s_CallStatusHandlers, "CallStatusRetrieved", callBack);
        }

        public delegate void CallStatusServiceInitiated_Event(CDataStrucCallStatusEvent.ServiceInitiatedEvent result);

        /// <summary>
        /// Stored as "CallStatusServiceInitiated" in the call status table.
        /// </summary>
        public static void CallStatusServiceInitiatedEvent(CallStatusServiceInitiated_Event callBack)
        {
            SetHandler(s_CallStatusHandlers, "CallStatusServiceInitiated", callBack);
        }

        public delegate void CallStatusTransferred_Event(CDataStrucCallStatusEvent.TransferredEvent result);

        /// <summary>
        /// "CallStatusTransferred" is filled independently of the PrepareTransfer and TransferCall
        /// reply slots.
        /// </summary>
        public static void CallStatusTransferredEvent(CallStatusTransferred_Event callBack)
        {
            SetHandler(s_CallStatusHandlers, "CallStatusTransferred", callBack);
        }

        public delegate void CallStatusUnconferenced_Event(CDataStrucCallStatusEvent.UnconferencedEvent result);

        /// <summary>
        /// "CallStatusUnconferenced" is the counterpart of "CallStatusConferenced" and needs its
        /// own handler.
        /// </summary>
        public static void CallStatusUnconferencedEvent(CallStatusUnconferenced_Event callBack)
        {
            SetHandler(s_CallStatusHandlers, "CallStatusUnconferenced", callBack);
        }

        /// <summary>
        /// The payload is CALogoutEvent from CDataStrucPBXControl, not from CDataStrucPBXEvent as
        /// most event payloads in this class are.
        /// </summary>
        public delegate void CALogout_Event(CDataStrucPBXControl.CALogoutEvent result);

        /// <summary>
        /// Writes "CALogout" into s_EventHandlers. Because the reply registration uses the same
        /// string in s_ReplyHandlers, a caller wanting both the logout reply and the logout
        /// notification must call both CALogout_Result and this method.
        /// </summary>
        public static void CALogoutEvent_Event(CALogout_Event callBack)
        {
            SetHandler(s_EventHandlers, "CALogout", callBack);
        }

        /// <summary>
        /// SystemDataChanged is the first of the CDataStrucPBXEvent payloads registered into the
        /// event table.
        /// </summary>
        public delegate void SystemDataChanged_Event(CDataStrucPBXEvent.SystemDataChangedEvent result);

        public static void SystemDataChangedEvent_Event(SystemDataChanged_Event callBack)
        {
            SetHandler(s_EventHandlers, "SystemDataChanged", callBack);
        }

        /// <summary>
        /// DeviceLineStatus, DeviceCallStatus and DeviceServiceStatus are three separate event keys
        /// with three different payload types.
        /// </summary>
        public delegate void DeviceLineStatus_Event(CDataStrucPBXEvent.DeviceLineStatusEvent result);

        public static void DeviceLineStatusEvent_Event(DeviceLineStatus_Event callBack)
        {
            SetHandler(s_EventHandlers, "DeviceLineStatus", callBack);
        }

        /// <summary>
        /// LeaveMessageWaiting takes its payload from CDataStructCallControl, while the
        /// GetMessageWaiting query comes from CDataStructGetListMember.
        /// </summary>
        public delegate void LeaveMessageWaiting_Return(CDataStructCallControl.LeaveMessageWaiting result);

        public static void LeaveMessageWaiting_Result(LeaveMessageWaiting_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "LeaveMessageWaiting", callBack);
        }

        /// <summary>
        /// The password-change reply uses the key "ChangeLoginPassword" and is separate from
        /// SetSystemDataPasswordClear further down.
        /// </summary>
        public delegate void ChangeLoginPassword_Return(CDataStrucPBXControl.ChangeLoginPassword result);

        public static void ChangeLoginPassword_Result(ChangeLoginPassword_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "ChangeLoginPassword", callBack);
        }

        /// <summary>
        /// SetAbsentMessage, SetFwdDnd and SetSystemSpeedDial take payloads from
        /// CDataStrucPBXControl, while their Get counterparts use CDataStructGetListMember.
        /// </summary>
        public delegate void SetAbsentMessage_Return(CDataStrucPBXControl.SetAbsentMessage result);

        public static void SetAbsentMessage_Result(SetAbsentMessage_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "SetAbsentMessage", callBack);
        }

        public delegate void SetFwdDnd_Return(CDataStrucPBXControl.SetFwdDnd result);

        public static void SetFwdDnd_Result(SetFwdDnd_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "SetFwdDnd", callBack);
        }

        public delegate void SetSystemSpeedDial_Return(CDataStrucPBXControl.SetSystemSpeedDial result);

        public static void SetSystemSpeedDial_Result(SetSystemSpeedDial_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "SetSystemSpeedDial", callBack);
        }

        /// <summary>
        /// CallPickup is grouped with call control, and its reply slot is independent of the
        /// TakeOver and BusyOverride slots.
        /// </summary>
        public delegate void CallPickup_Return(CDataStructCallControl.CallPickup result);

        public static void CallPickup_Result(CallPickup_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "CallPickup", callBack);
        }

        /// <summary>
        /// GetCallInfo is a reply to a query; the CallInformation notification is registered
        /// separately in the event table.
        /// </summary>
        public delegate void GetCallInfo_Return(CDataStructCallControl.GetCallInfo result);

        public static void GetCallInfo_Result(GetCallInfo_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetCallInfo", callBack);
        }

        /// <summary>
        /// A transfer reports through two reply keys, "PrepareTransfer" then "TransferCall", so a
        /// caller that drives both steps needs a handler in each slot to see both outcomes.
        /// </summary>
        public delegate void PrepareTransfer_Return(CDataStructCallControl.PrepareTransfer result);

        public static void PrepareTransfer_Result(PrepareTransfer_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "PrepareTransfer", callBack);
        }

        public delegate void TransferCall_Return(CDataStructCallControl.TransferCall result);

        public static void TransferCall_Result(TransferCall_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "TransferCall", callBack);
        }

        /// <summary>
        /// HoldCall pairs with RetrieveCall at the reply level; the resulting call-state changes
        /// come through the Held and Retrieved call status slots.
        /// </summary>
        public delegate void HoldCall_Return(CDataStructCallControl.HoldCall result);

        public static void HoldCall_Result(HoldCall_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "HoldCall", callBack);
        }

        /// <summary>
        /// Conferencing mirrors transfer: "PrepareConference" and "ConferenceCall" are two separate
        /// reply keys for the two steps.
        /// </summary>
        public delegate void PrepareConference_Return(CDataStructCallControl.PrepareConference result);

        public static void PrepareConference_Result(PrepareConference_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "PrepareConference", callBack);
        }

        public delegate void ConferenceCall_Return(CDataStructCallControl.ConferenceCall result);

        public static void ConferenceCall_Result(ConferenceCall_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "ConferenceCall", callBack);
        }

        /// <summary>
        /// ParkCall and ParkRetrieve are separate reply keys, so the park and retrieve steps report
        /// through different handlers.
        /// </summary>
        public delegate void ParkCall_Return(CDataStructCallControl.ParkCall result);

        public static void ParkCall_Result(ParkCall_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "ParkCall", callBack);
        }

        /// <summary>
        /// The TransferToVM reply slot is separate from the PrepareTransfer and TransferCall keys.
        /// </summary>
        public delegate void TransferToVM_Return(CDataStructCallControl.TransferToVM result);

        public static void TransferToVM_Result(TransferToVM_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "TransferToVM", callBack);
        }

        /// <summary>
        /// TwoWayRec, SendDTMF and SendFlash each have a dedicated reply key and a call-control
        /// payload.
        /// </summary>
        public delegate void TwoWayRec_Return(CDataStructCallControl.TwoWayRec result);

        public static void TwoWayRec_Result(TwoWayRec_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "TwoWayRec", callBack);
        }

        public delegate void SendDTMF_Return(CDataStructCallControl.SendDTMF result);

        public static void SendDTMF_Result(SendDTMF_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "SendDTMF", callBack);
        }

        public delegate void SendFlash_Return(CDataStructCallControl.SendFlash result);

        public static void SendFlash_Result(SendFlash_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "SendFlash", callBack);
        }

        /// <summary>
        /// SplitCall reports through its own key, "SplitCall", in the reply table.
        /// </summary>
        public delegate void SplitCall_Return(CDataStructCallControl.SplitCall result);

        public static void SplitCall_Result(SplitCall_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "SplitCall", callBack);
        }

        public delegate void RetrieveCall_Return(CDataStructCallControl.RetrieveCall result);

        public static void RetrieveCall_Result(RetrieveCall_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "RetrieveCall", callBack);
        }

        public delegate void ParkRetrieve_Return(CDataStructCallControl.ParkRetrieve result);

        public static void ParkRetrieve_Result(ParkRetrieve_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "ParkRetrieve", callBack);
        }

        /// <summary>
        /// DoorOpen is a call-control reply, separate from the doorphone list query
        /// "GetDoorphoneList".
        /// </summary>
        public delegate void DoorOpen_Return(CDataStructCallControl.DoorOpen result);

        public static void DoorOpen_Result(DoorOpen_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "DoorOpen", callBack);
        }

        /// <summary>
        /// The TollChange reply uses a call-control payload and its own key.
        /// </summary>
        public delegate void TollChange_Return(CDataStructCallControl.TollChange result);

        public static void TollChange_Result(TollChange_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "TollChange", callBack);
        }

        /// <summary>
        /// The time service set result comes from CDataStrucPBXControl, the same container as
        /// GetTimeService, but uses a distinct key.
        /// </summary>
        public delegate void SetTimeService_Return(CDataStrucPBXControl.SetTimeService result);

        public static void SetTimeService_Result(SetTimeService_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "SetTimeService", callBack);
        }

        /// <summary>
        /// "GetCAIPAddress" pairs with "SetCAIPAddress"; both are keys in the reply table.
        /// </summary>
        public delegate void GetCAIPAddress_Return(CDataStrucPBXControl.GetCAIPAddress result);

        public static void GetCAIPAddress_Result(GetCAIPAddress_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetCAIPAddress", callBack);
        }

        /// <summary>
        /// DeleteMessageWaiting is the call-control counterpart of LeaveMessageWaiting.
        /// </summary>
        public delegate void DeleteMessageWaiting_Return(CDataStructCallControl.DeleteMessageWaiting result);

        public static void DeleteMessageWaiting_Result(DeleteMessageWaiting_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "DeleteMessageWaiting", callBack);
        }

        public delegate void MessageWaiting_Event(CDataStrucPBXEvent.MessageWaitingEvent result);

        /// <summary>
        /// Registers "MessageWaiting" in the event table, separate from the three message-waiting
        /// reply slots.
        /// </summary>
        public static void MessageWaitingEvent_Event(MessageWaiting_Event callBack)
        {
            SetHandler(s_EventHandlers, "MessageWaiting", callBack);
        }

        public delegate void LocalAlarm_Event(CDataStrucPBXEvent.LocalAlarmEvent result);

        /// <summary>
        /// LocalAlarm and RingStatus are event-table keys with CDataStrucPBXEvent payloads.
        /// </summary>
        public static void LocalAlarmEvent_Event(LocalAlarm_Event callBack)
        {
            SetHandler(s_EventHandlers, "LocalAlarm", callBack);
        }

        public delegate void RingStatus_Event(CDataStrucPBXEvent.RingStatusEvent result);

        public static void RingStatusEvent_Event(RingStatus_Event callBack)
        {
            SetHandler(s_EventHandlers, "RingStatus", callBack);
        }

        /// <summary>
        /// RedirectCall, ListenIn, BusyOverride and TakeOver are call-control replies, each with
        /// its own reply key.
        /// </summary>
        public delegate void RedirectCall_Return(CDataStructCallControl.RedirectCall result);

        public static void RedirectCall_Result(RedirectCall_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "RedirectCall", callBack);
        }

        public delegate void ListenIn_Return(CDataStructCallControl.ListenIn result);

        public static void ListenIn_Result(ListenIn_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "ListenIn", callBack);
        }

        public delegate void BusyOverride_Return(CDataStructCallControl.BusyOverride result);

        public static void BusyOverride_Result(BusyOverride_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "BusyOverride", callBack);
        }

        public delegate void TakeOver_Return(CDataStructCallControl.TakeOver result);

        public static void TakeOver_Result(TakeOver_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "TakeOver", callBack);
        }

        /// <summary>
        /// The ICD group replies that follow take their payloads from CDataStrucICDGroup.
        /// </summary>
        public delegate void GetAgentLoginStatus_Return(CDataStrucICDGroup.GetAgentLoginStatus result);

        public static void GetAgentLoginStatus_Result(GetAgentLoginStatus_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetAgentLoginStatus", callBack);
        }

        public delegate void ICDGroupLogin_Return(CDataStrucICDGroup.ICDGroupLogin result);

        /// <summary>
        /// Login and logout to an ICD group report through separate keys, "ICDGroupLogin" and
        /// "ICDGroupLogout", which are distinct from the CALogin and CALogout slots.
        /// </summary>
        public static void ICDGroupLogin_Result(ICDGroupLogin_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "ICDGroupLogin", callBack);
        }

        public delegate void ICDGroupLogout_Return(CDataStrucICDGroup.ICDGroupLogout result);

        public static void ICDGroupLogout_Result(ICDGroupLogout_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "ICDGroupLogout", callBack);
        }

        /// <summary>
        /// The list of ICD groups comes through this reply; group monitoring and reports use the
        /// keys below.
        /// </summary>
        public delegate void GetCAEnabledICDGroupList_Return(CDataStrucICDGroup.GetCAEnabledICDGroupList result);

        public static void GetCAEnabledICDGroupList_Result(GetCAEnabledICDGroupList_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetCAEnabledICDGroupList", callBack);
        }

        /// <summary>
        /// StartMonitorICDGroup and StopMonitorICDGroup are reply slots, while the monitored data
        /// arrives through the "ICDGroupMonitor" event slot.
        /// </summary>
        public delegate void StartMonitorICDGroup_Return(CDataStrucICDGroup.StartMonitorICDGroup result);

        public static void StartMonitorICDGroup_Result(StartMonitorICDGroup_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "StartMonitorICDGroup", callBack);
        }

        public delegate void StopMonitorICDGroup_Return(CDataStrucICDGroup.StopMonitorICDGroup result);

        public static void StopMonitorICDGroup_Result(StopMonitorICDGroup_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "StopMonitorICDGroup", callBack);
        }

        /// <summary>
        /// ResetReportICDGroup is the reply to a reset request; report data itself is delivered
        /// through the "ICDGroupReport" event key.
        /// </summary>
        public delegate void ResetReportICDGroup_Return(CDataStrucICDGroup.ResetReportICDGroup result);

        public static void ResetReportICDGroup_Result(ResetReportICDGroup_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "ResetReportICDGroup", callBack);
        }

        /// <summary>
        /// Although this delegate and its registration method use the _Return and _Result suffixes,
        /// it is an event: the method stores into s_EventHandlers.
        /// </summary>
        public delegate void AgentLoginStatusEvent_Return(CDataStrucPBXEvent.AgentLoginStatusEvent result);

        /// <summary>
        /// The key drops the "Event" word from the method name and is "AgentLoginStatus". The reply
        /// slot for an explicit status query is "GetAgentLoginStatus", so the two do not collide.
        /// </summary>
        public static void AgentLoginStatusEvent_Result(AgentLoginStatusEvent_Return callBack)
        {
            SetHandler(s_EventHandlers, "AgentLoginStatus", callBack);
        }

        public delegate void ICDGroupMonitorEvent_Return(CDataStrucPBXEvent.ICDGroupMonitorEvent result);

        /// <summary>
        /// Stored in the event table as "ICDGroupMonitor", the channel through which monitoring
        /// data arrives after StartMonitorICDGroup.
        /// </summary>
        public static void ICDGroupMonitorEvent_Result(ICDGroupMonitorEvent_Return callBack)
        {
            SetHandler(s_EventHandlers, "ICDGroupMonitor", callBack);
        }

        public delegate void ICDGroupReportEvent_Return(CDataStrucPBXEvent.ICDGroupReportEvent result);

        /// <summary>
        /// Stored in the event table as "ICDGroupReport" despite its _Result name.
        /// </summary>
        public static void ICDGroupReportEvent_Result(ICDGroupReportEvent_Return callBack)
        {
            SetHandler(s_EventHandlers, "ICDGroupReport", callBack);
        }

        public delegate void AllAgentLoginStatusEvent_Return(CDataStrucPBXEvent.AllAgentLoginStatusEvent result);

        /// <summary>
        /// "AllAgentLoginStatus" is a separate event key from "AgentLoginStatus", so each needs its
        /// own registration.
        /// </summary>
        public static void AllAgentLoginStatusEvent_Result(AllAgentLoginStatusEvent_Return callBack)
        {
            SetHandler(s_EventHandlers, "AllAgentLoginStatus", callBack);
        }

        public delegate void LANDisconnectedEvent_Return(CDataStrucPBXEvent.LANDisconnectedEvent result);

        /// <summary>
        /// LANDisconnected is also an event-table key behind a _Result name; it is separate from
        /// the PBXDisconnected and OutOfService keys.
        /// </summary>
        public static void LANDisconnectedEvent_Result(LANDisconnectedEvent_Return callBack)
        {
            SetHandler(s_EventHandlers, "LANDisconnected", callBack);
        }

        public delegate void CALoginState_Event(CDataStrucPBXEvent.CALoginStateEvent result);

        /// <summary>
        /// Registers "CALoginState" in the event table, the pushed counterpart of the
        /// GetCALoginState reply.
        /// </summary>
        public static void CALoginStateEvent_Event(CALoginState_Event callBack)
        {
            SetHandler(s_EventHandlers, "CALoginState", callBack);
        }

        /// <summary>
        /// The external pager and paging group queries are list-member replies with separate keys.
        /// </summary>
        public delegate void GetExternalPager_Return(CDataStructGetListMember.GetExternalPager result);

        public static void GetExternalPager_Result(GetExternalPager_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetExternalPager", callBack);
        }

        public delegate void GetPagingGroup_Return(CDataStructGetListMember.GetPagingGroup result);

        public static void GetPagingGroup_Result(GetPagingGroup_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetPagingGroup", callBack);
        }

        /// <summary>
        /// The SetWrapUp and CancelWrapUp replies take payloads from CDataStrucICDGroup.
        /// </summary>
        public delegate void SetWrapUp_Return(CDataStrucICDGroup.SetWrapUp result);

        public static void SetWrapUp_Result(SetWrapUp_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "SetWrapUp", callBack);
        }

        public delegate void CancelWrapUp_Return(CDataStrucICDGroup.CancelWrapUp result);

        public static void CancelWrapUp_Result(CancelWrapUp_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "CancelWrapUp", callBack);
        }

        public delegate void AbsentMessage_Event(CDataStrucPBXEvent.AbsentMessageEvent result);

        /// <summary>
        /// Registers "AbsentMessage" in the event table, independent of the Get and Set
        /// absent-message reply slots.
        /// </summary>
        public static void AbsentMessageEvent_Event(AbsentMessage_Event callBack)
        {
            SetHandler(s_EventHandlers, "AbsentMessage", callBack);
        }

        /// <summary>
        /// The CDataStrucServerInfor payloads begin here and are used by the server-side Get and
        /// Set replies and a few events.
        /// </summary>
        public delegate void GetCAServerComContactList_Return(CDataStrucServerInfor.GetCAServerComContactList result);

        public static void GetCAServerComContactList_Result(GetCAServerComContactList_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetCAServerComContactList", callBack);
        }

        /// <summary>
        /// Server contact lists have separate Get and Set keys, so a Set reply never reaches the
        /// handler for the Get reply.
        /// </summary>
        public delegate void SetCAServerComContactList_Return(CDataStrucServerInfor.SetCAServerComContactList result);

        public static void SetCAServerComContactList_Result(SetCAServerComContactList_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "SetCAServerComContactList", callBack);
        }

        /// <summary>
        /// Function list and function name settings are four separate reply keys: Get and Set for
        /// each.
        /// </summary>
        public delegate void GetCAServerFunctionList_Return(CDataStrucServerInfor.GetCAServerFunctionList result);

        public static void GetCAServerFunctionList_Result(GetCAServerFunctionList_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetCAServerFunctionList", callBack);
        }

        public delegate void SetCAServerFunctionList_Return(CDataStrucServerInfor.SetCAServerFunctionList result);

        public static void SetCAServerFunctionList_Result(SetCAServerFunctionList_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "SetCAServerFunctionList", callBack);
        }

        /// <summary>
        /// The data revision reply uses "GetCAServerDataRevision"; it is separate from the
        /// speed-dial revision key "GetAllTenantSystemSpeedDialRevision".
        /// </summary>
        public delegate void GetCAServerDataRevision_Return(CDataStrucServerInfor.GetCAServerDataRevision result);

        public static void GetCAServerDataRevision_Result(GetCAServerDataRevision_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetCAServerDataRevision", callBack);
        }

        /// <summary>
        /// The system alarm query reply is separate from the "LocalAlarm" event slot.
        /// </summary>
        public delegate void GetCAServerSystemAlarm_Return(CDataStrucServerInfor.GetCAServerSystemAlarm result);

        public static void GetCAServerSystemAlarm_Result(GetCAServerSystemAlarm_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetCAServerSystemAlarm", callBack);
        }

        public delegate void GetCAServerVMInfo_Return(CDataStrucServerInfor.GetCAServerVMInfo result);

        public static void GetCAServerVMInfo_Result(GetCAServerVMInfo_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetCAServerVMInfo", callBack);
        }

        /// <summary>
        /// The dial modification query has no Set counterpart registered in this class.
        /// </summary>
        public delegate void GetCAServerDialModification_Return(CDataStrucServerInfor.GetCAServerDialModification result);

        public static void GetCAServerDialModification_Result(GetCAServerDialModification_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetCAServerDialModification", callBack);
        }

        /// <summary>
        /// SetCAServerWebLogonSecurity and CAServerVerifyLogin have distinct reply keys and
        /// CDataStrucServerInfor payloads.
        /// </summary>
        public delegate void SetCAServerWebLogonSecurity_Return(CDataStrucServerInfor.SetCAServerWebLogonSecurity result);

        public static void SetCAServerWebLogonSecurity_Result(SetCAServerWebLogonSecurity_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "SetCAServerWebLogonSecurity", callBack);
        }

        public delegate void CAServerVerifyLogin_Return(CDataStrucServerInfor.CAServerVerifyLogin result);

        public static void CAServerVerifyLogin_Result(CAServerVerifyLogin_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "CAServerVerifyLogin", callBack);
        }

        /// <summary>
        /// User profile Set and Get replies use separate keys, "SetCAServerUserProfile" and
        /// "GetCAServerUserProfile".
        /// </summary>
        public delegate void SetCAServerUserProfile_Return(CDataStrucServerInfor.SetCAServerUserProfile result);

        public static void SetCAServerUserProfile_Result(SetCAServerUserProfile_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "SetCAServerUserProfile", callBack);
        }

        public delegate void GetCAServerUserProfile_Return(CDataStrucServerInfor.GetCAServerUserProfile result);

        public static void GetCAServerUserProfile_Result(GetCAServerUserProfile_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetCAServerUserProfile", callBack);
        }

        public delegate void GetCAServerNetworkDepartment_Return(CDataStrucServerInfor.GetCAServerNetworkDepartment result);

        public static void GetCAServerNetworkDepartment_Result(GetCAServerNetworkDepartment_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetCAServerNetworkDepartment", callBack);
        }

        /// <summary>
        /// The schedule list reply carries a payload, while the GetScheduleList event further down
        /// takes no argument at all.
        /// </summary>
        public delegate void GetCAServerScheduleList_Return(CDataStrucServerInfor.GetCAServerScheduleList result);

        public static void GetCAServerScheduleList_Result(GetCAServerScheduleList_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetCAServerScheduleList", callBack);
        }

        public delegate void SetCAServerScheduleList_Return(CDataStrucServerInfor.SetCAServerScheduleList result);

        public static void SetCAServerScheduleList_Result(SetCAServerScheduleList_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "SetCAServerScheduleList", callBack);
        }

        /// <summary>
        /// The SystemDataInfo slots come in Get and Set forms, WakeUp and RemoteLock each having
        /// both, while CallLockLog has only Get.
        /// </summary>
        public delegate void GetSystemDataInfoWakeUp_Return(CDataStrucServerInfor.GetSystemDataInfoWakeUp result);

        public static void GetSystemDataInfoWakeUp_Result(GetSystemDataInfoWakeUp_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetSystemDataInfoWakeUp", callBack);
        }

        public delegate void GetSystemDataInfoCallLockLog_Return(CDataStrucServerInfor.GetSystemDataInfoCallLockLog result);

        public static void GetSystemDataInfoCallLockLog_Result(GetSystemDataInfoCallLockLog_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetSystemDataInfoCallLockLog", callBack);
        }

        public delegate void GetSystemDataInfoRemoteLock_Return(CDataStrucServerInfor.GetSystemDataInfoRemoteLock result);

        public static void GetSystemDataInfoRemoteLock_Result(GetSystemDataInfoRemoteLock_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetSystemDataInfoRemoteLock", callBack);
        }

        public delegate void SetSystemDataInfoWakeUp_Return(CDataStrucServerInfor.SetSystemDataInfoWakeUp result);

        public static void SetSystemDataInfoWakeUp_Result(SetSystemDataInfoWakeUp_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "SetSystemDataInfoWakeUp", callBack);
        }

        public delegate void SetSystemDataInfoRemoteLock_Return(CDataStrucServerInfor.SetSystemDataInfoRemoteLock result);

        public static void SetSystemDataInfoRemoteLock_Result(SetSystemDataInfoRemoteLock_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "SetSystemDataInfoRemoteLock", callBack);
        }

        /// <summary>
        /// The password clear reply has a key separate from ChangeLoginPassword.
        /// </summary>
        public delegate void SetSystemDataPasswordClear_Return(CDataStrucServerInfor.SetSystemDataPasswordClear result);

        public static void SetSystemDataPasswordClear_Result(SetSystemDataPasswordClear_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "SetSystemDataPasswordClear", callBack);
        }

        /// <summary>
        /// Missed call and other-server info queries are plain Get replies with
        /// CDataStrucServerInfor payloads.
        /// </summary>
        public delegate void GetCAServerMissedCall_Return(CDataStrucServerInfor.GetCAServerMissedCall result);

        public static void GetCAServerMissedCall_Result(GetCAServerMissedCall_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetCAServerMissedCall", callBack);
        }

        public delegate void GetCAServerOtherCAServersInfo_Return(CDataStrucServerInfor.GetCAServerOtherCAServersInfo result);

        public static void GetCAServerOtherCAServersInfo_Result(GetCAServerOtherCAServersInfo_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetCAServerOtherCAServersInfo", callBack);
        }

        public delegate void SetCAServerFunctionName_Return(CDataStrucServerInfor.SetCAServerFunctionName result);

        public static void SetCAServerFunctionName_Result(SetCAServerFunctionName_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "SetCAServerFunctionName", callBack);
        }

        public delegate void GetCAServerFunctionName_Return(CDataStrucServerInfor.GetCAServerFunctionName result);

        public static void GetCAServerFunctionName_Result(GetCAServerFunctionName_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetCAServerFunctionName", callBack);
        }

        /// <summary>
        /// CallBackInvoke is a different key from "CallBack", so a handler registered with
        /// CallBack_Result does not get this reply.
        /// </summary>
        public delegate void CallBackInvoke_Return(CDataStructCallControl.CallBackInvoke result);

        public static void CallBackInvoke_Result(CallBackInvoke_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "CallBackInvoke", callBack);
        }

        public delegate void ButtonPress_Return(CDataStructCallControl.ButtonPress result);

        /// <summary>
        /// Writes "ButtonPress" to the reply table; ButtonPressEvent_Event writes the same string
        /// to the event table, giving two independent slots with different payload types.
        /// </summary>
        public static void ButtonPress_Result(ButtonPress_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "ButtonPress", callBack);
        }

        /// <summary>
        /// The payload type LdapInfoListResult does not follow the request name, so the type to
        /// handle is the one declared here, not one derived from the key.
        /// </summary>
        public delegate void GetCAServerLdapInfo_Return(CDataStrucServerInfor.LdapInfoListResult result);

        public static void GetCAServerLdapInfo_Result(GetCAServerLdapInfo_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetCAServerLdapInfo", callBack);
        }

        public delegate void SetCAServerLdapInfoList_Return(CDataStrucServerInfor.SetCAServerLdapInfoList result);

        public static void SetCAServerLdapInfoList_Result(SetCAServerLdapInfoList_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "SetCAServerLdapInfoList", callBack);
        }

        /// <summary>
        /// A handler of this type is handed the List of SystemSpeedDial entries directly, not a
        /// wrapper object; this is why System.Collections.Generic is imported.
        /// </summary>
        public delegate void GetAllTenantSystemSpeedDial_Return(List<CDataStructGetListMember.SystemSpeedDial> result);

        public static void GetAllTenantSystemSpeedDial_Result(GetAllTenantSystemSpeedDial_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetAllTenantSystemSpeedDial", callBack);
        }

        /// <summary>
        /// The GetAll queries for wake-up, call lock log and remote lock use Result-suffixed
        /// payload types from CDataStructGetListMember and are separate from the SystemDataInfo
        /// replies.
        /// </summary>
        public delegate void GetAllWakeup_Return(CDataStructGetListMember.GetAllWakeUpListResult result);

        public static void GetAllWakeup_Result(GetAllWakeup_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetAllWakeup", callBack);
        }

        public delegate void GetAllCallLockLog_Return(CDataStructGetListMember.GetAllCallLockLogResult result);

        public static void GetAllCallLockLog_Result(GetAllCallLockLog_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetAllCallLockLog", callBack);
        }

        public delegate void GetAllRemoteLock_Return(CDataStructGetListMember.GetAllRemoteLockResult result);

        public static void GetAllRemoteLock_Result(GetAllRemoteLock_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetAllRemoteLock", callBack);
        }

        /// <summary>
        /// The revision payload is from CDataStrucPBXControl, even though the speed-dial list
        /// itself comes from CDataStructGetListMember.
        /// </summary>
        public delegate void GetAllTenantSystemSpeedDialRevision_Return(CDataStrucPBXControl.GetAllTenantSpeedDialRevisionResult result);

        public static void GetAllTenantSystemSpeedDialRevision_Result(GetAllTenantSystemSpeedDialRevision_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetAllTenantSystemSpeedDialRevision", callBack);
        }

        public delegate void CAServerDataChanged_Event(CDataStrucServerInfor.CAServerDataChangedEvent result);

        /// <summary>
        /// CAServerDataChanged is an event key with a CDataStrucServerInfor payload, separate from
        /// "SystemDataChanged", whose payload comes from CDataStrucPBXEvent.
        /// </summary>
        public static void CAServerDataChangedEvent_Event(CAServerDataChanged_Event callBack)
        {
            SetHandler(s_EventHandlers, "CAServerDataChanged", callBack);
        }

        public delegate void CAServerContactAvailability_Event(CDataStrucServerInfor.CAServerContactAvailabilityEvent result);

        public static void CAServerContactAvailabilityEvent_Event(CAServerContactAvailability_Event callBack)
        {
            SetHandler(s_EventHandlers, "CAServerContactAvailability", callBack);
        }

        public delegate void CallBackNotification_Event(CDataStrucServerInfor.CallBackNotificationEvent result);

        /// <summary>
        /// The CallBackNotification event is separate from the CallBackMessage event and from the
        /// CallBack and CallBackInvoke replies.
        /// </summary>
        public static void CallBackNotificationEvent_Event(CallBackNotification_Event callBack)
        {
            SetHandler(s_EventHandlers, "CallBackNotification", callBack);
        }

        public delegate void DeviceCallStatus_Event(CDataStrucPBXEvent.DeviceCallStatusEventResult result);

        /// <summary>
        /// The payload type is DeviceCallStatusEventResult, so the declared type must be used
        /// instead of one guessed from the key "DeviceCallStatus".
        /// </summary>
        public static void DeviceCallStatusEvent_Event(DeviceCallStatus_Event callBack)
        {
            SetHandler(s_EventHandlers, "DeviceCallStatus", callBack);
        }

        public delegate void ButtonPress_Event(CDataStrucPBXEvent.ButtonPressEvent result);

        /// <summary>
        /// The same "ButtonPress" string is used in s_ReplyHandlers. Here it selects the
        /// event-table slot, and the handler gets a ButtonPressEvent payload.
        /// </summary>
        public static void ButtonPressEvent_Event(ButtonPress_Event callBack)
        {
            SetHandler(s_EventHandlers, "ButtonPress", callBack);
        }

        /// <summary>
        /// Declared with no parameters, so a handler only learns that the event occurred and has to
        /// obtain any schedule data by other means.
        /// </summary>
        public delegate void GetScheduleList_Event();

        public static void GetScheduleListEvent_Event(GetScheduleList_Event callBack)
        {
            SetHandler(s_EventHandlers, "GetScheduleList", callBack);
        }

        public delegate void APIError_Event(CDataStrucPBXEvent.APIError result);

        /// <summary>
        /// Registers "APIError" in the event table with an APIError payload.
        /// </summary>
        public static void APIErrorEvent_Event(APIError_Event callBack)
        {
            SetHandler(s_EventHandlers, "APIError", callBack);
        }

        public delegate void OutOfService_Event(CDataStrucPBXEvent.OutOfServiceEvent result);

        /// <summary>
        /// OutOfService and BackInService are separate keys, so a caller tracking both transitions
        /// needs two handlers; DeviceServiceStatus is a third, independent key.
        /// </summary>
        public static void OutOfServiceEvent_Event(OutOfService_Event callBack)
        {
            SetHandler(s_EventHandlers, "OutOfService", callBack);
        }

        public delegate void DeviceServiceStatus_Event(CDataStrucPBXEvent.DeviceServiceStatusEvent result);

        public static void DeviceServiceStatusEvent_Event(DeviceServiceStatus_Event callBack)
        {
            SetHandler(s_EventHandlers, "DeviceServiceStatus", callBack);
        }

        public delegate void BackInService_Event(CDataStrucPBXEvent.BackInServiceEvent result);

        public static void BackInServiceEvent_Event(BackInService_Event callBack)
        {
            SetHandler(s_EventHandlers, "BackInService", callBack);
        }

        /// <summary>
        /// Like GetScheduleList_Event, this delegate takes no arguments and carries no payload.
        /// </summary>
        public delegate void SpeedDialChange_Event();

        public static void SpeedDialChangeEvent_Event(SpeedDialChange_Event callBack)
        {
            SetHandler(s_EventHandlers, "SpeedDialChange", callBack);
        }

        public delegate void CAServerRestart_Event(CDataStrucPBXEvent.CAServerRestartEvent result);

        /// <summary>
        /// CAServerRestart has its own event key, independent of the PBX connect and disconnect
        /// keys.
        /// </summary>
        public static void CAServerRestartEvent_Event(CAServerRestart_Event callBack)
        {
            SetHandler(s_EventHandlers, "CAServerRestart", callBack);
        }

        /// <summary>
        /// PBXConnected_Event and PBXDisconnected_Event share the payload type
        /// CAServerPBXConnectEvent. The direction is told only by which key, and so which handler,
        /// receives it.
        /// </summary>
        public delegate void PBXConnected_Event(CDataStrucPBXEvent.CAServerPBXConnectEvent result);

        public static void PBXConnectedEvent_Event(PBXConnected_Event callBack)
        {
            SetHandler(s_EventHandlers, "PBXConnected", callBack);
        }

        public delegate void PBXDisconnected_Event(CDataStrucPBXEvent.CAServerPBXConnectEvent result);

        /// <summary>
        /// Registers "PBXDisconnected"; the same payload type as "PBXConnected" arrives here, so a
        /// handler used for both slots cannot tell from its type which event fired.
        /// </summary>
        public static void PBXDisconnectedEvent_Event(PBXDisconnected_Event callBack)
        {
            SetHandler(s_EventHandlers, "PBXDisconnected", callBack);
        }

        public delegate void CallBackMessage_Event(CDataStrucPBXEvent.CallBackMessageEvent result);

        public static void CallBackMessageEvent_Event(CallBackMessage_Event callBack)
        {
            SetHandler(s_EventHandlers, "CallBackMessage", callBack);
        }

        public delegate void CallInformation_Event(CDataStrucPBXEvent.CallInformationEvent result);

        /// <summary>
        /// Registers "CallInformation" in the event table; the GetCallInfo reply slot is separate.
        /// </summary>
        public static void CallInformationEvent_Event(CallInformation_Event callBack)
        {
            SetHandler(s_EventHandlers, "CallInformation", callBack);
        }

        /// <summary>
        /// The COS-related slots are spread over three payload groups: this PBXControl result,
        /// CAServerCOSManagerSetting from CDataStrucServerInfor, and GetCOSSettingList from
        /// CDataStructGetListMember.
        /// </summary>
        public delegate void GetSystemDataInfoCOS_Return(CDataStrucPBXControl.GetSystemDataInfoCOSResult result);

        public static void GetSystemDataInfoCOS_Result(GetSystemDataInfoCOS_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetSystemDataInfoCOS", callBack);
        }

        public delegate void CAServerCOSManagerSetting_Return(CDataStrucServerInfor.CAServerCOSManagerSetting result);

        public static void CAServerCOSManagerSetting_Result(CAServerCOSManagerSetting_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "CAServerCOSManagerSetting", callBack);
        }

        /// <summary>
        /// ServiceCompletionFailure is an event key separate from the "CallStatusFailed" slot in
        /// the call status table.
        /// </summary>
        public delegate void ServiceCompletionFailure_Event(CDataStrucPBXEvent.ServiceCompletionFailureEvent result);

        public static void ServiceCompletionFailureEvent_Event(ServiceCompletionFailure_Event callBack)
        {
            SetHandler(s_EventHandlers, "ServiceCompletionFailure", callBack);
        }

        /// <summary>
        /// No dedicated delegate type is declared for this reply. The method takes PBXEventHandler,
        /// so any method matching that type's signature can be registered under
        /// "StartConfGroupMonitor".
        /// </summary>
        public static void StartConfGroupMonitor_Result(PBXEventHandler callBack)
        {
            SetHandler(s_ReplyHandlers, "StartConfGroupMonitor", callBack);
        }

        /// <summary>
        /// Uses PBXEventHandler as well, under the key "StopConfGroupMonitor".
        /// </summary>
        public static void StopConfGroupMonitor_Result(PBXEventHandler callBack)
        {
            SetHandler(s_ReplyHandlers, "StopConfGroupMonitor", callBack);
        }

        /// <summary>
        /// The conference group call mode payload is from CDataStrucPBXControl, while the
        /// conference group list and member replies come from CDataStructGetListMember.
        /// </summary>
        public delegate void GetConfGroupCallMode_Return(CDataStrucPBXControl.GetConfGroupCallModeResult result);

        public static void GetConfGroupCallMode_Result(GetConfGroupCallMode_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetConfGroupCallMode", callBack);
        }

        public delegate void GetConfGroupList_Return(CDataStructGetListMember.GetConfGroupListResult result);

        public static void GetConfGroupList_Result(GetConfGroupList_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetConfGroupList", callBack);
        }

        public delegate void GetConfGroupMemberList_Return(CDataStructGetListMember.GetConfGroupMemberListResult result);

        public static void GetConfGroupMemberList_Result(GetConfGroupMemberList_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetConfGroupMemberList", callBack);
        }

        public delegate void ConfGroupStatus_Event(CDataStrucPBXEvent.ConfGroupStatusEvent result);

        /// <summary>
        /// ConfGroupStatus is the event-table key through which conference group status is pushed,
        /// separate from the monitor start and stop replies.
        /// </summary>
        public static void ConfGroupStatusEvent_Event(ConfGroupStatus_Event callBack)
        {
            SetHandler(s_EventHandlers, "ConfGroupStatus", callBack);
        }

        /// <summary>
        /// SetConfGroupFunctionList and SetConfGroupFlowStatus also take PBXEventHandler rather
        /// than a dedicated delegate.
        /// </summary>
        public static void SetConfGroupFunctionList_Result(PBXEventHandler callBack)
        {
            SetHandler(s_ReplyHandlers, "SetConfGroupFunctionList", callBack);
        }

        public static void SetConfGroupFlowStatus_Result(PBXEventHandler callBack)
        {
            SetHandler(s_ReplyHandlers, "SetConfGroupFlowStatus", callBack);
        }

        public delegate void ConfGroupFlowStatus_Event(CDataStrucPBXEvent.ConfGroupFlowStatusEvent result);

        /// <summary>
        /// The event key "ConfGroupFlowStatus" differs from the reply key "SetConfGroupFlowStatus",
        /// so the set reply and the pushed status go to different handlers.
        /// </summary>
        public static void ConfGroupFlowStatusEvent_Event(ConfGroupFlowStatus_Event callBack)
        {
            SetHandler(s_EventHandlers, "ConfGroupFlowStatus", callBack);
        }

        public delegate void GetConfGroupAttendeeList_Return(CDataStructGetListMember.GetConfGroupAttendeeListResult result);

        /// <summary>
        /// The attendee list is a separate reply key from the group list and member list keys.
        /// </summary>
        public static void GetConfGroupAttendeeList_Result(GetConfGroupAttendeeList_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetConfGroupAttendeeList", callBack);
        }

        public delegate void GetCOSSettingList_Return(CDataStructGetListMember.GetCOSSettingListResult result);

        public static void GetCOSSettingList_Result(GetCOSSettingList_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetCOSSettingList", callBack);
        }

        /// <summary>
        /// The centralized VM list, PBX number and license info are plain query replies, each with
        /// its own key.
        /// </summary>
        public delegate void GetCentralizedVMList_Return(CDataStructGetListMember.GetCentralizedVMListResult result);

        public static void GetCentralizedVMList_Result(GetCentralizedVMList_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetCentralizedVMList", callBack);
        }

        public delegate void GetPbxNumber_Return(CDataStructGetListMember.GetPbxNumberResult result);

        public static void GetPbxNumber_Result(GetPbxNumber_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetPbxNumber", callBack);
        }

        public delegate void GetCAServerLicenseInfo_Return(CDataStrucServerInfor.GetCAServerLicenseInfo result);

        public static void GetCAServerLicenseInfo_Result(GetCAServerLicenseInfo_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetCAServerLicenseInfo", callBack);
        }

        /// <summary>
        /// The SxdpMaster system data reply uses a PBXControl payload, separate from the
        /// GetAllSxdpMaster list reply.
        /// </summary>
        public delegate void GetSystemDataInfoSxdpMaster_Return(CDataStrucPBXControl.GetSystemDataInfoSxdpMaster result);

        public static void GetSystemDataInfoSxdpMaster_Result(GetSystemDataInfoSxdpMaster_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetSystemDataInfoSxdpMaster", callBack);
        }

        /// <summary>
        /// The delegate name ends in "Extension" but the key is "GetAllSxdpMaster" and the payload
        /// is GetAllSxdpMaster; the key is what selects the slot.
        /// </summary>
        public delegate void GetAllSxdpMasterExtension_Return(CDataStructGetListMember.GetAllSxdpMaster result);

        public static void GetAllSxdpMaster_Result(GetAllSxdpMasterExtension_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetAllSxdpMaster", callBack);
        }

        /// <summary>
        /// The delegate is named with "Result" while its payload is GetExchangeScheduleKeywordList;
        /// the Set delegate below does the opposite.
        /// </summary>
        public delegate void GetExchangeScheduleKeywordResult_Return(CDataStrucServerInfor.GetExchangeScheduleKeywordList result);

        public static void GetExchangeScheduleKeywordList_Result(GetExchangeScheduleKeywordResult_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetExchangeScheduleKeywordList", callBack);
        }

        /// <summary>
        /// The payload type is SetExchangeScheduleKeywordResult, and the key is
        /// "SetExchangeScheduleKeywordList".
        /// </summary>
        public delegate void SetExchangeScheduleKeywordList_Return(CDataStrucServerInfor.SetExchangeScheduleKeywordResult result);

        public static void SetExchangeScheduleKeywordList_Result(SetExchangeScheduleKeywordList_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "SetExchangeScheduleKeywordList", callBack);
        }

        /// <summary>
        /// The payload type is GetCAServerVersion although the key is "GetGenericServerVersion".
        /// </summary>
        public delegate void GetGenericServerVersion_Return(CDataStrucServerInfor.GetCAServerVersion result);

        public static void GetGenericServerVersion_Result(GetGenericServerVersion_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetGenericServerVersion", callBack);
        }

        /// <summary>
        /// UM group list and member replies follow the list and member pairing with separate keys.
        /// </summary>
        public delegate void GetUMGroupList_Return(CDataStructGetListMember.GetUMGroupList result);

        public static void GetUMGroupList_Result(GetUMGroupList_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetUMGroupList", callBack);
        }

        public delegate void GetUMGroupMember_Return(CDataStructGetListMember.GetUMGroupMember result);

        public static void GetUMGroupMember_Result(GetUMGroupMember_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetUMGroupMember", callBack);
        }

        /// <summary>
        /// The GetDeviceLocation reply answers a query; location changes are pushed through the
        /// "LocationStatus" event key.
        /// </summary>
        public delegate void GetDeviceLocation_Return(CDataStrucPBXControl.GetDeviceLocation result);

        public static void GetDeviceLocation_Result(GetDeviceLocation_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetDeviceLocation", callBack);
        }

        /// <summary>
        /// The network interface device list is a list-member reply with its own key.
        /// </summary>
        public delegate void GetNetworkInterfaceDeviceList_Return(CDataStructGetListMember.GetNetworkInterfaceDeviceList result);

        public static void GetNetworkInterfaceDeviceList_Result(GetNetworkInterfaceDeviceList_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetNetworkInterfaceDeviceList", callBack);
        }

        public delegate void LocationStatus_Event(CDataStrucPBXEvent.LocationStatusEvent result);

        /// <summary>
        /// Registers "LocationStatus" in the event table with a LocationStatusEvent payload.
        /// </summary>
        public static void LocationStatusEvent_Event(LocationStatus_Event callBack)
        {
            SetHandler(s_EventHandlers, "LocationStatus", callBack);
        }

        /// <summary>
        /// The payload type is GetCAServerIDResult from CDataStrucServerInfor, while GetSystemID
        /// uses a CDataStrucPBXControl payload; the two server-ID replies are not interchangeable.
        /// </summary>
        public delegate void GetGenericNetworkServerID_Return(CDataStrucServerInfor.GetCAServerIDResult result);

        public static void GetGenericNetworkServerID_Result(GetGenericNetworkServerID_Return callBack)
        {
            SetHandler(s_ReplyHandlers, "GetGenericNetworkServerID", callBack);
        }
    }
}
