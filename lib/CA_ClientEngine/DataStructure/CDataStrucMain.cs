namespace ClientEngine.DataStructure
{
    /// <summary>
    /// Common vocabulary of the client engine: result codes, states and kinds shared by its requests, replies and events, and the base classes of the replies and events.
    /// </summary>
    public class CDataStrucMain
    {
        /// <summary>
        /// Request kinds named when a request id is made (CClientEngineClientIF.GenerateReqID).
        /// </summary>
        public enum APIFunctonList
        {
            APICheckLoginExt,
            APIGetCALoginState,
            API_Get_All_Absent_Message,
            API_Get_All_Fwd_Dnd,
            API_Get_CALoginState,
            API_Get_CAServerComContactList,
            API_Get_CAServerLicenseInfo,
            API_Get_CAServerNetworkDepartment,
            API_Get_CAServerVMInfo,
            API_Get_FeatureList,
            API_Get_Generic_Network_Server_ID,
            CAServerLogin,
            ExtensionGroupMember,
            GetDoorphoneList,
            GetExternalSensorList,
            GetSVMList,
            StartCAMonitor
        }

        /// <summary>
        /// How a connection to a server ended.
        /// </summary>
        public enum AbortType
        {
            NotifiedOnly
        }

        /// <summary>
        /// Login state of an agent in an incoming-call (ICD) group.
        /// </summary>
        public enum AgentLoginStatus
        {
            Unknown = 0,
            UNKNOWN = Unknown,
            Login = 1,
            LOGIN = Login,
            AgentLogin = Login,
            Logout = 2,
            LOGOUT = Logout,
            AgentLogout = Logout,
            // The extension is not an agent of any group.
            NA = 3,
            notApplicable = NA,
            Unsupported = NA
        }

        /// <summary>
        /// Application that logs in to a CA server.
        /// </summary>
        public enum AppTitle
        {
            CAG_AppNetwork,
            CAG_AppClient
        }

        /// <summary>
        /// Base of every reply and event: the association id of the phone system or CA server it came
        /// from (1 for the own server).
        /// </summary>
        public class BasePBX
        {
            public int ascId;
        }

        /// <summary>
        /// Result of a client login (CALogin.enumLoginResult).
        /// </summary>
        public enum CALoginError
        {
            LoginSuccess = 0,
            SUCCESS_PASSWORD_CORRECT = LoginSuccess,
            InvalidLoginPassword = 1,
            MaximumLoginNumber = 2,
            ServerBusy = 3
        }

        /// <summary>
        /// A date and time as the phone system or CA server sends it.
        /// </summary>
        public struct CATimeInfo
        {
            public int year;
            public int month;
            public int day;
            public int hour;
            public int minute;
            public int second;
            public bool utc;
        }

        /// <summary>
        /// Whether a conference group is fixed or made for one conference.
        /// </summary>
        public enum CONFGROUPTYPE
        {
            FIXGROUP = 0,
            Dynamic = 1
        }

        /// <summary>
        /// Character set of a name or message sent to the phone system.
        /// </summary>
        public enum CharacterType
        {
            NO_USE = 0,
            ASCII = 1,
            SINGLE_BYTE = ASCII,
            ALPHANUMERIC = ASCII,
            DBYTE = 2
        }

        /// <summary>
        /// Base of every reply: the id of the request it answers and its result.
        /// </summary>
        public class CommonReturn : BasePBX
        {
            public int reqId;
            public RequestCommonResult reqResult;
            public UniversalFailureType FailureType;
        }

        /// <summary>
        /// Voice flow of a conference-group member.
        /// </summary>
        public enum ConfFlowStatus
        {
            NONE = 0,
            Idle = NONE,
            // Talking and listening.
            NORMAL = 1,
            ACTIVE = NORMAL,
            All = NORMAL,
            FLOW = NORMAL,
            Unmute = NORMAL,
            CONF_FLOW_STATUS_TALKING = NORMAL,
            // Listening only.
            MUTE = 2,
            Mute = MUTE,
            CONF_FLOW_STATUS_CONNECTED = MUTE,
            HOLD = 3,
            Hold = HOLD,
            CONF_FLOW_STATUS_ON_HOLD = HOLD
        }

        /// <summary>
        /// One member of a conference group as SetConfGroupFunctionList sends it.
        /// </summary>
        public class ConfGroupFunction
        {
            public string DialingNumber;
            public int GroupNo;
            public CDataStrucMain.CONFGROUPTYPE GroupType;
            public int LocationNo;
        }

        /// <summary>
        /// State of a conference group.
        /// </summary>
        public enum ConfGroupStatus
        {
            NoGroupName = 0,
            Free = 1,
            Busy = 2,
            InProgress = Busy,
            Stop = 3
        }

        /// <summary>
        /// Change reported by a device call-status event.
        /// </summary>
        public enum DeviceCallStatusAction
        {
            Hold,
            Release
        }

        /// <summary>
        /// Kind of device call-status change.
        /// </summary>
        public enum DeviceCallStatusType
        {
            RetrieveAfter
        }

        /// <summary>
        /// Kind of extension data that changed (SystemDataChangedEvent).
        /// </summary>
        public enum DeviceDatatype
        {
            AbsentMessage,
            CallLocked,
            ForwardDND,
            RemoteHoldStatus,
            SymphonySXDPMaster,
            WakeUpCall
        }

        /// <summary>
        /// Kind of device a device number names.
        /// </summary>
        public enum DeviceIDType
        {
            None = 0,
            Extension = 1,
            OutsideLine = 2
        }

        /// <summary>
        /// Service state of a device.
        /// </summary>
        public enum DeviceServiceStatus
        {
            InService,
            OutServiceTypeA
        }

        /// <summary>
        /// Forward / do-not-disturb mode for external calls, as the phone system reports and sets it
        /// and as a function-list entry stores it (-1: no setting). The names src uses for one mode share
        /// its value.
        /// </summary>
        public enum ExtFwdDNDType
        {
            // No setting: the mode is left as it is.
            NORMAL = -1,
            OFF = NORMAL,
            // No forwarding and no do-not-disturb.
            NoFwdDND = 0,
            None = NoFwdDND,
            NoData = NoFwdDND,
            NO_FORWARDING = NoFwdDND,
            EXT_NOFWDDND = NoFwdDND,
            EXT_OFF = NoFwdDND,
            CFUOff = NoFwdDND,
            CFBOff = NoFwdDND,
            DNDAloneOff_FLLinktoCFU = NoFwdDND,
            // Forward all calls.
            FwdAll = 1,
            ImmExt = FwdAll,
            EXT_FWDALL = FwdAll,
            ExtFwdDNDDile = FwdAll,
            EXT_DATA_ALWAYS_ON = FwdAll,
            AlwaysToVoicemail = FwdAll,
            CFUOnly = FwdAll,
            // Forward when busy.
            FwdBusy = 2,
            BusyExt = FwdBusy,
            EXT_FWDBUSY = FwdBusy,
            ExtFwdDNDIfBusy = FwdBusy,
            EXT_BUSY = FwdBusy,
            CFBOnly = FwdBusy,
            // Forward when not answered.
            FwdNA = 3,
            NoAnsExt = FwdNA,
            EXT_FWDNOANSWER = FwdNA,
            ExtFwdDNDIfNoAnswer = FwdNA,
            EXT_NO_ANSWER = FwdNA,
            // Forward when busy or not answered.
            FwdBusyNA = 4,
            BusyNoAnswerExt = FwdBusyNA,
            EXT_FWDBUSYNO = FwdBusyNA,
            ExtFwdDNDIfBusyOrNoAnswer = FwdBusyNA,
            FwdToHomePhoneWhenNotAvailable = FwdBusyNA,
            FwdToPrimaryPhoneWhenNotAvailable = FwdBusyNA,
            FwdToMobilePhonewhenNotAvailable = FwdBusyNA,
            // Do not disturb.
            DND = 5,
            DNDExt = DND,
            EXT_DND = DND,
            ExtDNDDile = DND,
            ToDoNotDisturb = DND,
            DNDAloneOn_FLLinktoCFU = DND
        }

        /// <summary>
        /// State of an extension's client login (CA status) and of its phone, as the server reports it.
        /// The names src uses for one state share its value.
        /// </summary>
        public enum ExtensionStatus
        {
            None = 0,
            NIL = None,
            STS_NONE = None,
            LOGIN = 1,
            LogOnCA = LOGIN,
            ONLINE = LOGIN,
            Enabling = LOGIN,
            LOGOUT = 2,
            Logout = LOGOUT,
            CALogout = LOGOUT,
            OFFLINE = LOGOUT,
            Offline = LOGOUT,
            RemoteLogout = 3,
            Nonregistration = 4,
            NOT_REGISTERED = Nonregistration,
            Not_Registered = Nonregistration,
            UNKNOWN = 5,
            UNKNOWN_EXTENSION = UNKNOWN,
            AcwExecution = 6,
            ManualAcw = 7,
            Exclusion = 8,
            CrossStateOneSecond = 9,
            OutOfService = 10,
            NOT_WORKING = OutOfService,
            VALIDOUT = 11,
            TEMPORARY_LOGIN_NIGHT = 12,
            TEMPORARY_LOGIN_HOLIDAY1 = 13,
            TEMPORARY_LOGIN_HOLIDAY2 = 14,
            HOLIDAY = 15,
            TALKING = 16,
            HOLD = 17,
            RINGBACK = 18,
            RINGING = 19,
            BUSY = 20,
            SNAPSHOT = 21,
            PAGING = 22,
            INTELIGENT_DIVERT = 23
        }

        /// <summary>
        /// Call mode of a conference group: the originator mode takes up to 31 members, the others 7.
        /// </summary>
        public enum GroupCallMode
        {
            N_A = 0,
            ORIGINATOR = 1,
            CONFERENCE = ORIGINATOR,
            AlertAll = ORIGINATOR,
            Broadcast = 2,
            Loud = Broadcast
        }

        /// <summary>
        /// Forward / do-not-disturb mode for internal calls, as the phone system reports and sets it
        /// and as a function-list entry stores it (-1: no setting). The names src uses for one mode share
        /// its value.
        /// </summary>
        public enum IntFwdDNDType
        {
            // No setting: the mode is left as it is.
            NORMAL = -1,
            OFF = NORMAL,
            // No forwarding and no do-not-disturb.
            NoFwdDND = 0,
            None = NoFwdDND,
            NoData = NoFwdDND,
            NO_FORWARDING = NoFwdDND,
            INT_NOFWDDND = NoFwdDND,
            INT_OFF = NoFwdDND,
            CFUOff = NoFwdDND,
            CFBOff = NoFwdDND,
            DNDAloneOff_FLLinktoCFU = NoFwdDND,
            // Forward all calls.
            FwdAll = 1,
            ImmInt = FwdAll,
            INT_FWDALL = FwdAll,
            IntFwdDNDDile = FwdAll,
            INT_DATA_ALWAYS_ON = FwdAll,
            AlwaysToVoicemail = FwdAll,
            CFUOnly = FwdAll,
            FwdAllCalls = FwdAll,
            FWD = FwdAll,
            // Forward when busy.
            FwdBusy = 2,
            BusyInt = FwdBusy,
            INT_FWDBUSY = FwdBusy,
            IntFwdDNDIfBusy = FwdBusy,
            INT_BUSY = FwdBusy,
            CFBOnly = FwdBusy,
            // Forward when not answered.
            FwdNA = 3,
            NoAnsInt = FwdNA,
            INT_FWDNOANSWER = FwdNA,
            IntFwdDNDIfNoAnswer = FwdNA,
            INT_NO_ANSWER = FwdNA,
            // Forward when busy or not answered.
            FwdBusyNA = 4,
            BusyNoAnswerInt = FwdBusyNA,
            INT_FWDBUSYALL = FwdBusyNA,
            IntFwdDNDIfBusyOrNoAnswer = FwdBusyNA,
            FwdToHomePhoneWhenNotAvailable = FwdBusyNA,
            FwdToPrimaryPhoneWhenNotAvailable = FwdBusyNA,
            FwdToMobilePhonewhenNotAvailable = FwdBusyNA,
            // Do not disturb.
            DND = 5,
            DNDInt = DND,
            INT_DND = DND,
            IntDNDDile = DND,
            ToDoNotDisturb = DND,
            DNDAloneOn_FLLinktoCFU = DND,
            DoNotDistrub = DND
        }

        /// <summary>
        /// Line state of an extension or outside line (also the state of a conference member).
        /// The names src uses for one state share its value.
        /// </summary>
        public enum LineStatus
        {
            // State not known; in supervisor mode an agent in wrap-up.
            ChangeUnknown = -1,
            UNKNOWN = ChangeUnknown,
            WRAPUpState = ChangeUnknown,
            LineUnknown = ChangeUnknown,
            // No call: the line is idle.
            NoLine = 0,
            Idle = NoLine,
            IDLE = NoLine,
            idle = NoLine,
            LineIdle = NoLine,
            LineIdleT = NoLine,
            EXT_IDLE = NoLine,
            OnHook = NoLine,
            Inactive = NoLine,
            LINE_CLOSE = NoLine,
            LineNormal = NoLine,
            DISCONNECTED = NoLine,
            // In a call.
            Busy = 1,
            BUSY = Busy,
            busy = Busy,
            BSY = Busy,
            Talking = Busy,
            ConversingState = Busy,
            SPEAKING = Busy,
            ONLINE = Busy,
            CONNECTED = Busy,
            CALLCONNECT = Busy,
            // Ringing, or being called.
            Ringing = 2,
            RINGING = Ringing,
            ring = Ringing,
            ReadytoPickup = Ringing,
            CALLING = Ringing,
            CALLOUTGOING = Ringing,
            RECIEVEDATA = Ringing,
            // Not usable: out of service, or the call to it failed.
            NOT_VALID = 3,
            INV = NOT_VALID,
            LineOutOfService = NOT_VALID,
            FAILED = NOT_VALID,
            OFFLINE = NOT_VALID,
            AUTOCONNECT_FAIL_NOTRESPONSE = NOT_VALID,
            Completed = NOT_VALID,
            // Not registered.
            NR = 4,
            // Marks a line-status list that is being initialised; not a line state.
            GetLineStatus_Initialize = 5
        }

        /// <summary>
        /// State of the own end of a call.
        /// </summary>
        public enum LocalConnectionState
        {
            Idle = 0,
            Clear = Idle,
            Connected = 1,
            Ringing = 2,
            Established = 3,
            ESTABLISHED = Established,
            Establish = Established,
            Held = 4,
            HOLD = Held,
            Delivered = 5,
            // Several calls in different states.
            NetWork = 6,
            // The own extension has left the call.
            SELFLEAVE = 7
        }

        /// <summary>
        /// Model of the phone system.
        /// </summary>
        public enum PBXType
        {
            CIX40,
            CPS_EVO,
            ICS_2ND_GEN,
            ICS_3RD_GEN,
            LDAP,
            MPX_2ND_GEN,
            MPX_3RD_GEN,
            SV9500,
            UNKNOWN
        }

        /// <summary>
        /// When the call window pops up.
        /// </summary>
        public enum PopupConfig
        {
            Disable
        }

        /// <summary>
        /// Kind of port (phone type) of an extension, as the phone system reports it in the
        /// extension data; CDataBuffer.Port_Type holds the own one.
        /// </summary>
        public enum PortType
        {
            ALCATEL_Media_Server = 0,
            ASCOM = 1,
            CACTICS = 2,
            CALL_SERVER_SELECT_CDT = 3,
            CSP = 4,
            CSTA_3PCC_4033 = 5,
            CSTA_3PCC_4035 = 6,
            CSTA_3PCC_4037 = 7,
            ECHO = 8,
            EG = 9,
            EXTERNAL_PBX = 10,
            EXTERNAL_PBX_EM = 11,
            FT = 12,
            FULLSUPERVISOR = 13,
            HicomIntegrated = 14,
            ICD_SIP = 15,
            IC_AVAYMATRIX = 16,
            IC_INNODE = 17,
            IP = 18,
            LanOnly = 19,
            Ldap = 20,
            Micom = 21,
            NEC_2400G = 22,
            NEC_9100G = 23,
            NEXTEL = 24,
            NGIN = 25,
            OKina = 26,
            OPERATION = 27,
            OPERATION_SERVER_SELECT_CDT = 28,
            OPX = 29,
            OneCell = 30,
            PHONELINE = 31,
            Physical_Interfaced = 32,
            RS_232C_OPERATOR = 33,
            SIP = 34,
            SKYPE = 35,
            SOCKET = 36,
            SPECIAL_CDT = 37,
            SPECIAL_CORDLESS = 38,
            SPECIAL_VOICE_SIP = 39,
            SUPERVISOR = 40,
            SXD_Server_Mode = 41,
            Service = 42,
            Siemens4000UT1 = 43,
            Siemens4000UT2 = 44,
            SoftAH_BIP = 45,
            Supervisor = SUPERVISOR,
            System = 46,
            TCP_OPERATOR = 47,
            TESTPORT = 48,
            Teleworker = 49,
            Third_Party_CSTAv2 = 50,
            UA = 51,
            UNITY = 52,
            UNIVERGE_T100 = 53,
            USB_PORT = 54,
            UTAPI = 55,
            UTPHONE_COMMUNICATION_PORT = 56,
            UTPHONE_PASSIVE_PORT = 57,
            UTPhoneBasic = 58,
            UT_24TRHD = 59,
            UT_8TRHD = 60,
            UT_MEM = 61,
            UT_STANDARD = 62,
            UnifiedTel_MLT3B_P = 63,
            UnifiedTel_MLT5B_P = 64,
            VIRTUAL_IP = 65,
            WS = 66
        }

        /// <summary>
        /// Result of a request, carried in reqResult of every reply (CommonReturn).
        /// A request that acts (call control, most Set requests) answers None when the phone system or
        /// server has accepted it; a request that reads (logins, Get requests, the monitors) may answer None
        /// first when it has been sent, then Success with its data; either answers Fail when it failed.
        /// Continue marks a part of a list with more parts to follow, NoData an answer without data. The
        /// other names src uses for these results share their values.
        /// </summary>
        public enum RequestCommonResult
        {
            None = 0,
            NONE = None,
            ResultNone = None,
            Pending = None,
            Successful = None,
            Success_Back = None,
            ok = None,
            Fail = 1,
            FAIL = Fail,
            Failed = Fail,
            Failure = Fail,
            Error = Fail,
            ERROR = Fail,
            ResultError = Fail,
            resultFAIL = Fail,
            RespFail = Fail,
            NG = Fail,
            NotSuccess = Fail,
            FailPBX = Fail,
            MessageRejectedReason = Fail,
            Success = 2,
            SUCCESS = Success,
            CallbackSuccessful = Success,
            ResultOK = Success,
            OK = Success,
            RespSuccess = Success,
            resultSUCCESS = Success,
            Completed = Success,
            Continue = 3,
            NoData = 4,
            Response = NoData,
            CANCEL = 5,
            Stop = 6,
            resultTIMEOUT = 7,
            NotInService = 8,
            ParamCheckingFail = 9,
            Request_APINotExist = 10
        }

        /// <summary>
        /// Who asked for a request; the reply carries it back in requestType. 2 is a call the user makes.
        /// </summary>
        public enum RequestType
        {
            STATION_UNREGISTRATION = 0,
            USERDATA_REQ = 1,
            Normal = 3
        }

        /// <summary>
        /// Which devices a line-status event is about: extensions (the default), or the outside
        /// lines.
        /// </summary>
        public enum SegmentType
        {
            Extension,
            OutsideLine
        }

        /// <summary>
        /// Whether system data or extension data changed.
        /// </summary>
        public enum SystemDataChangedType
        {
            DeviceData,
            SystemData
        }

        /// <summary>
        /// Kind of system data that changed (SystemDataChangedEvent).
        /// </summary>
        public enum SystemDataType
        {
            ServiceStatusLockButton,
            TrunkGroupInfo,
            TrunkGroupMemberInfo
        }

        /// <summary>
        /// Kind of failure of a request.
        /// </summary>
        public enum UniversalFailureType
        {
            ERROR,
            ILLEGAL_REQUEST
        }
    }
}
