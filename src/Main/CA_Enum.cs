/////////////////////////////////////////////////////////////////////
//
//  All Enum, Struct defined in a Communcation Assistant.
// 
/////////////////////////////////////////////////////////////////////

#region	"Class :: CEnum
// --------------------------------------------------------------------------------------------
// *************** Enumeration and Structure Defined for CA Application ***************
//
// --------------------------------------------------------------------------------------------
#endregion

using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace CA.Main
{
    /// <summary>
    /// This Class defines all of enum & struct for Communcation Assistant
    /// </summary>
    public class CEnum
  {														//	public class CEnum

    #region	"ComboBox [Language, SharedContact Group]"
    // *************** Enum - Contect List [ComboBox Language] ***************
    /// <summary>
    /// Struct defined for Comb-Box with temporary Language.
    /// Contains a ID & DESCription.
    /// </summary>
    public struct LangComboBox
    {												//	struct LangComboBox
            /// <summary>
            /// Holds the language ID shown against its description in a combo box; a default
            /// instance has both fields null, so readers of ID or DESC should expect null before
            /// assignment.
            /// </summary>
            private string id;

            public string ID
            {
                get { return id; }
                set { id = value; }
            }

            private string desc;

            public string DESC
            {
                get { return desc; }
                set { desc = value; }
            }


        }

    #endregion

    #region	"ComboBox [.. ]"
    // *************** Enum - Contect List [ComboBox Type] ***************
    /// <summary>
    /// Struct defined for Comb-Box with temporary Backup ID with its Description.
    /// </summary>
        public struct ComboBoxStruct
        {
            /// <summary>
            /// Same ID/DESC shape as LangComboBox but kept as a separate type, so the two cannot be
            /// mixed up where a method expects one or the other.
            /// </summary>
            private string id;

            public string ID
            {
                get { return id; }
                set { id = value; }
            }

            private string desc;

            public string DESC
            {
                get { return desc; }
                set { desc = value; }
            }
        }
    #endregion

    #region	"DB"
    /// <summary>
    /// Represents a Databse Table Names for using in Query.
    /// Stores a every table name for using as string value
    /// </summary>
    
    public struct DBTBL_NAME
    {

      /// <summary>
      /// Table names are inserted into query text as they are, so any change here must match the
      /// table name in the existing database file.
      /// </summary>
      public const string TBL_FUNCTIONLIST = "cadb_functionlist";	
      public const string TBL_OPTION = "cadb_option";
      public const string TBL_LOGIN = "cadb_login";
      public const string TBL_HISTORY = "cadb_history";
      public const string TBL_DIALHISTORY = "cadb_dialhistory";            
      public const string TBL_FOLLOWME = "cadb_followme";      
      /// <summary>
      /// The casing differs from table to table; keep each spelling as it is in case the database
      /// or a later lookup compares names by case.
      /// </summary>
      public const string TBL_MYUSINGPHONE = "cadb_MyUsingPhone";            
      public const string TBL_KEYMAPPING = "cadb_keymapping";
      public const string TBL_DIALMODIFY = "cadb_dialmodification";      
      public const string TBL_GRIDSETTING = "cadb_gridviewsetting";            
      public const string TBL_APPINFO = "cadb_appInfo";            
      public const string TBL_DIRECTCALL = "cadb_directcall";            
      public const string TBL_ICDSP = "cadb_supervisor";      
      public const string TBL_FWDINHISTORY = "cadb_fwdInternalhistory";    
      public const string TBL_FWDEXHISTORY = "cadb_fwdexternalhistory";
      public const string TBL_TRUNKGROUPLIST = "cadb_TrunkList";
      public const string TBL_TRUNKGROUPMEMBER = "cadb_TrunkMember";
      public const string TBL_EXTGROUPLIST = "cadb_ExtensionGroupList";
      public const string TBL_EXTGROUPMEMBER = "cadb_ExtensionGroupMember";
      public const string TBL_ICDGROUPLIST = "cadb_IncomingGroupList";
      public const string TBL_ICDGROUPMEMBER = "cadb_IncomingGroupMember";
      public const string TBL_VMGROUPLIST = "cadb_VMGroupList";
      public const string TBL_VMGROUPMEMBER = "cadb_VMGroupMember";
      public const string TBL_BROADCASTLIST = "cadb_BroadCastGroupList";
      public const string TBL_BROADCASTMEMBER = "cadb_BroadcastMember";
      public const string TBL_SPEEDDIAL = "cadb_SpeedDial";
      public const string TBL_FEATURELIST = "cadb_FeatureList";
      public const string TBL_LDAPSERVERLIST = "cadb_LDAP_Server_List";
      public const string TBL_LDAPNAMELIST = "cadb_LDAP_Name_List";
      public const string TBL_CONTACTGROUPLIST = "cadb_Contact_Group_List";
      public const string TBL_SERVERVMLIST = "cadb_ServerVMList";
      public const string TBL_SERVERGROUPLIST = "cadb_ServerGroupList";
      public const string TBL_SERVERINFO = "cadb_ServerInfo";
      public const string TBL_COMMONCONTACT = "cadb_CommonContact";
      public const string TBL_MESSAGE = "cadb_message";
      public const string TBL_FUNCTIONKEY = "cadb_functionKey";
      public const string TBL_ABSENTMESSAGEICON = "cadb_AbsentMessageIcon";
      public const string TBL_ABSENTMSGICONLINK = "cadb_AbsentMsgIconLink";
      public const string TBL_EXTERNALSENSOR = "cadb_ExternalSensor";
      public const string TBL_PAGINGGROUP = "cadb_PagingGroup";
      public const string TBL_DEFTRANSFUNCTLIST = "cadb_DefTransFunctList";
      /// <summary>
      /// Eight tenant speed dial tables, numbered 1 to 8; db_SpeedDial_Tenant1 to
      /// db_SpeedDial_Tenant8 in DBTBL_INTEGER follow the same order.
      /// </summary>
      public const string TBL_SD_TENANT1 = "cadb_SpeedDial_Tenant1";
      public const string TBL_SD_TENANT2 = "cadb_SpeedDial_Tenant2";
      public const string TBL_SD_TENANT3 = "cadb_SpeedDial_Tenant3";
      public const string TBL_SD_TENANT4 = "cadb_SpeedDial_Tenant4";
      public const string TBL_SD_TENANT5 = "cadb_SpeedDial_Tenant5";
      public const string TBL_SD_TENANT6 = "cadb_SpeedDial_Tenant6";
      public const string TBL_SD_TENANT7 = "cadb_SpeedDial_Tenant7";
      public const string TBL_SD_TENANT8 = "cadb_SpeedDial_Tenant8";
      public const string TBL_ACCOUNTCODEHISTORY = "cadb_AccountCodeHistory";
      public const string TBL_EXTENSIONHISTORY = "cadb_ExtensionHistory";
      public const string TBL_CENTRALIZEDVM = "cadb_CentralizedVM";
        /// <summary>
        /// The _v2 tables sit next to cadb_keymapping rather than replacing it, so both names stay
        /// valid table names.
        /// </summary>
        public const string TBL_KEYMAPPING_V2 = "cadb_keymapping_v2";
        public const string TBL_KEYMAPPING_V2INFO = "cadb_keymapping_v2info";
        public const string TBL_CONFGROUP = "cadb_ConferenceGroup";
        public const string TBL_CONFGROUPMEMBER = "cadb_ConferenceGroupMember";
        public const string TBL_USERSETTINGS = "cadb_usersettings";
        public const string TBL_MYLIST = "cadb_myListContact";
        public const string TBL_MYLISTTAB = "cadb_MyListTab";
        public const string TBL_MYLISTGROUPTAB = "cadb_MYListContactGroup";
        public const string TBL_NETWORKCONNECTION = "cadb_NetworkConnection";
        //Change DB
        public static string TBL_CONTACT = "cadb_contactNbasic";
    }
    #endregion

        #region	"DTBLE_CALLDATA"
        // *************** DataTable - CALL Connection Column ***************
        /// <summary>
        /// Struct defined for every Column name of DataTable for Call Data Connection
        /// Written as Const for using as string value.
        /// </summary>
    public struct DTBL_CALLCOL
    {												//	public struct DTBL_CALLCOL

      // *************** for Active Call Info *************** 

      public const string AC_ID = "id";
      /// <summary>
      /// Column names of the in-memory call DataTable. Many AC_ and IC_ constants share the same
      /// string, so a column read through one prefix matches a column written through the other.
      /// </summary>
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
      public const string AC_DDINUMBER = "dcDDINumber";
      public const string AC_TrunkGroupNo = "dcTrunkGroupNo";
      public const string AC_EXTRAINFO = "dcExtraInfo";
      public const string AC_NETWORKCALLINGNAME = "dcOutsideCallerName";
      public const string AC_LASTREDIRECTDEV = "dcLastRedirectDev";     
      public const string AC_CALLTYPE = "dcCallType";
      public const string AC_CONFMARK = "dcConfMark";
      /// <summary>
      /// Same string as IC_HISSTARTTIME; the active and incoming tables use one column name for the
      /// history start time.
      /// </summary>
      public const string AC_HISSTARTTIME = "dcHistoryStartTime";
      public const string AC_ISOUTLOOK = "dcOutLookFlag";
      public const string AC_OUTLOOKNAME = "dcOutLookName";
      public const string AC_CONFEXT = "dcConfOwnerName";
      public const string AC_BISSHOWN = "dcIsShow";
      public const string AC_TRANSFER = "dcTransfer";
      public const string AC_TRANSFERDEST = "dcTransferDest";

      /// <summary>
      /// From here on these columns have no IC_ counterpart.
      /// </summary>
      public const string AC_FTRUNKGROUP = "dcFTrunkGroup";
      public const string AC_VMGROUPNO = "dcVMGroupNo";
      public const string AC_CONSULTEDDEVICENAME = "dcConsultedDeviceName";
      public const string AC_ISHELD = "dcIsHeld";
      public const string AC_HISCONFEXTCALLDIRECTION = "dcHisConfExtCallDirection";
      public const string AC_HISCONFEXTCALLFOR = "dcHisConfExtCallFor";
      public const string AC_HISCONFEXTCALLTRUNKUSED = "dcHisConfExtCallTrunkUsed";
      public const string AC_TRANSFERDDIINFO = "dcTransferDDIInfo";
      public const string AC_UTHOLDTYPE = "dcUTHoldType";

      // *************** for Incoming/ Callback (Miscellanous) Call Info *************** 

      public const string IC_ID = "id";
      public const string IC_CALLEXT = "dcCallExtension";
      public const string IC_CALLTRUNKUSED = "dcCallTrunkUsed";
      public const string IC_CALLSTARTTIME = "dcCallStartTime";
      public const string IC_CALLENDTIME = "dcCallEndTime";
      public const string IC_CALLDETAIL = "dcCallDetail";
      public const string IC_CALLFOR = "dcCallfor";
      public const string IC_PREVCALLSTATE = "dcPrevCallState";
      public const string IC_ASSOCIATEDDEVICE = "dcAssociatedDevice";
      /// <summary>
      /// IC_TYPE and IC_CALLBACKTYPE are the only incoming columns without the "dc" prefix; code
      /// that builds names from the prefix would miss them.
      /// </summary>
      public const string IC_TYPE = "Type";
      public const string IC_CALLBACKTYPE = "CallBackType";
      public const string IC_TRUNKGROUPNO = "dcTrunkGroupNo";
      public const string IC_NETWORKCALLINGNAME = "dcOutsideCallerName";
      public const string IC_LASTREDIRECTDEV = "dcLastRedirectDev";
      public const string IC_DDINAME = "dcDDIName";
      public const string IC_DDINUMBER = "dcDDINumber";
      public const string IC_CALLTYPE = "dcCallType";
      public const string IC_CONFMARK = "dcConfMark";
      
      public const string IC_CALLERNAME = "dcCallerName";
      public const string IC_HISSTARTTIME = "dcHistoryStartTime";
      public const string IC_ISOUTLOOK = "dcOutLookFlag";
      public const string IC_OUTLOOKNAME = "dcOutLookName";
      public const string IC_CONSULTEDDEVICENAME = "dcConsultedDeviceName";
      public const string IC_TRANSFERDDIINFO = "dcTransferDDIInfo";
      /// <summary>
      /// The call columns above and below these three lack the AC_ or IC_ prefix, so both kinds of
      /// call table can use them.
      /// </summary>
      public const string IC_BISICDCAll = "dcICDGroupCall";   // For Connection with DB
      public const string ISVMTRANSFER = "dcIsVMTransfer";

      public const string CONFGROUPNO = "dcConfGroupNo";
      public const string CONFGROUPNAME = "dcConfGroupName";
      public const string CONFCALLDIRECTION = "dcConfCallDirection";
      public const string VMCALLINFO = "dcVMCallInfo";
      public const string FEATURENUMBER = "dcFeatureNumber";


      //when CONFERENCED Event 
      public static string CF_CONFCOUNT = "cfCount";
      /// <summary>
      /// Unlike the const columns above, the CF_ and BC_ names are static fields, so they can be
      /// reassigned at run time and cannot be used as case labels in a switch.
      /// </summary>
      public static string CF_PRIMARYID = "cfholdCallId";
      public static string CF_SECONDARYID = "cfactiveCallId";
      public static string CF_PRICALLNO = "cfprimaryCallNo";
      public static string CF_SECALLNO = "cfsecondaryCallNo";
      public static string CF_INITIATOR = "cfinitiator";
      public static string CF_CONFID = "cfconferenceId";
      public static string CF_CONFORIGINCALLNO = "cfconferenceOriginCallNo";
      public static string CF_CONFDEVICE = "cfconferenceDevice";

        //when BroadCast
        public static string BC_CALLID = "id";

        /// <summary>
        /// The string for BC_CALLDEVICENO is spelled "bcCallDevuceNo"; code must use this constant,
        /// not a retyped name, to reach the same column.
        /// </summary>
        public static string BC_CALLEDNO = "bcCalledNo";
        public static string BC_CALLEDNAME = "bcCalledName";
        public static string BC_CALLSTATUS = "bcCallStatus";
        public static string BC_CALLDEVICENO = "bcCallDevuceNo";

    }															//	public struct DTBL_CALLCOL
    #endregion

    #region	"PRESENCE"
    // *************** Presence - Call Condition ***************
    /// <summary>
    /// For every Call Condition should be used in Presence.
    /// </summary>
    public struct Call_Condition
    {
            /// <summary>
            /// Empty string for a call with no special condition; string.Empty is never null, so
            /// comparisons against it need no null check.
            /// </summary>
            public static string Blank = string.Empty;
      public static string Transfer = "Transfer";
      public static string Park = "Park";
      public static string NoAnswer = "NoAnswer";
      public static string Pickup = "Pickup";      
    }

    // *************** Presence - Contact Group ***************
    /// <summary>
    /// For every Contact Group should be used in Presence.
    /// </summary>
    public struct Contact_Group
    {
      public static string Business = "Business";
      public static string Private = "Private";
    }
    #endregion

    #region	DB_ENUM
    // *************** Enum defined of abort Type ***************
    /// <summary>
    /// Indicate Aborting Type
    /// </summary>
    public enum ABORT_TYPE
    {												//	public enum ABORT_TYPE
      /// <summary>
      /// Stored or compared as an integer; U_ABORT is 0, P_ABORT is 1.
      /// </summary>
      U_ABORT = 0,		//User Abort
      P_ABORT		      //Program Abort
    }															//	public enum ABORT_TYPE


    // *************** Agent ICD action state ***************
    /// <summary>
    /// Indicate agent state
    /// </summary>
    public enum AgentState
    {													//	public enum AgentState
      /// <summary>
      /// Values count up from 0 in this order; inserting a member in the middle shifts every later
      /// value.
      /// </summary>
      Ready = 0,
      NotReady,
      Busy,
      WorkingAfterCall
    }														          //	public enum AgentState


    /// <summary>
    /// Auto_Idle option: 0 turns idle tracking on
    /// </summary>
    public enum AutoIdle
    {
      SET_AUTO_IDLE = 0
    }

    /// <summary>
    /// Indicate broadcast call status
    /// </summary>
    public struct BroadcastCallStatus
    {
      /// <summary>
      /// "Not Connected" has a space, unlike the enum NetworkStatus.NotConnected; compare against
      /// this constant rather than an enum name.
      /// </summary>
      public const string Ringing = "Ringing";
      public const string Connected = "Connected";
      public const string NotConnected = "Not Connected";
    }
    // *************** DB - botton click type ***************
    /// <summary>
    /// Indicate Button Click Type
    /// </summary>
    public enum ButtonClickType
    {												//	public enum ButtonClickType
      /// <summary>
      /// New is 0, then 1 to 4 in the listed order; reordering changes the stored or passed
      /// integer.
      /// </summary>
      New = 0,	//New Button Clicked
      Edit,			//Edit Button Clicked
      Delete,		//Delete Button Clicked
      MoveUp,		//Move UP Button Clicked
      MoveDown	//Move Down Button Clicked      
    }															//	public enum ButtonClickType

    /// <summary>
    /// Call state of the own extension, as CDataBuffer.strCallStatus holds it
    /// </summary>
    public enum CACallStatus
    {
      NOT_IN_CALL = (int)ClientEngine.DataStructure.CDataStrucMain.LineStatus.EXT_IDLE
    }

    /// <summary>
    /// Indicate Contact's Availability Type : Such as Phone-Office
    /// </summary>
    public enum CAContactAvailability
    {
      /// <summary>
      /// Office 0, Home 1, Mobile 2, Secretary 3, Chat 4. This order differs from
      /// CAMenuItemOperation, where mobile comes before home, so the two cannot be cast into each
      /// other.
      /// </summary>
      Office = 0,
      Home,
      Mobile,
      Secretary,
      Chat
    }

    /// <summary>
    /// Indicate CA Contact List's Display Type : Such as List or Cell(which icon)
    /// </summary>
    public enum CAContactLstDisp
    {
      /// <summary>
      /// List view is 0 and icon view 1; CALocalSetting holds this type for both IconDisplay and
      /// CallControlDisplay.
      /// </summary>
      OP_LIST_VIEW = 0,
      OP_ICON_VIEW
    }

    /// <summary>
    /// Indicate CA Contact List's Display Mode Type 
    /// </summary>
    public enum CAContactMode
    {
      /// <summary>
      /// Values run 0 to 5 in the listed order, with CommonContactGroup last at 5 after All at 4.
      /// </summary>
      Normal = 0,
      ICDGroupMemberOnly,
      SpeedDial,
      PBXContactGroup,
      All,
      CommonContactGroup
    }

    /// <summary>
    /// Indicate CA Contact List's Display Operatino Type
    /// </summary>
    public enum CAContactOperation
    {
      /// <summary>
      /// Setup is -1 so it lies outside the 0-based New/Delete/Modify range and cannot be confused
      /// with a real edit.
      /// </summary>
      Setup = -1,
      New = 0,
      Delete = 1,
      Modify = 2
    }

    /// <summary>
    /// Indicate CA Contact List's Display Contact Type
    /// </summary>
    public enum CAContactType
    {
      /// <summary>
      /// Personal 0 through MYList 5; a new contact source should go at the end to keep the
      /// existing numbers. CAContactList and CAMyList are other names of Personal and MYList.
      /// </summary>
      Personal = 0,
      Common,
      SpeedDial,
      Ldap,
      Network,
      MYList,
      MagixPerAndSharedContact,
      PersonalGroup,
      CAContactList = Personal,
      CAMyList = MYList
    }

    /// <summary>
    /// Operation buttons of the contact panel, as the operation index ExecuteOperation takes;
    /// in supervisor mode ExecuteICDOperation reads Mobile, Home, VoiceMsg and EMail as redirect,
    /// login, logout and listen-in.
    /// </summary>
    public enum CAControlButton
    {
      Office = 0,
      Mobile = 1,
      Home = 2,
      VoiceMsg = 10,
      EMail = 11,
      WebAccess = 12,
      Chat = 13,
      ChatCallback = 15
    }

    /// <summary>
    /// Kind of a call event in the CA server's call log
    /// </summary>
    public enum CAEventKind
    {
      VOICE_PLACED = 0,
      VOICE_RECEIVED,
      VOICE_HELD,
      VOICE_RETRIEVED
    }

    /// <summary>
    /// Ext_Flag of a contact: 0 when the number is an extension of the phone system
    /// </summary>
    public enum CAExtensionFlag
    {
      CHECK_OFF = 0
    }

    /// <summary>
    /// Code for Call
    /// </summary>
    public struct CALLVAL
    {
      /// <summary>
      /// Direction ("IN"/"OUT") and line ("Internal"/"External") codes are stored as text; the
      /// trunk values are not the short forms used for direction.
      /// </summary>
      public const string DIREC_IN = "IN";
      public const string DIREC_OUT = "OUT";
      public const string TRUNK_IN = "Internal";
      public const string TRUNK_OUT = "External";
    }

    /// <summary>
    /// Language Specfication
    /// </summary>
    public enum CALanguage
    {
        /// <summary>
        /// English_UK is 0, so a zeroed or missing language index maps to it.
        /// </summary>
        English_UK = 0,
        English_US
    }
        
    /// <summary>
    /// Local option snapshot. As a struct it is copied on assignment, so changing a copy does not
    /// update the original; a default instance has all bools false, ints 0 and strings null, so the
    /// default values noted on the fields must be assigned somewhere other than this struct.
    /// </summary>
    public struct CALocalSetting
    {
        public int iSelectedLanguage; 
        public string iPreLanguage;
        public string strAddLanguage;
        public int iAppearanceType;
        public int iCallPopup;
        public int iOutlookCallPopup;
        public CEnum.CAContactLstDisp IconDisplay;
        public int iSearchFormat;       //Search Condition.. For Dialing
        public CEnum.CAContactLstDisp CallControlDisplay;
        public bool bCallCtrlPopup;
        public bool bAutoTransfer; //DEFAULT Value: false, but if apply optionDB, It is overwritten.
       
        public bool bSaveICDToHistory; //DEAFULT Value: true
        public bool bContactNameAutoUpdate; //DEFAULT Value: true
        public bool bRemoveFirstDigit;
        /// <summary>
        /// The noted default of 9 is not applied by the struct; a default instance holds 0 here.
        /// </summary>
        public int iMinCODigits;  //DEFAULT Value: 9
        public bool bRemoveZero;
        public string strOther;
        public bool bSoundsOutside;
        public bool bSoundsIntercom;
        public bool bSoundsDoorphone;
        public bool bSoundsSensor;
        public bool bSoundsCallBack;
        public string strSoundsOutsidePath;
        public string strSoundsIntercomPath;
        public string strSoundsDoorphonePath;
        public string strSoundsSensorPath;
        public string strSoundsCallBackPath;
        public bool bAutoLogin;
        public bool bAutoMinAfterLogin;
        public string strVMAccess;
        public bool bAutoVMRecord; //Overwrite and Check again..
        public bool bUseVMA;
        public string strVMGExt; // DEFault Value _NONE_ 
        //For Centralized VM
        public bool bIsOwnVM;

        //For UnifiedMessaging
        public bool bIsUMGroupboxEnable; //This is enable depending on whether it is UM or not 
        /// <summary>
        /// Works together with bIsUMGroupboxEnable above: the group box can be enabled while this
        /// user choice stays false.
        /// </summary>
        public bool bIsUMSelected; //User Option. If user don't want to use it, it is not showed
        public int iTimerIndex;
        public string strUMIPAddress;
        public string strUMMailbox;
        public string strUMPwd;
        public string strWebmcURL;
        public bool bIsVMComboboxEmpty; //For checking if VMcombobox is empty
        
        public bool bPBXSysAlarm;
        public string strEmailAdd;
        public string strEmailTitle;
        public int iPCMCPort; //DEFAULT Value : 60002 ,RangeBetween(55000 ~ 65535)... If not, Set this to 60002
        public string strPCMCPassword;
        
        /// <summary>
        /// Despite the i prefix this field is a bool, stored under the OP_ILINK column.
        /// </summary>
        public bool iILink;
        public int iLastPrevPage; 

        /// <summary>
        /// Stored under OP_TRANSFER_IMMEDIATE ("P_Unscreened_Transfer").
        /// </summary>
        public bool bImmTransfer; //Unscreened

        public int iMacroWriteType;
        public bool bMacroEnable;
        public string strMacroPath;
        public int iOutlookPresenceWidth; 
    }

    /// <summary>
    /// This is Check/Unchecked State (LargeToolbar)
    /// </summary>
    public enum CALogin
    {
      //Checked
      Check = 1,
      //UnChecked
      UnCheck = 0
    }

		/// <summary>
		/// Main UI Button Size 
		/// </summary>
    public enum CAMainButtonType
    {
      /// <summary>
      /// LargeButton 0 and SmallButton 1; the explicit values keep the numbers fixed if members are
      /// reordered.
      /// </summary>
      LargeButton = 0,
      SmallButton = 1
    }

		/// <summary>
		/// Main Modes
		/// </summary>
    public enum CAMainUI
    {
      /// <summary>
      /// initial is 3, after the three display modes, so 0 to 2 are the normal, compact and
      /// left-window layouts.
      /// </summary>
      normal = 0,
      compact = 1,
      LeftWindow = 2,
      initial = 3
    }

    /// <summary>
    /// Fixed icons of imgContactStatus
    /// </summary>
    public enum CAMajorStatus
    {
      SharedIndividual = 18,
      Normal = 19,
      ComPC = 20,
      ComMobile = 21
    }

		/// <summary>
		/// This is Menu Item's Operation Type
		/// </summary>
    public enum CAMenuItemOperation
    {
      /// <summary>
      /// Phone items come first at 0 to 3 with mobile before home; CAContactAvailability puts home
      /// before mobile.
      /// </summary>
      CL_PHONEOFFICE = 0,
		  CL_PHONEMOBILE,
		  CL_PHONEHOME,
		  CL_PHONESECRETARY,

		  CL_LEAVEVM,
		  CL_SENDEMAIL,
      CL_EMAILTOSMS,
      CL_ACCESSWEB,   //Access To Web
      
      CL_STARTCHAT,
      CL_PICKUPCALL,
      CL_DOORPHONE	//DoorPhone
    }
    /// <summary>
    /// Offsets added to CAPcMode.PersonalContact to pick a status icon of imgContactStatus:
    /// logged in +2, starred absent message +4, and talking or ringing moves the idle row (6) to
    /// the calling row (12).
    /// </summary>
    public enum CAMinorStatus
    {
      BusyClosed = 2,
      Lew = 4,
      Busy = 6,
      Ring = 6
    }

    /// <summary>
    /// CA Mode(Smart version)
    /// </summary>
    public enum CAMode
    {
        /// <summary>
        /// Explicit values 0 to 5; each trial mode sits right after its full mode. The modes from
        /// 6 on are ones the program compares with but never sets.
        /// </summary>
        basic = 0,
        pro = 1,
        protrial = 2,
        supervisor = 3,
        console = 4,
        consoletrial = 5,
        OPERATOR_MODE = 6,
        Stand_Alone = 24,
        Station = 7,
        Unknown = 8,
        advance = 9,
        client = 10,
        home = 11,
        none = 12,
        normal = 13,
        operation = 14,
        personal = 15,
        personalplus = 16,
        professional = 17,
        smallGroup = 18,
        standard = 19,
        user = 20,
        LOCAL = 21,
        OFFICE = 22,
        CA_CLASSIC = 23,
        Server = 25
    }
    /// <summary>
    /// MyList(Callcontrol) Operation Button
    /// </summary>
    public enum CAOperationButtonOperation
    {
      /// <summary>
      /// Values 0 to 2 in the listed order.
      /// </summary>
      CL_CONTACTLISTOP = 0,	     //MyList (button)
		  CL_DISABLEALL_RCM,		   //Callcontrol (button) 
		  CL_COMMUNICATION_BTN	   //Communication(button)
    }

		/// <summary>
		/// Options Tab Value
		/// </summary>
    public enum CAOptions
    {
      /// <summary>
      /// Tab indices from 0; LENGTH follows the last tab, so it equals the tab count (14) and can
      /// size arrays. Add new tabs before LENGTH.
      /// </summary>
      OP_DISPLAY = 0,
      OP_MYCONTACT,
      OP_PREFERENCE,
      OP_KEYMAPPING,
      OP_SOUNDS,
      OP_VOICEMAIL,
      OP_DMODIFICATION,
      OP_PBXSYSTEMALARM,
      OP_LOGONSECURITY,
      OP_MACRO,
      OP_NETWORKSERVER,
      OP_MSEXCHANGE,
      OP_OUTLOOKINTEGRATION,
      OP_ABOUT,
      LENGTH
    }

    /// <summary>
    /// First status icon of a personal contact in imgContactStatus: the idle row
    /// </summary>
    public enum CAPcMode
    {
      PersonalContact = 6
    }

    /// <summary>
    /// Columns of the contact table, used by name through ToString().
    /// </summary>
    public enum COL_CONTACT_LIST
    {
      Contact_Name,
      Last_Name,
      First_Name,
      Phone_Office
    }

    /// <summary>
    /// Columns of the active-call table (CClsCallControl.dtblActiveCall), used by name through
    /// ToString().
    /// </summary>
    public enum COL_CALL_INFO
    {
      dcUTHoldType
    }

    /// <summary>
    /// Columns of the table cadb_NetworkConnection in their stored order, used by name through
    /// ToString().
    /// </summary>
    public enum COL_NETWORK_CONNECTION
    {
      ID = 0,
      IP_Address,
      BIsConnected,
      PbxName,
      PortNo,
      ContactListGroup
    }

    /// <summary>
    /// This is Static Value to use Checking Function on Common Contactlist Name When LDAP Save it
    /// </summary>
    public enum COMCONTACT_FUN
    {
      /// <summary>
      /// Null is a member name here, the value 3, not a null reference.
      /// </summary>
      Delete = 0,
      Modify,
      Other,
      Null
    }

    /// <summary>
    /// This is Structure of Contact List to export to CSV File
    /// </summary>
    public struct CSV_COL
    {
      /// <summary>
      /// These headings hold line breaks and spacing, so a heading row matches only when the text
      /// is the same character for character. CSV_DEPART has two spaces after "Max:" and differs
      /// from the other lines.
      /// </summary>
      public const string CSV_EXT = "Extension/Other\n  Type: Number\n    0: Extension\n    1: Door & Sensor\n  Max: 1 digit";
      public const string CSV_NAME = "Contact Name\n  Type: ASCII character\n  Max: 32 chars(bytes)";
      public const string CSV_LASTNAME = "Last Name\n  Type: Character\n  Max: 20 chars";
      public const string CSV_FIRNAME = "First Name\n  Type: Character\n  Max: 20 chars"; 
      public const string CSV_CONTACTTYPE = "Contact Device\n  Type: Number\n    0: Phone\n    1: Door\n    2: Sensor\n  Max: 1 digit";
      public const string CSV_DOORNO = "Door No\n  Type: Number\n  Max: 2 digits"; 
      public const string CSV_SENSORNO = "Sensor No\n  Type: Number\n  Max: 2 digits";
      public const string CSV_OFFICENO = "Phone(Office)\n  Type: Number\n  Max: 64 digits"; 
      public const string CSV_MOBILENO = "Phone(Mobile)\n  Type: Number\n  Max: 64 digits";
      public const string CSV_HOMENO = "Phone(Home)\n  Type: Number\n  Max: 64 digits";
      public const string CSV_EMAIL = "E-mail 1\n  Type: Character\n  Max: 256 chars";
      public const string CSV_EMAILTOSMS = "E-mail 2\n  Type: Character\n  Max: 256 chars";
      public const string CSV_COMPANY = "Company Name\n  Type: Character\n  Max: 64 chars"; 
      public const string CSV_DEPART = "Department\n  Type: Character\n  Max:  64 chars";
      public const string CSV_SECTION = "Section\n  Type: Character\n  Max: 64 chars";
      public const string CSV_ADDRESS = "Address\n  Type: Character\n  Max: 128 chars";
      public const string CSV_POSTCODE = "Postal Code\n  Type: Character\n  Max: 16 chars";
      public const string CSV_FAX = "FAX\n  Type: Number\n  Max: 64 digits";
      public const string CSV_IMAGE = "Image File\n  Type: Character\n  Max: 256 chars";
      public const string CSV_RING = "Ring File\n  Type: Character\n  Max: 256 chars";
      public const string CSV_1STURL = "1st URL\n  Type: Character\n  Max: 256 chars";
      public const string CSV_2NDURL = "2nd URL\n  Type: Character\n  Max: 256 chars";
      public const string CSV_3RDURL = "3rd URL\n  Type: Character\n  Max: 256 chars";
      public const string CSV_MEMO = "Memo\n  Type: Character\n  Max: 256 chars";
      public const string CSV_SECRETARYNO = "Phone(Secretary)\n  Type: Number\n  Max: 64 digits";	
      public const string CSV_CONTACTGROUP = "Group\n  Type: Character\n  Max: 128 chars";	
      public const string CSV_VMNO = "VM Number\n  Type: Number\n  Max: 64 digits";
      /// <summary>
      /// These two have no format text after the name, unlike every other heading.
      /// </summary>
      public const string CSV_SERVERID = "Server ID";
      public const string CSV_ROWINDEX = "Excel Row Index";
        }

        /// <summary>
		/// I_Call Styles
		/// </summary>
	public enum CallButton
        {
            /// <summary>
            /// Values run from 0 in the listed order; CompactMode is 13.
            /// </summary>
            Retrieve = 0,
            SplitCall,
            Chat,
            AutoPark,
            ManualPark,
            TransferToVM,
            TransferCall,
            HoldCall,
            MakeConference,
            RecToVM,
            SendDTMF,
            SendEFA,
            WriteMemo,
            CompactMode
        }

        /// <summary>
        /// Call Mode
        /// </summary>
        public enum CallMode
        {
            /// <summary>
            /// CALLMODE_NONE is 0, so a default value means no special mode.
            /// </summary>
            CALLMODE_NONE = 0,
            CALLMODE_TRANSFER,
            CALLMODE_INTIALCONFERENCE,
            CALLMODE_PRECONFERENCE,
            CALLMODE_CONFERENCE,
            CALLMODE_BROADCAST,
            CALLMODE_TAKEOVER,
            CALLMODE_READY
        }

    /// <summary>
    /// This is call status
    /// 2.5.9 update : Add Some Case..
    /// </summary>
    public struct CallStatus
    {											//	public struct CallStatus
      /// <summary>
      /// Status values are compared as text; casing must match, e.g. "OffHook" and "COBusy".
      /// </summary>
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

      /// <summary>
      /// These two pending hold states are separate from CALL_HOLD, so a check for "Hold" does not
      /// match them.
      /// </summary>
      public const string CALL_HOLDPENDTRANSFER = "HoldPendTransfer";
      public const string CALL_HOLDPENDCONF = "HoldPendConf";
    }															//	public struct CallStatus

    
    /// <summary>
    /// This is CallType (Incoming & Callback)
    /// </summary>
    public struct CallType
    {											
      public const string INCOMING = "Incoming";
      public const string CALLBACK = "Callback";
      /// <summary>
      /// "Callback_TimeOut" uses an underscore and capital O; compare against this constant.
      /// </summary>
      public const string CALLBACKTIMEOUT = "Callback_TimeOut";
    }

    /// <summary>
    /// Call states whose names the call tables store as text
    /// </summary>
    public enum Call_Status
    {
      Idle = 0,
      Talking,
      Busy,
      COBusy,
      OffHook,
      NotValid
    }

    /// <summary>
    /// Device type of a callback
    /// </summary>
    public enum CallbackID
    {
      PHONE = 0,
      CO = 1
    }

    /// <summary>
    /// This is Enumerated about Callback Type
    /// </summary>
    internal enum CallbackUIMode
    {
      /// <summary>
      /// CO values are 0 and 1; EXT_Callback is set to 10, so EXT_Timeout is 11. The gap keeps the
      /// CO and EXT groups apart.
      /// </summary>
      CO_Callback = 0,
      CO_TimeOut,
      EXT_Callback = 10, //I_Call.3.2 UPdate
      EXT_Timeout
    }

    /// <summary>
    /// The clear result kept in CCallControl.pClearListenIn: None when no request waits for the
    /// listen-in to end
    /// </summary>
    public enum ClearCallAfterListenIn
    {
      None = 0
    }

    /// <summary>
    /// This is Mode of Displaying CommonContact
    /// </summary>
    public enum CommonContactDisplayMode
    {
      /// <summary>
      /// None is 0, so the default display adds no brackets.
      /// </summary>
      None = 0,
      Bracket
    }

    /// <summary>
    /// This is Enumerated about Contact Tab Operation
    /// </summary>
    internal enum ContactListOp
    {
      /// <summary>
      /// TO and FRM members alternate: 0 and 2 export, 1 and 3 import.
      /// </summary>
      TOCSV = 0,
      FRMCSV,
      TOXML,
      FRMXML
    }

    /// <summary>
    /// This is Enumerated about Contact Tab ContextMenu
    /// </summary>
    internal enum ContactMenuStrip
    {
      /// <summary>
      /// Values 0 to 3 in the listed order.
      /// </summary>
      RCM = 0,
      Presence,
      CommunicationMore,
      RCMOnSpace
    }

    /// <summary>
    /// Index of a list table of the application database in CDBSetting.strAPISQLSelect, the
    /// same order in which SetupDBApplication loads the tables.
    /// </summary>
    public enum DBTBL_CONTACT
    {
      db_trunk_member = 1,
      db_ext_group_list = 2,
      db_ext_group_member = 3,
      db_icd_group_list = 4,
      db_icd_group_member = 5,
      db_vmgrouplist = 6,
      db_vmgroupmember = 7,
      db_broadcast_list = 8,
      db_broadcast_grpmem = 9,
      DB_SPEEDDIALLIST = 10,
      db_trunkgrouplist = 11,
      db_featurelist = 12
    }
		/// <summary>
		/// This is TableName index No. To increment and decrement it easily
		/// </summary>
		public enum DBTBL_INTEGER
		{											//	public enum DBTBL_INTEGER

			//functionlist table
			db_functionlist = 0,

			//Others
			db_option,
			/// <summary>
			/// Index of each table in declared order. Adding a table in the middle shifts every
			/// later index, so add new entries at the end, next to db_MyUsingPhone.
			/// </summary>
			db_loginInfo,

			// tables for Dial History
			db_history,
			db_speeddial,
			db_dialhistory,

            //tables for contactTab
            db_contactlist,
            db_keymapping,
            db_dialmodification,
            db_gridviewsetting,

            //tables for Call setting
            db_appInfo,
            db_direct,
            db_icdsp,
            db_fwdinhistory,
            db_fwdexhistory,

            /// <summary>
            /// db_trunkgroupmember sits here, away from db_trunkgrouplist further down, so the two
            /// trunk indices are not next to each other.
            /// </summary>
            db_trunkgroupmember,

            //dataTl for Extension Group
            db_extgrouplist,
            db_extgroupmember,

            //DataTls for ICD Group
            db_icdgrouplist,
            db_icdgroupmember,

            //DataTLS for VM Group
            db_vmgrouplist,
            db_vmgroupmember,

            //DataTbls for BCG
            db_broadcastgrouplist,
            db_broadcastgroupmember,

            //DataTbls for trunk group
            db_trunkgrouplist,

            //DataTbls for featurelist
            db_featurelist,

            //DataTbls for LADP TAB [server list & Name list]
            db_LDAP_Server_List,

            db_LDAP_Name_List,
            db_Contact_Group_List,

            db_ServerVMList,
            db_ServerGroupList,
            db_ServerInfo,
            db_CommonContact,

            db_message,

            db_functionKey,

            //ABSENT MESSAGE ICON
            db_absentMessageIcon,
            db_absentMsgIconLink,

            db_PagingGroup,
            db_externalSensor,

            //I_Call.3.3 for Speeddial Callcontrol
            db_SpeedDial_Tenant1,
            db_SpeedDial_Tenant2,
            db_SpeedDial_Tenant3,
            db_SpeedDial_Tenant4,
            db_SpeedDial_Tenant5,
            db_SpeedDial_Tenant6,
            db_SpeedDial_Tenant7,
            db_SpeedDial_Tenant8,
            db_DefTransFunctList,
            db_accountCodeHistory,
            db_extensionHistory,
            db_centralizedVM,
            db_keymapping_v2,
            db_keymapping_v2Info,
            db_conferencegroup,
            db_conferencegroupmember,
            db_usersettings,
            db_myList,
            //I_Call 3.5.3....
            db_myListTab,
            //I_Call 4.0
            db_myListContactGroup,

            //I_Call 4.2...
            db_NetworkServer,
            /// <summary>
            /// db_FollowMe and db_MyUsingPhone are the last two; their tables are declared near the
            /// top of DBTBL_NAME, so declaration order differs between the two lists.
            /// </summary>
            db_FollowMe,
            db_MyUsingPhone,
		}															//	public enum DBTBL_INTEGER

    /// <summary>
    /// Index of a table of the user database in CDBSetting.strSQLSelect, used outside the load
    /// loop of SetupDBUser.
    /// </summary>
    public enum DBTBL_SUB
    {
      db_message_list = 17
    }

    /// <summary>
    /// Api's Parameter Name To use in querying
    /// </summary>
    public struct DB_API
    {
      //for Function Key
      public const string AP_coNo = "coNo";
      /// <summary>
      /// Parameter names are case sensitive strings such as "deviceNumber"; keep their camel case.
      /// </summary>
      public const string AP_deviceNumber = "deviceNumber";
      public const string AP_memberName = "memberName";
      public const string AP_extGroupName = "extGroupName";
      public const string AP_extGroupNo = "extGroupNo";
      public const string AP_tenantNo = "tenantNo";
      public const string AP_trunkGroupNo = "trunkGroupNo";
      public const string AP_trunkGroupName = "trunkGroupName";
      public const string AP_deviceNo = "deviceNo";
      public const string AP_numberOfBch = "numberOfBch";
      public const string AP_psNo = "psNo";
      public const string AP_sxdpMaster = "sxdpMaster";
      public const string AP_acdMode = "acdMode";
      public const string AP_extNumber = "extNumber";
      public const string AP_groupDeviceNumber = "groupDeviceNumber"; 
      public const string AP_groupType = "groupType";
      public const string AP_incomingGroupName = "incomingGroupName";
      public const string AP_incomingGroupNo = "incomingGroupNo";
      public const string AP_dialingNumber = "dialingNumber";
      public const string AP_grpDialingNumber = "grpDialingNumber";     
      public const string AP_broadcastGroupName = "broadcastGroupName";
      public const string AP_broadcastGroupNo = "broadcastGroupNo";
      public const string AP_groupNo = "groupNo";
      public const string AP_registeredDigits = "registeredDigits";
      public const string AP_serialNumber = "serialNumber";
      public const string AP_speedDialName = "speedDialName";
      public const string AP_featureDigits = "featureDigits";
      public const string AP_featureNo = "featureNo";
      /// <summary>
      /// flg has no AP_ prefix, unlike the other names here.
      /// </summary>
      public const string flg = "flg";
      public const string AP_sensorNo = "sensorNo";
      public const string AP_status = "status";

    }

    /// <summary>
    /// Structure Columns' names of the Tables in Database
    /// </summary>
    public struct DB_COL
    {
      /// <summary>
      /// Generic columns shared by several tables.
      /// </summary>
      public const string ID = "ID";
      public const string STATUS = "STATUS";

      // *************** DB - APPINFO ***************
      public const string AP_X_LOCATION = "X_Location";   
      public const string AP_Y_LOCATION = "Y_Location";  
      public const string AP_LANGUAGE = "Language";
      public const string AP_ACCESS_CODE = "Access_Code";
      public const string AP_ACCESS_AREA = "Access_Area";
      public const string AP_USERMODE = "UserMode";
      public const string AP_LEFTMODE = "LeftMode";
      public const string AP_SOFTPHONE = "Softphone";
      public const string AP_PHONE_EXT_TYPE = "Phone_Ext_Type";
      public const string AP_LATEST_LOGINIP = "L_Login_IP";
      public const string AP_LATEST_EXT = "L_Login_Ext";
      public const string AP_LATEST_PASSWORD = "L_Login_Password";
      public const string AP_AUTOLOGIN = "Auto_Login";
      public const string AP_FIRSTLOGIN = "First_Login";
      public const string AP_CA_VERSION = "CA_Version";
      public const string AP_ADD_PATH = "AddLanguage_Path";
      public const string AP_REVISION = "Revision";
      public const string AP_SPEEDIALREVISION = "SpeedDialRevision";
      public const string AP_USE_NETWORK = "Network_ChkBox";
            /// <summary>
            /// Height is "Y_Height" and width "X_Width", pairing with the X and Y location names.
            /// </summary>
            public const string AP_HEIGHT = "Y_Height";
      public const string AP_WIDTH = "X_Width";
      public const string AP_WINDOWSTATE = "WindowState";
      public const string AP_LATEST_PORT = "L_Login_Port";
      public const string AP_FunctionListOptionBrowseIcon = "FunctionListOptionBrowseIcon";
      public const string AP_AddModifyContactPopUpImageFile = "AddModifyContactPopUpImageFile";
      public const string AP_AddModifyContactPopUpRingFile = "AddModifyContactPopUpRingFile";
      public const string AP_OptionBrowseLanguageFile = "OptionBrowseLanguageFile";
      public const string AP_OptionBrowseRingDoorphoneFile = "OptionBrowseRingDoorphoneFile";
      public const string AP_OptionBrowseRingOutsideFile = "OptionBrowseRingOutsideFile";
      public const string AP_OptionBrowseRingIntercomFile = "OptionBrowseRingIntercomFile";
      public const string AP_OptionBrowseRingSensorFile = "OptionBrowseRingSensorFile";

      // *************** DB - FUNCTIONLIST ***************
      public const string FL_FN_Name = "FN_Name";
      public const string FL_AM_Mode = "AM_Mode";
      public const string FL_AM_Message = "AM_Message";
      public const string FL_FD_Mode = "FD_Mode";
      public const string FL_External_Mode = "External_Mode";
      public const string FL_External_Number = "External_Number";
      public const string FL_Internal_Mode = "Internal_Mode";
      public const string FL_Internal_Number = "Internal_Number";
      public const string FL_FN_Mode = "FN_Mode";
      public const string FL_FN_Number = "FN_Number";
      /// <summary>
      /// One check box column per contact availability; secretary is shortened to "Sctry" here and
      /// "Scrty" in CL_PHONE_SECRETARY.
      /// </summary>
      public const string FL_BPHONE_OFFICE = "ChkBox_P_Office";
      public const string FL_BPHONE_MOBILE = "ChkBox_P_Mobile";
      public const string FL_BPHONE_HOME = "ChkBox_P_Home";
      public const string FL_BPHONE_SECRETARY = "ChkBox_P_Sctry";
      public const string FL_BPHONE_CHAT = "ChkBox_P_Chat";
      public const string FL_SEQUENCE = "Sequence";
      public const string FL_ACTIVE = "Active";
      public const string FL_UM_Mode = "UM_Mode";
      public const string FL_UM_Number = "UM_Number";

      // *************** DB - DEFFUNCTIONLIST ***************
      public const string DFL_LANG = "FN_LANG";
      public const string DFL_EN_TXT = "FN_EN_TXT";
      public const string DFL_OTH_TXT = "FN_OTH_TXT";

      // *************** DB - OPTION ***************
      public const string OP_PRE_LANG = "PRE_LANG";
      public const string OP_SEL_LANG = "SELECTED_LANG";
      public const string OP_ADD_LANG = "ADD_LANG";
      public const string OP_MIN_APP = "Min_App";
      public const string OP_CALL_POPUP = "Call_PopUp";
      public const string OP_OUTLOOK_POPUP = "Outlook_PopUp";
      public const string OP_AUTO_TRANSFER = "P_Auto_Transfer";
      public const string OP_ICD_HISTORY = "P_ICD_History";
      public const string OP_OUTSIDE_CHKBOX = "S_Outside_Chkbox";
      public const string OP_OUTSIDE = "S_Outside";
      public const string OP_INTERCOM_CHKBOX = "S_Intercom_ChkBox";
      /// <summary>
      /// "S_intercom" starts with a lower case i, unlike its check box column.
      /// </summary>
      public const string OP_INTERCOM = "S_intercom";
      public const string OP_DOORPHONE_CHKBOX = "S_Doorphone_Chkbox";
      public const string OP_DOORPHONE = "S_Doorphone";
      public const string OP_SENSOR_CHKBOX = "S_Sensor_ChkBox";
      public const string OP_SENSOR = "S_Sensor";
      public const string OP_VM = "VM";
      public const string OP_VM_AUTO = "VM_Auto";
      public const string OP_USE_VMA = "VMA_Use";
      public const string OP_DM_MIN_DIGIT = "DM_Min_Digit";
      public const string OP_DM_REMOVE_ZERO = "DM_Remove_Zero";
      public const string OP_OTHERS = "DM_Others";
      public const string OP_PBX_CHKBOX = "PBX_Chkbox";
      public const string OP_PBX_EMAIL = "PBX_Email";
      public const string OP_PBX_MAILTITLE = "PBX_MailTitle";
      public const string OP_AUTOMIN = "AutoMin";
      public const string OP_OPTION_SHEET = "Option_Sheet";
      public const string OP_AUTOIDLE = "Auto_Idle";
      public const string OP_AUTOIDLE_MINUTE = "Auto_Idle_Minute";
      public const string OP_AUTOIDLE_SECOND = "Auto_Idle_Second";
      /// <summary>
      /// The six Stackable-mode columns come in pairs: assign-on-close and clear-on-start, each for
      /// the flag, the function name and the server function name.
      /// </summary>
      public const string OP_ASSIGN_ON_CLOSE = "Assign_On_Close"; //For Stackable mode
      public const string OP_CLEAR_ON_START = "Clear_On_Start"; //For Stackable mode
      public const string OP_ASSIGN_ON_CLOSE_FN = "Assign_On_Close_Funct_Name"; //for Stackable mode
      public const string OP_CLEAR_ON_START_FN = "Clear_On_Start_Funct_Name"; //for Stackable mode
      public const string OP_CLEAR_ON_START_SERVER = "Clear_On_Start_Server_Funct_Name"; //for Stackable mode
      public const string OP_ASSIGN_ON_CLOSE_SERVER = "Assign_On_Close_Server_Funct_Name"; //for Stackable mode
      public const string OP_ICON_DISPLAY = "IconDisplay";
      public const string OP_DIALSEARCHOPTION = "Option_SearchDial";
      /// <summary>
      /// The column name is spelled "CC_DiplayMode"; use this constant to reach it.
      /// </summary>
      public const string OP_CALLCONTROLMODE = "CC_DiplayMode";
      public const string OP_TRANSFER_IMMEDIATE = "P_Unscreened_Transfer"; //I_Call.3.1
      
      public const string OP_CONTACTNAMEAUTOUPDATE = "ContactNameAutoUpdate";
      public const string OP_VMGEXT = "VM_VMGExtension";
      public const string OP_ISOWNVM = "VM_IsOwnVM";

      //For Macro
      public const string OP_BMACROENABLE = "bMacroEnable";
      public const string OP_STRMACROPATH = "strMacroPath";
      public const string OP_IMACROWRITETYPE = "iMacroWriteType";
      public const string OP_REMOVEFIRSTDIGIT = "RemoveFirstDigit";
      public const string OP_ILINK = "iLink";

      //For UnifiedMessaging
      public const string OP_BUMSELECTED = "IsUMSelected";
      public const string OP_IUMTIMERINDEX = "UM_TimerIndex";
      public const string OP_UMIPADDRESS = "UM_IPAddress";
      public const string OP_UMMAILBOX = "UM_Mailbox";
      public const string OP_UMPWD = "UM_Pwd";
      public const string OP_UMWEBMCURL = "UM_WebmcURL";

      public const string OP_CALLCTRL_POPUP = "CallCtrl_PopUp"; //For Callcontrol Panel OPtion
      
      //For Outlook Integration Option OP_OUTLOOKPRESENCEWIDTH
      public const string OP_OUTLOOK_PRESENCEWIDTH = "Outlook_PresenceWidth";

      //I_Call 3.1( MyList)
      public const string ML_SEARCH_CA_CHKBOX = "chkSearchCA";
      /// <summary>
      /// Stored with the option columns even though it belongs to MyList.
      /// </summary>
      public const string ML_LDAP_USEFORCONTACT_CHKBOX = "chkUseLdapForContact";
      // *************** DB - LOGINFO ***************
      public const string LG_CAMODE = "CA_Mode";
      public const string LG_MISSEDCALL = "MissedCall";
      /// <summary>
      /// Same "CA_Version" string as AP_CA_VERSION, used in the login table.
      /// </summary>
      public const string LG_VERSION_INFO = "CA_Version";
      public const string LG_BUTTON_MODE = "Button_Mode";
      public const string LG_CHAT_CHKBOX = "Chat_ChkBox";
      public const string LG_CALLC_X_LOCATION = "CC_X_Location";
      public const string LG_CALLC_Y_LOCATION = "CC_Y_Location";
      public const string LG_CALL_CHKBOX = "Call_ChkBox";
      public const string LG_CB_CONTACTGROUPINDEX = "CB_ContactGroupIndex";
      public const string LG_CB_CONTACTGROUP = "CB_ContactGroup";      
      public const string LG_TMR_X_LOCATION = "TMR_X_Location";     
      public const string LG_TMR_Y_LOCATION = "TMR_Y_Location";
      public const string LG_CHATLOCATION = "Chat_Location";
      public const string LG_CASORTMODE = "CASorting";
      public const string LG_SORTCOLUMN = "CASortColumn";
      public const string LG_MUTE = "Mute";
      public const string LG_CC_MODE = "CC_Mode";
      public const string LG_PARK_MODE = "Park_Mode";
      /// <summary>
      /// Column visibility and width come in pairs per contact column.
      /// </summary>
      public const string LG_CONTACTCOL_VISIBLE = "ContactColVisible";
      public const string LG_CONTACTCOL_WIDTH = "ContactColWidth";
      public const string LG_PHONEOFFICECOL_VISIBLE = "PhoneOfficeColVisible";
      public const string LG_PHONEOFFICECOL_WIDTH = "PhoneOfficeColWidth";
      public const string LG_LOCATIONCOL_VISIBLE = "LocationColVisible";
      public const string LG_LOCATIONCOL_WIDTH = "LocationColWidth";
      public const string LG_PHONEMOBILECOL_VISIBLE = "PhoneMobileColVisible";
      public const string LG_PHONEMOBILECOL_WIDTH = "PhoneMobileColWidth";
      public const string LG_PHONEHOMECOL_VISIBLE = "PhoneHomeColVisible";
      public const string LG_PHONEHOMECOL_WIDTH = "PhoneHomeColWidth";
      public const string LG_PHONESECRETARYCOL_VISIBLE = "PhoneSecretaryColVisible";
      public const string LG_PHONESECRETARYCOL_WIDTH = "PhoneSecretaryColWidth";
      public const string LG_EMAILCOL_VISIBLE = "EmailColVisible";
      public const string LG_EMAILCOL_WIDTH = "EmailColWidth";
      public const string LG_EMAILTOSMSCOL_VISIBLE = "EmailToSMSColVisible";
      public const string LG_EMAILTOSMSCOL_WIDTH = "EmailToSMSColWidth";

			//for Tabcontrol in MyContact
      public const string LG_TABINDEX = "Tab_Index";
      public const string LG_TABTYPE = "Tab_Type";
      public const string LG_SERVERID = "Tab_ServerID";

      // *************** DB - DIALHISTORY ***************
      public const string DH_PHONE_NO = "Phone_No";
      public const string DH_DATE = "Date";

      // *************** DIAL - HISTORY ***************
      public const string HS_TYPE = "Type";
      public const string HS_START_TIME = "Start_Time";
      public const string HS_END_TIME = "End_Time";
      public const string HS_PHONE_NO = "Phone_No";
      public const string HS_NAME = "Name";
      public const string HS_DURATION = "Duration";
      public const string HS_RING = "Ring";
      public const string HS_CALL_CON = "Call_Con";
      public const string HS_CALL_FOR = "Call_for";
      public const string HS_MEMO = "Memo";
      public const string HS_CONTACT_TYPE = "Contact_Type";
      public const string HS_TRUNK_GROUP = "Trunk_Group";
      public const string HS_NETWORKCALL = "NetworkCall";
      /// <summary>
      /// "Basic" and "NBasic" are paired values; TBL_CONTACT ends in "Nbasic".
      /// </summary>
      public const string HS_BASIC = "Basic";
      public const string HS_NONBASIC = "NBasic";
      public const string HS_SEARCH_OUTLOOK = "SearchOutlook";

      // *************** DB - MAKEMEMO ***************
      public const string MM_PHONE_NO = "Phone_No";
      public const string MM_MEMO = "Memo";


      // *************** DB - SPEEDDIAL ***************
      public const string SD_SPEEDDIAL = "SpeedDial";
      public const string SD_NAME = "SDName";
      public const string SD_PHONE_NO = "Phone_No";
      public const string SD_SPEEDDIAL_X_LOC = "SpeedDialXLocation";
      public const string SD_SPEEDDIAL_Y_LOC = "SpeedDialYLocation";

      // *************** DB - CONTACTLIST ***************
      public const string CL_CONTACTID = "ContactID";
      public const string CL_EXT_FLAG = "Ext_Flag";
      public const string CL_CONTACTNAME = "Contact_Name";
      public const string CL_LAST_NAME = "Last_Name";
      public const string CL_FIRST_NAME = "First_Name";
      public const string CL_PHONE_TYPE = "Contact_Type";
      public const string CL_DOOR_NO = "Door_No";
      public const string CL_SENSOR_NO = "Sensor_No";
      public const string CL_PHONE_OFFICE = "Phone_Office";
      public const string CL_PHONE_MOBILE = "Phone_Mobile";
      public const string CL_PHONE_HOME = "Phone_Home";
      public const string CL_EMAIL = "Email";
      public const string CL_EMAIL_TO_SMS = "Email_To_SMS";
      public const string CL_COMPANY_NAME = "Company_Name";
      public const string CL_DEPARTMENT = "Department";
      public const string CL_SECTION = "Section";
      public const string CL_ADDRESS = "Address";
      public const string CL_POSTCODE = "PostCode";
      public const string CL_FAX = "FAX";
      public const string CL_IMAGE_URL = "Image_URL";
      public const string CL_RING_URL = "Ring_URL";
      /// <summary>
      /// The URL columns lack the leading digit ("st_URL", "nd_URL", "th_URL"); keep them as they
      /// are.
      /// </summary>
      public const string CL_FIRST_URL = "st_URL";
      public const string CL_SECOND_URL = "nd_URL";
      public const string CL_THIRD_URL = "th_URL";
      public const string CL_MEMO = "Memo";
      public const string CL_FWDDND = "FwdDND";
      public const string CL_ABSENTMSG = "AbsentMsg";
      public const string CL_CASTATUS = "CAStatus";
      public const string CL_EXTSTATUS = "ExtStatus";
      public const string CL_ISICDGROUP = "IsICDGroup";
      public const string CL_ISICDLOGIN = "IsICDLogin";
      public const string CL_CONTACTGROUP = "Contact_Group";
      public const string CL_PHONE_SECRETARY = "Phone_Scrty";
      public const string CL_PBXCODE = "PBX_Code";
      public const string CL_TABGROUP = "Tab_Group";
      public const string CL_PBXASCID = "PBXAssocId";
      public const string CL_CONTACTTYPE = "ContactType";
      public const string CL_REQREQUIRED = "BIsReqRequired";
      public const string CL_VMNO = "VmNo";
      public const string CL_PORTNUM = "Port_No";
      public const string CL_SERVERID = "ServerID";
      public const string CL_VMGNUM = "Voice_Mail";

      //for Centralized VM
      public const string CL_ISCVM = "IsCentralizedVM";
      public const string CL_ISMANUALVM = "IsManualKeyInVM";

      //for keymapping TAB
      public const string KM_KEYNAME = "Keyname";
      public const string KM_ASSIGNEDKEY = "AssignedKey";
      public const string KM_KEYID = "KeyID";
      
      //DataBase Table's Column
      //DIAL_MODIFY
      public const string DM_LEADNO_REMOVE = "LeadNo_Remove";
      public const string DM_NO_ADDED = "No_Added";

      // GridViewSetting
      public const string GV_COLUMN_NAME = "Column_Name";
      public const string GV_COLUMNWIDTH = "Column_Width";
      public const string GV_SORT_ORDER = "Sort_Order";
      public const string GV_SORT_SECTION = "Sort_Section"; //orderBy Field
      public const string GV_SORT_POSITION = "Sort_Position"; //orderBy Field
      public const string GV_XLOCATION = "X_Location";
      public const string GV_YLOCATION = "Y_Location";
      public const string GV_WIDHTSIZE = "Width_Size";
      public const string GV_HEIGHTSIZE = "Height_Size";
      public const string GV_ICDMODE = "ICDMode";
      public const string GV_WINDOWSTATE = "WindowState";

      // Supervisor
      public const string SP_THNOCALL = "Threshold_NoCall";
      public const string SP_THWAITTIME = "Threshold_WaitTime";
      public const string SP_CWCFONTCOLOR = "CWC_FontColor";
      public const string SP_LWTFONTCOLOR = "LWT_FontColor";
      public const string SP_CWCBGCOLOR = "CWC_BgColor";
      public const string SP_LWTBGCOLOR = "LWT_BgColor";
      public const string SP_CWCBLINK = "CWC_Blink";
      /// <summary>
      /// The string is "LWC_Blink", while the other LWT columns use "LWT"; use the constant rather
      /// than building the name.
      /// </summary>
      public const string SP_LWTBLINK = "LWC_Blink";

      public const string SP_PREICD = "PreICD";

      public const string SP_LWTBGCUSTOMCOLOR = "BG_CustomColorLWC";
      public const string SP_LWTFONTCUSTOMCOLOR = "Font_CustomColorLWC";
      public const string SP_CWCBGCUSTOMCOLOR = "BG_CustomColorCWC";
      public const string SP_CWCFONTCUSTOMCOLOR = "Font_CustomColorCWC";

      // Followme
      public const string FW_PHONE_NO = "Phone_No";
      public const string FW_DATE = "Date";

      // Function
      public const string FK_POSITION = "Position";
      public const string FK_TYPE = "Type";
      public const string FK_PARAMETER = "Parameter";
      public const string FK_LABEL = "Label";

      // *************** DB - LDAP Tab ***************
      public const string LDAP_X_LOCATION = "LDAP_X_Location";
      public const string LDAP_Y_LOCATION = "LDAP_Y_Location";

      //For the LDAP 2 Table Same column
      public const string LDSL_SERVERNAME = "Server_Name";
      public const string LDSL_SERVERADDRESS = "Server_Address";
      public const string LDSL_PORTNUMBER = "Port_Number";
      public const string LDSL_ACCOUNTNAME = "Account_Name";
      public const string LDSL_PASSWORD = "Password";
      public const string LDSL_USESSL = "Use_SSL";
      public const string LDSL_CURRENTSELECTED = "IsCurrentlySelected";
      public const string LDSL_LDAPNAME = "Ldap_Name_Field";
      public const string LDSL_PHONEFIELD = "Ldap_Phone_Field";
      public const string LDSL_EMAILFIELD = "Ldap_Email_Field";


      public const string LDNL_NAME = "Name_List";
      public const string LDNL_DATE = "Date";
      

      //For the Contact Group
      public const string CGL_GROUPNAME = "Group_Name";
      public const string CGL_SEQUENCE = "Sequence";
      public const string CGL_CONTACTGRP = "ContactListGroup";

      //for the Server VM List
      public const string SVM_VMNO = "VM_Number";
      public const string SVM_VMNAME = "VM_Name";
      public const string SVM_VMIP = "VM_IP";

      //for the Shared Group
      public const string SGL_GROUPNO = "GroupNo";
      public const string SGL_GROUPNAME = "Group_Name";

      //For the ServerInfo
      public const string SI_NAME = "Name";
      public const string SI_IPADDRESS = "IPAddress";
      public const string SI_PORT = "Port";
      public const string SI_PASSWORD = "Password";
      public const string SI_FEATURENO = "FeatureNum";


      //For XML column
      public const string CC_KMECOMMUNICATION = "SolbetorCommunicationAvailability";
      public const string CC_PASSWORDLOCK = "passwordLock";

      public const string CC_PHONEOFFICE = "phoneOffice";
      public const string CC_CONTACTNAME = "contactName";
      public const string CC_FIRSTNAME = "firstName";
      public const string CC_LASTNAME = "lastName";
      public const string CC_PHONEMOBILE = "phoneMobile";
      public const string CC_PHONEHOME = "phoneHome";
      public const string CC_PHONESECRETARY = "phoneSecretary";
      public const string CC_EMAILADDRESS = "emailAddress";
      public const string CC_NWKDEPARTMENT = "nwkDepartmentNo";
      public const string CC_URL1 = "url1st";
      public const string CC_URL2 = "url2nd";
      public const string CC_URL3 = "url3rd";

      //FOR Absent Message Icon
      public const string AB_ICONNO = "IconNo";
      public const string AB_IMAGEPATH = "ImagePath";
      public const string AB_FUNCID = "FuncId";
      public const string AB_ABSENTMSGNAME = "AbsentMsgName";
      public const string AB_EXTNO = "ExtNo";

      //FOR AccountCode History Table
      public const string AH_ACCOUNTCODE = "AccountCode";
      public const string AH_DATE = "Date";

      //FOR Extension History Table
      public const string EH_EXTENSIONNO = "Extension";
      public const string EH_DATE = "Date";

      //CENTRALIZEDVM Table
      public const string VM_PBXCODE = "PBXCode";
      public const string VM_EXTENSIONNO = "ExtensionNo";
      public const string VM_NAME = "Name";
      public const string VM_IPADDRESS = "IPAddress";

      //Network Table
      public const string NW_IPADDRESS = "IP_Address";
      public const string NW_PBXNAME = "PbxName";
      /// <summary>
      /// The string "BIsConnected" holds the check flag.
      /// </summary>
      public const string NW_CHKFLAG = "BIsConnected";
      public const string NW_PORTNO = "PortNo";
      public const string NW_CONTACTLISTGROUP = "ContactListGroup";
    }


        /// <summary>
        /// Enumerated Operation database process.
        /// </summary>
        public enum DB_FUNCT
        { 
            /// <summary>
            /// Explicit values 0 to 3; None is last, so the default value 0 means AddNew, not None.
            /// </summary>
            AddNew = 0,
            Modify = 1,
            Delete = 2,
            None = 3
        }

    /// <summary>
    /// This Column is for UserInformation
    /// </summary>
    public enum DB_INTEGER
    {
      /// <summary>
      /// DB_APPINFO 0 and DB_USER 1.
      /// </summary>
      DB_APPINFO = 0,
      DB_USER
    }

    /// <summary>
    /// Key of the single row of the login information in cadb_appInfo.
    /// </summary>
    public enum DB_LOGIN
    {
      DB_LOGIN_ID = 1
    }

    /// <summary>
    /// Index of each table of the user database in the load order of SetupDBUser, the same
    /// index as its name in strSQLtable and its prefix in CDBSetting.strSQLSelect.
    /// </summary>
    public enum DB_OBJ_INDEX
    {
      TBL_FUNCTIONLIST = 0,
      TBL_OPTION,
      TBL_LOGIN,
      TBL_HISTORY,
      TBL_SPEEDDIAL,
      TBL_DIALHISTORY,
      TBL_CONTACT,
      TBL_KEYMAPPING,
      TBL_DIALMODIFY,
      TBL_GRIDVIEWSETTING,
      TBL_DIRECTCALL,
      TBL_SUPERVISOR,
      TBL_FWDINHISTORY,
      TBL_FWDEXHISTORY,
      TBL_LDAPSERVERLIST,
      TBL_LDAPNAMELIST,
      TBL_CONTACTGROUPLIST,
      TBL_MESSAGE,
      TBL_FUNCTIONKEY,
      TBL_ABSENTMESSAGICON,
      TBL_ABSENTMESSAGICONLINK,
      TBL_DEFTRANSLATEDFUNCTLIST,
      TBL_ACCOUNTHISTORY,
      TBL_CETRALIZED_VM,
      TBL_KEYMAPPINGV2,
      TBL_KEYMAPPINGV2INFO,
      TBL_CONFGROUP,
      TBL_CONFGROUPMEMBER,
      TBL_USERSETTINGS,
      TBL_MYLIST,
      TBL_MYLISTTAB,
      TBL_SERVER,
      TBL_MYLISTCONTACTGROUP,
      TBL_FOLLOWME,
      TBL_MYUSINGPHONE
    }

    /// <summary>
    /// Key of the single row of cadb_option.
    /// </summary>
    public enum DB_OPTION
    {
      DB_OPTION_ID = 1
    }

    /// <summary>
    /// CC_Mode and Park_Mode: 0 is the expanded (details) view, 1 the compact view
    /// </summary>
    public enum DISPLAY_MODE
    {
      DETAILS_MODE = 0
    }

    /// <summary>
    /// Values of dcCallState in the call tables
    /// </summary>
    public struct DTBL_CALLState
    {
      public const string CT_IDLE = "Idle";
      public const string CT_OFFHOOK = "OffHook";
      public const string CT_CONFERENCED = "Conferenced";
      public const string CT_NOTVALID = "NotValid";
    }

    /// <summary>
    /// Values of dcConfMark in the call tables
    /// </summary>
    public struct DTBL_CALL_CONFMARK
    {
      public const string CF_NOTVALID = "NotValid";
    }

    /// <summary>
    /// Columns of the contact data table, by name
    /// </summary>
    public enum DTBL_CONTACTCOL
    {
      ContactType,
      CAStatus,
      IsICDGroup,
      IsICDLogin
    }

    /// <summary>
    /// Structure of DataTable Column for Device Line Status
    /// </summary>
    public struct DTBL_DEVICELINESTATUS
    {
      /// <summary>
      /// Columns of the device line status table; all use the "dcLine" prefix.
      /// </summary>
      public const string DLS_EXT = "dcLineExt";
      public const string DLS_STATUS = "dcLineStatus";
      public const string DLS_SERVERTYPE = "dcLineServerType";
    }

    /// <summary>
    /// Columns of the option data table, by name
    /// </summary>
    public enum DTBL_OPTIONCOL
    {
      P_Auto_Transfer
    }

    /// <summary>
    /// This DataTable Column belongs to the Call info. 
    /// </summary>
    public struct DTBL_ParkCall
    {											//	public struct DTBL_ParkCall
      /// <summary>
      /// Shares "id" with the call tables, so a parked call row can be matched to its call row by
      /// this column.
      /// </summary>
      public const string PC_CALLID = "id";
      public const string PC_PARKDEVICEID = "DeviceID";
    }															//	public struct DTBL_ParkCall

    /// <summary>
    /// This defines DataTable Types
    /// </summary>
    public enum DataTableType
    {
      /// <summary>
      /// ActiveCallData 0 and ConferenceCallData 1.
      /// </summary>
      ActiveCallData = 0,
      ConferenceCallData
    }

    /// <summary>
    /// Columns of DataGridView
    /// </summary>
    public struct Dgv_Col
    {
      /// <summary>
      /// Grid column names use camel or Pascal case and differ from the table columns in DB_COL,
      /// e.g. "PhoneOffice" against "Phone_Office".
      /// </summary>
      public const string dgv_ContactID = "contactID";
      public const string dgv_LoginLogoutList = "LoginLogoutList";
      public const string dgv_Status = "Status";

      public const string dgv_AbsentMsgIcon = "AbsentMsgIcon";
      public const string dgv_Contact = "Contact";
      
      public const string dgv_DisplayName = "DisplayName";
      public const string dgv_ExtFlag = "ExtFlag";
      public const string dgv_PhoneOffice = "PhoneOffice";
      public const string dgv_ICDStatus = "ICDStatus"; 
      public const string dgv_ContactGroup = "ContactGroup";
      public const string dgv_ContactType = "ContactType"; 
      public const string dgv_IsICDGroup = "IsICDGroup";
      public const string dgv_ICDGroupExt = "ICDGroupExt"; //if ICD Logged In
      /// <summary>
      /// A value of 1 covers direct and speed dial entries, and 2 covers feature and ICD group
      /// entries.
      /// </summary>
      public const string dgv_SpeedDialType = "SpeedDialType";//1: Direct, SpeedDial, 2:Feature, ICDGroup 
      public const string dgv_PhoneType = "PhoneType";
      public const string dgv_PBXCode = "PBXCode";
      
      public const string dgv_PhoneMobile = "PhoneMobile";
      public const string dgv_PhoneHome = "PhoneHome";
      public const string dgv_PhoneSecretary = "PhoneSecretary";

      public const string dgv_VoiceMail = "VoiceMail"; //visible:No

      public const string dgv_IsCentralizedVM = "IsCentralizedVM";
      public const string dgv_IsManualKeyInVM = "IsManualKeyInVM";

      public const string dgv_Email = "Email";
      public const string dgv_EmailToSMS = "EmailToSMS";

      public const string dgv_PBXAssocId = "PBXAssocId"; //For SameExt with OtherPBX

      public const string dgv_CAStatus = "CAStatus";
      public const string dgv_FwdDND = "FwdDND"; //server forwarding and Dnd combined description
      public const string dgv_AbsentMsg = "AbsentMsg";
      public const string dgv_ExtStatus = "ExtStatus";

      /// <summary>
      /// for Door and Sensor
      /// </summary>
      public const string dgv_Door = "Door";
      public const string dgv_Sensor = "Sensor";
    
      //I_Call.3.2
      public const string dgv_TabGroupIndex = "TabGroupIndex";
      public const string dgv_PBXName = "PBXName";

      public const string dgv_Location = "Location";

      public const string dgv_ServerID = "ServerID";




    }
    /// <summary>
    /// This is Standard for Importing Data Form
    /// </summary>
    internal enum DocumentType
    {
      /// <summary>
      /// CSV 0 and XML 1.
      /// </summary>
      CSV = 0,
      XML
    }


		/// <summary>
		/// It's for CrossTable Outside Line Demanding
		/// </summary>
    public struct DtOutsideLine
    {
      /// <summary>
      /// Columns of the outside line table, separate from DB_COL.STATUS, which is "STATUS" in upper
      /// case.
      /// </summary>
      public const string OUTSIDELINENUMBER = "OutsideLineNumber";
      public const string DEVICE_NUMBER = "DeviceNumber";
      public const string STATUS = "Status";
    }

		/// <summary>
		/// For CrossTable TB_SETEXTENTION
		/// </summary>
    public struct DtTbExtSet
    {
      /// <summary>
      /// Each forwarding setting has status, type and dial number columns for both internal and
      /// external forwarding.
      /// </summary>
      public const string NUMBER = "Number";
      public const string NAME = "Name";
      public const string INTFWD = "IntFwd";
      public const string EXTFWD = "ExtFwd";
      public const string DISPLAYLOCK = "DisplayLock";
      public const string DIALLOCK = "DialLock";
      public const string WAKEUP = "WakeUp";
      public const string ABSENTMESSAGE = "AbsentMessage";
      public const string MESSAGEWAITING = "MessageWaiting";
      public const string INTFWDSTATUS = "IntFwdStatus";
      public const string EXTFWDSTATUS = "ExtFwdStatus";
      public const string INTFWDTYPE = "IntFwdType";
      public const string EXTFWDTYPE = "ExtFwdType";
      public const string INTDIALNO = "IntDialNo";
      public const string EXTDIALNO = "ExtDialNo";
      public const string HOUR = "Hour";
      public const string MINUTE = "Minute";
      public const string SCHEDULE = "Schedule";
      public const string CHECKBOX = "CheckBox";
      public const string STANDARDMESSAGEWAITING = "StandardMessageWaiting";
      public const string STANDARDDISPLAYLOCK = "StandardDisplayLock";
      public const string STANDARDDIALLOCK = "StandardDialLock";
      public const string UMPRESENCENO = "UMPresenceNo";
    }
    /// <summary>
    /// AM_Mode of a function: the absent message is the function name (0), the stored message
    /// (1), the date and time (2) or "Available" (3)
    /// </summary>
    public enum FL_ModeEnum
    {
      Default = 0,
      CustomMessage = 1,
      DateTime = 2,
      AvailabilityStatus = 3
    }

    /// <summary>
    /// Feature numbers of the phone system's feature list, for CGlobalDialModifier.GetFeatureNum
    /// </summary>
    public struct FeatureID
    {
      public const int FeatureID_OutsideLinePrefix = 2;
    }

    /// <summary>
    /// Enumerated Type of Import File
    /// </summary>
    public enum FileType
    {
      /// <summary>
      /// imageFile 0 and ringFile 1.
      /// </summary>
      imageFile = 0,
      ringFile
    }
    /// <summary>
    /// This is StringTYPE of FollowMe inputarea 
    /// </summary>
    public struct FollowMeStrType
    {
      /// <summary>
      /// Text values match the member names of FollowMeType, so a member name can be mapped to its
      /// text.
      /// </summary>
      public const string Office = "Office";
      public const string Mobile = "Mobile";
      public const string Home = "Home";
      public const string Custom = "Custom";
    }
    /// <summary>
    /// This is FollowMM Type
    /// </summary>
    public enum FollowMeType
    {
      /// <summary>
      /// Same order as FollowMeStrType; Custom is 3. Off (follow-me not in use) has no text there.
      /// </summary>
      Office = 0,
      Mobile = 1,
      Home = 2,
      Custom = 3,
      Off = 4
    }

    /// <summary>
    /// Every Datatable's Column names
    /// </summary>
    public struct GRID_COL_NAME
    {
      // Grid Column Name
      public const string COL_CONTACT = "Contact_Name";
      /// <summary>
      /// Grid names; COL_CONTACT has the same "Contact_Name" string as DB_COL.CL_CONTACTNAME.
      /// </summary>
      public const string COL_SPEEDDIAL = "Speed_Dial";
      public const string COL_HISTORY_ALL = "History_All";
      public const string COL_HISTORY_COMING_MISSED_CALL = "History_Miss";
      public const string COL_HISTORY_COMING_RECEIVED_CALL = "History_Received";
      public const string COL_HISTORY_OUT_UNANSWERED_CALL = "History_Unanswered";
      public const string COL_HISTORY_OUT_ANSWERED_CALL = "History_Answered";
      public const string COL_ICDGROUP = "ICD_Group";
      public const string COL_EXTSETTING = "EXT_Setting"; 
      public const string COL_OUTSIDELINE = "Outside_Setting";
    }
    /// <summary>
    /// Call conditions of the CA server's call log (NoAnswer, Abandoned, Busy, Unknown) and of
    /// the history's Call_Con column (Blank 0, Busy 1 for not answered, Question 5)
    /// </summary>
    public enum HISTORY_CALLCONDITION
    {
      Blank = 0,
      Busy = 1,
      NoAnswer = 2,
      Abandoned = 3,
      Unknown = 4,
      Question = 5
    }

    /// <summary>
    /// History Type of a missed call: 0, an incoming call not answered, whether it rang out or
    /// found the line busy
    /// </summary>
    public enum HISTORY_DIRECTION
    {
      NoAnswer = 0,
      Busy = NoAnswer
    }

		/// <summary>
		/// Hold Mode
		/// </summary>
    public enum HoldType
    {
      /// <summary>
      /// Consultation is 0, so a default hold value means consultation hold.
      /// </summary>
      Consultation = 0,
      Normal,
      Exclusive
    }

		/// <summary>
		/// Value is Virtual Key [VK_]
		/// </summary>
    public enum HotKey
    {
      /// <summary>
      /// Hotkey action IDs from 1 to 22; none is 0, so a zero value does not match any action.
      /// </summary>
      DialAnswerCall = 1,
      ReleaseCall = 2,
      TransferCall = 3,
      HoldCall = 4,
      Conference = 5,
      AutoPark = 6,
      ManualPark = 7,
      ParkRetrieve = 8,
      Message = 9,
      GroupPage = 10,
      RedialCall = 11,
      PickUpCall = 12,
      SpeedDial = 13,
      VMTransfer = 14,
      SplitCall = 15,
      FwdDND = 16,
      TwoWayRec = 17,
      SendEFA = 18,
      AccountCode = 19,
      SendDTMFTone = 20,
      Door = 21,
      CopyCall = 22
    }

		/// <summary>
		/// ICD Group  Login State
		/// </summary>
    public enum ICDGroupLoginState
    {
      /// <summary>
      /// logout 0 and login 1 for a single group; 2 to 4 cover all groups or a mixed state.
      /// </summary>
      logout = 0,
      login = 1,
      AllLogin = 2,
      AllLogout = 3,
      LogIn_Out = 4
    }

		/// <summary>
		/// This is enum for ICD status
		/// </summary>
    public enum ICDStatus
    {
      Ready = 0,
      /// <summary>
      /// The member name has a double underscore, so its ToString text is "Not__Ready".
      /// </summary>
      Not__Ready = 1,
      Wrap_Up = 2,
      Ringing = 3,
      Talking = 4
    }

    /// <summary>
    /// Feature access codes; BNR access reaches a number of another PBX in the network, the
    /// network call feature (5)
    /// </summary>
    public enum IPOFeatureAccessCode
    {
      FA_Code_BNRAccess = 5
    }

		/// <summary>
		/// Specify the KeyModifiers for HotKey
		/// </summary>
    public enum KeyModifiers
    {
      /// <summary>
      /// Bit flags that can be combined with bitwise OR, e.g. Alt | Control is 3 and Control |
      /// Shift is 6; None is 0.
      /// </summary>
      None = 0,
      Alt = 1,
      Control = 2,
      Shift = 4,
      Windows = 8
    }



    /// <summary>
    /// DataTable Column Names For MSExchange Function KeyList 
    /// </summary>
    public struct MsExchangeKeyFunctionList_Col
    {
      public const string primaryKeyID = "ID";

      public const string priority = "priority";

      public const string blscheduleKeyword = "blscheduleKeyword";
      /// <summary>
      /// The display names contain spaces ("Schedule Keyword", "Function Name"), unlike the bl flag
      /// columns.
      /// </summary>
      public const string scheduleKeyword = "Schedule Keyword";

      public const string bllocationNo = "bllocationNo";
      public const string locationNo = "locationNo";

      public const string functionName = "Function Name";

      public const string dummyCol = "Dummy"; //For Stackable GridView's Label Column
    }

    /// <summary>
    /// Windows messages
    /// </summary>
    public enum Msg
    {
      WM_HOTKEY = 0x0312
    }

    /// <summary>
    /// Columns of the contact list grid, by name
    /// </summary>
    public enum NameOfDGView
    {
      Contact
    }

		/// <summary>
		/// Formality to Execute NetworkLogout
		/// </summary>
    internal enum NetworkLogoutType
    {
      /// <summary>
      /// Values from 0 in the listed order; None is last, at 6.
      /// </summary>
      NetworkAcqFailLogout = 0,
      NetworkOwnServerLogout,
      NetworkNextServerLogout,
      NetworkLoginPreviousServer,
      NetworkOwnServerRestart,
      NetworkLogoutFail,
      None
    }

    public struct NetworkServer
    {
      /// <summary>
      /// Grid column names for the network server list.
      /// </summary>
      public const string OP_COL_ASSOCID = "AssocID";
      public const string OP_COL_PBXNAME = "PbxName";
      public const string OP_COL_CONNECT = "Connect";
      public const string OP_COL_STATUS = "Status";
    }

		/// <summary>
		///  Network Status
		/// </summary>
    public enum NetworkStatus
    {
      /// <summary>
      /// Connected is 0, so a default value reads as connected.
      /// </summary>
      Connected = 0,
      NotConnected
    }

    /// <summary>
    /// Follow-me state in which outgoing calls are kept in the history: at the office
    /// </summary>
    public enum ON_OFF_DUTY
    {
      ON_DUTY = (int)FollowMeType.Office
    }

    /// <summary>
    /// Option_Sheet: the option pages of the local (basic) or the server mode
    /// </summary>
    public enum OptionSheet
    {
      BASIC = 0,
      SERVER = 1
    }

    /// <summary>
    /// PhoneType of a search result, as the contact device of the CSV file: phone, door, sensor
    /// </summary>
    public enum PhoneType
    {
      PhoneNumber = 0,
      Door = 1,
      Sensor = 2
    }

    /// <summary>
    /// This is Presence Status
    /// Using when i set the combobox in PreselectionAlarm
    /// </summary>
    public enum PresenceStatus
    {
      /// <summary>
      /// All is last at 5, after the five single status kinds.
      /// </summary>
      PhoneStatus = 0,
      AbsentMessage,
      ForwardDND,
      LoginLogout,
      ICDGroupLoginLogout,
      All
    }

    /// <summary>
    /// AM_Mode of a function as the absent message icon reads it
    /// </summary>
    public enum REMOTE_TYPE
    {
      NORMAL = 0,
      SPECIAL = 1,
      NONE = 2
    }

		/// <summary>
		/// Define Table Name And Database case
		/// </summary>
    public enum RQ_CALL
    {											//	public enum RQ_CALL
      /// <summary>
      /// Values from 0 in the listed order; VMTransfer is 5.
      /// </summary>
      HoldCall = 0,
      PrepareTransfer,
      PrepareConference,
      ParkCall,
      TwoWayRec,
      VMTransfer
    }

    /// <summary>
    /// WParam of the softphone's message to CA: its window handle is in LParam
    /// </summary>
    public enum SPWParamForCAMsg
    {
      CURRENT_HANDLE = 1
    }

		/// <summary>
		/// Status of Contact For Supervisor
		/// </summary>
    public enum SupervisorContactStatus
    {
      /// <summary>
      /// Login and logout alternate, so even values are login states and odd values are logout
      /// states.
      /// </summary>
      LoginWrapUp = 0,
      LogoutWrapUp,
      LoginBusy,
      LogoutBusy,
      LoginRing,
      LogoutRing,
      LoginIdle,
      LogoutIdle
    }

    /// <summary>
    /// Positions in the revision list of the phone system; they match the list numbers in
    /// CConstant (TRUNK_GROUP_LIST 1 ... BROADCAST_GROUP_MEMBER 13)
    /// </summary>
    public enum TableType
    {
      FEATURE_LIST = 0,
      TRUNK_GROUP = 1,
      EXTENSION_GROUP = 2,
      INCOMING_GROUP = 5,
      VM_GROUP = 6,
      TRUNK_GROUP_MEMBER = 7,
      EXTENSION_GROUP_MEMBER = 8,
      INCOMING_GROUP_MEMBER = 9,
      VM_GROUP_MEMBER = 10,
      SYSTEM_SPEED_DIAL = 11,
      BROADCAST_GR = 12,
      BROADCAST_GR_MEMBER = 13
    }

    public enum UTHoldType
    {
      /// <summary>
      /// Unknown is 0, so a default value means the hold type is unknown; the by-CA types are 1 to
      /// 3.
      /// </summary>
      NormalHoldByCA = 1,
      TransferHoldByCA = 2,
      ConferenceHoldByCA = 3,
      Unknown = 0
    }

    /// <summary>
    /// Window height of a console or supervisor user on a small screen
    /// </summary>
    public enum WindowResizeLEHeight
    {
      CallLog = 600
    }

    public enum WindowType
    {
        /// <summary>
        /// Call is 0 and MemoReminder 1.
        /// </summary>
        Call = 0,
        MemoReminder
    }

    /// <summary>
    /// CA modes by the names the database code uses
    /// </summary>
    public struct eCA_MODE
    {
      public const CAMode BASIC_MODE = CAMode.basic;
    }
    #endregion
    }									//	public class CEnum
}
