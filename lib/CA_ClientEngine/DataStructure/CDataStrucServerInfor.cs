using System.Collections.Generic;

namespace ClientEngine.DataStructure
{
    public class CDataStrucServerInfor
    {
        public class CAFunction
        {
            public string absentMessage;
            public int absentMsgType;
            public bool blabsentMessage;
            public bool blchangeForward;
            public bool blChatAvailable;
            public bool blfeatureNumber;
            public bool blfeatureNumberSet;
            public bool blforBothCalls;
            public bool blforwardDnExt;
            public bool blforwardDnInt;
            public bool blforwardingTypeExt;
            public bool blforwardingTypeInt;
            public bool blPHomeAvailable;
            public bool blPMobileAvailable;
            public bool blPOfficeAvailable;
            public bool blPSecretaryAvailable;
            public bool blUMMode;
            public bool changeForward;
            public string featureNumber;
            public bool featureNumberSet;
            public bool forBothCalls;
            public string forwardDnExt;
            public string forwardDnInt;
            public int forwardingTypeExt;
            public int forwardingTypeInt;
            public string functionName;
            public int locationNo;
            public int umPresenceNo;
        }

        public class CAServerCOSManagerSetting : CDataStrucMain.CommonReturn
        {
            public bool cosEnabled;
        }

        public class CAServerContactAvailabilityEvent : CDataStrucMain.BasePBX
        {
            public object blChatAvailable;
            public object blPHomeAvailable;
            public object blPMobileAvailable;
            public object blPOfficeAvailable;
            public object blPSecretaryAvailable;
            public string diallingNumber;
        }

        public class CAServerDataChangedEvent : CDataStrucMain.BasePBX
        {
            public string diallingNumber;
            public CDataStrucServerInfor.CAServerDataChanged_UserDataType userDataType;
        }

        public enum CAServerDataChanged_UserDataType
        {
            ExtensionData,
            ExtensionFunction
        }

        public enum CAServerType
        {
            COMMON,
            PERSONAL
        }

        public class CAServerVerifyLogin : CDataStrucMain.CommonReturn
        {
        }

        public class CallBackNotificationEvent : CDataStrucMain.BasePBX
        {
            public int deviceIDType;
            public object deviceNumber;
            public string dialingNumber;
            public int ID;
            public bool prompted;
        }

        public enum ContactType
        {
            Extension,
            Forward,
            Group,
            Outside,
            Transfer
        }

        public class GetCAServerComContactList : CDataStrucMain.CommonReturn
        {
            public System.Data.DataTable dtTable;
        }

        public class GetCAServerDataRevision : CDataStrucMain.CommonReturn
        {
        }

        public class GetCAServerDialModification : CDataStrucMain.CommonReturn
        {
            public CDataStrucServerInfor.ServerDialMod dialMod;
        }

        public class GetCAServerFunctionList : CDataStrucMain.CommonReturn
        {
            public List<CDataStrucServerInfor.CAFunction> serverFunctionList;
        }

        public class GetCAServerFunctionName : CDataStrucMain.CommonReturn
        {
            public object functionNameList;
        }

        public class GetCAServerIDResult : CDataStrucMain.CommonReturn
        {
            public string uniqueCAServerID;
        }

        public class GetCAServerLicenseInfo : CDataStrucMain.CommonReturn
        {
            public bool enhancedFeatureAvailable;
        }

        public class GetCAServerMissedCall : CDataStrucMain.CommonReturn
        {
            public List<CDataStrucServerInfor.ServerMissedCall> listMissedCall;
        }

        public class GetCAServerNetworkDepartment : CDataStrucMain.CommonReturn
        {
            public List<CDataStrucServerInfor.ServerDepartment> serverDepartmentList;
        }

        public class GetCAServerOtherCAServersInfo : CDataStrucMain.CommonReturn
        {
            public List<CDataStrucServerInfor.OtherCAServersInfo> listOtherCAServers;
        }

        public class GetCAServerScheduleList : CDataStrucMain.CommonReturn
        {
        }

        public class GetCAServerSystemAlarm : CDataStrucMain.CommonReturn
        {
        }

        public class GetCAServerUserProfile : CDataStrucMain.CommonReturn
        {
            public string address;
            public bool bladdress;
            public bool blcaMode;
            public bool blcaStatus;
            public bool blchangeProfile;
            public bool blchangeSpeedial;
            public bool blcompanyName;
            public bool blcontactName;
            public bool bldepartment;
            public bool blemailAddress;
            public bool blEmailToSMS;
            public object blExchangeUserAccount;
            public bool blextensionArea;
            public bool blfax;
            public bool blfirstName;
            public bool blimageFileName;
            public bool blimageFileUseFlag;
            public bool bllastName;
            public bool blmemo;
            public object blnwkDepartmentNo;
            public bool blphoneHome;
            public bool blphoneMobile;
            public bool blphoneSecretary;
            public bool blpostalCode;
            public bool blringFileName;
            public bool blringFileUseFlag;
            public bool blsection;
            public object blServerEnableExchangeScheduleIntegration;
            public bool blurl1st;
            public bool blurl2nd;
            public bool blurl3rd;
            public bool bluserAdministrator;
            public object blUserEnableExchangeScheduleIntegration;
            public bool blvmNo;
            public object caMode;
            public object caStatus;
            public object changeProfile;
            public string companyName;
            public string contactName;
            public string department;
            public string emailAddress;
            public string EmailToSMS;
            public object extensionArea;
            public string fax;
            public string firstName;
            public string imageFileName;
            public bool imageFileUseFlag;
            public string lastName;
            public string memo;
            public object nwkDepartmentNo;
            public object password;
            public string phoneHome;
            public string phoneMobile;
            public string phoneOffice;
            public string phoneSecretary;
            public string postalCode;
            public string ringFileName;
            public bool ringFileUseFlag;
            public string section;
            public object strExchangeUserAccount;
            public string url1st;
            public string url2nd;
            public string url3rd;
            public object userAdministrator;
            public int vmNo;
        }

        public class GetCAServerVMInfo : CDataStrucMain.CommonReturn
        {
            public List<CDataStrucServerInfor.ServerVMInfo> listServerVMInfo;
        }

        public class GetCAServerVersion : CDataStrucMain.CommonReturn
        {
            public object CAServerVersion;
        }

        public class GetExchangeScheduleKeyword
        {
            public object bllocationNo;
            public object blscheduleKeyword;
            public object locationNo;
            public object priority;
            public string scheduleKeyword;
        }

        public class GetExchangeScheduleKeywordList : CDataStrucMain.CommonReturn
        {
            public object getExchangeScheduleKeywordList;
        }

        public class GetSystemDataInfoCallLockLog : CDataStrucMain.CommonReturn
        {
            public bool bLock;
            public string extNumber;
        }

        public class GetSystemDataInfoRemoteLock : CDataStrucMain.CommonReturn
        {
            public bool bLock;
            public string extNumber;
        }

        public class GetSystemDataInfoWakeUp : CDataStrucMain.CommonReturn
        {
            public bool bltime;
            public string extNumber;
            public string hour;
            public string minute;
            public int schedule;
        }

        public class LdapInfo
        {
            public string addField1;
            public string ldapAddress;
            public string password;
            public string userName;
        }

        public class LdapInfoListResult : CDataStrucMain.CommonReturn
        {
            public List<CDataStrucServerInfor.LdapInfo> ldapInfoList;
        }

        public enum NetworkStatus
        {
            Complete,
            Connected,
            Init,
            NOSTATUS,
            Normal,
            OFF,
            ON,
            connected,
            pending
        }

        public class OtherCAServersInfo
        {
            public int AscId;
            public bool bCAServerFeatureNo;
            public bool bIsChkboxChecked;
            public bool bIsEnhancedFeatureAvailable;
            public bool bIsShow;
            public string CAServerFeatureNo;
            public string CAServerIPAddress;
            public object CAServerLoginPassword;
            public string CAServerName;
            public int CAServerPortNo;
            public string ServerID;
            public CDataStrucServerInfor.NetworkStatus Status;
            public string strContactListGroup;
        }

        public class ScheduleKeyword
        {
            public string Keyword;
        }

        public class ServerDepartment
        {
            public string departmentName;
            public int iLocation;
        }

        public class ServerDialMod
        {
            public int minimumDigits;
        }

        public class ServerFunctionName
        {
        }

        public class ServerMissedCall
        {
            public bool blcallerName;
            public bool blcallerNumber;
            public bool blcallFor;
            public bool blconnectionDuration;
            public bool blmemo;
            public bool blringingTime;
            public int callCondition;
            public object callerName;
            public string callerNumber;
            public string callFor;
            public object connectionDuration;
            public CDataStrucMain.CATimeInfo connectionEnd;
            public CDataStrucMain.CATimeInfo connectionStart;
            public int kind;
            public object memo;
            public object ringingTime;
        }

        public class ServerScheduleList
        {
            public object endTime;
            public object functionName;
            public object startTime;
        }

        public class ServerVMInfo
        {
            public object ipAddress;
            public string vmName;
            public string vmNumber;
        }

        public class SetCAServerComContactList : CDataStrucMain.CommonReturn
        {
        }

        public class SetCAServerFunctionList : CDataStrucMain.CommonReturn
        {
        }

        public class SetCAServerFunctionName : CDataStrucMain.CommonReturn
        {
        }

        public class SetCAServerLdapInfoList : CDataStrucMain.CommonReturn
        {
        }

        public class SetCAServerScheduleList : CDataStrucMain.CommonReturn
        {
        }

        public class SetCAServerUserProfile : CDataStrucMain.CommonReturn
        {
        }

        public class SetCAServerWebLogonSecurity : CDataStrucMain.CommonReturn
        {
        }

        public class SetExchangeScheduleKeyword
        {
            public object bllocationNo;
            public object blscheduleKeyword;
            public object locationNo;
            public object priority;
            public CDataStrucServerInfor.ScheduleKeyword scheduleKeyword;
        }

        public class SetExchangeScheduleKeywordResult : CDataStrucMain.CommonReturn
        {
        }

        public class SetSystemDataInfoRemoteLock : CDataStrucMain.CommonReturn
        {
        }

        public class SetSystemDataInfoWakeUp : CDataStrucMain.CommonReturn
        {
        }

        public class SetSystemDataPasswordClear : CDataStrucMain.CommonReturn
        {
        }

        public enum extAreaType
        {
            Administration,
            In
        }

        public enum serverType
        {
            networkServer,
            ownServer
        }
    }
}
