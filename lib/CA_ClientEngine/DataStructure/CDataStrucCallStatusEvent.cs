/*
 * Holds the call-status events the phone system sends. Each event class derives from
 * CDataStrucMain.BasePBX, so it carries the ascId of its source, and adds public fields for the
 * call ids, devices, state and cause of one kind of change. The enums name the event kind, call
 * state, cause and hold type, and many names share one value, so comparing values treats those
 * names alike. The classes only hold data: nothing here fills, checks or orders them. A field that
 * is not set keeps its default: null for strings and 0 for numbers and enums. For enums that 0 is
 * CallStatus_Unknown in CallStatus and Consultation in HoldType, but has no name in EventCause,
 * CallStatusEvent or CallDetail.
 */
namespace ClientEngine.DataStructure
{
    /// <summary>
    /// The call-status events the phone system sends for each change of a call, and their causes and states.
    /// </summary>
    public class CDataStrucCallStatusEvent
    {
        /// <summary>
        /// The parties of a conference after a Conferenced event, one to three of them.
        /// </summary>
        public struct ConferenceConnections
        {
            /// <summary>
            /// The fields form three sets of slots, numbered 1 to 3, and a slot that is not filled
            /// stays null or 0. Because this is a struct, it is copied on assignment. Editing a
            /// copy read from ConferencedEvent.conferenceConnections therefore leaves the event
            /// unchanged until the whole struct is assigned back.
            /// </summary>
            public string newConnectionDiallingNo1;
            public string newConnectionDiallingNo2;
            public string newConnectionDiallingNo3;
            public int newConnectionDeviceNo1;
            public int newConnectionDeviceNo2;
            public int newConnectionDeviceNo3;
            public int associatedNIDDeviceDeviceNo1;
            public int associatedNIDDeviceDeviceNo2;
            public int associatedNIDDeviceDeviceNo3;
        }

        /// <summary>
        /// The new connections after a Transferred event.
        /// </summary>
        public struct TransferConnections
        {
            /// <summary>
            /// The fields form two sets of slots, numbered 1 and 2. Like ConferenceConnections this
            /// is a struct, so reading TransferredEvent.transferConnections yields a copy. To
            /// change a field, assign the whole struct back to the event.
            /// </summary>
            public string newConnectCallID1;
            public string newConnectCallID2;
            public string newConnectNumber1;
            public string newConnectNumber2;
            public int associatedNIDDeviceNo1;
            public int associatedNIDDeviceNo2;
        }

        /// <summary>
        /// Extra detail of a delivered call.
        /// </summary>
        public enum CallDetail
        {
            /// <summary>
            /// No name has the value 0, so a DeliveredEvent whose callDetails was never set holds
            /// 0, and ToString writes it as "0".
            /// </summary>
            InterflowOut = 1
        }

        /// <summary>
        /// State of a call as a call-status event reports it. The program keeps the name (ToString) of
        /// this value as the call's state text ("Talking", "Hold", "Ringing" ...), so every name has a
        /// value of its own (except CALL_IDLE, the second name of Idle).
        /// </summary>
        public enum CallStatus
        {
            /// <summary>
            /// Value 16 has no name. (CallStatus)16 is still allowed, but its ToString gives "16",
            /// which matches none of the state texts. CallStatus_Unknown is 0, so a callStatus
            /// field that was never set reads as unknown.
            /// </summary>
            CallStatus_Unknown = 0,
            OffHook = 1,
            Ringing = 2,
            Talking = 3,
            Hold = 4,
            Conferenced = 5,
            Busy = 6,
            COBusy = 7,
            NotValid = 8,
            DND = 9,
            Reorder = 10,
            NetworkReorder = 11,
            InvalidAddress = 12,
            ProgressIndication = 13,
            RouteRequest = 14,
            Cleared = 15,
            // The call is gone for the device: the program compares the name with "Idle", and
            // writes the value as CALL_IDLE, which comes second so that the name stays Idle.
            Idle = 17,
            CALL_IDLE = Idle
        }

        /// <summary>
        /// Kind of call-status event. The names src uses for one kind share its value.
        /// </summary>
        public enum CallStatusEvent
        {
            /// <summary>
            /// The values run from 1 to 12 with none for 0, so default(CallStatusEvent) has no
            /// name. The numbers also differ from CallStatus: Cleared is 11 here but 15 there, and
            /// Conferenced is 6 here but 5 there. An int cast from one enum to the other therefore
            /// lands on a different name.
            /// </summary>
            CSE_ORIGINATED = 1,
            CallStatus_Originated = CSE_ORIGINATED,
            CSE_DELIVERED = 2,
            CallStatus_Delivered = CSE_DELIVERED,
            CSE_ESTABLISHED = 3,
            CallStatus_Established = CSE_ESTABLISHED,
            CSE_HELD = 4,
            CallStatus_Held = CSE_HELD,
            CSE_RETRIEVED = 5,
            RetrievedEvent = CSE_RETRIEVED,
            CSE_CONFERENCED = 6,
            Conferenced = CSE_CONFERENCED,
            CSE_UNCONFERENCED = 7,
            UnconferencedEvent = CSE_UNCONFERENCED,
            CSE_TRANSFERRED = 8,
            TransferredEvent = CSE_TRANSFERRED,
            CSE_DIVERTED = 9,
            Diverted = CSE_DIVERTED,
            CSE_FAILED = 10,
            CallStatus_Failed = CSE_FAILED,
            CSE_CONNECTIONCLEARED = 11,
            CONNECTION_CLEARED = CSE_CONNECTIONCLEARED,
            Cleared = CSE_CONNECTIONCLEARED,
            CSE_SERVICEINITIATED = 12,
            ServiceInitiated = CSE_SERVICEINITIATED,
            ServiceInitiatedEvent = CSE_SERVICEINITIATED
        }

        public class ConferencedEvent : CDataStrucMain.BasePBX
        {
            public CallStatus callStatus;
            public string ConferenceCallID;
            public ConferenceConnections conferenceConnections;
            public string conferencingDevice;
            public CDataStrucCallStatusEvent.EventCause eventCause;
            public string primaryOldCallID;
            public string secondaryOldCallID;
        }

        /// <summary>
        /// localConnectionInfo defaults to LocalConnectionState.Idle (0), which shares its value
        /// with Clear. An unset field and a cleared connection therefore compare equal.
        /// </summary>
        public class ConnectionClearedEvent : CDataStrucMain.BasePBX
        {
            public CDataStrucCallStatusEvent.CallStatus callStatus;
            public string dropCallID;
            public int dropDeviceNo;
            public string dropDeviceNumber;
            public string dropDiallingNumber;
            public CDataStrucMain.LocalConnectionState localConnectionInfo;
            public string releasingDevice;
            public string solbetorAdditionalPrivateDataCallId;
        }

        /// <summary>
        /// Devices appear both as strings and as ints, for example calledDevice and
        /// calledDeviceNumber, or callingDevice and callingDeviceNumber. These are separate fields,
        /// and nothing here keeps them in step.
        /// </summary>
        public class DeliveredEvent : CDataStrucMain.BasePBX
        {
            public string alertingDevice;
            public int associatedCalledDevice;
            public int associatedCallingDevice;
            public int broadcastGroupNo;
            public CDataStrucCallStatusEvent.CallDetail callDetails;
            public string calledDevice;
            public int calledDeviceNumber;
            public string callingDevice;
            public int callingDeviceNumber;
            public CallStatus callStatus;
            public int confGroupNo;
            public string connectionCallID;
            public int connectionDeviceNo;
            public string consultedDeviceID;
            public string consultedDeviceName;
            public string didName;
            public CDataStrucCallStatusEvent.EventCause eventCause;
            public int featureNumber;
            public string lastRedirectionDevice;
            public string networkCalledDevice;
            public string networkCalledName;
            public string networkCalledNumber;
            public string networkCallingName;
            public string networkCallingNumber;
        }

        public class DivertedEvent : CDataStrucMain.BasePBX
        {
            public string calledDevice;
            public string callingDevice;
            public CDataStrucCallStatusEvent.CallStatus callStatus;
            public string connectCallID;
            public int connectDeviceNo;
            public string divertingDevice;
            public CDataStrucCallStatusEvent.EventCause eventCause;
            public string lastRedirectionDevice;
            public string newDestination;
            public int parkedDevNo;
        }

        /// <summary>
        /// Many fields match DeliveredEvent by name, but the two classes share only BasePBX. Code
        /// that handles both must read or copy each field itself.
        /// </summary>
        public class EstablishedEvent : CDataStrucMain.BasePBX
        {
            public string answeringDevice;
            public int associatedCalledDevice;
            public int associatedCallingDevice;
            public int broadcastGroupNo;
            public string calledDevice;
            public int calledDeviceNumber;
            public string callingDevice;
            public int callingDeviceNumber;
            public CallStatus callStatus;
            public int confGroupNo;
            public string establishConnectCallID;
            public int establishConnectDeviceNo;
            public CDataStrucCallStatusEvent.EventCause eventCause;
            public int featureNumber;
            public string lastRedirectionDevice;
            public string networkCalledDevice;
            public string networkCalledName;
            public string networkCalledNumber;
            public string networkCallingDevice;
            public string networkCallingName;
            public string networkCallingNumber;
        }

        /// <summary>
        /// Cause carried by a call-status event (0: no cause). The names src uses for one cause share
        /// its value.
        /// </summary>
        public enum EventCause
        {
            /// <summary>
            /// The values start at 1, which leaves 0 free as the no-cause value. Aliases such as
            /// CauseBusy and DestinationBusy equal BUSY (10), so a switch may list only one of
            /// them, because two case labels with the same value do not compile.
            /// </summary>
            NewCall = 1,
            AnswerCall = 2,
            EC_ANSWER_CALL = AnswerCall,
            EC_CallPickup = 3,
            EC_Redirected = 4,
            ListenIn = 5,
            ConferenceCall = 6,
            InitiateConference = 7,
            CANNOTGHOLDINGCONFERENCE = 8,
            CONTROLINITIATORDROPACONFCALL = 9,
            BUSY = 10,
            CauseBusy = BUSY,
            DestinationBusy = BUSY,
            DestinationNotObtainable = 11,
            DestinationOutOfOrder = 12,
            NOTREGISTER = 13,
            CallFailed = 14,
            TimerExpiration = 15,
            NotAccepted = 16,
            EC_InvalidNumberFormat = 17,
            CauseInvalidNumberFormat = EC_InvalidNumberFormat,
            EC_SystemReorderTone = 18,
            CauseBChnUnacceptable = 19,
            CauseCallTNotImpl = 20,
            CauseINCallControl = 21,
            CauseIncompatibleDestination = 22,
            CauseInitPrefixUnallocated = 23,
            CauseManualINClearSend = 24,
            CauseNationalCongestionControl = 25,
            CauseNetworkCongestion = 26,
            CauseNoRouteforDestination = 27,
            CauseQoSUnavailable = 28,
            CauseTemporaryFailure = 29,
            CauseUnrecognizedPrefix = 30,
            FACILITYREJECTED = 31,
            INTERNALERROR = 32,
            SELFCALLNOTALLOWED = 33,
            QueueFull = 34,
            RESTRICTED_CALLER_ID = 35,
            EmergencyCall = 36,
            DSSD_CA = 37,
            Qsigct = 38,
            TONE_BYPASS = 39,
            UTPark = 40
        }

        /// <summary>
        /// As in ConnectionClearedEvent, localConnectionInfo reads as Idle when it was never set.
        /// An unset eventCause is 0, which has no name.
        /// </summary>
        public class FailedEvent : CDataStrucMain.BasePBX
        {
            public int associatedCalledDevice;
            public string calledDevice;
            public int calledDeviceNumber;
            public string callingDeive;
            public CDataStrucCallStatusEvent.CallStatus callStatus;
            public CDataStrucCallStatusEvent.EventCause eventCause;
            public string failedConnectCallID;
            public int failedConnectDevNo;
            public string failedConnectDiallingNumber;
            public string faillingDevice;
            public int featureNumber;
            public CDataStrucMain.LocalConnectionState localConnectionInfo;
        }

        public class HeldEvent : CDataStrucMain.BasePBX
        {
            /// <summary>
            /// This public field stores the hold type behind the holdType property. The property
            /// only reads and writes this field, so setting either name changes both.
            /// </summary>
            public HoldType enumHoldType;
            public string heldConnectionCallID;
            public string heldConnectionDeviceNumber;
            public string heldConnectionDiallingNumber;
            public HoldType holdType
            {
                get
                {
                    return enumHoldType;
                }
                set
                {
                    enumHoldType = value;
                }
            }
            public CDataStrucMain.LocalConnectionState localConnectionInfo;
        }

        /// <summary>
        /// Kind of hold. The program keeps the name of this value as the held call's hold type and
        /// compares it with its own hold-type names (Consultation, Normal, Exclusive), so every name has a
        /// value of its own.
        /// </summary>
        public enum HoldType
        {
            /// <summary>
            /// Consultation is 0, the default of every HoldType field. A hold type that was never
            /// set cannot be told apart from a consultation hold.
            /// </summary>
            Consultation = 0,
            Normal = 1,
            Exclusive = 2,
            // A hold the client itself made for a transfer or conference.
            CA = 3
        }

        /// <summary>
        /// Unlike DeliveredEvent, this class has no eventCause or calling-device fields. Its
        /// callStatus reads CallStatus_Unknown until it is set.
        /// </summary>
        public class OriginatedEvent : CDataStrucMain.BasePBX
        {
            public int associatedCalledDevice;
            public int broadcastGroupNo;
            public string calledDevice;
            public int calledDeviceNumber;
            public CallStatus callStatus;
            public int confGroupNo;
            public string originConCallID;
        }

        public class RetrievedEvent : CDataStrucMain.BasePBX
        {
            public CallStatus callStatus;
            public string retrieveConCallID;
            public string retrieveConDeviceNumber;
            public string retrieveConDiallingNumber;
            public string retrievingDevice;
        }

        public class ServiceInitiatedEvent : CDataStrucMain.BasePBX
        {
            public string AssociatedCallingDeviceID;
            public int broadcastGroupNo;
            public CallStatus callStatus;
            public int confGroupNo;
            public string initiatedConnectCallID;
        }

        /// <summary>
        /// ConferencedEvent and this class are the only event classes here that carry both
        /// primaryOldCallID and secondaryOldCallID. transferingDevice (string) and
        /// transferringDeviceNumber (int) are separate fields, and nothing here keeps them in step.
        /// </summary>
        public class TransferredEvent : CDataStrucMain.BasePBX
        {
            public CDataStrucCallStatusEvent.CallStatus callStatus;
            public int confGroupNo;
            public int featureNumber;
            public string primaryOldCallID;
            public string secondaryOldCallID;
            public TransferConnections transferConnections;
            public string transferingDevice;
            public int transferringDeviceNumber;
            public string transferToDevice;
        }

        /// <summary>
        /// Along with HeldEvent, this is the only event class here without a callStatus field. The
        /// state of each side is carried in primaryConnectionInfo and secondaryConnectionInfo,
        /// which read Idle when unset.
        /// </summary>
        public class UnconferencedEvent : CDataStrucMain.BasePBX
        {
            public string primaryCallID;
            public CDataStrucMain.LocalConnectionState primaryConnectionInfo;
            public string primaryNID;
            public string secondaryCallID;
            public CDataStrucMain.LocalConnectionState secondaryConnectionInfo;
            public string secondaryNID;
        }
    }
}
