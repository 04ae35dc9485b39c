namespace ClientEngine.DataStructure
{
    public class CDataStrucMain
    {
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

        public enum AbortType
        {
            NotifiedOnly
        }

        public enum AgentLoginStatus
        {
            AgentLogin,
            AgentLogout,
            LOGIN,
            LOGOUT,
            Login,
            Logout,
            NA,
            UNKNOWN,
            Unknown,
            Unsupported,
            notApplicable
        }

        public enum AppTitle
        {
            CAG_AppNetwork
        }

        public class BasePBX
        {
            public int ascId;
        }

        public enum CALoginError
        {
            InvalidLoginPassword,
            LoginSuccess,
            MaximumLoginNumber,
            SUCCESS_PASSWORD_CORRECT,
            ServerBusy
        }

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

        public enum CONFGROUPTYPE
        {
            Dynamic,
            FIXGROUP
        }

        public enum CharacterType
        {
            ALPHANUMERIC,
            ASCII,
            DBYTE,
            NO_USE,
            SINGLE_BYTE
        }

        public class CommonReturn : BasePBX
        {
            public int reqId;
            public RequestCommonResult reqResult;
            public UniversalFailureType FailureType;
        }

        public enum ConfFlowStatus
        {
            ACTIVE,
            All,
            CONF_FLOW_STATUS_CONNECTED,
            CONF_FLOW_STATUS_ON_HOLD,
            CONF_FLOW_STATUS_TALKING,
            FLOW,
            HOLD,
            Hold,
            Idle,
            MUTE,
            Mute,
            NONE,
            NORMAL,
            Unmute
        }

        public class ConfGroupFunction
        {
            public string DialingNumber;
            public int GroupNo;
            public CDataStrucMain.CONFGROUPTYPE GroupType;
            public int LocationNo;
        }

        public enum ConfGroupStatus
        {
            Busy,
            Free,
            InProgress,
            NoGroupName,
            Stop
        }

        public enum DeviceCallStatusAction
        {
            Hold,
            Release
        }

        public enum DeviceCallStatusType
        {
            RetrieveAfter
        }

        public enum DeviceDatatype
        {
            AbsentMessage,
            CallLocked,
            ForwardDND,
            RemoteHoldStatus,
            SymphonySXDPMaster,
            WakeUpCall
        }

        public enum DeviceIDType
        {
            Extension,
            None,
            OutsideLine
        }

        public enum DeviceServiceStatus
        {
            InService,
            OutServiceTypeA
        }

        public enum Enum_Login_Result
        {
            Login_Successful
        }

        public enum ExtFwdDNDType
        {
            AlwaysToVoicemail,
            BusyExt,
            BusyNoAnswerExt,
            CFBOff,
            CFBOnly,
            CFUOff,
            CFUOnly,
            DND,
            DNDAloneOff_FLLinktoCFU,
            DNDAloneOn_FLLinktoCFU,
            DNDExt,
            EXT_BUSY,
            EXT_DATA_ALWAYS_ON,
            EXT_DND,
            EXT_FWDALL,
            EXT_FWDBUSY,
            EXT_FWDBUSYNO,
            EXT_FWDNOANSWER,
            EXT_NOFWDDND,
            EXT_NO_ANSWER,
            EXT_OFF,
            ExtDNDDile,
            ExtFwdDNDDile,
            ExtFwdDNDIfBusy,
            ExtFwdDNDIfBusyOrNoAnswer,
            ExtFwdDNDIfNoAnswer,
            FwdAll,
            FwdBusy,
            FwdBusyNA,
            FwdNA,
            FwdToHomePhoneWhenNotAvailable,
            FwdToMobilePhonewhenNotAvailable,
            FwdToPrimaryPhoneWhenNotAvailable,
            ImmExt,
            NORMAL,
            NO_FORWARDING,
            NoAnsExt,
            NoData,
            NoFwdDND,
            None,
            OFF,
            ToDoNotDisturb
        }

        public enum ExtensionStatus
        {
            AcwExecution,
            BUSY,
            CALogout,
            CrossStateOneSecond,
            Enabling,
            Exclusion,
            HOLD,
            HOLIDAY,
            INTELIGENT_DIVERT,
            LOGIN,
            LOGOUT,
            LogOnCA,
            Logout,
            ManualAcw,
            NIL,
            NOT_REGISTERED,
            NOT_WORKING,
            None,
            Nonregistration,
            Not_Registered,
            OFFLINE,
            ONLINE,
            Offline,
            OutOfService,
            PAGING,
            RINGBACK,
            RINGING,
            RemoteLogout,
            SNAPSHOT,
            STS_NONE,
            TALKING,
            TEMPORARY_LOGIN_HOLIDAY1,
            TEMPORARY_LOGIN_HOLIDAY2,
            TEMPORARY_LOGIN_NIGHT,
            UNKNOWN,
            UNKNOWN_EXTENSION,
            VALIDOUT
        }

        public enum GroupCallMode
        {
            AlertAll,
            Broadcast,
            CONFERENCE,
            Loud,
            N_A,
            ORIGINATOR
        }

        public enum IntFwdDNDType
        {
            AlwaysToVoicemail,
            BusyInt,
            BusyNoAnswerInt,
            CFBOff,
            CFBOnly,
            CFUOff,
            CFUOnly,
            DND,
            DNDAloneOff_FLLinktoCFU,
            DNDAloneOn_FLLinktoCFU,
            DNDInt,
            DoNotDistrub,
            FWD,
            FwdAll,
            FwdAllCalls,
            FwdBusy,
            FwdBusyNA,
            FwdNA,
            FwdToHomePhoneWhenNotAvailable,
            FwdToMobilePhonewhenNotAvailable,
            FwdToPrimaryPhoneWhenNotAvailable,
            INT_BUSY,
            INT_DATA_ALWAYS_ON,
            INT_DND,
            INT_FWDALL,
            INT_FWDBUSY,
            INT_FWDBUSYALL,
            INT_FWDNOANSWER,
            INT_NOFWDDND,
            INT_NO_ANSWER,
            INT_OFF,
            ImmInt,
            IntDNDDile,
            IntFwdDNDDile,
            IntFwdDNDIfBusy,
            IntFwdDNDIfBusyOrNoAnswer,
            IntFwdDNDIfNoAnswer,
            NORMAL,
            NO_FORWARDING,
            NoAnsInt,
            NoData,
            NoFwdDND,
            None,
            OFF,
            ToDoNotDisturb
        }

        public enum LineStatus
        {
            AUTOCONNECT_FAIL_NOTRESPONSE,
            BSY,
            BUSY,
            Busy,
            CALLCONNECT,
            CALLING,
            CALLOUTGOING,
            CONNECTED,
            ChangeUnknown,
            Completed,
            ConversingState,
            DISCONNECTED,
            EXT_IDLE,
            FAILED,
            GetLineStatus_Initialize,
            IDLE,
            INV,
            Idle,
            Inactive,
            LINE_CLOSE,
            LineIdle,
            LineIdleT,
            LineNormal,
            LineOutOfService,
            LineUnknown,
            NOT_VALID,
            NR,
            NoLine,
            OFFLINE,
            ONLINE,
            OnHook,
            RECIEVEDATA,
            RINGING,
            ReadytoPickup,
            Ringing,
            SPEAKING,
            Talking,
            UNKNOWN,
            WRAPUpState,
            busy,
            idle,
            ring
        }

        public enum LocalConnectionState
        {
            Clear,
            ESTABLISHED,
            Establish,
            HOLD,
            Idle,
            NetWork,
            SELFLEAVE
        }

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

        public enum PopupConfig
        {
            Disable
        }

        public enum PortType
        {
            ALCATEL_Media_Server,
            ASCOM,
            CACTICS,
            CALL_SERVER_SELECT_CDT,
            CSP,
            CSTA_3PCC_4033,
            CSTA_3PCC_4035,
            CSTA_3PCC_4037,
            ECHO,
            EG,
            EXTERNAL_PBX,
            EXTERNAL_PBX_EM,
            FT,
            FULLSUPERVISOR,
            HicomIntegrated,
            ICD_SIP,
            IC_AVAYMATRIX,
            IC_INNODE,
            IP,
            LanOnly,
            Ldap,
            Micom,
            NEC_2400G,
            NEC_9100G,
            NEXTEL,
            NGIN,
            OKina,
            OPERATION,
            OPERATION_SERVER_SELECT_CDT,
            OPX,
            OneCell,
            PHONELINE,
            Physical_Interfaced,
            RS_232C_OPERATOR,
            SIP,
            SKYPE,
            SOCKET,
            SPECIAL_CDT,
            SPECIAL_CORDLESS,
            SPECIAL_VOICE_SIP,
            SUPERVISOR,
            SXD_Server_Mode,
            Service,
            Siemens4000UT1,
            Siemens4000UT2,
            SoftAH_BIP,
            Supervisor,
            System,
            TCP_OPERATOR,
            TESTPORT,
            Teleworker,
            Third_Party_CSTAv2,
            UA,
            UNITY,
            UNIVERGE_T100,
            USB_PORT,
            UTAPI,
            UTPHONE_COMMUNICATION_PORT,
            UTPHONE_PASSIVE_PORT,
            UTPhoneBasic,
            UT_24TRHD,
            UT_8TRHD,
            UT_MEM,
            UT_STANDARD,
            UnifiedTel_MLT3B_P,
            UnifiedTel_MLT5B_P,
            VIRTUAL_IP,
            WS
        }

        public enum RequestCommonResult
        {
            CANCEL,
            CallbackSuccessful,
            Completed,
            Continue,
            ERROR,
            Error,
            FAIL,
            Fail,
            FailPBX,
            Failed,
            Failure,
            MessageRejectedReason,
            NG,
            NONE,
            NoData,
            None,
            NotInService,
            NotSuccess,
            OK,
            ParamCheckingFail,
            Pending,
            Request_APINotExist,
            RespFail,
            RespSuccess,
            Response,
            ResultError,
            ResultNone,
            ResultOK,
            SUCCESS,
            Stop,
            Success,
            Success_Back,
            Successful,
            ok,
            resultFAIL,
            resultSUCCESS,
            resultTIMEOUT
        }

        public enum RequestType
        {
            Normal,
            STATION_UNREGISTRATION,
            USERDATA_REQ
        }

        public enum SegmentType
        {
            OutsideLine
        }

        public enum SystemDataChangedType
        {
            DeviceData,
            SystemData
        }

        public enum SystemDataType
        {
            ServiceStatusLockButton,
            TrunkGroupInfo,
            TrunkGroupMemberInfo
        }

        public enum UniversalFailureType
        {
            ERROR,
            ILLEGAL_REQUEST
        }
    }
}
