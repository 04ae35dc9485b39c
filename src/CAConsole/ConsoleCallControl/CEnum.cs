/*
 * Holds the named values shared by the console call-control code: numbered enumerations for modes,
 * timers, hold kinds, call images and item layouts, plus string constants for data-table column
 * names, call directions, call states, call types and action names. Nothing here runs; other code
 * compares or indexes against these values. The constants are grouped in nested structs used only
 * as containers, so callers write paths such as CEnum.CallStatus.CALL_HOLD. The enum members have
 * explicit numbers, so any integer a value is cast to stays fixed even if members are reordered.
 */
namespace CA.CAConsole.ConsoleCallControl
{
    /// <summary>
    /// Container for every enumeration and constant group; it has no fields or methods of its own.
    /// </summary>
    public class CEnum
    {
        /// <summary>
        /// Values run 0 to 4; a value cast to or from int maps through these numbers, so changing
        /// one changes what an int means.
        /// </summary>
        public enum CAMode
        {
            basic = 0,
            pro = 1,
            protrial = 2,
            supervisor = 3,
            console = 4
        };

        /// <summary>
        /// Three timer kinds, numbered 0 to 2.
        /// </summary>
        public enum TimerName
        {
            duration = 0,
            hold_blinking = 1,
            outlook_name = 2
        };

        /// <summary>
        /// Three hold kinds, numbered 0 to 2; Consultation is the default(HoldType) value because
        /// it is 0.
        /// </summary>
        public enum HoldType
        {
            Consultation = 0,
            Normal = 1,
            Exclusive = 2
        }

        /// <summary>
        /// Eight image kinds numbered 0 to 7 without gaps, so a cast int from 0 to 7 always names a
        /// member.
        /// </summary>
        public enum CallImageType
        {
            Connected = 0,
            Alerting = 1,
            DND = 2,
            Conference = 3,
            Hold = 4,
            Paging = 5,
            PagingBusy = 6,
            Mute = 7
        };


        /// <summary>
        /// Two kinds, numbered 0 and 1.
        /// </summary>
        public enum UpdatePositionType
        {
            New = 0,
            Update = 1
        };

        /// <summary>
        /// Four layouts numbered 0 to 3; FullMode is the default value.
        /// </summary>
        public enum CallItemMode
        {
            FullMode = 0,
            CompactMode = 1,
            RingingMode = 2,
            RingingModeWithChat = 3
        }

        /// <summary>
        /// Column-name keys for call data tables. Many AC_ and IC_ keys hold the same text, for
        /// example AC_CALLEXT and IC_CALLEXT are both "dcCallExtension", so code using either
        /// prefix reaches the same column. IC_CALLERNAME has no AC_ twin, and the AC_ group adds
        /// columns such as AC_CALLSTATE and AC_ISHELD.
        /// </summary>
        public struct DTBL_CALLCOL
        {
            public const string AC_ID = "id";
            public const string AC_CALLSTATE = "dcCallState";
            public const string AC_CALLEXT = "dcCallExtension";
            public const string AC_CALLTRUNKUSED = "dcCallTrunkUsed";

            public const string AC_CALLDIRECTION = "dcCallDirection";
            public const string AC_CALLSTARTTIME = "dcCallStartTime";
            public const string AC_CALLENDTIME = "dcCallEndTime";
            public const string AC_PREVCALLSTATE = "dcPrevCallState";
            public const string AC_ASSOCIATEDDEVICE = "dcAssociatedDevice";
            public const string AC_CALLDETAIL = "dcCallDetail";
            public const string AC_CALLFOR = "dcCallfor";

            public const string AC_RINGTIME = "dcRingEndTime";
            public const string AC_CALLMEMO = "dcCallMemo";
            public const string AC_DDINAME = "dcDDIName";
            public const string AC_TrunkGroupNo = "dcTrunkGroupNo";
            public const string AC_EXTRAINFO = "dcExtraInfo";
            public const string AC_NETWORKCALLINGNAME = "dcOutsideCallerName";
            public const string AC_LASTREDIRECTDEV = "dcLastRedirectDev";
            public const string AC_CALLTYPE = "dcCallType";
            public const string AC_CONFMARK = "dcConfMark";
            public const string AC_HISSTARTTIME = "dcHistoryStartTime";
            public const string AC_ISOUTLOOK = "dcOutLookFlag";
            public const string AC_OUTLOOKNAME = "dcOutLookName";
            public const string AC_CONFEXT = "dcConfOwnerName";
            public const string AC_BISSHOWN = "dcIsShow";
            public const string AC_TRANSFER = "dcTransfer";
            public const string AC_ISHELD = "dcIsHeld";

            #region Incomng Table
            /// <summary>
            /// IC_ID, AC_ID and BC_CALLID all equal "id", so each of those tables keys its
            /// identifier column the same way.
            /// </summary>
            public const string IC_ID = "id";
            public const string IC_CALLEXT = "dcCallExtension";
            public const string IC_CALLTRUNKUSED = "dcCallTrunkUsed";
            public const string IC_CALLSTARTTIME = "dcCallStartTime";
            public const string IC_CALLENDTIME = "dcCallEndTime";
            public const string IC_CALLDETAIL = "dcCallDetail";
            public const string IC_CALLFOR = "dcCallfor";
            public const string IC_PREVCALLSTATE = "dcPrevCallState";
            public const string IC_ASSOCIATEDDEVICE = "dcAssociatedDevice";
            public const string IC_TRUNKGROUPNO = "dcTrunkGroupNo";
            public const string IC_NETWORKCALLINGNAME = "dcOutsideCallerName";
            public const string IC_LASTREDIRECTDEV = "dcLastRedirectDev";
            public const string IC_DDINAME = "dcDDIName";
            public const string IC_CALLTYPE = "dcCallType";
            public const string IC_CONFMARK = "dcConfMark";
            public const string IC_CALLERNAME = "dcCallerName";
            public const string IC_HISSTARTTIME = "dcHistoryStartTime";
            public const string IC_ISOUTLOOK = "dcOutLookFlag";
            public const string IC_OUTLOOKNAME = "dcOutLookName";

            /// <summary>
            /// These four keys carry no table prefix and sit with the incoming group.
            /// </summary>
            public const string CONFGROUPNO = "dcConfGroupNo";
            public const string CONFGROUPNAME = "dcConfGroupName";
            public const string VMCALLINFO = "dcVMCallInfo";
            public const string FEATURENUMBER = "dcFeatureNumber";
            #endregion

            #region ConferenceTable
            /// <summary>
            /// The conference keys are static string fields, not const, so they get their values at
            /// type initialisation and cannot be used as switch case labels or attribute arguments,
            /// unlike the const keys above.
            /// </summary>
            public static string CF_CONFCOUNT = "cfCount";
            public static string CF_PRIMARYID = "cfholdCallId";
            public static string CF_SECONDARYID = "cfactiveCallId";
            public static string CF_PRICALLNO = "cfprimaryCallNo";
            public static string CF_SECALLNO = "cfsecondaryCallNo";
            public static string CF_INITIATOR = "cfinitiator";
            public static string CF_CONFID = "cfconferenceId";

            public static string CF_CONFORIGINCALLNO = "cfconferenceOriginCallNo";
            public static string CF_CONFDEVICE = "cfconferenceDevice";

            #endregion

            #region BroadCast Table
            /// <summary>
            /// Broadcast table keys, also static fields rather than const.
            /// </summary>
            public static string BC_CALLID = "id";
            public static string BC_CALLEDNO = "bcCalledNo";
            public static string BC_CALLEDNAME = "bcCalledName";
            public static string BC_CALLSTATUS = "bcCallStatus";
            /// <summary>
            /// A column lookup matches this text exactly, so any table read with this key must be
            /// built with the same spelling.
            /// </summary>
            public static string BC_CALLDEVICENO = "bcCallDevuceNo";
            #endregion
        };
        
        /// <summary>
        /// Column keys for the park table; they are static fields and have no "dc" prefix, unlike
        /// the call-table keys.
        /// </summary>
        public struct DTBL_PARKCOL
        {
            public static string PK_NAME = "Name";
            public static string PK_NUMBER = "Number";
            public static string PK_STARTTIME = "Start_Time";
            public static string PK_CALLID = "CallID";
            public static string PK_LOCATIONID = "ID";
        }

        /// <summary>
        /// Direction text is "IN" or "OUT"; trunk text is "Internal" or "External".
        /// </summary>
        public struct CALLVAL
        {//for incom and outgoung
            public const string DIREC_IN = "IN";
            public const string DIREC_OUT = "OUT";
            public const string TRUNK_IN = "Internal";
            public const string TRUNK_OUT = "External";           
          
        };

        /// <summary>
        /// Call states as plain text. "Incoming_Ringing" is a separate value from "Ringing", so a
        /// check against one does not match the other.
        /// </summary>
        public struct CallStatus
        {
            public const string CALL_IDLE = "Idle";
            public const string CALL_BUSY = "Busy";
            public const string CALL_DND = "DND";
            public const string CALL_DISCONNECTED = "Disconnected";
            public const string CALL_TALKING = "Talking";
            public const string CALL_RINGING = "Ringing";
            public const string CALL_CONFERENCED = "Conferenced";
            public const string CALL_UNCONFERENCED = "Unconferenced";
            public const string CALL_HOLD = "Hold";
            public const string CALL_OFFHOOK = "OffHook";
            public const string CALL_NOTVALID = "NotValid";
            public const string CALL_BROADCAST = "Broadcasting";
            public const string CALL_COBUSY = "COBusy";
            public const string CALL_HOLDPENDTRANSFER = "HoldPendTransfer";
            public const string CALL_HOLDPENDCONF = "HoldPendConf";
            public const string CALL_INCOMINGRINGING = "Incoming_Ringing";


        };
        /// <summary>
        /// Two call-type strings for doorphone and sensor calls.
        /// </summary>
        public struct CallType
        {
            public const string CALLTYPE_DOORPHONE = "Doorphone";
            public const string CALLTYPE_SENSOR = "Sensor";

        }

        /// <summary>
        /// Names of call-control actions, each string starting with "ts"; code that finds an item
        /// by name must use this exact text.
        /// </summary>
        public struct CallControlButtonName
        {
            public const string BUTTON_WRITEMEMO = "tsWriteMemo";
            public const string BUTTON_SETCALLBACK = "tsSetCallBack";
            public const string BUTTON_CALLBYOVERRIDE = "tsCallByOverride";
            public const string BUTTON_WAITSENDCALLWAITING = "tsWaitSendCallWaiting";
            public const string BUTTON_HOLDCALL = "tsHoldCall";
            public const string BUTTON_MAKECONFRENCE = "tsMakeConference";
            public const string BUTTON_RETRIEVE = "tsRetrieveCall";
            public const string BUTTON_LEAVEMESSAGEWAITING = "tsLeaveMessageWaiting";
            public const string BUTTON_SENDDTMF = "tsSendDTMF";
            public const string BUTTON_TRANSFERCALL = "tsTransferCall";
            public const string BUTTON_PARKCALLAUTO = "tsParkCallAuto";
            public const string BUTTON_PARKCALLMANUAL = "tsParkCallManual";
            public const string BUTTON_TRANSFERWM = "tsTransferVM";
            public const string BUTTON_RECORDVM = "tsRecordVM";
            public const string BUTTON_SENDFLASH = "tsSendFlash";
            public const string BUTTON_SPLITCALL = "tsSplitCall";
            public const string BUTTON_LISTENIN = "tsListenIn";
            public const string BUTTON_OVERRIDE = "tsOverride";
            public const string BUTTON_TAKEOVER = "tsTakeOver";
            public const string BUTTON_STARTCHAT = "tsStartChat";
            public const string BUTTON_HANGUP = "tsHangUp";


        };

    }
}
