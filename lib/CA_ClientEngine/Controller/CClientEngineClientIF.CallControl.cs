using ClientEngine.DataStructure;

namespace ClientEngine.Controller
{
    /// <summary>
    /// Call control on the own phone system: each request names the extension that acts and the
    /// call it acts on. The calls' progress arrives as call-status events.
    /// </summary>
    public static partial class CClientEngineClientIF
    {
        /// <summary>
        /// Calls calledNumber from callingNumber; followMeNumber, when set, takes the call if
        /// it is not answered.
        /// </summary>
        public static bool MakeCall(string callingNumber, string calledNumber, string followMeNumber, string userData)
        {
            return MakeCall(CDataStrucMain.RequestType.Normal, callingNumber, calledNumber, followMeNumber, userData);
        }

        public static bool MakeCall(CDataStrucMain.RequestType requestType, string callingNumber, string calledNumber, string followMeNumber, string userData)
        {
            return Request("MakeCall", OwnServer, 0, "ext", callingNumber, "dest", calledNumber, "followMe", followMeNumber, "userData", userData, "requestType", requestType);
        }

        /// <summary>
        /// Calls calledNumber from callingNumber while the call callId is going on.
        /// </summary>
        public static bool MakeCall(string callingNumber, string callId, string calledNumber, string followMeNumber, string userData)
        {
            return Request("MakeCall", OwnServer, 0, "ext", callingNumber, "callId", callId, "dest", calledNumber, "followMe", followMeNumber, "userData", userData);
        }

        public static bool AnswerCall(string extension, string callId)
        {
            return Request("AnswerCall", OwnServer, 0, "ext", extension, "callId", callId);
        }

        /// <summary>
        /// Drops device's connection to the call (device 0: the extension itself).
        /// </summary>
        public static bool ClearConnection(string extension, int device, string callId)
        {
            int reqId = 0;
            return ClearConnection(extension, device, callId, ref reqId);
        }

        /// <summary>
        /// As ClearConnection, giving the request id in reqId.
        /// </summary>
        public static bool ClearConnection(string extension, int device, string callId, ref int reqId)
        {
            reqId = RequestId("ClearConnection", OwnServer, 0, "ext", extension, "device", device, "callId", callId);
            return reqId > 0;
        }

        public static bool HoldCall(string extension, string callId)
        {
            int reqId = 0;
            return HoldCall(extension, callId, ref reqId);
        }

        public static bool HoldCall(string extension, string callId, ref int reqId)
        {
            reqId = RequestId("HoldCall", OwnServer, 0, "ext", extension, "callId", callId);
            return reqId > 0;
        }

        public static bool RetrieveCall(string extension, string callId)
        {
            return Request("RetrieveCall", OwnServer, 0, "ext", extension, "callId", callId);
        }

        /// <summary>
        /// Puts callId on hold and calls dest to consult before a transfer.
        /// </summary>
        public static bool PrepareTransfer(string extension, string callId, string dest)
        {
            return Request("PrepareTransfer", OwnServer, 0, "ext", extension, "callId", callId, "dest", dest);
        }

        /// <summary>
        /// Joins the held call and the consultation call and leaves them to each other.
        /// </summary>
        public static bool TransferCall(string heldExtension, string heldCallId, string activeExtension, string activeCallId)
        {
            return Request("TransferCall", OwnServer, 0, "ext", heldExtension, "heldCallId", heldCallId, "activeExt", activeExtension, "callId", activeCallId);
        }

        public static bool PrepareConference(string extension, string callId, string dest)
        {
            return Request("PrepareConference", OwnServer, 0, "ext", extension, "callId", callId, "dest", dest);
        }

        public static bool ConferenceCall(string heldExtension, string heldCallId, string activeExtension, string activeCallId)
        {
            return Request("ConferenceCall", OwnServer, 0, "ext", heldExtension, "heldCallId", heldCallId, "activeExt", activeExtension, "callId", activeCallId);
        }

        /// <summary>
        /// Talks to the other party of callId alone and holds the party of otherCallId.
        /// </summary>
        public static bool SplitCall(string extension, string callId, string otherExtension, string otherCallId)
        {
            return Request("SplitCall", OwnServer, 0, "ext", extension, "callId", callId, "otherExt", otherExtension, "otherCallId", otherCallId);
        }

        public static bool SendDTMF(string extension, int device, string callId, string digits)
        {
            return SendDTMF(extension, device, callId, digits, CDataStrucMain.RequestType.Normal);
        }

        public static bool SendDTMF(string extension, int device, string callId, string digits, CDataStrucMain.RequestType requestType)
        {
            return Request("SendDTMF", OwnServer, 0, "ext", extension, "device", device, "callId", callId, "digits", digits, "requestType", requestType);
        }

        public static bool DialDigits(string extension, string callId, string digits)
        {
            return Request("DialDigits", OwnServer, 0, "ext", extension, "callId", callId, "digits", digits);
        }

        public static bool SendFlash(string extension, string callId)
        {
            return Request("SendFlash", OwnServer, 0, "ext", extension, "callId", callId);
        }

        /// <summary>
        /// Parks callId at park number parkNo.
        /// </summary>
        public static bool ParkCall(string extension, string callId, int parkNo)
        {
            return Request("ParkCall", OwnServer, 0, "ext", extension, "callId", callId, "parkNo", parkNo);
        }

        /// <summary>
        /// Takes the call parked at park area parkArea to extension.
        /// </summary>
        public static bool ParkRetrieve(string extension, int parkArea)
        {
            return Request("ParkRetrieve", OwnServer, 0, "ext", extension, "parkArea", parkArea);
        }

        /// <summary>
        /// Changes the toll restriction (TRS) level of extension's call callId to trsLevel.
        /// </summary>
        public static bool TollChange(string extension, string callId, int trsLevel)
        {
            return Request("TollChange", OwnServer, 0, "ext", extension, "callId", callId, "trsLevel", trsLevel);
        }

        /// <summary>
        /// Sends an arriving call on to dest: the call callId when byCallId, else the calls
        /// that ring at extension.
        /// </summary>
        public static bool RedirectCall(string extension, string dest, bool byCallId, string callId)
        {
            return Request("RedirectCall", OwnServer, 0, "ext", extension, "dest", dest, "byCallId", byCallId, "callId", callId);
        }

        public static bool DoorOpen(string extension, string callId)
        {
            return Request("DoorOpen", OwnServer, 0, "ext", extension, "callId", callId);
        }

        /// <summary>
        /// Starts recording callId into the voice mail group vmGroup.
        /// </summary>
        public static bool TwoWayRec(string extension, string callId, string vmGroup)
        {
            return Request("TwoWayRec", OwnServer, 0, "ext", extension, "callId", callId, "vmGroup", vmGroup);
        }

        public static bool TransferToVM(string extension, string callId, string callerId, string vmDest)
        {
            return Request("TransferToVM", OwnServer, 0, "ext", extension, "callId", callId, "callerId", callerId, "dest", vmDest);
        }

        /// <summary>
        /// Listen-in, busy override and take-over join another extension's call: the call callId
        /// when byCallId, else the call of dest.
        /// </summary>
        public static bool ListenIn(string extension, bool byCallId, string dest, string callId)
        {
            return Request("ListenIn", OwnServer, 0, "ext", extension, "byCallId", byCallId, "dest", dest, "callId", callId);
        }

        public static bool BusyOverride(string extension, bool byCallId, string dest, string callId)
        {
            return Request("BusyOverride", OwnServer, 0, "ext", extension, "byCallId", byCallId, "dest", dest, "callId", callId);
        }

        public static bool TakeOver(string extension, bool byCallId, string dest, string callId)
        {
            return Request("TakeOver", OwnServer, 0, "ext", extension, "byCallId", byCallId, "dest", dest, "callId", callId);
        }

        public static bool ButtonPress(string extension, int button)
        {
            return Request("ButtonPress", OwnServer, 0, "ext", extension, "button", button);
        }

        /// <summary>
        /// Books a call back on the busy or unanswered call callId.
        /// </summary>
        public static bool CallBack(string extension, string callId)
        {
            return Request("CallBack", OwnServer, 0, "ext", extension, "callId", callId);
        }

        /// <summary>
        /// Calls a booked call back.
        /// </summary>
        public static bool CallBackInvoke(string extension, string number, int callBackId)
        {
            return Request("CallBackInvoke", OwnServer, 0, "ext", extension, "dest", number, "callBackId", callBackId);
        }

        public static bool CallWaiting(string extension, string callId)
        {
            return Request("CallWaiting", OwnServer, 0, "ext", extension, "callId", callId);
        }

        public static bool DNDOverride(string extension, string callId)
        {
            return Request("DNDOverride", OwnServer, 0, "ext", extension, "callId", callId);
        }

        /// <summary>
        /// Takes the call callId that rings at device to extension.
        /// </summary>
        public static bool CallPickup(string device, string callId, string extension)
        {
            return Request("CallPickup", OwnServer, 0, "ext", extension, "device", device, "callId", callId);
        }

        public static bool GetCallInfo(string extension)
        {
            return GetCallInfo(extension, OwnServer);
        }

        public static bool GetCallInfo(string extension, int assocId)
        {
            return Request("GetCallInfo", assocId, 0, "ext", extension);
        }

        public static bool LeaveMessageWaiting(string extension, string callId)
        {
            return Request("LeaveMessageWaiting", OwnServer, 0, "ext", extension, "callId", callId);
        }

        public static bool DeleteMessageWaiting(string number, string extension)
        {
            return Request("DeleteMessageWaiting", OwnServer, 0, "ext", extension, "dest", number);
        }

        public static bool ICDGroupLogin(string extension, string group)
        {
            return Request("ICDGroupLogin", OwnServer, 0, "ext", extension, "group", group);
        }

        public static bool ICDGroupLogout(string extension, string group)
        {
            return Request("ICDGroupLogout", OwnServer, 0, "ext", extension, "group", group);
        }

        /// <summary>
        /// The incoming-call (ICD) groups this supervisor may watch; the reply comes as
        /// GetCAEnabledICDGroupList with the groups' dialling numbers.
        /// </summary>
        public static bool GetCAEnabledICDGroupList()
        {
            return Request("GetCAEnabledICDGroupList", OwnServer, 0);
        }

        /// <summary>
        /// The supervisor starts or stops watching the ICD group group.
        /// </summary>
        public static bool StartMonitorICDGroup(string group)
        {
            return Request("StartMonitorICDGroup", OwnServer, 0, "group", group);
        }

        public static bool StopMonitorICDGroup(string group)
        {
            return Request("StopMonitorICDGroup", OwnServer, 0, "group", group);
        }

        /// <summary>
        /// Whether each agent of the ICD group group is logged in to it.
        /// </summary>
        public static bool GetICDGroupLoginLogoutState(string group)
        {
            return Request("GetICDGroupLoginLogoutState", OwnServer, 0, "group", group);
        }

        public static bool SetWrapUp(string extension, string group)
        {
            return Request("SetWrapUp", OwnServer, 0, "ext", extension, "group", group);
        }

        public static bool CancelWrapUp(string extension, string group)
        {
            return Request("CancelWrapUp", OwnServer, 0, "ext", extension, "group", group);
        }
    }
}
