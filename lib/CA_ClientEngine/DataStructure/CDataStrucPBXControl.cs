namespace ClientEngine.DataStructure
{
    public class CDataStrucPBXControl
    {
        public class CALogin : CDataStrucMain.CommonReturn
        {
            public object enumLoginResult;
        }

        public class CALoginState
        {
            public object CALoginType;
            public CDataStrucMain.ExtensionStatus kmeCaType;
            public string kmeExtNumber;
            public CDataStrucMain.ExtensionStatus solbetorCaType;
            public string solbetorExtNumber;
        }

        public class CALogout : CDataStrucMain.CommonReturn
        {
        }

        public class CALogoutEvent : CDataStrucMain.BasePBX
        {
            public int abortType;
        }

        public class ChangeLoginPassword : CDataStrucMain.CommonReturn
        {
        }

        public class GetAllTenantSpeedDialRevisionResult : CDataStrucMain.CommonReturn
        {
            public object revision;
        }

        public class GetCAIPAddress : CDataStrucMain.CommonReturn
        {
            public string ipAddress;
            public object port;
            public string targetCallNo;
        }

        public class GetCALoginState : CDataStrucMain.CommonReturn
        {
            public object listCALoginState;
            public CDataStrucMain.APIFunctonList oriAPICall;
        }

        public class GetConfGroupCallModeResult : CDataStrucMain.CommonReturn
        {
        }

        public class GetDeviceLocation : CDataStrucMain.CommonReturn
        {
            public int locationID;
        }

        public class GetSupervisorReport : CDataStrucMain.CommonReturn
        {
        }

        public class GetSystemDataInfoCOSResult : CDataStrucMain.CommonReturn
        {
            public int iCOSLevel;
        }

        public class GetSystemDataInfoSxdpMaster : CDataStrucMain.CommonReturn
        {
            public string ExtNumber;
            public string SxdpMasterExtNumber;
        }

        public class GetSystemID : CDataStrucMain.CommonReturn
        {
            public int systemID;
        }

        public class GetSystemInformation : CDataStrucMain.CommonReturn
        {
            public string ctiVersion;
            public CDataStrucMain.PBXType pbxType;
            public string regionCode;
            public object revision;
            public string softwareVersion;
            public CDataStrucMain.CATimeInfo timeInfor;
        }

        public class GetTimeService : CDataStrucMain.CommonReturn
        {
            public object mode;
        }

        public enum GroupCallMode
        {
            groupCall
        }

        public class SetAbsentMessage : CDataStrucMain.CommonReturn
        {
            public object AbsentMessage;
            public object ExtensionNumber;
            public object requestType;
        }

        public class SetCAIPAddress : CDataStrucMain.CommonReturn
        {
        }

        public class SetFwdDnd : CDataStrucMain.CommonReturn
        {
            public object requestType;
        }

        public class SetSystemSpeedDial : CDataStrucMain.CommonReturn
        {
        }

        public class SetTimeService : CDataStrucMain.CommonReturn
        {
        }

        public class StartCAMonitor : CDataStrucMain.CommonReturn
        {
        }

        public class StartMonitor : CDataStrucMain.CommonReturn
        {
        }

        public class StopMonitor : CDataStrucMain.CommonReturn
        {
        }
    }
}
