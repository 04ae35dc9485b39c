/*
 * Data shapes for the CA server: replies to server requests, server events, and the records that
 * those replies carry in lists or nested fields. Replies derive from CDataStrucMain.CommonReturn
 * and events from CDataStrucMain.BasePBX, while record classes derive from nothing and reach
 * callers only inside those replies and events. Many records pair a bl-prefixed boolean with a
 * field of the same name, and the classes link each pair by name alone. The enums and the
 * serverType constants give the numeric ids and states that these records use.
 */
using System.Collections.Generic;

namespace ClientEngine.DataStructure
{
    /// <summary>
    /// Replies, events and records of the CA server: user profiles, function lists, departments, voice mail, missed calls, schedules and the other servers of the network.
    /// </summary>
    public class CDataStrucServerInfor
    {
        /// <summary>
        /// The area part of a user profile.
        /// </summary>
        public class ExtensionArea
        {
            /// <summary>
            /// type is a plain int; GetCAServerUserProfile.extensionArea holds one ExtensionArea,
            /// and that field is null until assigned.
            /// </summary>
            public int type;
        }

        /// <summary>
        /// The memo of a missed call kept by the server.
        /// </summary>
        public class MissedCallMemo
        {
            /// <summary>
            /// A missed call's party kind is reached through ServerMissedCall.memo, then
            /// additionalData, then CallType, and the first two steps are references that stay null
            /// until set.
            /// </summary>
            public MissedCallAdditionalData additionalData;
        }

        public class MissedCallAdditionalData
        {
            /// <summary>
            /// ContactType's zero member is Extension, so additional data built without setting
            /// CallType reads Extension.
            /// </summary>
            public ContactType CallType;
            public bool blnetworkCallFlag;
            public int callerDeviceNumber;
            public bool bltrunkGroupMember;
            public int trunkGroupMember;
        }

        /// <summary>
        /// The element type of GetCAServerFunctionList's list. Nine of the bl-prefixed booleans
        /// pair with a same-named value, for example blforwardDnExt with forwardDnExt, while the
        /// five availability flags and blUMMode have no value partner.
        /// </summary>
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
            /// <summary>
            /// Carries the same five availability flags as CAFunction, sent per dialling number as
            /// an event.
            /// </summary>
            public bool blChatAvailable;
            public bool blPHomeAvailable;
            public bool blPMobileAvailable;
            public bool blPOfficeAvailable;
            public bool blPSecretaryAvailable;
            public string diallingNumber;
        }

        public class CAServerDataChangedEvent : CDataStrucMain.BasePBX
        {
            public string diallingNumber;
            public CDataStrucServerInfor.CAServerDataChanged_UserDataType userDataType;
        }

        /// <summary>
        /// The members have no explicit values, so ExtensionData is 0 and ExtensionFunction is 1,
        /// and an unset userDataType reads ExtensionData.
        /// </summary>
        public enum CAServerDataChanged_UserDataType
        {
            ExtensionData,
            ExtensionFunction
        }

        /// <summary>
        /// Association id of a contact's source: 0 the personal contacts, 1 the own server's common contacts.
        /// </summary>
        public enum CAServerType
        {
            PERSONAL = 0,
            /// <summary>
            /// COMMON's value of 1 matches serverType.ownServer, so (int)CAServerType.COMMON ==
            /// serverType.ownServer is true.
            /// </summary>
            COMMON = 1
        }

        public class CAServerVerifyLogin : CDataStrucMain.CommonReturn
        {
        }

        public class CallBackNotificationEvent : CDataStrucMain.BasePBX
        {
            /// <summary>
            /// deviceIDType is a plain int here, while other events type a field of the same name
            /// as CDataStrucMain.DeviceIDType.
            /// </summary>
            public int deviceIDType;
            public int deviceNumber;
            public string dialingNumber;
            public int ID;
            public bool prompted;
        }

        /// <summary>
        /// Kind of the party of a missed call.
        /// </summary>
        public enum ContactType
        {
            Extension = 0,
            Outside = 1,
            Forward = 2,
            Group = 3,
            Transfer = 4
        }

        public class GetCAServerComContactList : CDataStrucMain.CommonReturn
        {
            /// <summary>
            /// DataTable fixes no schema of its own, so code that reads dtTable depends on the
            /// columns set by whatever fills it.
            /// </summary>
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
            public List<ServerFunctionName> functionNameList;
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

        /// <summary>
        /// phoneOffice and password have no bl-prefixed partner, blExchangeUserAccount pairs with
        /// strExchangeUserAccount, and blchangeSpeedial and the two Exchange schedule-integration
        /// flags stand alone.
        /// </summary>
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
            public bool blExchangeUserAccount;
            public bool blextensionArea;
            public bool blfax;
            public bool blfirstName;
            public bool blimageFileName;
            public bool blimageFileUseFlag;
            public bool bllastName;
            public bool blmemo;
            public bool blnwkDepartmentNo;
            public bool blphoneHome;
            public bool blphoneMobile;
            public bool blphoneSecretary;
            public bool blpostalCode;
            public bool blringFileName;
            public bool blringFileUseFlag;
            public bool blsection;
            public bool blServerEnableExchangeScheduleIntegration;
            public bool blurl1st;
            public bool blurl2nd;
            public bool blurl3rd;
            public bool bluserAdministrator;
            public bool blUserEnableExchangeScheduleIntegration;
            public bool blvmNo;
            public int caMode;
            public int caStatus;
            public bool changeProfile;
            public string companyName;
            public string contactName;
            public string department;
            public string emailAddress;
            public string EmailToSMS;
            public ExtensionArea extensionArea;
            public string fax;
            public string firstName;
            public string imageFileName;
            public bool imageFileUseFlag;
            public string lastName;
            public string memo;
            public int nwkDepartmentNo;
            public string password;
            public string phoneHome;
            public string phoneMobile;
            public string phoneOffice;
            public string phoneSecretary;
            public string postalCode;
            public string ringFileName;
            public bool ringFileUseFlag;
            public string section;
            public string strExchangeUserAccount;
            public string url1st;
            public string url2nd;
            public string url3rd;
            public bool userAdministrator;
            public int vmNo;
        }

        public class GetCAServerVMInfo : CDataStrucMain.CommonReturn
        {
            public List<CDataStrucServerInfor.ServerVMInfo> listServerVMInfo;
        }

        public class GetCAServerVersion : CDataStrucMain.CommonReturn
        {
            public string CAServerVersion;
        }

        /// <summary>
        /// An element of the keyword list as it is read back. SetExchangeScheduleKeyword holds the
        /// keyword in a ScheduleKeyword object rather than a string, so copying one into the other
        /// means building a ScheduleKeyword from scheduleKeyword.
        /// </summary>
        public class GetExchangeScheduleKeyword
        {
            public bool bllocationNo;
            public bool blscheduleKeyword;
            public int locationNo;
            public int priority;
            public string scheduleKeyword;
        }

        public class GetExchangeScheduleKeywordList : CDataStrucMain.CommonReturn
        {
            public List<GetExchangeScheduleKeyword> getExchangeScheduleKeywordList;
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
            /// <summary>
            /// hour and minute are strings, so any numeric use has to parse them first; schedule is
            /// an int that no enum here names.
            /// </summary>
            public string hour;
            public string minute;
            public int schedule;
        }

        /// <summary>
        /// The element type of LdapInfoListResult.ldapInfoList; SetCAServerLdapInfoList adds no
        /// fields, so its reply carries no settings back.
        /// </summary>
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

        /// <summary>
        /// Connection state of a server of the network. The names src uses for one state share its value.
        /// </summary>
        public enum NetworkStatus
        {
            Init = 0,
            /// <summary>
            /// Because aliases share a value, a switch cannot list Init and NOSTATUS, or two of the
            /// five names for 2, as separate cases, since duplicate case labels are rejected.
            /// ToString on the value 2 returns one of those five names, and which one is not
            /// guaranteed.
            /// </summary>
            NOSTATUS = Init,
            pending = 1,
            Connected = 2,
            connected = Connected,
            ON = Connected,
            Normal = Connected,
            Complete = Connected,
            /// <summary>
            /// No alias shares OFF's value of 3; an OtherCAServersInfo whose Status was never set
            /// reads Init, which is 0.
            /// </summary>
            OFF = 3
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
            public string CAServerLoginPassword;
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
            /// <summary>
            /// A plain int with no bounds check here, and an unfilled reply reads 0.
            /// </summary>
            public int minimumDigits;
        }

        public class ServerFunctionName
        {
            public int Location;
        }

        public class ServerMissedCall
        {
            public bool blcallerName;
            public bool blcallerNumber;
            public bool blcallFor;
            public bool blconnectionDuration;
            public bool blmemo;
            public bool blringingTime;
            /// <summary>
            /// callCondition and kind are plain ints that no enum here names; ringingTime and
            /// connectionDuration are ints with no unit stated.
            /// </summary>
            public int callCondition;
            public string callerName;
            public string callerNumber;
            public string callFor;
            public int connectionDuration;
            /// <summary>
            /// connectionDuration is stored apart from connectionStart and connectionEnd, and
            /// nothing here keeps the three consistent.
            /// </summary>
            public CDataStrucMain.CATimeInfo connectionEnd;
            public CDataStrucMain.CATimeInfo connectionStart;
            public int kind;
            public MissedCallMemo memo;
            public int ringingTime;
        }

        /// <summary>
        /// startTime and endTime are separate values, with no check here that one comes before the
        /// other.
        /// </summary>
        public class ServerScheduleList
        {
            public CDataStrucMain.CATimeInfo endTime;
            public string functionName;
            public CDataStrucMain.CATimeInfo startTime;
        }

        public class ServerVMInfo
        {
            public string ipAddress;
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
            public bool bllocationNo;
            public bool blscheduleKeyword;
            public int locationNo;
            public int priority;
            /// <summary>
            /// A reference that is null until set, unlike GetExchangeScheduleKeyword's plain
            /// string; its Keyword field holds the text.
            /// </summary>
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

        /// <summary>
        /// Which part of a user profile a request reads.
        /// </summary>
        public enum extAreaType
        {
            In = 0,
            Administration = 1
        }

        /// <summary>
        /// Association ids (ascId) of the servers: the own server is 1, and the first other server of the
        /// network is 2.
        /// </summary>
        public class serverType
        {
            /// <summary>
            /// These are int constants rather than enum members, so they compare with int fields
            /// such as OtherCAServersInfo.AscId without a cast. Const values are copied into each
            /// assembly that uses them, so a change here reaches other assemblies only once they
            /// are rebuilt.
            /// </summary>
            public const int ownServer = 1;
            public const int networkServer = 2;
        }
    }
}
