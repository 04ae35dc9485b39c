/*
 * Event shapes raised by the phone system and the CA server, each a nested class of public fields
 * with no behaviour. Top-level events derive from CDataStrucMain.BasePBX. DeviceCallStatusEvent
 * and LineStatusEventMember do not; they serve as list elements of DeviceCallStatusEventResult and
 * DeviceLineStatusEvent, so a single event can report several devices or lines at once.
 */
using System.Collections.Generic;

namespace ClientEngine.DataStructure
{
    /// <summary>
    /// Live events of the phone system and the CA server other than the call-status events.
    /// </summary>
    public class CDataStrucPBXEvent
    {
        public class APIError : CDataStrucMain.BasePBX
        {
            public int reqID;
        }

        public class AbsentMessageEvent : CDataStrucMain.BasePBX
        {
            public string AbsentMessage;
            public string ExtensionNumber;
            public int UMPresenceNo;
        }

        public class AgentLoginStatusEvent : CDataStrucMain.BasePBX
        {
            public string extensionNo;
            public string icdGroupDialNumber;
            public CDataStrucMain.AgentLoginStatus status;
        }

        public class AllAgentLoginStatusEvent : CDataStrucMain.BasePBX
        {
            /// <summary>
            /// Hashtable is non-generic, so its keys and values come back as object and need casts;
            /// nothing here fixes their types.
            /// </summary>
            public System.Collections.Hashtable htAgentState;
        }

        /// <summary>
        /// Carries the same three device fields as OutOfServiceEvent, and DeviceServiceStatusEvent
        /// adds a status to that same trio.
        /// </summary>
        public class BackInServiceEvent : CDataStrucMain.BasePBX
        {
            public CDataStrucMain.DeviceIDType deviceIDType;
            public int deviceNumber;
            public string dialingNumber;
        }

        public class ButtonPressEvent : CDataStrucMain.BasePBX
        {
            public int button;
            public string extensionNo;
        }

        /// <summary>
        /// Holds the same extension and ExtensionStatus pair as CDataStrucPBXControl.CALoginState
        /// but has no alias properties, so copying between the two maps caType and extensionNo
        /// field by field.
        /// </summary>
        public class CALoginStateEvent : CDataStrucMain.BasePBX
        {
            public CDataStrucMain.ExtensionStatus caType;
            public string extensionNo;
        }

        public class CAServerPBXConnectEvent : CDataStrucMain.BasePBX
        {
        }

        public class CAServerRestartEvent : CDataStrucMain.BasePBX
        {
        }

        public class CallBackMessageEvent : CDataStrucMain.BasePBX
        {
        }

        public class CallInformationEvent : CDataStrucMain.BasePBX
        {
            public string connectionCallID;
            public int featureNumber;
            public string originatorCallingName;
            public string originatorCallingNumber;
        }

        public class ConfGroupFlowStatusEvent : CDataStrucMain.BasePBX
        {
            public string callID;
            public string deviceNumber;
            public CDataStrucMain.ConfFlowStatus flowStatus;
            public int groupNo;
        }

        public class ConfGroupStatusEvent : CDataStrucMain.BasePBX
        {
            public int GroupNo;
            public CDataStrucMain.ConfGroupStatus Status;
        }

        /// <summary>
        /// Has no base class; instances travel inside
        /// DeviceCallStatusEventResult.ListDeviceCallStatusEvent rather than as events of their
        /// own.
        /// </summary>
        public class DeviceCallStatusEvent
        {
            public CDataStrucMain.DeviceCallStatusAction action;
            public CDataStrucMain.DeviceIDType deviceIDType;
            public int deviceNumber;
            public string dialingNumber;
            /// <summary>
            /// parkArea and parkCallID sit beside the device fields in every element, whatever its
            /// statusType; nothing here clears them for other actions.
            /// </summary>
            public int parkArea;
            public string parkCallID;
            public CDataStrucMain.DeviceCallStatusType statusType;
        }

        public class DeviceCallStatusEventResult : CDataStrucMain.BasePBX
        {
            /// <summary>
            /// Null until assigned, and a null list and an empty list are distinct states that a
            /// reader must tell apart.
            /// </summary>
            public List<CDataStrucPBXEvent.DeviceCallStatusEvent> ListDeviceCallStatusEvent;
        }

        public class DeviceLineStatusEvent : CDataStrucMain.BasePBX
        {
            /// <summary>
            /// lineStatusAscId and lineStatusSegment apply to the whole event, while each
            /// LineStatusEventMember carries its own device id, extension and line status.
            /// </summary>
            public int lineStatusAscId;
            public CDataStrucMain.SegmentType lineStatusSegment;
            public List<LineStatusEventMember> listLineStatusEvent;
        }

        public class DeviceServiceStatusEvent : CDataStrucMain.BasePBX
        {
            public CDataStrucMain.DeviceIDType deviceIDType;
            public int deviceNumber;
            public string dialingNumber;
            public CDataStrucMain.DeviceServiceStatus status;
        }

        public class ICDGroupMonitorEvent : CDataStrucMain.BasePBX
        {
        }

        public class ICDGroupReportEvent : CDataStrucMain.BasePBX
        {
        }

        public class LANDisconnectedEvent : CDataStrucMain.BasePBX
        {
            public CDataStrucMain.AbortType abortType;
        }

        public class LineStatusEventMember
        {
            public int deviceID;
            public string extNumber;
            public CDataStrucMain.LineStatus lineStatusInfo;
        }

        public class LocalAlarmEvent : CDataStrucMain.BasePBX
        {
            public string message;
        }

        public class LocationStatusEvent : CDataStrucMain.BasePBX
        {
            public int locationID;
            /// <summary>
            /// status is a plain int, and no enum shown here names its values.
            /// </summary>
            public int status;
        }

        public class MessageWaitingEvent : CDataStrucMain.BasePBX
        {
            public string targetCallNo;
        }

        public class OutOfServiceEvent : CDataStrucMain.BasePBX
        {
            public CDataStrucMain.DeviceIDType deviceIDType;
            public int deviceNumber;
            public string dialingNumber;
        }

        public class RingStatusEvent : CDataStrucMain.BasePBX
        {
            public string callID;
        }

        public class ServiceCompletionFailureEvent : CDataStrucMain.BasePBX
        {
            public string connectionDialingNumber;
        }

        public class SystemDataChangedEvent : CDataStrucMain.BasePBX
        {
            public CDataStrucMain.SystemDataChangedType changedType;
            public CDataStrucMain.DeviceDatatype deviceData;
            public string dialingNumber;
            public CDataStrucMain.SystemDataType systemData;
        }
    }
}
