/*
 * Groups, as nested classes, the result objects for call-control requests, plus the CallType enum
 * and the CallInfo row. Every reply class derives from CDataStrucMain.CommonReturn and adds at
 * most two public fields, most often the call ID the request produced or acted on; many add none,
 * so their whole result is what CommonReturn carries. The classes hold only public fields with no
 * logic or initializers, so any field left unset keeps its default: null for strings and lists, 0
 * for ints.
 */
using System.Collections.Generic;

namespace ClientEngine.DataStructure
{
    /// <summary>
    /// Replies to the call-control requests (make, answer, hold, transfer, conference, park ...).
    /// </summary>
    public class CDataStructCallControl
    {
        /// <summary>
        /// Kind of the far end of a call, as the console keeps it by name.
        /// </summary>
        public enum CallType
        {
            /// <summary>
            /// Numbering starts at 1, so default(CallType), which is 0, names no member.
            /// </summary>
            Doorphone = 1,
            Sensor = 2
        }

        /// <summary>
        /// One call at a device, in the answer to GetCallInfo.
        /// </summary>
        public class CallInfo
        {
            /// <summary>
            /// A plain item row, not a CommonReturn; only the GetCallInfo reply as a whole carries
            /// the common result.
            /// </summary>
            public string CallID;
            public string deviceCallNo;
            public CDataStrucMain.LocalConnectionState localCallState;
        }

        public class AnswerCall : CDataStrucMain.CommonReturn
        {
            public string CallID;
        }

        public class BusyOverride : CDataStrucMain.CommonReturn
        {
        }

        public class ButtonPress : CDataStrucMain.CommonReturn
        {
        }

        public class CallBack : CDataStrucMain.CommonReturn
        {
        }

        public class CallBackInvoke : CDataStrucMain.CommonReturn
        {
        }

        public class CallPickup : CDataStrucMain.CommonReturn
        {
        }

        public class CallWaiting : CDataStrucMain.CommonReturn
        {
        }

        public class ClearConnection : CDataStrucMain.CommonReturn
        {
            public string CallID;
            /// <summary>
            /// ClearConnection is the only reply here that carries an int RequestID alongside the
            /// call ID.
            /// </summary>
            public int RequestID;
        }

        public class ConferenceCall : CDataStrucMain.CommonReturn
        {
            /// <summary>
            /// The conference's call ID is returned in conferenceCallID, not in a field named
            /// CallID as in the other replies.
            /// </summary>
            public string conferenceCallID;
            public string orgCallNumber;
        }

        public class DNDOverride : CDataStrucMain.CommonReturn
        {
        }

        public class DeleteMessageWaiting : CDataStrucMain.CommonReturn
        {
        }

        public class DialDigits : CDataStrucMain.CommonReturn
        {
        }

        public class DoorOpen : CDataStrucMain.CommonReturn
        {
        }

        public class GetCallInfo : CDataStrucMain.CommonReturn
        {
            /// <summary>
            /// Has no initializer, so a new GetCallInfo holds null here rather than an empty list.
            /// </summary>
            public List<CallInfo> listCallInfo;
        }

        public class HoldCall : CDataStrucMain.CommonReturn
        {
            public string CallID;
        }

        public class LeaveMessageWaiting : CDataStrucMain.CommonReturn
        {
            public string tergetCallNo;
        }

        public class ListenIn : CDataStrucMain.CommonReturn
        {
        }

        public class MakeCall : CDataStrucMain.CommonReturn
        {
            public string CallID;
            /// <summary>
            /// MakeCall and SendDTMF are the two replies that return a CDataStrucMain.RequestType.
            /// </summary>
            public CDataStrucMain.RequestType requestType;
        }

        public class ParkCall : CDataStrucMain.CommonReturn
        {
        }

        public class ParkRetrieve : CDataStrucMain.CommonReturn
        {
        }

        public class PrepareConference : CDataStrucMain.CommonReturn
        {
            public string CallID;
            /// <summary>
            /// A plain string, not a CallInfo object.
            /// </summary>
            public string initiatedCallInfo;
        }

        public class PrepareTransfer : CDataStrucMain.CommonReturn
        {
            public string CallID;
        }

        public class RedirectCall : CDataStrucMain.CommonReturn
        {
        }

        public class RetrieveCall : CDataStrucMain.CommonReturn
        {
        }

        public class SendDTMF : CDataStrucMain.CommonReturn
        {
            public CDataStrucMain.RequestType requestType;
        }

        public class SendFlash : CDataStrucMain.CommonReturn
        {
        }

        public class SplitCall : CDataStrucMain.CommonReturn
        {
        }

        public class TakeOver : CDataStrucMain.CommonReturn
        {
        }

        public class TollChange : CDataStrucMain.CommonReturn
        {
        }

        public class TransferCall : CDataStrucMain.CommonReturn
        {
        }

        public class TransferToVM : CDataStrucMain.CommonReturn
        {
            public string CallID;
        }

        public class TwoWayRec : CDataStrucMain.CommonReturn
        {
        }
    }
}
