using System;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace CA.DataBase
{
    /// <summary>
    /// Shared state of the two local databases: the connections, the data sets that hold every
    /// loaded table, the SELECT prefixes of the load loops, the query texts and the table layouts
    /// that CCmdManager.CreateUserTable writes into a new file.
    /// </summary>
    internal class CDBSetting
    {
        #region Connections and data sets

        /// <summary>
        /// Connection to the application database (settings shared by every user and the lists
        /// downloaded from the phone system).
        /// </summary>
        public static SQLiteConnection APP_SQCONN = null;

        /// <summary>
        /// Connection to the user database, opened after login.
        /// </summary>
        public static SQLiteConnection USER_SQCONN = null;

        /// <summary>
        /// Every loaded table of both databases, under its table name.
        /// </summary>
        public static DataSet DS_COMMON = new DataSet();

        /// <summary>
        /// Copies of the old tables while a database is upgraded.
        /// </summary>
        public static DataSet DS_TEMP = new DataSet();

        #endregion

        #region Paths and limits

        /// <summary>
        /// The program's data folder under the user's application data. The database files and
        /// the program's own files live here.
        /// </summary>
        public static string m_defaultPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Lorvolin", "Communication Assistant");

        /// <summary>
        /// File names of the two databases in m_defaultPath.
        /// </summary>
        public const string APP_DB_FILE = "CAappdb.db";
        public const string USER_DB_FILE = "CAuserdb.db";

        /// <summary>
        /// Most contacts and most call history entries kept; GetSystemMode sets them for the
        /// current mode.
        /// </summary>
        public static int m_MaxLimit = 1000;
        public static int m_MaxLimitHistory = 1000;

        /// <summary>
        /// Condition on the call history that keeps the entries visible in the current mode.
        /// </summary>
        public static string m_Filter = QUERY_CA_MODE.NONBASIC;

        public static int m_mode = 0;

        #endregion

        #region Query texts

        /// <summary>
        /// Names of all tables of the open database.
        /// </summary>
        public const string STR_GETALLTABLES = "SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite_%'";

        /// <summary>
        /// SELECT prefix of each table of the user database, by its index in strSQLtable.
        /// </summary>
        public static string[] strSQLSelect = CreateSelect(35);

        /// <summary>
        /// SELECT prefix of each table of the application database, by its index in the table
        /// list of SetupDBApplication.
        /// </summary>
        public static string[] strAPISQLSelect = CreateSelect(24);

        private static string[] CreateSelect(int iCount)
        {
            string[] strSelect = new string[iCount];
            for (int i = 0; i < iCount; i++)
            {
                strSelect[i] = "SELECT * FROM ";
            }
            return strSelect;
        }

        public struct QUERY_USER
        {
            public const string STR_CLEARCONTACTS = "DELETE FROM ";
        }

        public struct QUERY_SELECTALL
        {
            public const string STR_MYLISTTAB = "SELECT * FROM ";
        }

        /// <summary>
        /// Call history entries not deleted in basic mode, and not deleted in the other modes.
        /// </summary>
        public struct QUERY_CA_MODE
        {
            public const string BASIC = "Basic = 0";
            public const string NONBASIC = "NBasic = 0";
        }

        /// <summary>
        /// Call history entries of each view, by the stored Type: 0 missed incoming, 1 received
        /// incoming, 2 unanswered outgoing, 3 answered outgoing.
        /// </summary>
        public struct HISTORY_TYPE
        {
            public const string ALL_CALL = "";
            public const string INCOMING_MISSED_CALL = "Type = '0'";
            public const string INCOMING_RECEIVED_CALL = "Type = '1'";
            public const string OUTGOING_UNANSWERED_CALL = "Type = '2'";
            public const string OUTGOING_ANSWERED_CALL = "Type = '3'";
        }

        #endregion

        #region Key mapping defaults

        /// <summary>
        /// Key mappings (v1), three entries each: key name, assigned key, key ID. The names are
        /// the ones the key handlers switch on; no key is assigned until the user assigns one.
        /// </summary>
        public static string[] KM_Value = new string[]
        {
            "Release", "", "",
            "Transfer", "", "",
            "Automatic Unscreened Transfer for Operator Console", "", "",
            "Hold", "", "",
            "Conference", "", "",
            "Auto Park", "", "",
            "Manual Park", "", "",
            "Park Retrieve", "", "",
            "Message", "", "",
            "Group Page", "", "",
            "Redial", "", "",
            "Pick Up", "", "",
            "Speed Dial", "", "",
            "Transfer to Voice Mail", "", "",
            "Split", "", "",
            "Forward/Do Not Disturb", "", "",
            "Record to Voice Mail", "", "",
            "Send Flash (EFA)", "", "",
            "Account", "", "",
            "Send Tone (DTMF)", "", "",
            "Door", "", "",
            "Copy & Call <Global Key>", "", ""
        };

        /// <summary>
        /// Key mappings added with cadb_keymapping_v2, in the same three-entry form.
        /// </summary>
        public static string[] KM_Value_V2 = new string[]
        {
            "Move to Dial Box", "", "",
            "Answer", "", "",
            "Redirect", "", "",
            "Write Memo", "", "",
            "Set Call Back", "", "",
            "Call waiting tone", "", "",
            "Listen in", "", "",
            "Override(Conference)", "", "",
            "Take Over", "", "",
            "Start Chat", "", "",
            "Move Call focus(up)", "", "",
            "Move Call focus(down)", "", "",
            "Group Conference", "", ""
        };

        #endregion

        #region Loaded tables

        /// <summary>
        /// The loaded tables, each also held in DS_COMMON under its table name.
        /// </summary>
        public class CA_DTBL
        {
            // application database
            public static DataTable DTBL_APPINFO;
            public static DataTable DTBL_TRUNKGROUPMEMBER;
            public static DataTable DTBL_EXTGROUPLIST;
            public static DataTable DTBL_EXTGROUPMEMBER;
            public static DataTable DTBL_INCOMINGGROUPLIST;
            public static DataTable DTBL_INCOMINGGROUPMEMBER;
            public static DataTable DTBL_VMGROUPLIST;
            public static DataTable DTBL_VMGROUPMEMBER;
            public static DataTable DTBL_BROADCASTLIST;
            public static DataTable DTBL_BROADCASTMEMBER;
            public static DataTable DTBL_SPEEDDIAL;
            public static DataTable DTBL_TRUNKGROUPLIST;
            public static DataTable DTBL_FEATURELIST;
            public static DataTable DTBL_EXTERNALSENSORLIST;
            public static DataTable DTBL_PAGINGGROUP;
            public static DataTable DTBL_SPEEDDIAL_TENANT1;
            public static DataTable DTBL_SPEEDDIAL_TENANT2;
            public static DataTable DTBL_SPEEDDIAL_TENANT3;
            public static DataTable DTBL_SPEEDDIAL_TENANT4;
            public static DataTable DTBL_SPEEDDIAL_TENANT5;
            public static DataTable DTBL_SPEEDDIAL_TENANT6;
            public static DataTable DTBL_SPEEDDIAL_TENANT7;
            public static DataTable DTBL_SPEEDDIAL_TENANT8;
            public static DataTable DTBL_EXTENSIONLOGIN;

            // user database
            public static DataTable DTBL_FUNCTIONLIST;
            public static DataTable DTBL_OPTION;
            public static DataTable DTBL_LOGIN;
            public static DataTable DTBL_HISTORY;
            public static DataTable DTBL_DIALHISTORY;
            public static DataTable DTBL_CONTACT;
            public static DataTable DTBL_KEYMAPPING;
            public static DataTable DTBL_DIALMODIFY;
            public static DataTable DTBL_GRIDSETTING;
            public static DataTable DTBL_DIRECTCALL;
            public static DataTable DTBL_ICDSP;
            public static DataTable DTBL_FWDINHISTORY;
            public static DataTable DTBL_FWDEXHISTORY;
            public static DataTable DTBL_LDAPSERVERLIST;
            public static DataTable DTBL_LDAPNAMELIST;
            public static DataTable DTBL_MESSAGE;
            public static DataTable DTBL_FUNCTIONKEY;
            public static DataTable DTBL_ABSENTMESSAGE;
            public static DataTable DTBL_ABSENTMSGICONLINK;
            public static DataTable DTBL_DEFTRANSLATEDFUNCTLIST;
            public static DataTable DTBL_ACCOUNTHISTORY;
            public static DataTable DTBL_CENTRALIZEDVM;
            public static DataTable DTBL_KEYMAPPING_V2;
            public static DataTable DTBL_KEYMAPPING_V2INFO;
            public static DataTable DTBL_CONFGROUP;
            public static DataTable DTBL_CONFGROUPMEMBER;
            public static DataTable DTBL_USERSETTINGS;
            public static DataTable DTBL_FOLLOWME;
            public static DataTable DTBL_MYUSINGPHONE;
        }

        /// <summary>
        /// Set when a row made by CWrapManager still has to be added to its table before the save.
        /// </summary>
        public class FLAG_ADDNEW
        {
            public static bool bl_option = false;
            public static bool bl_loginInfo = false;
            public static bool bl_dialhistory = false;
            public static bool bl_direct = false;
            public static bool bl_appInfo = false;
        }

        #endregion

        #region Table layouts

        // Column types follow what the callers read: INT gives Int32, BOOL gives Boolean,
        // DATETIME gives DateTime and TEXT gives String in the loaded DataTable.

        /// <summary>
        /// Columns of both contact tables, in the order of CDtblSchema (db_contactlist, local).
        /// </summary>
        private const string STR_CONTACT_COLUMNS = " (ContactID INT PRIMARY KEY, Ext_Flag INT, Contact_Name TEXT, Last_Name TEXT, First_Name TEXT, Contact_Type INT, Door_No TEXT, Sensor_No TEXT, Phone_Office TEXT, Phone_Mobile TEXT, Phone_Home TEXT, Phone_Scrty TEXT, Voice_Mail TEXT, IsCentralizedVM BOOL, IsManualKeyInVM BOOL, Email TEXT, Email_To_SMS TEXT, Company_Name TEXT, Department TEXT, Contact_Group INT, Section TEXT, Address TEXT, PostCode TEXT, FAX TEXT, Image_URL TEXT, Ring_URL TEXT, st_URL TEXT, nd_URL TEXT, th_URL TEXT, Memo TEXT, STATUS TEXT)";

        /// <summary>
        /// Columns of the speed dial tables of the phone system.
        /// </summary>
        private const string STR_SPEEDDIAL_COLUMNS = " (ID INT PRIMARY KEY, registeredDigits TEXT, serialNumber INT, speedDialName TEXT)";

        /// <summary>
        /// The 24 tables of the application database.
        /// </summary>
        public static readonly string[] STR_CREATE_APPTABLES = new string[]
        {
            "CREATE TABLE cadb_appInfo (ID INT PRIMARY KEY, X_Location INT, Y_Location INT, Language TEXT, Access_Code TEXT, Access_Area TEXT, UserMode INT, LeftMode INT, Softphone INT, Phone_Ext_Type TEXT, L_Login_IP TEXT, L_Login_Ext TEXT, L_Login_Password TEXT, L_Login_Port INT, Auto_Login INT, First_Login INT, CA_Version TEXT, AddLanguage_Path TEXT, Y_Height INT, Revision TEXT, SpeedDialRevision TEXT, Network_ChkBox BOOL, X_Width INT, WindowState INT, AddModifyContactPopUpImageFile TEXT, AddModifyContactPopUpRingFile TEXT, FunctionListOptionBrowseIcon TEXT, OptionBrowseLanguageFile TEXT, OptionBrowseRingDoorphoneFile TEXT, OptionBrowseRingOutsideFile TEXT, OptionBrowseRingIntercomFile TEXT, OptionBrowseRingSensorFile TEXT)",
            "CREATE TABLE cadb_TrunkMember (ID INT PRIMARY KEY, coNo INT, deviceNumber TEXT, memberName TEXT, trunkGroupNo INT)",
            "CREATE TABLE cadb_ExtensionGroupList (ID INT PRIMARY KEY, extGroupName TEXT, extGroupNo INT, tenantNo INT)",
            "CREATE TABLE cadb_ExtensionGroupMember (ID INT PRIMARY KEY, deviceNo INT, deviceNumber TEXT, extGroupNo INT, memberName TEXT, numberOfBch INT, psNo TEXT, sxdpMaster TEXT)",
            "CREATE TABLE cadb_IncomingGroupList (ID INT PRIMARY KEY, acdMode TEXT, extNumber TEXT, groupDeviceNumber TEXT, groupType TEXT, incomingGroupName TEXT, incomingGroupNo INT)",
            "CREATE TABLE cadb_IncomingGroupMember (ID INT PRIMARY KEY, extNumber TEXT, groupDeviceNumber TEXT)",
            "CREATE TABLE cadb_VMGroupList (ID INT PRIMARY KEY, dialingNumber TEXT, memberName TEXT)",
            "CREATE TABLE cadb_VMGroupMember (ID INT PRIMARY KEY, dialingNumber TEXT, grpDialingNumber TEXT)",
            "CREATE TABLE cadb_BroadCastGroupList (ID INT PRIMARY KEY, broadcastGroupName TEXT, broadcastGroupNo INT)",
            "CREATE TABLE cadb_BroadcastMember (ID INT PRIMARY KEY, dialingNumber TEXT, groupNo INT)",
            "CREATE TABLE cadb_SpeedDial" + STR_SPEEDDIAL_COLUMNS,
            "CREATE TABLE cadb_TrunkList (ID INT PRIMARY KEY, tenantNo INT, trunkGroupName TEXT, trunkGroupNo INT)",
            "CREATE TABLE cadb_FeatureList (ID INT PRIMARY KEY, featureDigits TEXT, featureNo INT, flg TEXT)",
            "CREATE TABLE cadb_ExternalSensor (ID INT PRIMARY KEY, deviceNumber INT, memberName TEXT, sensorNo TEXT)",
            "CREATE TABLE cadb_PagingGroup (ID INT PRIMARY KEY, deviceNumber TEXT, status TEXT)",
            "CREATE TABLE cadb_SpeedDial_Tenant1" + STR_SPEEDDIAL_COLUMNS,
            "CREATE TABLE cadb_SpeedDial_Tenant2" + STR_SPEEDDIAL_COLUMNS,
            "CREATE TABLE cadb_SpeedDial_Tenant3" + STR_SPEEDDIAL_COLUMNS,
            "CREATE TABLE cadb_SpeedDial_Tenant4" + STR_SPEEDDIAL_COLUMNS,
            "CREATE TABLE cadb_SpeedDial_Tenant5" + STR_SPEEDDIAL_COLUMNS,
            "CREATE TABLE cadb_SpeedDial_Tenant6" + STR_SPEEDDIAL_COLUMNS,
            "CREATE TABLE cadb_SpeedDial_Tenant7" + STR_SPEEDDIAL_COLUMNS,
            "CREATE TABLE cadb_SpeedDial_Tenant8" + STR_SPEEDDIAL_COLUMNS,
            "CREATE TABLE cadb_ExtensionHistory (ID INT PRIMARY KEY, Extension TEXT, Date DATETIME)"
        };

        /// <summary>
        /// The tables of the user database: the 35 of strSQLtable, with the contact table of both
        /// modes (cadb_contactNbasic and cadb_contactbasic), and the personal speed dial table
        /// under the name cadb_speeddial that the upgrade path expects.
        /// </summary>
        public static readonly string[] STR_CREATE_USERTABLES = new string[]
        {
            "CREATE TABLE cadb_functionlist (ID INT PRIMARY KEY, FN_Name TEXT, AM_Mode INT, AM_Message TEXT, FD_Mode BOOL, External_Mode INT, External_Number TEXT, Internal_Mode INT, Internal_Number TEXT, FN_Mode BOOL, FN_Number TEXT, Sequence INT, Active BOOL, ChkBox_P_Home BOOL, ChkBox_P_Mobile BOOL, ChkBox_P_Office BOOL, ChkBox_P_Sctry BOOL, ChkBox_P_Chat BOOL, UM_Mode BOOL, UM_Number INT, STATUS TEXT)",
            "CREATE TABLE cadb_option (ID INT PRIMARY KEY, SELECTED_LANG INT, PRE_LANG TEXT, ADD_LANG TEXT, Min_App INT, Call_PopUp INT, Outlook_PopUp INT, P_Auto_Transfer BOOL, P_Unscreened_Transfer BOOL, P_ICD_History BOOL, S_Outside_Chkbox BOOL, S_Outside TEXT, S_Intercom_ChkBox BOOL, S_intercom TEXT, S_Doorphone_Chkbox BOOL, S_Doorphone TEXT, S_Sensor_ChkBox BOOL, S_Sensor TEXT, VM TEXT, VM_Auto BOOL, VMA_Use BOOL, DM_Min_Digit INT, DM_Remove_Zero BOOL, DM_Others TEXT, PBX_Chkbox BOOL, PBX_Email TEXT, PBX_MailTitle TEXT, AutoMin BOOL, Auto_Idle INT, Auto_Idle_Minute INT, Auto_Idle_Second INT, Clear_On_Start INT, Assign_On_Close INT, Clear_On_Start_Funct_Name TEXT, Assign_On_Close_Funct_Name TEXT, Assign_On_Close_Server_Funct_Name TEXT, Clear_On_Start_Server_Funct_Name TEXT, Option_Sheet INT, IconDisplay INT, CC_DiplayMode INT, Option_SearchDial INT, VM_VMGExtension TEXT, VM_IsOwnVM BOOL, ContactNameAutoUpdate BOOL, bMacroEnable BOOL, strMacroPath TEXT, iMacroWriteType INT, RemoveFirstDigit BOOL, iLink BOOL, IsUMSelected BOOL, UM_IPAddress TEXT, UM_Mailbox TEXT, UM_Pwd TEXT, UM_TimerIndex INT, UM_WebmcURL TEXT, CallCtrl_PopUp BOOL, Outlook_PresenceWidth INT)",
            "CREATE TABLE cadb_login (ID INT PRIMARY KEY, CA_Mode INT, MissedCall INT, CA_Version TEXT, Button_Mode INT, Chat_ChkBox BOOL, CC_X_Location INT, CC_Y_Location INT, Call_ChkBox BOOL, CB_ContactGroup TEXT, CB_ContactGroupIndex INT, TMR_X_Location INT, TMR_Y_Location INT, Chat_Location TEXT, CASorting INT, CASortColumn TEXT, Park_Mode INT, CC_Mode INT, Mute BOOL, ContactColVisible BOOL, ContactColWidth INT, PhoneOfficeColVisible BOOL, PhoneOfficeColWidth INT, LocationColVisible BOOL, LocationColWidth INT, PhoneMobileColVisible BOOL, PhoneMobileColWidth INT, PhoneHomeColVisible BOOL, PhoneHomeColWidth INT, PhoneSecretaryColVisible BOOL, PhoneSecretaryColWidth INT, EmailColVisible BOOL, EmailColWidth INT, EmailToSMSColVisible BOOL, EmailToSMSColWidth INT, LDAP_X_Location INT, LDAP_Y_Location INT, SpeedDialXLocation INT, SpeedDialYLocation INT, Tab_Index INT, Tab_Type INT, Tab_ServerID TEXT, chkSearchCA BOOL, chkUseLdapForContact BOOL)",
            "CREATE TABLE cadb_history (ID INT PRIMARY KEY, Type TEXT, Start_Time DATETIME, End_Time DATETIME, Phone_No TEXT, Name TEXT, Duration TEXT, Ring TEXT, Call_Con TEXT, Call_for TEXT, Memo TEXT, NetworkCall BOOL, Contact_Type INT, Trunk_Group TEXT, SearchOutlook BOOL, Basic INT, NBasic INT, STATUS TEXT)",
            "CREATE TABLE cadb_speeddial (ID INT PRIMARY KEY, SDName TEXT, Phone_No TEXT, SpeedDial TEXT)",
            "CREATE TABLE cadb_dialhistory (ID INT PRIMARY KEY, Phone_No TEXT, Date DATETIME)",
            "CREATE TABLE cadb_contactNbasic" + STR_CONTACT_COLUMNS,
            "CREATE TABLE cadb_contactbasic" + STR_CONTACT_COLUMNS,
            "CREATE TABLE cadb_keymapping (ID INT PRIMARY KEY, Keyname TEXT, AssignedKey TEXT, KeyID TEXT)",
            "CREATE TABLE cadb_dialmodification (ID INT PRIMARY KEY, LeadNo_Remove TEXT, No_Added TEXT)",
            "CREATE TABLE cadb_gridviewsetting (ID INT PRIMARY KEY, Column_Name TEXT, Column_Width TEXT, Sort_Order INT, Sort_Section INT, Sort_Position TEXT, X_Location INT, Y_Location INT, Width_Size INT, Height_Size INT, ICDMode BOOL, WindowState INT)",
            "CREATE TABLE cadb_directcall (ID INT PRIMARY KEY, Phone_No TEXT, Date DATETIME)",
            "CREATE TABLE cadb_supervisor (ID INT PRIMARY KEY, CWC_BgColor INT, CWC_FontColor INT, CWC_Blink BOOL, Threshold_NoCall TEXT, LWT_BgColor INT, LWT_FontColor INT, LWC_Blink BOOL, Threshold_WaitTime TEXT, PreICD TEXT, BG_CustomColorLWC TEXT, Font_CustomColorLWC TEXT, BG_CustomColorCWC TEXT, Font_CustomColorCWC TEXT)",
            "CREATE TABLE cadb_fwdInternalhistory (ID INT PRIMARY KEY, Phone_No TEXT, Date DATETIME)",
            "CREATE TABLE cadb_fwdexternalhistory (ID INT PRIMARY KEY, Phone_No TEXT, Date DATETIME)",
            "CREATE TABLE cadb_LDAP_Server_List (ID INT PRIMARY KEY, Server_Name TEXT, Server_Address TEXT, Port_Number INT, Account_Name TEXT, Password TEXT, Use_SSL BOOL, IsCurrentlySelected BOOL, Ldap_Name_Field TEXT, Ldap_Phone_Field TEXT, Ldap_Email_Field TEXT, STATUS TEXT)",
            "CREATE TABLE cadb_LDAP_Name_List (ID INT PRIMARY KEY, Name_List TEXT, Date TEXT)",
            "CREATE TABLE cadb_Contact_Group_List (ID INT PRIMARY KEY, Group_Name TEXT, Sequence INT, STATUS TEXT)",
            "CREATE TABLE cadb_message (ID INT PRIMARY KEY, Phone_No TEXT, Memo TEXT, Date DATETIME)",
            "CREATE TABLE cadb_functionKey (ID INT PRIMARY KEY, Position INT, Type INT, Parameter TEXT, Label TEXT)",
            "CREATE TABLE cadb_AbsentMessageIcon (ID INT PRIMARY KEY, IconNo INT, ImagePath TEXT, ExtNo TEXT)",
            "CREATE TABLE cadb_AbsentMsgIconLink (ID INT PRIMARY KEY, ExtNo TEXT, FuncId INT, IconNo INT, AbsentMsgName TEXT, STATUS TEXT)",
            "CREATE TABLE cadb_DefTransFunctList (ID INT PRIMARY KEY, FN_LANG TEXT, FN_EN_TXT TEXT, FN_OTH_TXT TEXT, STATUS TEXT)",
            "CREATE TABLE cadb_AccountCodeHistory (ID INT PRIMARY KEY, AccountCode TEXT, Date DATETIME)",
            "CREATE TABLE cadb_CentralizedVM (ID INT PRIMARY KEY, PBXCode TEXT, ExtensionNo TEXT, Name TEXT, IPAddress TEXT)",
            "CREATE TABLE cadb_keymapping_v2 (ID INT PRIMARY KEY, Keyname TEXT, AssignedKey TEXT, KeyID TEXT)",
            "CREATE TABLE cadb_keymapping_v2info (PID INT PRIMARY KEY, ID INT, DBVersion TEXT)",
            "CREATE TABLE cadb_ConferenceGroup (ID INT PRIMARY KEY, ExtNo TEXT, GroupName TEXT, PIN TEXT, AllowJoin BOOL)",
            // Members are inserted without an ID, so SQLite numbers them itself.
            "CREATE TABLE cadb_ConferenceGroupMember (ID INTEGER PRIMARY KEY, GroupID INT, ExtNo TEXT, OfficePhone TEXT, MobilePhone TEXT, HomePhone TEXT, ExternalPhone TEXT, ExternalPhoneName TEXT, SelectedIndex INT, ExtensionFlag INT, SERVERTYPE INT, CAContactType INT, ContactIndex INT, PBXCode TEXT, ServerID TEXT)",
            "CREATE TABLE cadb_usersettings (Ext TEXT PRIMARY KEY, ExtPIN TEXT, DisaNo TEXT)",
            // Ext_Flag and the presence columns of the personal list exist only in memory
            // (SetupDBUser adds them).
            "CREATE TABLE cadb_myListContact (ID INT PRIMARY KEY, Contact_Name TEXT, Last_Name TEXT, First_Name TEXT, Contact_Type INT, Door_No TEXT, Sensor_No TEXT, Phone_Office TEXT, Phone_Mobile TEXT, Phone_Home TEXT, Phone_Scrty TEXT, Voice_Mail TEXT, IsCentralizedVM BOOL, IsManualKeyInVM BOOL, Email TEXT, Email_To_SMS TEXT, Company_Name TEXT, Department TEXT, Contact_Group INT, Section TEXT, Address TEXT, PostCode TEXT, FAX TEXT, Image_URL TEXT, Ring_URL TEXT, st_URL TEXT, nd_URL TEXT, th_URL TEXT, Memo TEXT, Tab_Group INT, BIsReqRequired BOOL, ServerID TEXT)",
            "CREATE TABLE cadb_MyListTab (ID INT PRIMARY KEY, Group_Name TEXT, Sequence INT, ContactListGroup INT)",
            "CREATE TABLE cadb_NetworkConnection (ID INT PRIMARY KEY, IP_Address TEXT, BIsConnected BOOL, PbxName TEXT, PortNo INT, ContactListGroup TEXT)",
            "CREATE TABLE cadb_MYListContactGroup (ID INT PRIMARY KEY, Group_Name TEXT, Sequence INT)",
            "CREATE TABLE cadb_followme (ID INT PRIMARY KEY, Phone_No TEXT, Date DATETIME)",
            "CREATE TABLE cadb_MyUsingPhone (ID INT PRIMARY KEY, Phone_No TEXT, Date DATETIME)"
        };

        #endregion
    }

    /// <summary>
    /// The name under which the program uses CDBSetting.
    /// </summary>
    internal class CDB_SETTING : CDBSetting
    {
    }
}
