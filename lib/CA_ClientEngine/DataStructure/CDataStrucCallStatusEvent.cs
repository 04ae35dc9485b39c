namespace ClientEngine.DataStructure
{
    public class CDataStrucCallStatusEvent
    {
        public enum CallDetail
        {
            InterflowOut
        }

        public enum CallStatus
        {
            Busy,
            CALL_IDLE,
            COBusy,
            CS_CONNECTION_CLEARED,
            CallStatus_Unknown,
            Cleared,
            Conferenced,
            Hold,
            InvalidAddress,
            NetworkReorder,
            NotValid,
            OffHook,
            ProgressIndication,
            Reorder,
            Ringing,
            RouteRequest
        }

        public enum CallStatusEvent
        {
            CONNECTION_CLEARED,
            CSE_CONFERENCED,
            CSE_CONNECTIONCLEARED,
            CSE_DELIVERED,
            CSE_DIVERTED,
            CSE_ESTABLISHED,
            CSE_FAILED,
            CSE_HELD,
            CSE_ORIGINATED,
            CSE_RETRIEVED,
            CSE_SERVICEINITIATED,
            CSE_TRANSFERRED,
            CSE_UNCONFERENCED,
            CallStatus_Delivered,
            CallStatus_Established,
            CallStatus_Failed,
            CallStatus_Held,
            CallStatus_Originated,
            Cleared,
            Conferenced,
            Diverted,
            RetrievedEvent,
            ServiceInitiated,
            ServiceInitiatedEvent,
            TransferredEvent,
            UnconferencedEvent
        }

        public class ConferencedEvent : CDataStrucMain.BasePBX
        {
            public object callStatus;
            public string ConferenceCallID;
            public object conferenceConnections;
            public string conferencingDevice;
            public CDataStrucCallStatusEvent.EventCause eventCause;
            public string primaryOldCallID;
            public string secondaryOldCallID;
        }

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

        public class DeliveredEvent : CDataStrucMain.BasePBX
        {
            public string alertingDevice;
            public object associatedCalledDevice;
            public object associatedCallingDevice;
            public int broadcastGroupNo;
            public CDataStrucCallStatusEvent.CallDetail callDetails;
            public string calledDevice;
            public object calledDeviceNumber;
            public string callingDevice;
            public int callingDeviceNumber;
            public object callStatus;
            public int confGroupNo;
            public string connectionCallID;
            public object connectionDeviceNo;
            public string consultedDeviceID;
            public string consultedDeviceName;
            public string didName;
            public CDataStrucCallStatusEvent.EventCause eventCause;
            public int featureNumber;
            public string lastRedirectionDevice;
            public string networkCalledDevice;
            public string networkCalledName;
            public object networkCalledNumber;
            public object networkCallingName;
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
            public object callStatus;
            public int confGroupNo;
            public string establishConnectCallID;
            public object establishConnectDeviceNo;
            public CDataStrucCallStatusEvent.EventCause eventCause;
            public int featureNumber;
            public string lastRedirectionDevice;
            public string networkCalledDevice;
            public string networkCalledName;
            public string networkCalledNumber;
            public string networkCallingDevice;
            public object networkCallingName;
            public string networkCallingNumber;
        }

        public enum EventCause
        {
            AnswerCall,
            BUSY,
            CANNOTGHOLDINGCONFERENCE,
            CONTROLINITIATORDROPACONFCALL,
            CallFailed,
            CauseBChnUnacceptable,
            CauseBusy,
            CauseCallTNotImpl,
            CauseINCallControl,
            CauseIncompatibleDestination,
            CauseInitPrefixUnallocated,
            CauseInvalidNumberFormat,
            CauseManualINClearSend,
            CauseNationalCongestionControl,
            CauseNetworkCongestion,
            CauseNoRouteforDestination,
            CauseQoSUnavailable,
            CauseTemporaryFailure,
            CauseUnrecognizedPrefix,
            ConferenceCall,
            DSSD_CA,
            DestinationBusy,
            DestinationNotObtainable,
            DestinationOutOfOrder,
            EC_ANSWER_CALL,
            EC_CallPickup,
            EC_InvalidNumberFormat,
            EC_Redirected,
            EC_SystemReorderTone,
            EmergencyCall,
            FACILITYREJECTED,
            INTERNALERROR,
            InitiateConference,
            ListenIn,
            NOTREGISTER,
            NewCall,
            NotAccepted,
            Qsigct,
            QueueFull,
            RESTRICTED_CALLER_ID,
            SELFCALLNOTALLOWED,
            TONE_BYPASS,
            TimerExpiration,
            UTPark
        }

        public class FailedEvent : CDataStrucMain.BasePBX
        {
            public object associatedCalledDevice;
            public string calledDevice;
            public int calledDeviceNumber;
            public string callingDeive;
            public CDataStrucCallStatusEvent.CallStatus callStatus;
            public CDataStrucCallStatusEvent.EventCause eventCause;
            public string failedConnectCallID;
            public object failedConnectDevNo;
            public object failedConnectDiallingNumber;
            public string faillingDevice;
            public int featureNumber;
            public CDataStrucMain.LocalConnectionState localConnectionInfo;
        }

        public class HeldEvent : CDataStrucMain.BasePBX
        {
            public object enumHoldType;
            public string heldConnectionCallID;
            public object heldConnectionDeviceNumber;
            public string heldConnectionDiallingNumber;
            public object holdType;
            public object localConnectionInfo;
        }

        public enum HoldType
        {
            CA
        }

        public class OriginatedEvent : CDataStrucMain.BasePBX
        {
            public object associatedCalledDevice;
            public int broadcastGroupNo;
            public string calledDevice;
            public object calledDeviceNumber;
            public object callStatus;
            public int confGroupNo;
            public string originConCallID;
        }

        public class RetrievedEvent : CDataStrucMain.BasePBX
        {
            public object callStatus;
            public string retrieveConCallID;
            public string retrieveConDeviceNumber;
            public string retrieveConDiallingNumber;
            public string retrievingDevice;
        }

        public class ServiceInitiatedEvent : CDataStrucMain.BasePBX
        {
            public object AssociatedCallingDeviceID;
            public int broadcastGroupNo;
            public object callStatus;
            public int confGroupNo;
            public string initiatedConnectCallID;
        }

        public class TransferredEvent : CDataStrucMain.BasePBX
        {
            public CDataStrucCallStatusEvent.CallStatus callStatus;
            public int confGroupNo;
            public int featureNumber;
            public string primaryOldCallID;
            public string secondaryOldCallID;
            public object transferConnections;
            public string transferingDevice;
            public int transferringDeviceNumber;
            public string transferToDevice;
        }

        public class UnconferencedEvent : CDataStrucMain.BasePBX
        {
            public string primaryCallID;
            public object primaryConnectionInfo;
            public string primaryNID;
            public string secondaryCallID;
            public object secondaryConnectionInfo;
            public string secondaryNID;
        }
    }
}
