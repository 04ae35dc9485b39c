/*
 * Holds the console's process-wide state in static members: login and connection settings,
 * call-state flags, the data tables loaded from the application and user databases, and the lists
 * of phone-system members. Many property setters also copy the new value into GlobalData.CData, so
 * code that reads only that class sees the same value; writing a backing field directly skips that
 * copy. InitDataBuffer opens the application database and InitUserDataBuffer opens the user
 * database, loading each table through CWrapManager; UpdateDataBuffer later reloads a single table
 * by its enum value. Some setters derive further state: CTI_Version sets the MPR4_1 and follow-me
 * flags, and dtblOption pushes option values out to GlobalData. The remaining methods manage the
 * parked-call table and the per-location contact-list tables, and route outgoing calls through the
 * follow-me check.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Drawing;
using System.Data.SQLite;
using System.Diagnostics;

using ClientEngine.Controller;
using ClientEngine.DataStructure;
using CA.Common;
using CA.DataBase;
using CA.Main;
using CA.DataStructure;
using CA.Logout;
using CA.CallControl;
using CA.DataAccess;

namespace CA.Main
{
    /// <summary>
    /// This provides a default buffer to all CA source files
    /// </summary>
    class CDataBuffer
    {
		public static List<string> listAmStr = new List<string>();

		/// <summary>
		/// Enable or disable updating abience message icon datatable table
		/// </summary>
		public static bool boUpdateContactList = false;
		public static bool boUpdateAbMsgIcon = false;

		/// <summary>
		/// Enable or disable contact list population during basic pbx mode
		/// </summary>
		public static bool boBasicPBXModeFirstState = false;
		public static int iCallBackID = -1;				//update on 4 Feb
		public static string strIP;
		public static int intPBXPort;
		public static int iDebugLevel;
		public static int iChatPort;
		public static int iConfAckPort;
		public static string strAccountCode;
		public static string strICDExt;

		private static string StrExt;
		/// <summary>
		/// Setting the extension also writes it to GlobalData.CData.strExt. InitUserDataBuffer
		/// passes this value to CCmdManager when it seeds an empty absent-message icon table, so it
		/// must be set before that method runs.
		/// </summary>
		public static string strExt
		{
			get
			{
				return StrExt;
			}
			set
			{
				StrExt = value;
				GlobalData.CData.strExt = value;
			}
		}

		private static int iccMode;
		/// <summary>
		/// Unlike strExt, this property keeps its value only here; nothing is copied to
		/// GlobalData.CData.
		/// </summary>
		public static int iCCMode
		{
			get
			{
				return iccMode;
			}
			set
			{
				iccMode = value;
			}
		}

		public static string TimeServiceMode;
		public static int iMessageLog;

		private static CEnum.CAMode currentCAMode;
		/// <summary>
		/// The setter copies the mode into GlobalData.CData by a plain numeric enum cast. The two
		/// enums must therefore keep the same underlying values in the same order, or the copy will
		/// name a different mode. The mode gates bTrasferOnGoing, IsUseExtSetting, IsUseICDGroup,
		/// IsAllowEnableConferenceFeature and both follow-me checks, so it should be set before any
		/// of those are read.
		/// </summary>
		public static CEnum.CAMode CurrentCAMode
		{
			get
			{
				return currentCAMode;
			}
			set
			{
				currentCAMode = value;
				GlobalData.CData.CurrentCAMode = (GlobalData.CData.CAMode)value;
			}
		}

		public static string strNewPwd;
		public static string Region_Code;
		public static string Software_Version;
		public static ClientEngine.DataStructure.CDataStrucMain.CATimeInfo Timer_Info;
		public static int SystemID;

		public static int iCMain_Height;
		public static CEnum.CAMainUI m_CACurrDisplayMode;
		public static int iSearchDial;
		public static bool bUpdateDevInfo = false;
        public static bool bIsCalltoVM = false;
        public static string strLoginCallState = "Idle";
        public static string strCallState = "Idle";
        public static CEnum.CallMode IsTakeOver = CEnum.CallMode.CALLMODE_NONE;
        public static CEnum.CallMode iCallMode = CEnum.CallMode.CALLMODE_NONE;  //Indicator of CA current talking state
        public static bool bForceLogout = false;
        public static bool bIsSaveFunctionBuffer = false;
        public static string strLastCHold = string.Empty;
        public static string strVMTransfer = string.Empty;
        public static bool bIsVMTranfer = false;
        public static System.Drawing.Point ptCallLastPos = new System.Drawing.Point();
        public static System.Drawing.Point ptTMRLastPos = new System.Drawing.Point();
        public static string strAnswerCallID = string.Empty; //Answer call ID
        public static string strRetrieveCallID = string.Empty;
        public static CEnum.CommonContactDisplayMode eComContactDispMode = CEnum.CommonContactDisplayMode.Bracket;
        public static int ReconnectionInterval = 15;
		public static int ReconnectionRetry = 50;

		public static string HangUpCallerID = "";

		// store current updated prev call id, need for ICD DN_REJECT
		public static string strPrevCallID = "";

		public static string str2WayRecCallerID = string.Empty;
		public static string strCWaitCallID = string.Empty;

		private static bool B2WayRec = false;
		/// <summary>
		/// Setting this flag also writes it to GlobalData.CData.b2WayRec, so both places agree
		/// after each assignment.
		/// </summary>
		public static bool b2WayRec
		{
			get
			{
				return B2WayRec;
			}
			set
			{
				B2WayRec = value;
				GlobalData.CData.b2WayRec = value;
			}
		}

		public static CEnum.ICDStatus CurrentStatus = CEnum.ICDStatus.Ready;

		public static CEnum.ICDStatus AllAgentStatus = CEnum.ICDStatus.Ready;
		public static bool boIsUseNetwork = false;
        /// <summary>
        /// Backing field of boIsServerMode, declared further down. That property's setter also
        /// copies the value into GlobalData.CData.
        /// </summary>
        private static bool BoIsServerMode = false;
		/// <summary>
		/// UNKNOWN is one of the types IsAllowEnableConferenceFeature accepts. Until the real type
		/// is assigned, the conference check depends only on the mode and IsNewMPR4_1.
		/// </summary>
		public static ClientEngine.DataStructure.CDataStrucMain.PBXType PBX_Type = ClientEngine.DataStructure.CDataStrucMain.PBXType.UNKNOWN;
		private static string cti_version = string.Empty;
		/// <summary>
		/// Setting the version string also derives two capability flags from it. The text is parsed
		/// as a double, and each flag is set only by comparing that number with a fixed threshold.
		/// The getter returns the raw string as given, untrimmed.
		/// </summary>
		public static string CTI_Version
		{
			get
			{
				return cti_version;
			}
			set
			{
				cti_version = value;
				double dVersion = 0;
				// A null version clears IsNewMPR4_1 and returns at once, so IsFollowMeSupport
				// keeps whatever value it had before.
				if (cti_version == null)
				{
					IsNewMPR4_1 = false;
					return;
				}

				// The string is parsed with en-US rules and NumberStyles.Any, so "5.1" reads as
				// 5.1 on any machine locale. If parsing fails, TryParse leaves dVersion at 0, and
				// both flags below become false.
				double.TryParse(CTI_Version.Trim(), System.Globalization.NumberStyles.Any,
					System.Globalization.CultureInfo.CreateSpecificCulture("en-US"), out dVersion);

				// Worked values: "5.002" gives 5.002, below 5.003, so IsNewMPR4_1 is false.
				// "5.003" and "5.1" both give true. Because this is a numeric comparison, "5.10"
				// equals 5.1 and not a later release than "5.9".
				if (dVersion >= 5.003)
				{
					IsNewMPR4_1 = true;
				}
				else
				{
					IsNewMPR4_1 = false;
				}

				// The second threshold is checked separately. "6.0" sets IsNewMPR4_1 true but
				// IsFollowMeSupport false, while "6.001" or higher sets both true.
				if (dVersion >= 6.001)
				{
					IsFollowMeSupport = true;
				}
				else
				{
					IsFollowMeSupport = false;
				}
			}
		}

		public static string[] Revision = null;
		public static string[] SpeedDialRevision = null;
		public static string strDoorphoneCallID = "";

        /// <summary>
        /// The fields are static, so they are shared by the whole process and not stored in any
        /// instance of the struct. They hold the login values between screens as plain strings,
        /// including the port.
        /// </summary>
        public struct Temp_loginData
        {
            public static string temp_extNo = "";//update on 16-7-2008
            public static string temp_ipAdd = "";
            public static string temp_password = "";
            public static string temp_portNo = "33334";
            public static string temp_autoLogin = "0";
        }

        /// <summary>
        /// These static paths are computed once, when the struct's statics are first initialized.
        /// The directory-based ones capture the current directory at that moment, so a later change
        /// of working directory does not move them. Each field is a starting folder that can then
        /// be overwritten.
        /// </summary>
        public struct OpenFileDialogBufferPath
        {
            public static string m_strFunctionListOptionBrowseIcon = CDB_SETTING.m_defaultPath;
            public static string m_strAddModifyContactPopUpImageFile = CDB_SETTING.m_defaultPath;
            public static string m_strAddModifyContactPopUpRingFile = CDB_SETTING.m_defaultPath;
            /// <summary>
            /// Appends "\Language" with a literal backslash to the working directory. This builds a
            /// Windows-style path, not one made with Path.Combine.
            /// </summary>
            public static string m_strOptionBrowseLanguageFile = Directory.GetCurrentDirectory() + @"\Language";
            public static string m_strOptionBrowseRingDoorphoneFile = Environment.CurrentDirectory;
            public static string m_strOptionBrowseRingOutsideFile = Environment.CurrentDirectory;
            public static string m_strOptionBrowseRingIntercomFile = Environment.CurrentDirectory;
            public static string m_strOptionBrowseRingSensorFile = Environment.CurrentDirectory;
        }

        /// <summary>
        /// Columns of the call tables the console reads, by name
        /// </summary>
        public enum CAcqDataPrivateUserCall
        {
            /// <summary>
            /// Each member's name is the column name itself, so ToString() of a member gives the
            /// column, e.g. dcCallExtension. Renaming a member changes which column it refers to.
            /// </summary>
            id,
            dcCallState,
            dcCallType,
            dcCallExtension,
            dcCallfor,
            dcCallTrunkUsed,
            dcCallStartTime,
            dcAssociatedDevice,
            dcLastRedirectDev,
            dcDDIName,
            dcExtraInfo,
            dcIsHeld,
            dcVMCallInfo,
            dcFeatureNumber,
            dcConfGroupNo,
            dcConfGroupName
        }

        /// <summary>
        /// Column names and values of the call tables (see CEnum.DTBL_CALLCOL and CEnum.CallStatus)
        /// </summary>
        public const string CALL_EXTENTION = "dcCallExtension";
        /// <summary>
        /// These names must match the enum member names and the database columns exactly, including
        /// case, as in dcCallfor.
        /// </summary>
        public const string CALL_CALL_FOR = "dcCallfor";
        public const string CALL_FEATURE_NUMBER = "dcFeatureNumber";
        public const string CALL_LOG_START_TIME = "dcCallStartTime";
        /// <summary>
        /// dcCallEndTime, dcHistoryStartTime, dcRingEndTime and dcPrevCallState have no member in
        /// CAcqDataPrivateUserCall, so these constants are the only names for them in this class.
        /// </summary>
        public const string CALL_LOG_END_TIME = "dcCallEndTime";
        public const string CALL_LOG_HISTORY_START_TIME = "dcHistoryStartTime";
        public const string CALL_LOG_RING_END_TIME = "dcRingEndTime";
        public const string CALL_LOG_PRV_STATE = "dcPrevCallState";
        public const string CALL_LOG_EXTRA_INFO = "dcExtraInfo";
        /// <summary>
        /// From here down the constants are cell values to compare against, not column names: the
        /// call type "Phone", the direction "IN", and the states "Talking", "Hold" and
        /// "Conferenced".
        /// </summary>
        public const string CALL_CALL_TYPE_PHONE = "Phone";
        public const string CALL_DIR_INCOMING = "IN";
        public const string CALL_STATE_TALKING = "Talking";
        public const string CALL_STATE_HOLD = "Hold";
        public const string CALL_STATE_CONFERENCED = "Conferenced";

        /// <summary>
        /// ExtFlag of a contact: 0 for an extension of the phone system (friend or common contact)
        /// </summary>
        public enum ContactFlag
        {
            /// <summary>
            /// The value 0 is also the default that AddLocation gives the ExtFlag column. A new
            /// contact-list row therefore counts as Friend until ExtFlag is assigned.
            /// </summary>
            Friend = 0
        }

        /// <summary>
        /// Forward/DND menu items, as the index ExecuteFwdDndFunction takes
        /// </summary>
        public enum FwdDND
        {
            /// <summary>
            /// The values run consecutively from 0 to 6, so casting any index in that range gives a
            /// defined member.
            /// </summary>
            CancelFwdDND = 0,
            FwdVM = 1,
            FwdPhoneMobile = 2,
            FwdPhoneHome = 3,
            FwdPhoneSecretary = 4,
            DND = 5,
            AdvanceSetting = 6
        }

        /// <summary>
        /// Option_SearchDial (iSearchDial): typing goes to the search box (0) or the dial box (1)
        /// </summary>
        public enum SearchDial
        {
            /// <summary>
            /// iSearchDial gets its value from the Option_SearchDial column when dtblOption is
            /// assigned. It holds the raw int, so values other than 0 and 1 pass through unchanged.
            /// </summary>
            Search = 0,
            Dial = 1
        }

        /// <summary>
        /// The key mappings, kept in GlobalData.CData for the parts that do not know this class
        /// </summary>
        public static GlobalData.DataAccess.clsKeyMappingData KeyMappingData
        {
            // The getter has no backing field here and returns the GlobalData.CData instance on
            // every call. InitUserDataBuffer fills it twice, once with GetKeyMapping(false) and
            // once with GetKeyMapping(true).
            get
            {
                return GlobalData.CData.KeyMappingData;
            }
        }

        public static CEnum.DocumentType DocumentType = CEnum.DocumentType.CSV;		//imports/exports with ToolStripMenuItem - document type
        public static bool boContactListPopUp = false;
        //For MGCP Version only
        private static ClientEngine.DataStructure.CDataStrucMain.PortType port_Type = ClientEngine.DataStructure.CDataStrucMain.PortType.SOCKET;
        /// <summary>
        /// The setter stores the enum's name string in GlobalData.CData.Port_Type, e.g. "SOCKET".
        /// It does not store the number, so that side must compare by name.
        /// </summary>
        public static ClientEngine.DataStructure.CDataStrucMain.PortType Port_Type
        {
            get
            {
                return port_Type;
            }
            set
            {
                port_Type = value;
                GlobalData.CData.Port_Type = value.ToString();
            }
        }
        public static string pbxAccessCode = string.Empty;

        public static bool boDropTransfer = false;
		
        //Special Variable for Basic PBX who need make call with login extension dial out even after setting the call forward
        public static CEnum.FollowMeType FollowMeType = CEnum.FollowMeType.Office;
        //end variable for basic pbx

        public static System.Data.DataTable dtblParkedCall = new System.Data.DataTable();

        /// <summary>
        /// Created empty here. InitUserDataBuffer assigns its DataTable from the cadb_usersettings
        /// table.
        /// </summary>
        public static clsUserSettings dtblUserSettings = new clsUserSettings();

        #region Table
        /// <summary>
        /// Check whether application table is exist or not - load data from database
        /// </summary>
        public static System.Data.DataTable dtblAppInfo;
		/// <summary>
		/// Check whether contact list table is exist or not - load data from database
		/// </summary>
		private static System.Data.DataTable _dtblContactList = null;
		/// <summary>
		/// Assigning the contact table also gives it ContactID as its primary key, so Rows.Find can
		/// locate a contact by id instead of scanning every row. A null assignment just stores null
		/// and skips the key setup.
		/// </summary>
		public static System.Data.DataTable dtblContactList
		{
			get
			{
				return _dtblContactList;
			}
			set
			{
				_dtblContactList = value;
				if (_dtblContactList != null)
				{
					try
					{
						// Tables without a ContactID column are stored as they are, with no key.
						if (_dtblContactList.Columns.Contains("ContactID"))
						{
							//Set the PrimaryKey on ContactID column to use in CClient.SearchOnAll(..). 
							//It will speed up the looping in contact list.
							if (_dtblContactList.PrimaryKey == null || _dtblContactList.PrimaryKey.Length == 0)
							{
								// A key that is already present is kept as is. Only a table with
								// no primary key gets ContactID as its key.
								_dtblContactList.PrimaryKey = new DataColumn[] { _dtblContactList.Columns["ContactID"] };
							}
						}
					}
					catch (System.Data.SQLite.SQLiteException SQLEx)
					{
						// Only SQLiteException is caught and logged here; any other exception
						// raised while setting the key reaches the caller. The table has already
						// been stored in _dtblContactList by then.
						LoggerIF.CErrorLog.writeError("[CDataBuffer.dtblContactList]-Exception setting Contact ID as Primary Key - " + SQLEx.Message);
					}
				}
			}
		}

		/// <summary>
		/// Initial the parking call table
		/// </summary>
		public static void InitParkCalledTable()
		{
			// Must run once, before the first AddParkCalledItem or RemoveParkCalledItem. A second
			// call would add another column named "id" to the same table, and DataColumnCollection
			// throws on duplicate names. Both columns have no DataType, so they hold strings.
			DataColumn csColumn0 = new DataColumn("id");
			DataColumn csColumn1 = new DataColumn("DeviceID");

			dtblParkedCall.Columns.Add(csColumn0);
			dtblParkedCall.Columns.Add(csColumn1);

			// Rows.Find needs this primary key; on a table without one it throws
			// MissingPrimaryKeyException.
			dtblParkedCall.PrimaryKey = new DataColumn[] { csColumn0 };
		}

		/// <summary>
		/// Store parking call key into the table temporary
		/// </summary>
		/// <param name="strParkDeviceID">Parking device id</param>
		/// <param name="strParkCallID">Parking call id</param>
		public static void AddParkCalledItem(string strParkCallID, string strParkDeviceID)
		{
			// Acts as a toggle keyed by call id. The first call with "12" adds a row ("12",
			// device). A second call with "12" removes that row and ignores the device argument.
			// The device id is never updated in place.
			DataRow foundRow;
			foundRow = dtblParkedCall.Rows.Find(strParkCallID);
			if (foundRow == null)
			{
				foundRow = dtblParkedCall.NewRow();
				foundRow["id"] = strParkCallID;
				foundRow["DeviceID"] = strParkDeviceID;
				dtblParkedCall.Rows.Add(foundRow);
			}
			else
			{
				// Removing here, instead of updating the row, is what makes a repeated call for
				// the same id undo the park entry.
				dtblParkedCall.Rows.Remove(foundRow);
			}
		}

		/// <summary>
		/// Remove parking call key no that not using
		/// </summary>
		/// <param name="strParkCallID">Parking call id</param>
		public static void RemoveParkCalledItem(string strParkCallID)
		{
			// An unknown id leaves the table unchanged. Any exception, including a missing primary
			// key, is logged and swallowed, so the caller gets no signal.
			try
			{
				DataRow foundRow;
				foundRow = dtblParkedCall.Rows.Find(strParkCallID);

				if (foundRow != null)
					dtblParkedCall.Rows.Remove(foundRow);
			}
			catch (Exception ex)
			{
				LoggerIF.CErrorLog.writeError("[CDataBuffer -RemoveParkCalledItem]" + ex.Message.ToString());
			}
		}

		/// <summary>
		/// Get whether the ICD Group grid view is in compact mode.
		/// </summary>
		public static bool boICDGroupCompact
		{
			// The value is read from the grid-view setting row "ICD_Group" on each access. Nothing
			// is cached.
			get
			{
                bool boCompact = false;
                try
                {
                    // The && short-circuits, so ICDMode is read only after Find has located the
                    // row. A DBNull value leaves the answer false.
                    if (CWrapManager.Find("ICD_Group", CEnum.DBTBL_INTEGER.db_gridviewsetting) && CWrapManager.Get("ICDMode") != DBNull.Value)
                    {
                        // The unboxing cast needs a stored bool. Any other type throws
                        // InvalidCastException, which the catch logs, and false is returned.
                        boCompact = (bool)CWrapManager.Get("ICDMode");
                    }
                }
                catch (Exception ex)
                {
                    LoggerIF.CErrorLog.writeError(string.Format("[CDataBuffer-boICDGroupCompact]- {0}", ex.Message));
                }

                return boCompact;
			}
		}

		/// <summary>
		/// Check whether application table is exist or not - load data from database
		/// </summary>
		public static System.Data.DataTable dtblDialHistory;

		/// <summary>
		/// Check whether application table is exist or not - load data from database
		/// </summary>
		public static System.Data.DataTable dtblFunctionList;
        
		/// <summary>
		/// Check whether option table is exist or not - load data from database
		/// </summary>
		private static System.Data.DataTable DtblOption;
		/// <summary>
		/// Assigning the option table also pushes several of its values from row 0 out to
		/// GlobalData.CData and to local fields. The value must be a table with at least one row,
		/// because the setter indexes Rows[0] with no check.
		/// </summary>
		public static System.Data.DataTable dtblOption
		{
			get
			{
				return DtblOption;
			}
			set
			{
				DtblOption = value;
                GlobalData.CData.strVMExt = DtblOption.Rows[0]["VM_VMGExtension"].ToString();
                // bool.TryParse accepts "True" or "false" in any case. Any other text, or DBNull,
                // which becomes an empty string, leaves bIsOwnVM false.
                bool.TryParse(DtblOption.Rows[0]["VM_IsOwnVM"].ToString(), out GlobalData.CData.bIsOwnVM);
                // These direct casts need DM_Remove_Zero to hold a bool and DM_Min_Digit and
                // Option_SearchDial to hold an int. A DBNull or a differently typed cell throws
                // InvalidCastException out of the setter.
                GlobalData.CData.strRemoveZero = (Boolean)DtblOption.Rows[0]["DM_Remove_Zero"];
                GlobalData.CData.iDMMinLength = (int)dtblOption.Rows[0]["DM_Min_Digit"];
                GlobalData.CData.strDMOther = dtblOption.Rows[0]["DM_Others"].ToString();
                iSearchDial = (int)dtblOption.Rows[0]["Option_SearchDial"];

                // Only these two columns tolerate DBNull. A missing Call_PopUp becomes 0, and a
                // missing CallCtrl_PopUp becomes true.
                GlobalData.CData.iCallPopup = dtblOption.Rows[0]["Call_PopUp"] != DBNull.Value ? (int)dtblOption.Rows[0]["Call_PopUp"] : 0;
                // bCallCtrlPopUpEnable is assigned only here. It feeds the read-only
                // CallCtrlPopUpEnable, which therefore stays true until an option table is loaded.
                bCallCtrlPopUpEnable = dtblOption.Rows[0]["CallCtrl_PopUp"] != DBNull.Value ? (bool)dtblOption.Rows[0]["CallCtrl_PopUp"] : true;
			}
		}

        /// <summary>
        /// Dial modification table
        /// </summary>
        private static System.Data.DataTable DtblDialModification;
        /// <summary>
        /// The setter mirrors the table to GlobalData.CData.dtblDialModification. Both
        /// InitUserDataBuffer and UpdateDataBuffer assign it through this property, so the mirror
        /// stays current after a reload.
        /// </summary>
        public static System.Data.DataTable dtblDialModification
        {
            get
            {
                return DtblDialModification;
            }
            set
            {
                DtblDialModification = value;
				GlobalData.CData.dtblDialModification = value;
            }
        }

        #region Variable needed for compatible process with CAOT while converting
        //Variable needed for compatible process with CAOT while converting
        //Variable which are not used by CA, but retain for conversion only
        public static System.Data.DataTable currentFunctList = new System.Data.DataTable();

        public static System.Data.DataTable currentAMLinkList = new System.Data.DataTable();

        public static int currentFunctionSeq = 0;

        /// <summary>
        /// Redirect History Table
        /// </summary>
        private static System.Data.DataTable DtblRedirectHistory;
        /// <summary>
        /// The setter mirrors the table to GlobalData.CData.dtblRedirectHistory. It is loaded from
        /// cadb_directcall under the db_direct enum value.
        /// </summary>
        public static System.Data.DataTable dtblRedirectHistory
        {
            get
            {
                return DtblRedirectHistory;
            }
            set
            {
                DtblRedirectHistory = value;
				GlobalData.CData.dtblRedirectHistory = value;
            }
        }

        //Variable which are not used by CA, but retain for conversion only
        #endregion

        #endregion
        public static bool boIsNetworkAcq = false;

		public static string strScheduleEndFunction = string.Empty;

		#region Data Table

		/// <summary>
		/// Check whether application table is exist or not - load data from database
		/// </summary>
		public static System.Data.DataTable dtblForwardExHistory;
		/// <summary>
		/// Check whether application table is exist or not - load data from database
		/// </summary>
		public static System.Data.DataTable dtblForwardInHistory;
		/// <summary>
		/// Check whether application table is exist or not - load data from database
		/// </summary>
		public static System.Data.DataTable dtblGridViewSetting;
		/// <summary>
		/// Check whether application table is exist or not - load data from database
		/// </summary>
		public static System.Data.DataTable dtblHistory;
		/// <summary>
		/// Check whether application table is exist or not - load data from database
		/// </summary>
		public static System.Data.DataTable dtblLoginInfo;
		/// <summary>
		/// Check whether application table is exist or not - load data from database
		/// </summary>
		public static System.Data.DataTable dtblSpeedDial;
		/// <summary>
		/// Check whether application table is exist or not - load data from database
		/// </summary>
		public static System.Data.DataTable dtblContactSchema;

		/// <summary>
		/// Check whether application table is exist or not - load data from database
		/// </summary>
		public static System.Data.DataTable dtblMessage;

		/// <summary>
		/// Check whether application table is exist or not - load data from database
		/// </summary>
		public static System.Data.DataTable dtblFunctionKey;

		/// <summary>
		/// Check whether application table is exist or not - load data from database
		/// </summary>
		public static System.Data.DataTable dtblICDGroupSupervisor;

		/// <summary>
		/// Check whether application table is exist or not - load data from database
		/// </summary>
		public static System.Data.DataTable dtblContactGroupList;
		/// <summary>
		/// LDAP
		/// </summary>
		public static System.Data.DataTable dtblLdapNameList;
		public static System.Data.DataTable dtblLdapServerList;

		/// <summary>
		/// Check whether application table is exist or not - load data from database
		/// </summary>
		public static System.Data.DataTable dtblAbsentMessageIcon;

		/// <summary>
		/// Check whether application table is exist or not - load data from database
		/// </summary>
		public static System.Data.DataTable dtblAbsentMsgIconLink;

		/// <summary>
		/// Default Transfer Function Table
		/// </summary>       
		public static System.Data.DataTable dtblDefTransFunctList;

		/// <summary>
		/// Account Code History Table
		/// </summary>
		public static System.Data.DataTable dtblAccountCodeHistory;

		public static System.Data.DataTable dtblExtensionHistory;

		public static System.Data.DataTable dtblContactListBuffer;

		/// <summary>
		/// Centralized Voice mail
		/// </summary>
		public static System.Data.DataTable dtblCentralizedVM;

		public static System.Data.DataTable dtblMyList;
		public static System.Data.DataTable dtblMYListTab;
		public static System.Data.DataTable dtblMyListContactGroup;

		/// <summary>
		/// Server scenario related
		/// </summary>
		public static System.Data.DataTable dtblServer;

		/// <summary>
		/// Replaced as a whole each time g_lstCAServerScheduleList is assigned.
		/// </summary>
		public static List<CA.CRM.CCRMDataStruct.outlookScheduleInfo> scheduleResult;

		/// <summary>
		/// Check whether Follow Me table is exist or not - load data from database
		/// </summary>
		public static System.Data.DataTable dtblFollowMe;
		/// <summary>
		/// Check whether Follow Me table is exist or not - load data from database
		/// </summary>
		public static System.Data.DataTable dtblMyUsingPhone;

		#endregion
		/// <summary>
		/// Measured in minutes. ContactNameAutoUpdateTimeInterval converts it to milliseconds.
		/// </summary>
		public static double ContactNameAutoUpdateInterval = 0;

		/// <summary>
		/// Empties the combined list and the eight tenant lists, skipping any that are null. The
		/// lists are cleared in place, not replaced, so any other code holding the same list
		/// objects also sees them empty.
		/// </summary>
		public static void ClearAllTenantSpeedDialMemory()
		{
			if (g_lstAllTenantSpeedDial != null)
			{
				g_lstAllTenantSpeedDial.Clear();
			}

			if (lstSpeedDialTenant1 != null)
			{
				lstSpeedDialTenant1.Clear();
			}

			if (lstSpeedDialTenant2 != null)
			{
				lstSpeedDialTenant2.Clear();
			}

			if (lstSpeedDialTenant3 != null)
			{
				lstSpeedDialTenant3.Clear();
			}

			if (lstSpeedDialTenant4 != null)
			{
				lstSpeedDialTenant4.Clear();
			}

			if (lstSpeedDialTenant5 != null)
			{
				lstSpeedDialTenant5.Clear();
			}

			if (lstSpeedDialTenant6 != null)
			{
				lstSpeedDialTenant6.Clear();
			}

			if (lstSpeedDialTenant7 != null)
			{
				lstSpeedDialTenant7.Clear();
			}

			if (lstSpeedDialTenant8 != null)
			{
				lstSpeedDialTenant8.Clear();
			}
		}

		private static List<ClientEngine.DataStructure.CDataStructGetListMember.FeatureList> LstFeatureList = null;
		/// <summary>
		/// The setter also passes the list to GlobalData.CData.lstFeatureList. The list properties
		/// below with a backing field follow the same pattern, each forwarding to the same-named
		/// GlobalData.CData member.
		/// </summary>
		public static List<ClientEngine.DataStructure.CDataStructGetListMember.FeatureList> lstFeatureList
		{
			get
			{
				return LstFeatureList;
			}
			set
			{
				LstFeatureList = value;
				GlobalData.CData.lstFeatureList = value;
			}
		}

		private static List<ClientEngine.DataStructure.CDataStructGetListMember.TrunkGroupList> LstTrunkGroupList = null;
		public static List<ClientEngine.DataStructure.CDataStructGetListMember.TrunkGroupList> lstTrunkGroupList
		{
			get
			{
				return LstTrunkGroupList;
			}
			set
			{
				LstTrunkGroupList = value;
				GlobalData.CData.lstTrunkGroupList = value;
			}
		}

		/// <summary>
		/// Gets or sets the Trunk Group Member List of PBX
		/// </summary>
		private static List<ClientEngine.DataStructure.CDataStructGetListMember.TrunkGroupMember> LstGetTrunkGroupMember = null;
		public static List<ClientEngine.DataStructure.CDataStructGetListMember.TrunkGroupMember> lstGetTrunkGroupMember
		{
			get
			{
				return LstGetTrunkGroupMember;
			}
			set
			{
				LstGetTrunkGroupMember = value;
				GlobalData.CData.lstGetTrunkGroupMember = value;
			}
		}

		/// <summary>
		/// A plain field with no GlobalData copy. PrintAllData iterates it with no null check.
		/// </summary>
		public static List<ClientEngine.DataStructure.CDataStructGetListMember.ExtensionGroupList> lstGetExtensionGroupList = null;

		private static List<ClientEngine.DataStructure.CDataStructGetListMember.VMGroupList> LstVMGroupList = null;
		public static List<ClientEngine.DataStructure.CDataStructGetListMember.VMGroupList> lstVMGroupList
		{
			get
			{
				return LstVMGroupList;
			}
			set
			{
				LstVMGroupList = value;
				GlobalData.CData.lstVMGroupList = value;
			}
		}

		private static List<ClientEngine.DataStructure.CDataStructGetListMember.VMGroupMember> LstVMGroupMember = null;
		public static List<ClientEngine.DataStructure.CDataStructGetListMember.VMGroupMember> lstVMGroupMember
		{
			get
			{
				return LstVMGroupMember;
			}
			set
			{
				LstVMGroupMember = value;
				GlobalData.CData.lstVMGroupMember = value;
			}
		}

		/// <summary>
		/// Broadcast lists are plain fields and are not copied to GlobalData.CData.
		/// </summary>
		public static List<ClientEngine.DataStructure.CDataStructGetListMember.BroadcastGroupList> lstBroadcastGroupList = null;
		public static List<ClientEngine.DataStructure.CDataStructGetListMember.BroadcastGroupMember> lstBroadcastGroupMember = null;

		private static List<ClientEngine.DataStructure.CDataStructGetListMember.DoorphoneList> LstDoorphoneList = null;
		public static List<ClientEngine.DataStructure.CDataStructGetListMember.DoorphoneList> lstDoorphoneList
		{
			get
			{
				return LstDoorphoneList;
			}
			set
			{
				LstDoorphoneList = value;
				GlobalData.CData.lstDoorphoneList = value;
			}
		}

		/// <summary>
		/// The backing field is public. Code that assigns LstExternalSensorList directly skips the
		/// copy to GlobalData.CData that the property setter below makes.
		/// </summary>
		public static List<ClientEngine.DataStructure.CDataStructGetListMember.ExternalSensorList> LstExternalSensorList = null;
		public static List<ClientEngine.DataStructure.CDataStructGetListMember.ExternalSensorList> lstExternalSensorList
		{
			get
			{
				return LstExternalSensorList;
			}
			set
			{
				LstExternalSensorList = value;
				GlobalData.CData.lstExternalSensorList = value;
			}
		}

		private static List<ClientEngine.DataStructure.CDataStructGetListMember.SVMList> LstSVMList = null;
		public static List<ClientEngine.DataStructure.CDataStructGetListMember.SVMList> lstSVMList
		{
			get
			{
				return LstSVMList;
			}
			set
			{
				LstSVMList = value;
				GlobalData.CData.lstSVMList = value;
			}
		}

		private static List<ClientEngine.DataStructure.CDataStructGetListMember.ParkDevice> LstParkDevice = null;
		public static List<ClientEngine.DataStructure.CDataStructGetListMember.ParkDevice> lstParkDevice
		{
			get
			{
				return LstParkDevice;
			}
			set
			{
				LstParkDevice = value;
				GlobalData.CData.lstParkDevice = value;
			}
		}

		private static List<ClientEngine.DataStructure.CDataStructGetListMember.PagingGroup> LstPagingGroup = null;
		public static List<ClientEngine.DataStructure.CDataStructGetListMember.PagingGroup> lstPagingGroup
		{
			get
			{
				return LstPagingGroup;
			}
			set
			{
				LstPagingGroup = value;
				GlobalData.CData.lstPagingGroup = value;
			}
		}

		public static List<ClientEngine.DataStructure.CDataStructGetListMember.ExternalPager> lstExternalPager = null;
		/// <summary>
		/// Starts as an empty list, not null, so PrintAllData can iterate it before any data
		/// arrives.
		/// </summary>
		public static List<ClientEngine.DataStructure.CDataStructGetListMember.SystemSpeedDial> lstSystemSpeedDial = new List<ClientEngine.DataStructure.CDataStructGetListMember.SystemSpeedDial>();
		/// <summary>
		/// Gets or sets the Message Waiting List of PBX
		/// </summary>
		public static List<ClientEngine.DataStructure.CDataStructGetListMember.MessageWaiting> lstMessageWaiting = null;
		/// <summary>
		/// PrintAllData checks this list for null before logging it.
		/// </summary>
		public static List<ClientEngine.DataStructure.CDataStrucICDGroup.AgentLoginStatus> lstAgentLoginStatus = null;

		public static CA.Outlook.Addin.OutlookInfo outlookInfo = new CA.Outlook.Addin.OutlookInfo();

		/// <summary>
		/// One of the lists emptied by ClearAllTenantSpeedDialMemory.
		/// </summary>
		public static List<ClientEngine.DataStructure.CDataStructGetListMember.SystemSpeedDial> g_lstAllTenantSpeedDial = new List<ClientEngine.DataStructure.CDataStructGetListMember.SystemSpeedDial>();

		//OIG

		private static List<ClientEngine.DataStructure.CDataStrucServerInfor.ServerVMInfo> LstServerVMInforList = new List<ClientEngine.DataStructure.CDataStrucServerInfor.ServerVMInfo>();
		/// <summary>
		/// Starts as an empty list, and its setter also passes each new list to GlobalData.CData.
		/// </summary>
		public static List<ClientEngine.DataStructure.CDataStrucServerInfor.ServerVMInfo> lstServerVMInforList
		{
			get
			{
				return LstServerVMInforList;
			}
			set
			{
				LstServerVMInforList = value;
				GlobalData.CData.lstServerVMInforList = value;
			}
		}

		private static ClientEngine.DataStructure.CDataStrucServerInfor.GetCAServerUserProfile G_CaServerUserProfile = new ClientEngine.DataStructure.CDataStrucServerInfor.GetCAServerUserProfile();
		/// <summary>
		/// Assigning a profile also sets OptionVMIndex before mirroring. If blvmNo is false, the
		/// index becomes 1 whatever vmNo holds; if it is true with vmNo 3, the index becomes 3. The
		/// setter reads the profile's fields, so a null assignment throws.
		/// </summary>
		public static ClientEngine.DataStructure.CDataStrucServerInfor.GetCAServerUserProfile g_CaServerUserProfile
		{
			get
			{
				return G_CaServerUserProfile;
			}
			set
			{
				G_CaServerUserProfile = value;
				OptionVMIndex = G_CaServerUserProfile.blvmNo ? G_CaServerUserProfile.vmNo : 1;
				GlobalData.CData.g_CaServerUserProfile = value;
			}
		}

		/// <summary>
		/// Gets or sets the Server common contact datatable
		/// </summary>
		public static System.Data.DataTable g_dtServerComContactList = null;
		public static System.Data.DataTable g_dtServerComContactListForCABasic = null;

		public static List<ClientEngine.DataStructure.CDataStrucServerInfor.ServerDepartment> lstServerDepartment = null;

		public static List<ClientEngine.DataStructure.CDataStrucServerInfor.CAFunction> g_lstCAServerFunctionList = null;

		public static List<ClientEngine.DataStructure.CDataStrucServerInfor.LdapInfo> g_lstCAServerLDAPInfor = null;

		private static List<ClientEngine.DataStructure.CDataStrucServerInfor.ServerScheduleList> LstCAServerScheduleList = null;
		/// <summary>
		/// Assigning the server schedules rebuilds scheduleResult. Each entry is converted to an
		/// outlookScheduleInfo with UTC start and end times, then matched by function name to a
		/// function-list row. The getter returns the raw list as assigned.
		/// </summary>
		public static List<ClientEngine.DataStructure.CDataStrucServerInfor.ServerScheduleList> g_lstCAServerScheduleList
		{
			get
			{
				return LstCAServerScheduleList;
			}
			set
			{
				LstCAServerScheduleList = value;
				List<CA.CRM.CCRMDataStruct.outlookScheduleInfo> lstSchedule = new List<CA.CRM.CCRMDataStruct.outlookScheduleInfo>();
				// The foreach throws on a null list. dtblFunctionList must already be loaded,
				// because Select is called on it for each schedule.
				foreach (ClientEngine.DataStructure.CDataStrucServerInfor.ServerScheduleList schedule in value)
				{
					CA.CRM.CCRMDataStruct.outlookScheduleInfo scheduleInfo = new CA.CRM.CCRMDataStruct.outlookScheduleInfo();
					// The PBX time fields are cast to int and marked DateTimeKind.Utc. A field
					// outside the DateTime range, such as month 13, throws
					// ArgumentOutOfRangeException, and scheduleResult is then left unchanged.
					scheduleInfo.EndTime = new DateTime((int)schedule.endTime.year, (int)schedule.endTime.month, (int)schedule.endTime.day,
						(int)schedule.endTime.hour, (int)schedule.endTime.minute, (int)schedule.endTime.second, DateTimeKind.Utc);
					scheduleInfo.StartTime = new DateTime((int)schedule.startTime.year, (int)schedule.startTime.month, (int)schedule.startTime.day,
						(int)schedule.startTime.hour, (int)schedule.startTime.minute, (int)schedule.startTime.second, DateTimeKind.Utc);

					// Single quotes are doubled for the DataTable filter syntax. A function named
					// Day's End becomes FN_Name = 'Day''s End'. A null name becomes an empty
					// string and only matches an empty FN_Name.
					string strFilter = "FN_Name = '" + (schedule.functionName ?? string.Empty).Replace("'", "''") + "'";
					DataRow[] foundRows = dtblFunctionList.Select(strFilter);
					// A schedule whose function name has no row is dropped. When several rows
					// match, the first row's Sequence is used.
					if (foundRows.Length != 0)
					{
						scheduleInfo.functionNumber = (int)foundRows[0]["Sequence"];
						lstSchedule.Add(scheduleInfo);
					}
				}
				// The previous scheduleResult is replaced, not merged, so only the schedules from
				// this assignment remain.
				scheduleResult = lstSchedule;
			}
		}

		public static List<ClientEngine.DataStructure.CDataStrucServerInfor.ServerMissedCall> g_lstCAServerMissedCallList = null;

		private static List<ClientEngine.DataStructure.CDataStrucServerInfor.OtherCAServersInfo> LstOtherCAServerInfoList = null;
		/// <summary>
		/// The setter also passes the list to GlobalData.CData.g_lstOtherCAServersInfoList.
		/// </summary>
		public static List<ClientEngine.DataStructure.CDataStrucServerInfor.OtherCAServersInfo> g_lstOtherCAServersInfoList
		{
			get
			{
				return LstOtherCAServerInfoList;
			}
			set
			{
				LstOtherCAServerInfoList = value;
				GlobalData.CData.g_lstOtherCAServersInfoList = value;
			}
		}

		public static List<ClientEngine.DataStructure.CDataStrucServerInfor.ServerFunctionName> g_lstCAServerFunctionNameList = null;

		private static ClientEngine.DataStructure.CDataStrucServerInfor.ServerDialMod LstServerDialModification = null;
		/// <summary>
		/// The setter also passes the value to GlobalData.CData.LstServerDialModification.
		/// </summary>
		public static ClientEngine.DataStructure.CDataStrucServerInfor.ServerDialMod g_ServerDialModification
		{
			get
			{
				return LstServerDialModification;
			}
			set
			{
				LstServerDialModification = value;
				GlobalData.CData.LstServerDialModification = value;
			}
		}

		/// <summary>
		/// The eight per-tenant speed-dial lists start as null. ClearAllTenantSpeedDialMemory
		/// empties those that exist.
		/// </summary>
		public static List<CDataStructGetListMember.SystemSpeedDial> lstSpeedDialTenant1 = null;
		public static List<CDataStructGetListMember.SystemSpeedDial> lstSpeedDialTenant2 = null;
		public static List<CDataStructGetListMember.SystemSpeedDial> lstSpeedDialTenant3 = null;
		public static List<CDataStructGetListMember.SystemSpeedDial> lstSpeedDialTenant4 = null;
		public static List<CDataStructGetListMember.SystemSpeedDial> lstSpeedDialTenant5 = null;
		public static List<CDataStructGetListMember.SystemSpeedDial> lstSpeedDialTenant6 = null;
		public static List<CDataStructGetListMember.SystemSpeedDial> lstSpeedDialTenant7 = null;
		public static List<CDataStructGetListMember.SystemSpeedDial> lstSpeedDialTenant8 = null;

        public static ClientEngine.DataStructure.CDataStrucServerInfor.GetCAServerUserProfile SetCommonContact = null;

        public static int lastNwkDeptNo = 0;
        public static string OwnServerId = string.Empty;
		/// <summary>
		/// The list is created on first read and the same instance is returned afterwards, so
		/// callers never get null. With no setter, it is changed only through the list's own
		/// methods.
		/// </summary>
		public static List<string> ChatCallBackExtensionList
		{
			get
			{
				if (m_lstCallBackExtension == null)
				{
					m_lstCallBackExtension = new List<String>();
				}
				return m_lstCallBackExtension;
			}
		}

        public static bool IsPromptErrorMessage = false;
		
		private static List<string> m_lstCallBackExtension = null;

		public static List<CDataStructGetListMember.DoorphoneList> lstTempGetDoorPhoneList = null;
		public static List<CDataStructGetListMember.ExternalSensorList> lstTempGetExternalSensorList = null;
		public static List<CDataStructGetListMember.SVMList> lstTempGetSVMList = null;
		public static List<CDataStructGetListMember.ExtensionGroupList> lstTempGetExtensionGroupList = null;
		public static List<CDataStructGetListMember.ExtensionGroupMember> lstTempGetExtensionGroupMember = null;
		public static List<ClientEngine.DataStructure.CDataStrucServerInfor.ServerDepartment> lstTempServerDepartment = null;
		public static System.Data.DataTable g_dtTempServerComContactList = null;
		public static System.Data.DataRow ownExtCommonContactDr = null;
		public static bool boIsSpeedDialRestrict = false;

		/* Maintain the contact list information
		 * 1. [Key] = Location - ToolStripMenuItem, [Value] = DataTable
		 *  DataTable1 DataTable2  DataTable3
		 *    Office     Mobile    Secretary
		 *    Office2    Mobile2   Secretary2 
		 *    Office3    Mobile3   Secretary3
		 *    
		 * 2. [Key] = Suffix
		 *    <Columns>
		 *    <LoginLogoutList> - For Key Visible,LineIcon
		 *    <Status> - for Key of Display, ExtStatus and PhoneStatus
		 *    <AbsentMsgIcon>
		 *    <Contact> - Key Visible, CRM
		 *    <ExtStatus> - Key Display, LineIcon, AbsentMsg, FwdDND
		 *    <DisplayName> - Key Visible
		 *    <contactID>
		 *    <ExtFlag>
		 *    <AbsentMsg> - Key AbsentMsg
		 *    <FwdDND> - Key FwdDND
		 *    <CAStatus> - CAStatus ,> PublicToolTips + LineIcon
		 *    <PhoneOffice> - Key Visible, ExtStatus, PRefix, PublicToolTips, PhoneStatus, DisplayName, AbsentMsg
		 *    <ICDStatus> - Key PreFix
		 *    <ContactGroup>
		 *    <ContactType>
		 *    <IsICDGroup> - Key ICDGroupExt
		 *    <ICDGroupExt>
		 *    <SpeedDialType>
		 *    <PhoneType>
		 *    <Location>
		 *    <PhoneMobile>
		 *    <PhoneHome>
		 *    <PhoneSecretary>
		 *    <VoiceMail>
		 *    <IsCentralizedVM>
		 *    <IsManualKeyInVM>
		 *    <Email>
		 *    <EmailToSMS>
		 *    <Door>
		 *    <Sensor>
		 *    <Dummy>
		 *    <PBXAssocId>
		 *    <TabGroupIndex>
		 *    <ServerID>
		 */
		public static void AddLocation(string Location)
		{
			// A null or empty location is ignored, so no table is keyed by an empty name.
			if (string.IsNullOrEmpty(Location))
				return;

			// Created lazily with EnforceConstraints off, so rows that break a column constraint
			// are not checked by the DataSet.
			if (g_dsContactListInfo == null)
			{
				g_dsContactListInfo = new DataSet();
				g_dsContactListInfo.EnforceConstraints = false;
			}

			// One table per location name. Calling again for a location that already exists
			// changes nothing, and the existing rows are kept.
			DataTable dt = g_dsContactListInfo.Tables[Location];
			if (dt == null)
			{
				dt = new DataTable();
				dt.TableName = Location;
				
				// Columns created without a DataType hold strings. Only the columns that set
				// DataType below hold other types.
				DataColumn dc1 = new DataColumn();
				dc1.ColumnName = "LoginLogoutList";
				
				DataColumn dc2 = new DataColumn();
				dc2.ColumnName = "Status";
				
				DataColumn dc3 = new DataColumn();
				dc3.ColumnName = "AbsentMsgIcon";
				
				DataColumn dc4 = new DataColumn();
				dc4.ColumnName = "Contact";
				// Contact, Location, Email and EmailToSMS hold CCSSortableItem objects, not
				// strings.
				dc4.DataType = typeof(Components.CCustomItems.CCSSortableItem);
				
				DataColumn dc5 = new DataColumn();
				dc5.ColumnName = "ExtStatus";
				dc5.DataType = typeof(ClientEngine.DataStructure.CDataStrucMain.LineStatus);
				// Typed status columns get defaults, so a new row starts as EXT_IDLE,
				// ExtensionStatus.None and AgentLoginStatus.UNKNOWN until the caller sets them.
				dc5.DefaultValue = ClientEngine.DataStructure.CDataStrucMain.LineStatus.EXT_IDLE;
				
				DataColumn dc6 = new DataColumn();
				dc6.ColumnName = "DisplayName";

				DataColumn dc7 = new DataColumn();
				dc7.ColumnName = "contactID";
				dc7.DataType = typeof(int);

				DataColumn dc8 = new DataColumn();
				dc8.ColumnName = "ExtFlag";
				dc8.DataType = typeof(int);
				// A default of 0 makes each new row a Friend in terms of the ContactFlag enum.
				dc8.DefaultValue = 0;

				DataColumn dc9 = new DataColumn();
				dc9.ColumnName = "AbsentMsg";

				DataColumn dc10 = new DataColumn();
				dc10.ColumnName = "FwdDND";

				DataColumn dc12 = new DataColumn();
				dc12.ColumnName = "CAStatus";
				dc12.DataType = typeof(ClientEngine.DataStructure.CDataStrucMain.ExtensionStatus);
				dc12.DefaultValue = ClientEngine.DataStructure.CDataStrucMain.ExtensionStatus.None;
				
				DataColumn dc13 = new DataColumn();
				dc13.ColumnName = "PhoneOffice";
				
				DataColumn dc14 = new DataColumn();
				dc14.ColumnName = "ICDStatus";
				dc14.DataType = typeof(ClientEngine.DataStructure.CDataStrucMain.AgentLoginStatus);
				dc14.DefaultValue = ClientEngine.DataStructure.CDataStrucMain.AgentLoginStatus.UNKNOWN;
				
				DataColumn dc15 = new DataColumn();
				dc15.ColumnName = "ContactGroup";
				
				DataColumn dc16 = new DataColumn();
				dc16.ColumnName = "ContactType";
				dc16.DataType = typeof(CEnum.CAContactType);
				dc16.DefaultValue = CEnum.CAContactType.Personal;
				// AllowDBNull is false, so assigning DBNull to ContactType throws. The default of
				// Personal fills it for new rows.
				dc16.AllowDBNull = false;

				DataColumn dc18 = new DataColumn();
				dc18.ColumnName = "IsICDGroup";
				// This column has no DataType, so it is a string column even though its default is
				// given as false.
				dc18.DefaultValue = false;

				DataColumn dc19 = new DataColumn();
				dc19.ColumnName = "ICDGroupExt";

				DataColumn dc21 = new DataColumn();
				dc21.ColumnName = "SpeedDialType";

				DataColumn dc22 = new DataColumn();
				dc22.ColumnName = "PhoneType";
				dc22.DataType = typeof(int);
				dc22.DefaultValue = 0;

				DataColumn dc23 = new DataColumn();
				dc23.ColumnName = "Location";
				dc23.DataType = typeof(Components.CCustomItems.CCSSortableItem);

				DataColumn dc24 = new DataColumn();
				dc24.ColumnName = "PhoneMobile";

				DataColumn dc25 = new DataColumn();
				dc25.ColumnName = "PhoneHome";

				DataColumn dc26 = new DataColumn();
				dc26.ColumnName = "PhoneSecretary";

				DataColumn dc27 = new DataColumn();
				dc27.ColumnName = "VoiceMail";

				DataColumn dc28 = new DataColumn();
				dc28.ColumnName = "IsCentralizedVM";

				DataColumn dc29 = new DataColumn();
				dc29.ColumnName = "IsManualKeyInVM";

				DataColumn dc30 = new DataColumn();
				dc30.ColumnName = "Email";
				dc30.DataType = typeof(Components.CCustomItems.CCSSortableItem);

				DataColumn dc31 = new DataColumn();
				dc31.ColumnName = "EmailToSMS";
				dc31.DataType = typeof(Components.CCustomItems.CCSSortableItem);

				DataColumn dc32 = new DataColumn();
				dc32.ColumnName = "Door";

				DataColumn dc33 = new DataColumn();
				dc33.ColumnName = "Sensor";

				DataColumn dc34 = new DataColumn();
				dc34.ColumnName = "Dummy";

				DataColumn dc35 = new DataColumn();
				dc35.ColumnName = "PBXAssocId";
				dc35.DataType = typeof(int);
				dc35.DefaultValue = 0;
				// PBXAssocId and TabGroupIndex cannot be null. New rows get 0 and -1 respectively.
				dc35.AllowDBNull = false;

                DataColumn dc36 = new DataColumn();
                dc36.ColumnName = "TabGroupIndex";
				dc36.DataType = typeof(int);
				dc36.DefaultValue = -1;
				dc36.AllowDBNull = false;

				DataColumn dc37 = new DataColumn();
				dc37.ColumnName = "ServerID";

                // The columns are added in the order listed here, which sets their ordinal
                // positions. The list has 34 columns; dc11, dc17 and dc20 are not created, so the
                // numbering has gaps.
                dt.Columns.AddRange(new DataColumn[] { dc1, dc2, dc3, dc4, dc5, 
                dc6, dc7, dc8, dc9, dc10, 
                dc12, dc13, dc14, dc15, dc16, 
                dc18, dc19, dc21, dc22, dc23, 
                dc24, dc25, dc26, dc27, dc28, 
                dc29, dc30, dc31, dc32, dc33,
                dc34, dc35, dc36, dc37 });
				g_dsContactListInfo.Tables.Add(dt);
			}
		}

		public static void RemoveLocation(string Location)
		{
			// A null or empty name, a null DataSet or an unknown location all return without
			// change.
			if (string.IsNullOrEmpty(Location) || g_dsContactListInfo == null)
				return;
			if (g_dsContactListInfo.Tables[Location] != null)
				g_dsContactListInfo.Tables.Remove(Location);
		}

		/// <summary>
		/// Starts as a new DataSet with the default EnforceConstraints. The lazy creation in
		/// AddLocation, which turns constraints off, only runs after this field has been set to
		/// null.
		/// </summary>
		public static DataSet g_dsContactListInfo = new DataSet();

		#region Print All Info (Debug)
		/// <summary>
		/// For debug only, print all info EXCEPT ContactList and CallHistory
		/// </summary>
		internal static void PrintAllData()
		{
			// Writes each PBX list to the debug log under a header that names the printed fields.
			// Only IncomingGroupMemberDictionary, AgentLoginState and lstAgentLoginStatus are
			// checked for null; every other list is iterated directly and must be assigned before
			// this is called.
			LoggerIF.CDebugLog.writeInfo("------ PRINT ALL INFO START ------");

			LoggerIF.CDebugLog.writeInfo("------ FeatureList (featureDigits,featureNo,flg)  ------");
			foreach (CDataStructGetListMember.FeatureList list in lstFeatureList)
			{
				LoggerIF.CDebugLog.writeInfo(list.featureDigits + " " +
											 list.featureNo.ToString() + " " +
											 list.flg.ToString());
			}

			LoggerIF.CDebugLog.writeInfo("------ TrunkGroupList (tenantNo,trunkGroupName,trunkGroupNo) ------");
			foreach (CDataStructGetListMember.TrunkGroupList list in lstTrunkGroupList)
			{
				LoggerIF.CDebugLog.writeInfo(list.tenantNo.ToString() + " " +
											 list.trunkGroupName + " " +
											 list.trunkGroupNo.ToString());
			}

			LoggerIF.CDebugLog.writeInfo("------ TrunkGroupMember (coNo,deviceNumber,memberName,trunkGroupNo) ------");
			foreach (CDataStructGetListMember.TrunkGroupMember list in lstGetTrunkGroupMember)
			{
				LoggerIF.CDebugLog.writeInfo(list.coNo + " " +
											 list.deviceNumber.ToString() + " " +
											 list.memberName + " " +
											 list.trunkGroupNo.ToString());
			}

			LoggerIF.CDebugLog.writeInfo("------ ExtensionGroupList (extGroupName,extGroupNo,tenantNo) ------");
			foreach (CDataStructGetListMember.ExtensionGroupList list in lstGetExtensionGroupList)
			{
				LoggerIF.CDebugLog.writeInfo(list.extGroupName + " " +
											 list.extGroupNo.ToString() + " " +
											 list.tenantNo.ToString());
			}

			LoggerIF.CDebugLog.writeInfo("------ ExtensionGroupMember (deviceNo,deviceNumber,extGroupNo,memberName,numberOfBch,psNo) ------");
			foreach (CDataStructGetListMember.ExtensionGroupMember list in GlobalData.CAcqInfo.ExtensionGroupMemberDictionary.Values)
			{
				LoggerIF.CDebugLog.writeInfo(list.deviceNo.ToString() + " " +
											 list.deviceNumber + " " +
											 list.extGroupNo.ToString() + " " +
											 list.memberName + " " +
											 list.numberOfBch.ToString() + " " +
											 list.psNo);
			}

			LoggerIF.CDebugLog.writeInfo("------ IncomingGroupList (acdMode,extNumber,groupDeviceNumber,groupType,incomingGroupName,incomingGroupNo) ------");
			foreach (CDataStructGetListMember.IncomingGroupList list in GlobalData.CAcqInfo.IncomingGroupDictionary.Values)
			{
				LoggerIF.CDebugLog.writeInfo(list.acdMode.ToString() + " " +
											 list.extNumber + " " +
											 list.groupDeviceNumber.ToString() + " " +
											 list.groupType.ToString() + " " +
											 list.incomingGroupName + " " +
											 list.incomingGroupNo.ToString());
			}

			LoggerIF.CDebugLog.writeInfo("------ IncomingGroupMember (extNumber,groupDeviceNumber) ------");
			// The only GlobalData dictionary guarded against null. Each member of every incoming
			// group is written on its own line as the group key and the member.
			if (GlobalData.CAcqInfo.IncomingGroupMemberDictionary != null)
			{
				foreach (KeyValuePair<string, List<string>> dictionary in GlobalData.CAcqInfo.IncomingGroupMemberDictionary)
				{
					foreach (string list in dictionary.Value)
					{
						LoggerIF.CDebugLog.writeInfo(dictionary.Key.ToString() + " " +
													 list);

					}
				}
			}

			LoggerIF.CDebugLog.writeInfo("------ VMGroupList (dialingNumber,memberName) ------");
			foreach (CDataStructGetListMember.VMGroupList list in lstVMGroupList)
			{
				LoggerIF.CDebugLog.writeInfo(list.dialingNumber + " " +
											 list.memberName);
			}

			LoggerIF.CDebugLog.writeInfo("------ VMGroupMember (dialingNumber,grpDialingNumber) ------");
			foreach (CDataStructGetListMember.VMGroupMember list in lstVMGroupMember)
			{
				LoggerIF.CDebugLog.writeInfo(list.dialingNumber + " " +
											 list.grpDialingNumber);
			}

			LoggerIF.CDebugLog.writeInfo("------ BroadcastGroupList (broadcastGroupName,broadcastGroupNo) ------");
			foreach (CDataStructGetListMember.BroadcastGroupList list in lstBroadcastGroupList)
			{
				LoggerIF.CDebugLog.writeInfo(list.broadcastGroupName + " " +
											 list.broadcastGroupNo.ToString());
			}

			LoggerIF.CDebugLog.writeInfo("------ BroadcastGroupMember (dialingNumber,groupNo) ------");
			foreach (CDataStructGetListMember.BroadcastGroupMember list in lstBroadcastGroupMember)
			{
				LoggerIF.CDebugLog.writeInfo(list.dialingNumber + " " +
											 list.groupNo.ToString());
			}

			LoggerIF.CDebugLog.writeInfo("------ DoorphoneList (deviceNumber,doorPhoneNo,memberName) ------");
			foreach (CDataStructGetListMember.DoorphoneList list in lstDoorphoneList)
			{
				LoggerIF.CDebugLog.writeInfo(list.deviceNumber.ToString() + " " +
											 list.doorPhoneNo + " " +
											 list.memberName);
			}

			LoggerIF.CDebugLog.writeInfo("------ ExternalSensorList (deviceNumber,memberName,sensorNo) ------");
			foreach (CDataStructGetListMember.ExternalSensorList list in lstExternalSensorList)
			{
				LoggerIF.CDebugLog.writeInfo(list.deviceNumber.ToString() + " " +
											 list.memberName + " " +
											 list.sensorNo);
			}

			LoggerIF.CDebugLog.writeInfo("------ SVMList (deviceNumber,memberName) ------");
			foreach (CDataStructGetListMember.SVMList list in lstSVMList)
			{
				LoggerIF.CDebugLog.writeInfo(list.dialingNumber + " " +
											 list.memberName);
			}

			LoggerIF.CDebugLog.writeInfo("------ ParkDevice (areaNumber,parkDevID) ------");
			foreach (CDataStructGetListMember.ParkDevice list in lstParkDevice)
			{
				LoggerIF.CDebugLog.writeInfo(list.areaNumber.ToString() + " " +
											 list.parkDevID.ToString());
			}

			LoggerIF.CDebugLog.writeInfo("------ PagingGroup (deviceNumber,status) ------");
			foreach (CDataStructGetListMember.PagingGroup list in lstPagingGroup)
			{
				LoggerIF.CDebugLog.writeInfo(list.deviceNumber.ToString() + " " +
											 list.status.ToString());
			}

			LoggerIF.CDebugLog.writeInfo("------ ExternalPager (deviceNumber,extensionNo,status) ------");
			foreach (CDataStructGetListMember.ExternalPager list in lstExternalPager)
			{
				LoggerIF.CDebugLog.writeInfo(list.deviceNumber.ToString() + " " +
											 list.extensionNo + " " +
											 list.status.ToString());
			}

			// Login states are printed only when the contact-status singleton holds a dictionary.
			if (CA.Common.ContactStatusCtrl.m_singleton.AgentLoginState != null)
			{
				LoggerIF.CDebugLog.writeInfo("------ ICDGroupLoginLogoutState (extNumber,loginState) ------");
				foreach (KeyValuePair<string, ClientEngine.DataStructure.CDataStrucMain.AgentLoginStatus> dictionary in CA.Common.ContactStatusCtrl.m_singleton.AgentLoginState)
				{
					LoggerIF.CDebugLog.writeInfo(dictionary.Key.ToString() + " " +
												 dictionary.Value.ToString());
				}
			}

			LoggerIF.CDebugLog.writeInfo("------ SystemSpeedDial (registeredDigits,serialNumber,speedDialName) ------");
			foreach (CDataStructGetListMember.SystemSpeedDial list in lstSystemSpeedDial)
			{
				LoggerIF.CDebugLog.writeInfo(list.registeredDigits + " " +
											 list.serialNumber.ToString() + " " +
											 list.speedDialName);
			}

			LoggerIF.CDebugLog.writeInfo("------ MessageWaiting (diallingNumber) ------");
			foreach (CDataStructGetListMember.MessageWaiting list in lstMessageWaiting)
			{
				LoggerIF.CDebugLog.writeInfo(list.diallingNumber);
			}

			if (lstAgentLoginStatus != null)
			{
				LoggerIF.CDebugLog.writeInfo("------ AgentLoginStatus (icdGroupDialNumber,loggedInState) ------");
				foreach (CDataStrucICDGroup.AgentLoginStatus list in lstAgentLoginStatus)
				{
					LoggerIF.CDebugLog.writeInfo(list.icdGroupDialNumber + " " +
												 list.loggedInState.ToString());
				}
			}

			LoggerIF.CDebugLog.writeInfo("------ PRINT ALL INFO END ------");
		}
		#endregion

		// Initial the General database and load some of the data table into buffer
		public static bool InitDataBuffer()
		{
			// Opens the application database first. On failure it shows the loading error, logs
			// out, and returns false without loading any table.
			if (!CCmdManager.Database("DatabaseApp", CEnum.DB_INTEGER.DB_APPINFO))
			{
				Components.CDialog.CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_DBLOADINGERR, Components.CDialog.CMessageBox.buttontype.OK,
					CConstant.GetInstance.CA_APPNAME, Components.CDialog.CMessageBox.iconType.Error);

				// Logout runs before returning, so the caller gets false only after the session
				// has been closed.
				CA.Logout.CLogout.CALogout();
				return false;
			}

			// Only these two tables come from the application database here. The user tables are
			// loaded by InitUserDataBuffer.
			dtblAppInfo = CWrapManager.LoadTable(CEnum.DBTBL_INTEGER.db_appInfo, "cadb_appInfo");
			
			dtblExtensionHistory = CWrapManager.LoadTable(CEnum.DBTBL_INTEGER.db_extensionHistory, "cadb_ExtensionHistory");

			return true;
		}

		/// <summary>
		/// Reloads one table from the database and stores it in its field. Enum values with no case
		/// below still load a table, which is then discarded.
		/// </summary>
		public static void UpdateDataBuffer(CEnum.DBTBL_INTEGER iNumber, string strName)
		{
			DataTable dt = null;
			// The load happens before the switch, so a failing load throws before any field is
			// replaced.
			dt = CWrapManager.LoadTable(iNumber, strName);

			switch (iNumber)
			{
				case CEnum.DBTBL_INTEGER.db_fwdexhistory: 
					dtblForwardExHistory = dt;
					break;
				case CEnum.DBTBL_INTEGER.db_fwdinhistory:
					dtblForwardInHistory = dt;
					break;
				case CEnum.DBTBL_INTEGER.db_appInfo:
					dtblAppInfo = dt;
					break;
				case CEnum.DBTBL_INTEGER.db_contactlist:
					// These assignments go through property setters. The contact table gets its
					// ContactID key again, and the option table pushes its values to GlobalData
					// again.
					dtblContactList = dt;
					break;
				case CEnum.DBTBL_INTEGER.db_dialhistory:
					dtblDialHistory = dt;
					break;
				case CEnum.DBTBL_INTEGER.db_dialmodification:
					dtblDialModification = dt;
					break;
				case CEnum.DBTBL_INTEGER.db_functionlist:
					dtblFunctionList = dt;
					// A reloaded function list must get the Sequence default of -1 again, as
					// InitUserDataBuffer gives it. New rows created without a sequence then read
					// -1.
					dtblFunctionList.Columns["Sequence"].DefaultValue = -1;
					break;
				case CEnum.DBTBL_INTEGER.db_gridviewsetting:
					dtblGridViewSetting = dt;
					break;
                case CEnum.DBTBL_INTEGER.db_history:
					dtblHistory = dt;
					break;
				case CEnum.DBTBL_INTEGER.db_loginInfo:
					dtblLoginInfo = dt;
					break;
				case CEnum.DBTBL_INTEGER.db_option:
					// Reloading options also refreshes iSearchDial, the pop-up settings and the
					// voice-mail values in GlobalData.
					dtblOption = dt;
					break;
				case CEnum.DBTBL_INTEGER.db_speeddial:
					dtblSpeedDial = dt;
					break;
				case CEnum.DBTBL_INTEGER.db_direct:
					dtblRedirectHistory = dt;
					break;
				case CEnum.DBTBL_INTEGER.db_icdsp:
					dtblICDGroupSupervisor = dt;
					break;
				case CEnum.DBTBL_INTEGER.db_message:
					dtblMessage = dt;
					break;
				case CEnum.DBTBL_INTEGER.db_functionKey:
					dtblFunctionKey = dt;
					break;
				case CEnum.DBTBL_INTEGER.db_LDAP_Name_List:
					dtblLdapNameList = dt;
					break;
				case CEnum.DBTBL_INTEGER.db_LDAP_Server_List:
					dtblLdapServerList = dt;
					break;
				case CEnum.DBTBL_INTEGER.db_absentMessageIcon:
					dtblAbsentMessageIcon = dt;
                    break;
                case CEnum.DBTBL_INTEGER.db_absentMsgIconLink:
                    dtblAbsentMsgIconLink = dt;
                    break;
				case CEnum.DBTBL_INTEGER.db_DefTransFunctList:
					dtblDefTransFunctList = dt;
					break;
				case CEnum.DBTBL_INTEGER.db_accountCodeHistory:
					dtblAccountCodeHistory = dt;
					break;
				case CEnum.DBTBL_INTEGER.db_extensionHistory:
					dtblExtensionHistory = dt;
					break;
				case CEnum.DBTBL_INTEGER.db_centralizedVM:
					dtblCentralizedVM = dt;
					break;
				case CEnum.DBTBL_INTEGER.db_FollowMe:
					dtblFollowMe = dt;
					break;
				case CEnum.DBTBL_INTEGER.db_MyUsingPhone:
					dtblMyUsingPhone = dt;
					break;
			}
		}
		// Load the data from CAuserdb data file
		public static bool InitUserDataBuffer()
		{
			// Loads every user table into its field. Tables assigned before a failure stay
			// assigned, because nothing is rolled back when false is returned.
			try
			{
				// The same failure path applies to the user database. Errors after it are
				// logged, and the method returns false.
				if (!CCmdManager.Database("DatabaseUser", CEnum.DB_INTEGER.DB_USER))
				{
					Components.CDialog.CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_DBLOADINGERR, Components.CDialog.CMessageBox.buttontype.OK,
						CConstant.GetInstance.CA_APPNAME, Components.CDialog.CMessageBox.iconType.Error);

					CA.Logout.CLogout.CALogout();
					return false;
				}
				// The contact table goes through its property setter, which adds the ContactID
				// primary key.
				dtblContactList = CWrapManager.LoadTable(CEnum.DBTBL_INTEGER.db_contactlist, CEnum.DBTBL_NAME.TBL_CONTACT);
				
                dtblDialHistory = CWrapManager.LoadTable(CEnum.DBTBL_INTEGER.db_dialhistory, "cadb_dialhistory");
                dtblDialModification = CWrapManager.LoadTable(CEnum.DBTBL_INTEGER.db_dialmodification, "cadb_dialmodification");
                dtblFunctionList = CWrapManager.LoadTable(CEnum.DBTBL_INTEGER.db_functionlist, "cadb_functionlist");
                // New function rows read -1 for Sequence until a value is assigned.
                // UpdateDataBuffer applies the same default after a reload.
                dtblFunctionList.Columns["Sequence"].DefaultValue = -1;
                dtblGridViewSetting = CWrapManager.LoadTable(CEnum.DBTBL_INTEGER.db_gridviewsetting, "cadb_gridviewsetting");
                dtblHistory = CWrapManager.LoadTable(CEnum.DBTBL_INTEGER.db_history, "cadb_history");
                dtblLoginInfo = CWrapManager.LoadTable(CEnum.DBTBL_INTEGER.db_loginInfo, "cadb_login");
                // Assigning through dtblOption pushes the option values to GlobalData. An empty
                // cadb_option table therefore throws here, and the method returns false.
                dtblOption = CWrapManager.LoadTable(CEnum.DBTBL_INTEGER.db_option, "cadb_option");
                dtblRedirectHistory = CWrapManager.LoadTable(CEnum.DBTBL_INTEGER.db_direct, "cadb_directcall");
                dtblForwardExHistory = CWrapManager.LoadTable(CEnum.DBTBL_INTEGER.db_fwdexhistory, "cadb_fwdexternalhistory");
                dtblForwardInHistory = CWrapManager.LoadTable(CEnum.DBTBL_INTEGER.db_fwdinhistory, "cadb_fwdInternalhistory");
                dtblICDGroupSupervisor = CWrapManager.LoadTable(CEnum.DBTBL_INTEGER.db_icdsp, "cadb_supervisor");
                dtblMessage = CWrapManager.LoadTable(CEnum.DBTBL_INTEGER.db_message, "cadb_message");
                dtblFunctionKey = CWrapManager.LoadTable(CEnum.DBTBL_INTEGER.db_functionKey, "cadb_functionKey");
                dtblLdapNameList = CWrapManager.LoadTable(CEnum.DBTBL_INTEGER.db_LDAP_Name_List, "cadb_LDAP_Name_List");
                dtblLdapServerList = CWrapManager.LoadTable(CEnum.DBTBL_INTEGER.db_LDAP_Server_List, "cadb_LDAP_Server_List");

                dtblAbsentMessageIcon = CWrapManager.LoadTable(CEnum.DBTBL_INTEGER.db_absentMessageIcon, "cadb_AbsentMessageIcon");
                dtblAccountCodeHistory = CWrapManager.LoadTable(CEnum.DBTBL_INTEGER.db_accountCodeHistory, "cadb_AccountCodeHistory");

                // With ID as the key, absent-message icons can be found by Rows.Find.
                dtblAbsentMessageIcon.PrimaryKey = new DataColumn[] { dtblAbsentMessageIcon.Columns["ID"] };

                dtblAbsentMsgIconLink = CWrapManager.LoadTable(CEnum.DBTBL_INTEGER.db_absentMsgIconLink, "cadb_AbsentMsgIconLink");
                // An empty icon table is seeded by CCmdManager for the current extension, along
                // with the icon links, so strExt must already be set. The buffered tables loaded
                // above are not reloaded afterwards.
                if (dtblAbsentMessageIcon != null && dtblAbsentMessageIcon.Rows.Count == 0)
                {
                    CCmdManager.InitialAbsentMessageIcon(CDataBuffer.strExt);
                    CCmdManager.InitialAbsentMsgIconLink(CDataBuffer.strExt);
                }

                dtblDefTransFunctList = CWrapManager.LoadTable(CEnum.DBTBL_INTEGER.db_DefTransFunctList, "cadb_DefTransFunctList");

                dtblCentralizedVM = CWrapManager.LoadTable(CEnum.DBTBL_INTEGER.db_centralizedVM, "cadb_CentralizedVM");
                // dtblContactGroupList is not loaded in this method. It must already hold a table
                // with an ID column, otherwise the exception is caught below and the method
                // returns false.
                dtblContactGroupList.PrimaryKey = new DataColumn[] { dtblContactGroupList.Columns["ID"] };

                // Both key-mapping sets are filled: GetKeyMapping(false) and GetKeyMapping(true)
                // go into the matching PopulateTable call.
                GlobalData.CData.KeyMappingData.PopulateTable(false, CWrapManager.GetKeyMapping(false));
                GlobalData.CData.KeyMappingData.PopulateTable(true, CWrapManager.GetKeyMapping(true));

                CDataBuffer.dtblUserSettings.DataTable = CWrapManager.LoadTable(CEnum.DBTBL_INTEGER.db_usersettings, "cadb_usersettings");

                dtblFollowMe = CWrapManager.LoadTable(CEnum.DBTBL_INTEGER.db_FollowMe, "cadb_followme");
                dtblMyUsingPhone = CWrapManager.LoadTable(CEnum.DBTBL_INTEGER.db_MyUsingPhone, "cadb_MyUsingPhone");
            }
            catch (Exception ex)
            {
                // Every exception is caught, logged with its message, and turned into false.
                // Unlike the database-open failure, no message box is shown and no logout happens
                // here.
                LoggerIF.CErrorLog.writeError("[CDataBuffer - InitUserDatabase]" + ex.Message.ToString());
                return false;
            }
            return true;
		}



		#region Temporary buffer to hold the current display  extension
		/// <summary>
		/// Incremental counter for the customized function display format.
		/// </summary>
		public static int CounterAbsent = -123;
		public static int CounterLoginState = -123;

		public static DataTable TempBuffer = null;
		#endregion

		#region Variables for Performance Enhancement of IdleState
		// for Idle update absent message will only update 1 time
		public static bool boUpdateAbsent = false;

		/// <summary>
		/// Holds the enum's name string, "Normal", not the enum value.
		/// </summary>
		public static string strCAContactListGroup = CEnum.CAContactMode.Normal.ToString();
		#endregion
        public static ClientEngine.DataStructure.CDataStrucMain.LineStatus strCallStatus = ClientEngine.DataStructure.CDataStrucMain.LineStatus.EXT_IDLE;
		public static bool bIsRecordVM = false;
		public static string strVMPassword = "";
		public static bool bIsLeaveVM = false;
		public static string strLeaveVMExt = "";

		/// <summary>
		/// The setter mirrors the flag into GlobalData.CData.boIsServerMode, so both places agree
		/// after each assignment.
		/// </summary>
		public static bool boIsServerMode
        {
            get
            {
                return BoIsServerMode;
            }
            set
            {
                BoIsServerMode = value;
				GlobalData.CData.boIsServerMode = value;
            }
        }

		#region Hold/Retrieve
		public static string strLastTMRCallerID = null;
		public static System.Drawing.Point P_BuffLocation = new System.Drawing.Point(0, 0);
		public static string strLastDialedNum = "";
		public static string strLastCallID = null;
		public static string strDialRemain = "";
		public static bool bIsHold = false;
		public static bool bIsHoldingEnd = false;
		#endregion

		#region Close Ongoing Enable/Disable
		public static bool bCloseKeyAssign = false;
		public static bool bCloseCallControl = false;
		public static bool bCloseTransferConf = false;
		#endregion

		#region Imports/Exports Contact List
		public static bool bIsExporting = false;
		public static int iExportCounter = -1;
		#endregion

		#region Variable to store current message waiting state
		public static string strMessagewaiting = null;
		#endregion

		#region thin client option, indicate acd is being use
		public static bool bIsThinClientAcq = false;
		#endregion

        #region AbsentMessageIcon
		public static bool bIsVMChange = false;
		#endregion

		#region Updated on 7-Apr-2010
		public static int strSubKey;

		/// <summary>
		/// Updated on 7-Apr-2010
		/// Maintain the serialnumber of speed dial that regsitered as ICD Group
		/// </summary>
		public static System.Collections.ArrayList lstICDGroupEnabledList = new System.Collections.ArrayList();
        #endregion
		#region Outlook Add-in
		public static bool OutlookResult = false;
		public static string OutlookFindName = string.Empty;
		public static string OutlookFindNumber = string.Empty;
		private static string outlookCallToBeAnswered = string.Empty;
		public static string OutlookCallToBeAnswered
		{
			get
			{
				return outlookCallToBeAnswered;
			}
			set
			{
				outlookCallToBeAnswered = value;
			}
		}
		#endregion
		
		#region Macro Version
		/// <summary>
		/// Updated on 10-Mar-2010
		/// Indicate whether the macro version got changed or not
		/// </summary>
		public static bool bIsMacroChanged;
		#endregion

		#region Callback on Busy support
		public static bool bIsCallBack = false;
		public static string strCallBackNumber = "";
		#endregion Callback on Busy

		/// <summary>
		/// Updated on 16-Mar-2010
		/// Indicate whether the server version got changed or not
		/// </summary>
		public static bool bIsServerChanged = false;

		/// <summary>
		/// Updated on 18-Mar-2010
		/// Indicate whether pick up call
		/// </summary>
		public static bool bIsPickUpCall = false;

		/// <summary>
		/// Get the activation of One Touch Call Control
		/// </summary>
		public static bool CallCtrlPopUpEnable => bCallCtrlPopUpEnable;

		/// <summary>
		/// Set only by the dtblOption setter, from the CallCtrl_PopUp column. It stays true when
		/// that column is DBNull.
		/// </summary>
		private static bool bCallCtrlPopUpEnable = true;

		private static bool m_bTrasferOnGoing = false;
		/// <summary>
		/// The setter stores the requested value only when all of its conditions hold; otherwise it
		/// stores false. The pending transfer-button choice in GlobalData is cleared after every
		/// set.
		/// </summary>
		public static bool bTrasferOnGoing
		{
			get
			{
				return m_bTrasferOnGoing;
			}
			set
			{
				// Resetting first means any mode other than console or consoletrial always leaves
				// the flag false.
				m_bTrasferOnGoing = false;
				switch (CDataBuffer.CurrentCAMode)
				{
					case CEnum.CAMode.console:
					case CEnum.CAMode.consoletrial:
						{
							// The option table must exist. Then either P_Unscreened_Transfer is
							// true, or the pending button is Unscreen; either one is enough. Row 0
							// is read directly, so the table must have at least one row.
							if (CDataBuffer.dtblOption != null && 
								((CDataBuffer.dtblOption.Rows[0]["P_Unscreened_Transfer"] != DBNull.Value && (bool)CDataBuffer.dtblOption.Rows[0]["P_Unscreened_Transfer"] == true) ||
								GlobalData.CData.transferButton == GlobalData.CData.TransferButton.Unscreen))
							{
								// A pending Screen choice vetoes the set even when the option
								// allows unscreened transfer. Example: console mode with the
								// option true and the button Screen leaves the flag false.
								if (GlobalData.CData.transferButton != GlobalData.CData.TransferButton.Screen)
								{
									m_bTrasferOnGoing = value;
								}
							}
						}
						break;
				}
				// The button choice applies to this one assignment only. The next set sees none,
				// unless something sets the button again before it.
				GlobalData.CData.transferButton = GlobalData.CData.TransferButton.none;
			}
		}

		public static string strUnscreenedCallID = string.Empty;
		public static bool bIsIdleAbsentMessageClear = false;

		private static bool m_bUseExtSetting = false;
		/// <summary>
		/// The value is recomputed from CurrentCAMode on every read. It is true only for console
		/// and consoletrial, and each read writes a debug log line.
		/// </summary>
		public static bool IsUseExtSetting
		{
			get
			{
				if (CurrentCAMode == CEnum.CAMode.console ||
					CurrentCAMode == CEnum.CAMode.consoletrial)
				{
					m_bUseExtSetting = true;
				}
				else
				{
					m_bUseExtSetting = false;
				}

				LoggerIF.CDebugLog.writeInfo("[CDataBuffer] IsUseExtSetting=" + m_bUseExtSetting.ToString());
				return m_bUseExtSetting;
			}
		}

		private static bool m_bExtSettingFeatureExist = false;
		public static bool IsExtSettingFeatureExist
		{
			get
			{
				return m_bExtSettingFeatureExist;
			}
			set
			{
				// The feature flag can only be true in the modes where IsUseExtSetting is true. In
				// other modes any value is stored as false, so CurrentCAMode must be set before
				// this.
				m_bExtSettingFeatureExist = IsUseExtSetting ? value : false;
				LoggerIF.CDebugLog.writeInfo("[CDataBuffer] IsExtSettingFeatureExist=" + m_bExtSettingFeatureExist.ToString());
			}
		}

		private static bool m_bCheckManagerPrivilege = false;
		public static bool CheckManagerPrivilege
		{
			get
			{
				return m_bCheckManagerPrivilege;
			}
			set
			{
				m_bCheckManagerPrivilege = value;
				// Each assignment is written to the debug log.
				LoggerIF.CDebugLog.writeInfo("[CDataBuffer] CheckManagerPrivilege=" + m_bCheckManagerPrivilege.ToString());
			}
		}

		private static string clearedCallID = string.Empty;
		public static string ClearedCallID
		{
			get
			{
				return clearedCallID;
			}
			set
			{
				clearedCallID = value;
			}
		}

		public static bool bNetworkLogoutFail = false;

		/// <summary>
		/// Returns false in Unknown mode or on a PBX type outside the listed cases. For a listed
		/// type it returns IsNewMPR4_1, which CTI_Version sets.
		/// </summary>
		public static bool IsAllowEnableConferenceFeature()
		{
			if (CurrentCAMode == CEnum.CAMode.Unknown)
			{
				return false;
			}

			bool EnableConfFeature = false;
			switch (PBX_Type)
			{
				case ClientEngine.DataStructure.CDataStrucMain.PBXType.CIX40:
				case ClientEngine.DataStructure.CDataStrucMain.PBXType.ICS_2ND_GEN:
				case ClientEngine.DataStructure.CDataStrucMain.PBXType.MPX_2ND_GEN:
				case ClientEngine.DataStructure.CDataStrucMain.PBXType.ICS_3RD_GEN:
				case ClientEngine.DataStructure.CDataStrucMain.PBXType.MPX_3RD_GEN:
				// UNKNOWN counts as conference-capable, so this check passes before the real PBX
				// type is known.
				case ClientEngine.DataStructure.CDataStrucMain.PBXType.UNKNOWN:
				{
					EnableConfFeature = true;
					break;
				}
			}

			if (EnableConfFeature == false)
			{
				return false;
			}

			return IsNewMPR4_1;
		}

		/// <summary>
		/// Defaults to true, so the conference and chat-disable checks pass until CTI_Version is
		/// assigned.
		/// </summary>
		private static bool isNewMPR4_1 = true;
		public static bool IsNewMPR4_1
		{
			get
			{
				return isNewMPR4_1;
			}
			set
			{
				isNewMPR4_1 = value;
			}
		}

        /// <summary>
        /// Check wheter CTI Version support FollowMe or not
        /// </summary>
		private static bool isFollowMeSupport = false;
		/// <summary>
		/// Defaults to false until a CTI_Version of 6.001 or higher is set.
		/// </summary>
		public static bool IsFollowMeSupport
		{
			get
			{
				return isFollowMeSupport;
			}
			set
			{
				isFollowMeSupport = value;
			}
		}
		/// <summary>
		/// Indicate whether Chat is disabled or not
		/// </summary>
		public static bool IsConfGroupCOSSettingEnabled = false; // not use currently

		private static bool _IsChatDisable = false;
		/// <summary>
		/// The setter ignores values unless IsNewMPR4_1 is true. CTI_Version must therefore be set
		/// before this, and a later version that clears IsNewMPR4_1 does not reset the value
		/// already stored.
		/// </summary>
		public static bool IsChatDisable
		{
			get
			{
				return _IsChatDisable;
			}
			set
			{
				if (IsNewMPR4_1)
				{
					_IsChatDisable = value;
				}
			}
		}

		/// <summary>
		/// Conference Data
		/// </summary>
		public static clsConferenceData m_ConferenceData = new clsConferenceData();

		/// <summary>
		/// Request Manager Data
		/// </summary>
		public static clsRequestManagerData m_RequestManagerData = new clsRequestManagerData();

		/// <summary>
		/// Common data
		/// </summary>
		public static clsCommomData m_CommonData = new clsCommomData();

		/// <summary>
		/// Indicate the group call mode
		/// </summary>
		public static ClientEngine.DataStructure.CDataStrucPBXControl.GroupCallMode IsConfGroupConferenceMode = ClientEngine.DataStructure.CDataStrucPBXControl.GroupCallMode.groupCall;

        private static string m_pbxNumber = string.Empty;
        /// <summary>
        /// The setter also copies the number to GlobalData.CData.PbxNumber.
        /// </summary>
        public static string PbxNumber
        {
            get
            {
                return m_pbxNumber;
            }
            set
            {
                m_pbxNumber = value;
                GlobalData.CData.PbxNumber = value;
            }
        }

        private static int m_OwnExtCOSNo = 0;
        public static int OwnExtCOSNo
        {
            get
            {
                return m_OwnExtCOSNo;
            }
            set
            {
                m_OwnExtCOSNo = value;
            }
        }

        private static List<CDataStructGetListMember.COSSettingList> m_lstGetCOSSettingList = new List<CDataStructGetListMember.COSSettingList>();
        /// <summary>
        /// Starts as an empty list. Unlike most list properties here, it is not copied to
        /// GlobalData.CData.
        /// </summary>
        public static List<CDataStructGetListMember.COSSettingList> lstGetCOSSettingList
        {
            get
            {
                return m_lstGetCOSSettingList;
            }
            set
            {
                m_lstGetCOSSettingList = value;
            }
        }

        /// <summary>
        /// The result is recomputed on each read: true in every mode except Unknown. Each read
        /// writes a debug log line.
        /// </summary>
        public static bool IsUseICDGroup
        {
            get
            {
                if (CurrentCAMode != CEnum.CAMode.Unknown)
                {
                    m_bUseICDGroup = true;
                }
                else
                {
                    m_bUseICDGroup = false;
                }

                LoggerIF.CDebugLog.writeInfo("[CDataBuffer] IsUseICDGroup=" + m_bUseICDGroup.ToString());
                return m_bUseICDGroup;
            }
        }

        private static bool m_bUseICDGroup = false;
        private static bool m_bICDGroupFeatureExist = false;
        public static bool IsICDGroupFeatureExist
        {
            get
            {
                return m_bICDGroupFeatureExist;
            }
            set
            {
                // In Unknown mode the feature flag is forced to false, whatever value is assigned.
                m_bICDGroupFeatureExist = IsUseICDGroup ? value : false;
                LoggerIF.CDebugLog.writeInfo("[CDataBuffer] IsICDGroupFeatureExist=" + m_bICDGroupFeatureExist.ToString());
            }
        }

		public static int OwnServerAscId = 1;
		public static string OwnServerName = "Main Server";
        public static bool NetworkReconnection = false;

        public static DataTableIndexer<DataRow, int, string> ContactListTableIndexer = null;
        public static DataTableIndexer<DataRow, int, string> MyListPhoneOfficeIndex = null;

        /// <summary>
        /// Converts the input datatable to the corresponding database call logs as a dictionary. Does not check for NULL values.
        /// </summary>
        /// <param name="dataTable">The datatable</param>
        public static Dictionary<string, CDataStructGetListMember.ExtensionGroupMember> ConvertExtensionGroupMemberDataTableToDictionary(DataTable dataTable, ref ArrayList lstExtWithPSNo)
        {
            // Builds a dictionary keyed by the deviceNumber text. Rows with a DBNull deviceNumber
            // are skipped. When numbers repeat, the first row wins and later rows are ignored. A
            // null or empty table gives an empty dictionary.
            Dictionary<string, CDataStructGetListMember.ExtensionGroupMember> dictionaryTable = new Dictionary<string, CDataStructGetListMember.ExtensionGroupMember>();

            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    // Every row is indexed by name, so all seven columns must exist in the table.
                    // A missing column makes the DataRow indexer throw ArgumentException.
                    if (dataTable.Rows[i]["deviceNumber"] != DBNull.Value && !dictionaryTable.ContainsKey(dataTable.Rows[i]["deviceNumber"].ToString()))
                    {
                        CDataStructGetListMember.ExtensionGroupMember csContactEntry = new CDataStructGetListMember.ExtensionGroupMember();

                        // DBNull cells are skipped, and those fields keep their default value in
                        // the new entry.
                        if (dataTable.Rows[i]["deviceNo"] != DBNull.Value)
                        {
                            csContactEntry.deviceNo = Convert.ToInt32(dataTable.Rows[i]["deviceNo"]);
                        }

                        csContactEntry.deviceNumber = Convert.ToString(dataTable.Rows[i]["deviceNumber"]);

                        if (dataTable.Rows[i]["extGroupNo"] != DBNull.Value)
                        {
                            csContactEntry.extGroupNo = Convert.ToInt32(dataTable.Rows[i]["extGroupNo"]);
                        }

                        if (dataTable.Rows[i]["memberName"] != DBNull.Value)
                        {
                            csContactEntry.memberName = Convert.ToString(dataTable.Rows[i]["memberName"]);
                        }

                        if (dataTable.Rows[i]["numberOfBch"] != DBNull.Value)
                        {
                            csContactEntry.numberOfBch = Convert.ToInt32(dataTable.Rows[i]["numberOfBch"]);
                        }

                        if (dataTable.Rows[i]["psNo"] != DBNull.Value)
                        {
                            csContactEntry.psNo = Convert.ToString(dataTable.Rows[i]["psNo"]);

                            //Store extension with PrivateSpeakerNo for later checking in getting agent login request
                            if (!string.IsNullOrEmpty(csContactEntry.psNo))
                            {
                                // lstExtWithPSNo is appended to, never cleared, so the caller must
                                // pass a non-null list. A skipped duplicate deviceNumber is not
                                // appended a second time.
                                lstExtWithPSNo.Add(csContactEntry.deviceNumber);
                            }
                        }

                        if (dataTable.Rows[i]["sxdpMaster"] != DBNull.Value)
                        {
                            csContactEntry.SxdpMaster = Convert.ToString(dataTable.Rows[i]["sxdpMaster"]);
                        }

                        dictionaryTable.Add(dataTable.Rows[i]["deviceNumber"].ToString(), csContactEntry);
                    }
                }
            }

            return dictionaryTable;
        }

		public static int ContactNameAutoUpdateTimeInterval
		{
			get
			{
				// Converts the minute setting to milliseconds. 2.5 minutes gives 150000, and 0
				// gives 0. The cast to int drops any fractional millisecond.
				return (int)TimeSpan.FromMinutes(ContactNameAutoUpdateInterval).TotalMilliseconds;
			}
		}

        public static bool bIsContNameAutoUpdateSettingChanged = false;		//Updated on 18-May-2011
        public static bool bIsContactNameAutoUpdate = false;
        public static bool bIsAutoUpdateRetreiveContactName = false;

		private static bool m_bEnhancedFeatureAvailable = false;
		public static bool IsEnhancedFeatureAvailable
		{
			get
			{
				return m_bEnhancedFeatureAvailable;
			}
			set
			{
				m_bEnhancedFeatureAvailable = value;
			}
		}

        //Updated on 22-Mar-2010
        #region Directed Call Pickup
        private static string m_SelectedPickupContact = string.Empty;
        public static string SelectedPickupContact
        {
            get
            {
                return m_SelectedPickupContact;
            }
            set
            {
                m_SelectedPickupContact = value;
            }
        }

        private static int m_SelectedPickupAsscID = 1;
        public static int SelectedPickupAsscID
        {
            get
            {
                return m_SelectedPickupAsscID;
            }
            set
            {
                m_SelectedPickupAsscID = value;
            }
        }

        #endregion

        #region CSMT
        private static int m_OptionVMIndex = 1;
        /// <summary>
        /// The g_CaServerUserProfile setter overwrites this index with the profile's vmNo, or with
        /// 1 when blvmNo is false.
        /// </summary>
        public static int OptionVMIndex
        {
            get
            {
                return m_OptionVMIndex;
            }
            set
            {
                m_OptionVMIndex = value;
            }
        }
        #endregion
        #region Multiple Try
        private static CScreen.FwdDNDInfo m_FwdDndInfo; //For storing the forwarding/DND info before send login request

        public static CScreen.FwdDNDInfo FwdDndInfo
        {
            get { return m_FwdDndInfo; }
            set { m_FwdDndInfo = value; }
        }
        #endregion Multiple Try

        #region UM Presence
        /// <summary>
        /// Record the UMPresence status together with the checksum sent by server
        /// </summary>
        private static int m_UMPresenceNo = 0;
        public static int UMPresenceNo
        {
            get
            {
                return m_UMPresenceNo;
            }
            set
            {
                // Negative values are ignored, so the stored number keeps its previous value.
                if (value >= 0)
                {
                    m_UMPresenceNo = value;
                }
            }
        }
        #endregion

        #region UM IP
        /// <summary>
        /// Store the connection info for UM
        /// </summary>
        private static List<CDataStructGetListMember.UMGroupList> LstUMGroupList;
        /// <summary>
        /// The UM lists are stored only here and not copied to GlobalData.CData.
        /// </summary>
        public static List<CDataStructGetListMember.UMGroupList> lstUMGroupList
        {
            get
            {
                return LstUMGroupList;
            }
            set
            {
                LstUMGroupList = value;
            }
        }

        private static List<CDataStructGetListMember.UMGroupMember> LstUMGroupMember;
        public static List<CDataStructGetListMember.UMGroupMember> lstUMGroupMember
        {
            get
            {
                return LstUMGroupMember;
            }
            set
            {
                LstUMGroupMember = value;
            }
        }
        #endregion

        #region Centralized Voice mail
        private static List<CDataStructGetListMember.CentralizedVMList> m_lstGetCentralizedVMList = new List<CDataStructGetListMember.CentralizedVMList>();
        /// <summary>
        /// Starts as an empty list, and the setter also passes each new list to GlobalData.CData.
        /// </summary>
        public static List<CDataStructGetListMember.CentralizedVMList> lstGetCentralizedVMList
        {
            get
            {
                return m_lstGetCentralizedVMList;
            }
            set
            {
                m_lstGetCentralizedVMList = value;
                GlobalData.CData.lstGetCentralizedVMList = value;
            }
        }
        #endregion

        /// <summary>
        /// A value type. Once stored in pIsListenIn.Second it is boxed, so changing a field of a
        /// copy read back from there does not change the stored value; assign a new struct to
        /// Second instead.
        /// </summary>
        public struct StIsListenInParam
        {
            public string strMonitoringDevice;
            public string strCallId;
        }
        /// <summary>
        /// First starts as false and Second as an empty StIsListenInParam. Readers must cast First
        /// to bool and Second to the struct.
        /// </summary>
        public static System.Web.UI.Pair pIsListenIn = new System.Web.UI.Pair(false, new StIsListenInParam());
		/// <summary>
		/// True only on an ICS_3RD_GEN PBX whose CTI version supports follow-me, in pro or protrial
		/// mode. FollowMeType is not consulted, so the option can be visible while follow-me is set
		/// to Off.
		/// </summary>
		public static bool IsVisibleFollowMe()
        {
            if ((PBX_Type == ClientEngine.DataStructure.CDataStrucMain.PBXType.ICS_3RD_GEN)
                && IsFollowMeSupport == true)
            {
                if (CurrentCAMode == CEnum.CAMode.pro ||
                    CurrentCAMode == CEnum.CAMode.protrial)
                {
                    return true;
                }
             }
            return false;
        }

        /// <summary>
        /// Same conditions as IsVisibleFollowMe, plus FollowMeType must not be Off. The MakeCall
        /// overloads use it to decide whether to pass a follow-me number.
        /// </summary>
        public static bool IsEnableOfFollowMeBehavior()
        {
            if ((PBX_Type == ClientEngine.DataStructure.CDataStrucMain.PBXType.ICS_3RD_GEN)
                && (IsFollowMeSupport == true)
                && (FollowMeType != CEnum.FollowMeType.Off))
            {
                if (CurrentCAMode == CEnum.CAMode.pro ||
                   CurrentCAMode == CEnum.CAMode.protrial)
                {
                    return true;
                }
            }
            return false;
        }

        //MPR 4.2 not support YetIgnore for 4.1
        public static bool MakeCall(string orgCallNumber,
           string calledNumber)
        {
            // All three overloads share one rule. When follow-me is active, strFollowMePhoneNumber
            // is passed through the dial modifier and sent as the no-answer number; otherwise an
            // empty string goes in its place. The final argument is always empty.
            if (IsEnableOfFollowMeBehavior())
            {
                // ModifyPhoneNumber is applied to the follow-me number on every call, so changes
                // to the dial-modification settings take effect on the next call made.
                string strFollowMeNoAns = CDialModifier.GetInstance().ModifyPhoneNumber(strFollowMePhoneNumber, String.Empty, false);
                return CClientEngineClientIF.MakeCall(orgCallNumber, calledNumber, strFollowMeNoAns, "");
            }
            else
            {
                return CClientEngineClientIF.MakeCall(orgCallNumber, calledNumber, "", "");
            }
        }
		/// <summary>
		/// Same follow-me rule as above, with the request type passed first to the client engine.
		/// </summary>
		public static bool MakeCall(ClientEngine.DataStructure.CDataStrucMain.RequestType requestType,
		    string orgCallNumber,
		    string calledNumber)
        {
            if (IsEnableOfFollowMeBehavior())
            {
                string strFollowMeNoAns = CDialModifier.GetInstance().ModifyPhoneNumber(strFollowMePhoneNumber, String.Empty, false);
                return CClientEngineClientIF.MakeCall(requestType, orgCallNumber, calledNumber, strFollowMeNoAns, "");
            }
            else
            {
                return CClientEngineClientIF.MakeCall(requestType, orgCallNumber, calledNumber, "", "");
            }
        }

		/// <summary>
		/// Same follow-me rule, with an existing call id passed between the caller and the called
		/// number.
		/// </summary>
		public static bool MakeCall(string orgCallNumber,
		    string CallID,
		    string calledNumber)
        {
            if (IsEnableOfFollowMeBehavior())
            {
                string strFollowMeNoAns = CDialModifier.GetInstance().ModifyPhoneNumber(strFollowMePhoneNumber, String.Empty, false);
                return CClientEngineClientIF.MakeCall(orgCallNumber, CallID, calledNumber,  strFollowMeNoAns, "");
            }
            else
            {
                return CClientEngineClientIF.MakeCall(orgCallNumber, CallID, calledNumber, "", "");
            }
        }
        #region Follow Me
		
		/// <summary>
		/// Read by every MakeCall overload. It is used only while IsEnableOfFollowMeBehavior is
		/// true.
		/// </summary>
		public static string strFollowMePhoneNumber = "";
        #endregion

        #region VM Mailbox Access
        public static string VMBoxAccessSpecialDial = "#6*";
        #endregion
	}
}
