/*
 * Defines the column layouts of the application's DataTables and builds a template contact row.
 * Schema takes a selector from CEnum.DBTBL_INTEGER and adds that table's typed columns and
 * defaults to a scratch table. It returns a copy of that table, and for most selectors the copy is
 * seeded with one blank row whose cells take the column defaults. CurrentContactStructure starts
 * from the current shape of CDataBuffer.dtblContactList, appends further columns with defaults,
 * and returns a detached row rather than a table. Both members are static and cache nothing, so
 * each call builds new objects.
 */
using System;
using System.Data;

using CA.Main;
using ClientEngine.DataStructure;

namespace CA.DataBase
{
    /// <summary>
    /// Static helper with no fields; each member builds its result from scratch on every call.
    /// </summary>
    internal class CDtblSchema
    {
        /// <summary>
        /// Returns a new row that is not in any row collection. NewRow creates it with this table's
        /// schema and fills each column with its DefaultValue, so a caller gets, for example,
        /// ContactType Personal, PBXAssocId 1 and Tab_Group 0 without setting them. A DataRow can
        /// only be added to the table that created it, so putting these values into another table
        /// needs ImportRow or a copy of the values.
        /// </summary>
        public static DataRow CurrentContactStructure
        {
            get
            {
                // Clone copies the contact list's columns and constraints but none of its rows, so
                // the template follows the current columns of CDataBuffer.dtblContactList and
                // never touches its contents. If that table already has a column with one of the
                // names added below, Columns.Add throws DuplicateNameException.
                DataTable dtblCurrentData = CDataBuffer.dtblContactList.Clone();

                // Each added column is paired with a DefaultValue so NewRow can prefill it;
                // enum-typed columns hold the enum value itself rather than its integer.
                dtblCurrentData.Columns.Add("ContactType", typeof(CEnum.CAContactType));
                dtblCurrentData.Columns["ContactType"].DefaultValue = CEnum.CAContactType.Personal;

                dtblCurrentData.Columns.Add("PBXAssocId", typeof(int));
                dtblCurrentData.Columns["PBXAssocId"].DefaultValue = 1;

                dtblCurrentData.Columns.Add("AbsentMsg", typeof(string));
                dtblCurrentData.Columns["AbsentMsg"].DefaultValue = string.Empty;

                dtblCurrentData.Columns.Add("FwdDND", typeof(string));
                dtblCurrentData.Columns["FwdDND"].DefaultValue = string.Empty;

                dtblCurrentData.Columns.Add("CAStatus", typeof(CDataStrucMain.ExtensionStatus));
                dtblCurrentData.Columns["CAStatus"].DefaultValue = CDataStrucMain.ExtensionStatus.Not_Registered;

                dtblCurrentData.Columns.Add("ExtStatus", typeof(CDataStrucMain.LineStatus));
                dtblCurrentData.Columns["ExtStatus"].DefaultValue = CDataStrucMain.LineStatus.Inactive;

                dtblCurrentData.Columns.Add("IsICDGroup", typeof(bool));
                dtblCurrentData.Columns["IsICDGroup"].DefaultValue = false;

                // IsICDLogin holds a CDataStrucMain.AgentLoginStatus, not a bool, so readers cast
                // to that enum; its default is NA.
                dtblCurrentData.Columns.Add("IsICDLogin", typeof(CDataStrucMain.AgentLoginStatus));
                dtblCurrentData.Columns["IsICDLogin"].DefaultValue = CDataStrucMain.AgentLoginStatus.NA;

                dtblCurrentData.Columns.Add("BIsReqRequired", typeof(bool));
                dtblCurrentData.Columns["BIsReqRequired"].DefaultValue = false;

                dtblCurrentData.Columns.Add("Tab_Group", typeof(int));
                dtblCurrentData.Columns["Tab_Group"].DefaultValue = 0;

                // ServerID and VmNo get no default, so in the returned row they hold DBNull.Value
                // until set.
                dtblCurrentData.Columns.Add("ServerID", typeof(string));
                dtblCurrentData.Columns.Add("VmNo", typeof(string));

                // NewRow must run after every column is added, because the row's values are sized
                // and defaulted from the columns present at this moment.
                DataRow drow = dtblCurrentData.NewRow();

                dtblCurrentData.Dispose();

                return drow;
            }
        }

        /// <summary>
        /// Builds the column layout for the table chosen by strTableNo and returns a copy of it.
        /// isLocal matters only for db_contactlist, where it adds a leading ContactID and a
        /// trailing STATUS column. The result is null for db_direct, db_gridviewsetting,
        /// db_keymapping, db_dialmodification and any value with no case, because none of them
        /// assigns dtbl2. Every other table except the contact list comes back holding exactly one
        /// row of defaults.
        /// </summary>
        public static DataTable Schema(CEnum.DBTBL_INTEGER strTableNo, bool isLocal)
        {
            // dtbl1 is the scratch table the cases fill; it is disposed before return and never
            // handed out.
            DataTable dtbl1 = new DataTable();
            // dtbl2 stays null unless a case copies dtbl1 into it, and that null is what callers
            // receive for selectors without a layout here.
            DataTable dtbl2 = null;

            // Column order within each case becomes the column order of the returned table, so
            // inserting a column shifts the index of every later one.
            switch (strTableNo)
            {
                //---- Option Tables
                //------------------------------------------------
                case CEnum.DBTBL_INTEGER.db_functionlist:
                    {
                        // Function list layout: only the bool columns set below get defaults, so
                        // the int and string columns start as DBNull in the seeded row.
                        dtbl1.Columns.Add("FN_Name", typeof(string));

                        dtbl1.Columns.Add("AM_Mode", typeof(int));
                        dtbl1.Columns.Add("AM_Message", typeof(string));

                        dtbl1.Columns.Add("FD_Mode", typeof(bool));

                        dtbl1.Columns.Add("External_Mode", typeof(int));
                        dtbl1.Columns.Add("External_Number", typeof(string));

                        dtbl1.Columns.Add("Internal_Mode", typeof(int));
                        dtbl1.Columns.Add("Internal_Number", typeof(string));

                        dtbl1.Columns.Add("FN_Mode", typeof(bool));
                        dtbl1.Columns.Add("FN_Number", typeof(string));

                        dtbl1.Columns.Add("Sequence", typeof(int));
                        dtbl1.Columns.Add("Active", typeof(bool));

                        dtbl1.Columns.Add("ChkBox_P_Home", typeof(bool));
                        dtbl1.Columns.Add("ChkBox_P_Mobile", typeof(bool));
                        dtbl1.Columns.Add("ChkBox_P_Office", typeof(bool));
                        dtbl1.Columns.Add("ChkBox_P_Sctry", typeof(bool));
                        dtbl1.Columns.Add("ChkBox_P_Chat", typeof(bool));

                        // Defaults are assigned after all columns exist because Columns[name]
                        // finds the column by name and returns null for a name not yet added.
                        dtbl1.Columns["FD_Mode"].DefaultValue = false;

                        dtbl1.Columns["FN_Mode"].DefaultValue = false;

                        dtbl1.Columns["Active"].DefaultValue = false;

                        dtbl1.Columns["ChkBox_P_Home"].DefaultValue = false;

                        dtbl1.Columns["ChkBox_P_Mobile"].DefaultValue = false;

                        dtbl1.Columns["ChkBox_P_Office"].DefaultValue = false;

                        dtbl1.Columns["ChkBox_P_Sctry"].DefaultValue = false;

                        dtbl1.Columns["ChkBox_P_Chat"].DefaultValue = false;

                        // Copy takes both columns and rows; dtbl1 has no rows yet, so dtbl2 is an
                        // empty table with the same schema and defaults.
                        dtbl2 = dtbl1.Copy();
                    }
                    break;

                case CEnum.DBTBL_INTEGER.db_option:
                    {
                        // The option layout sets no default values at all, so every cell of its
                        // seeded row is DBNull and readers must check for that before casting.
                        dtbl1.Columns.Add("SELECTED_LANG", typeof(int));
                        dtbl1.Columns.Add("PRE_LANG", typeof(string));
                        dtbl1.Columns.Add("ADD_LANG", typeof(string));

                        dtbl1.Columns.Add("Min_App", typeof(int));

                        dtbl1.Columns.Add("Call_PopUp", typeof(int));
                        dtbl1.Columns.Add("Outlook_PopUp", typeof(int));

                        dtbl1.Columns.Add("P_Auto_Transfer", typeof(bool));

                        dtbl1.Columns.Add("P_Unscreened_Transfer", typeof(bool));

                        dtbl1.Columns.Add("P_ICD_History", typeof(bool));

                        dtbl1.Columns.Add("S_Outside_Chkbox", typeof(bool));
                        dtbl1.Columns.Add("S_Outside", typeof(string));

                        dtbl1.Columns.Add("S_Intercom_ChkBox", typeof(bool));
                        dtbl1.Columns.Add("S_intercom", typeof(string));

                        dtbl1.Columns.Add("S_Doorphone_Chkbox", typeof(bool));
                        dtbl1.Columns.Add("S_Doorphone", typeof(string));

                        dtbl1.Columns.Add("S_Sensor_ChkBox", typeof(bool));
                        dtbl1.Columns.Add("S_Sensor", typeof(string));

                        dtbl1.Columns.Add("VM", typeof(string));
                        dtbl1.Columns.Add("VM_Auto", typeof(bool));
                        dtbl1.Columns.Add("VMA_Use", typeof(bool));

                        dtbl1.Columns.Add("DM_Min_Digit", typeof(int));
                        dtbl1.Columns.Add("DM_Remove_Zero", typeof(bool));
                        dtbl1.Columns.Add("DM_Others", typeof(string));

                        dtbl1.Columns.Add("PBX_Chkbox", typeof(bool));
                        dtbl1.Columns.Add("PBX_Email", typeof(string));
                        dtbl1.Columns.Add("PBX_MailTitle", typeof(string));

                        dtbl1.Columns.Add("AutoMin", typeof(bool));
                        dtbl1.Columns.Add("Auto_Idle", typeof(int));
                        dtbl1.Columns.Add("Auto_Idle_Minute", typeof(int));
                        dtbl1.Columns.Add("Auto_Idle_Second", typeof(int));

                        dtbl1.Columns.Add("Clear_On_Start", typeof(int));
                        dtbl1.Columns.Add("Assign_On_Close", typeof(int));
                        dtbl1.Columns.Add("Clear_On_Start_Funct_Name", typeof(string));
                        dtbl1.Columns.Add("Assign_On_Close_Funct_Name", typeof(string));

                        dtbl1.Columns.Add("Assign_On_Close_Server_Funct_Name", typeof(string));
                        dtbl1.Columns.Add("Clear_On_Start_Server_Funct_Name", typeof(string));

                        dtbl1.Columns.Add("Option_Sheet", typeof(int));
                        dtbl1.Columns.Add("IconDisplay", typeof(int));

                        dtbl1.Columns.Add("CC_DiplayMode", typeof(int));

                        dtbl1.Columns.Add("Option_SearchDial", typeof(int));

                        dtbl1.Columns.Add("VM_VMGExtension", typeof(string));
                        dtbl1.Columns.Add("ContactNameAutoUpdate", typeof(bool));

                        dtbl1.Columns.Add("RemoveFirstDigit", typeof(bool));
                        dtbl1.Columns.Add("iLink", typeof(bool));
                        dtbl1.Columns.Add("IsUMSelected", typeof(bool));
                        dtbl1.Columns.Add("UM_IPAddress", typeof(string));
                        dtbl1.Columns.Add("UM_Mailbox", typeof(string));
                        dtbl1.Columns.Add("UM_Pwd", typeof(string));
                        dtbl1.Columns.Add("UM_TimerIndex", typeof(int));
                        dtbl1.Columns.Add("UM_WebmcURL", typeof(string));

                        dtbl1.Columns.Add("CallCtrl_PopUp", typeof(bool));
                        dtbl1.Columns.Add("Outlook_PresenceWidth", typeof(int));

                        dtbl2 = dtbl1.Copy();
                    }
                    break;

                case CEnum.DBTBL_INTEGER.db_speeddial:
                    {
                        // Speed dial entries are three strings with no defaults, so the single
                        // seeded row is all DBNull.
                        dtbl1.Columns.Add("SDName", typeof(string));
                        dtbl1.Columns.Add("Phone_No", typeof(string));
                        dtbl1.Columns.Add("SpeedDial", typeof(string));

                        dtbl2 = dtbl1.Copy();
                    }
                    break;

                case CEnum.DBTBL_INTEGER.db_icdsp:
                    {
                        // No defaults here either; the seeded row leaves the colors, blink flags
                        // and thresholds as DBNull, and the thresholds are stored as strings, not
                        // numbers.
                        dtbl1.Columns.Add("CWC_BgColor", typeof(int));
                        dtbl1.Columns.Add("CWC_FontColor", typeof(int));
                        dtbl1.Columns.Add("CWC_Blink", typeof(bool));
                        dtbl1.Columns.Add("Threshold_NoCall", typeof(string));

                        dtbl1.Columns.Add("LWT_BgColor", typeof(int));
                        dtbl1.Columns.Add("LWT_FontColor", typeof(int));
                        dtbl1.Columns.Add("LWC_Blink", typeof(bool));
                        dtbl1.Columns.Add("Threshold_WaitTime", typeof(string));

                        dtbl2 = dtbl1.Copy();
                    }
                    break;

                //---- History Tables
                //------------------------------------------------
                case CEnum.DBTBL_INTEGER.db_loginInfo:
                    {
                        // Login info sets no defaults, so every column visibility flag and width
                        // in its seeded row starts as DBNull rather than false or zero.
                        dtbl1.Columns.Add("CA_Mode", typeof(int));
                        dtbl1.Columns.Add("MissedCall", typeof(int));
                        dtbl1.Columns.Add("CA_Version", typeof(string));

                        dtbl1.Columns.Add("Button_Mode", typeof(int));
                        dtbl1.Columns.Add("Chat_ChkBox", typeof(bool));
                        dtbl1.Columns.Add("CC_X_Location", typeof(int));
                        dtbl1.Columns.Add("CC_Y_Location", typeof(int));
                        dtbl1.Columns.Add("Call_ChkBox", typeof(bool));
                        dtbl1.Columns.Add("CB_ContactGroup", typeof(string));
                        dtbl1.Columns.Add("TMR_X_Location", typeof(int));
                        dtbl1.Columns.Add("TMR_Y_Location", typeof(int));

                        dtbl1.Columns.Add("Chat_Location", typeof(string));

                        dtbl1.Columns.Add("CASorting", typeof(int));
                        dtbl1.Columns.Add("CASortColumn", typeof(string));

                        dtbl1.Columns.Add("Park_Mode", typeof(int));
                        dtbl1.Columns.Add("CC_Mode", typeof(int));
                        dtbl1.Columns.Add("Mute", typeof(bool));
                        dtbl1.Columns.Add("ContactColVisible", typeof(bool));
                        dtbl1.Columns.Add("ContactColWidth", typeof(int));

                        dtbl1.Columns.Add("PhoneOfficeColVisible", typeof(bool));
                        dtbl1.Columns.Add("PhoneOfficeColWidth", typeof(int));

                        dtbl1.Columns.Add("LocationColVisible", typeof(bool));
                        dtbl1.Columns.Add("LocationColWidth", typeof(int));

                        dtbl1.Columns.Add("PhoneMobileColVisible", typeof(bool));
                        dtbl1.Columns.Add("PhoneMobileColWidth", typeof(int));

                        dtbl1.Columns.Add("PhoneHomeColVisible", typeof(bool));
                        dtbl1.Columns.Add("PhoneHomeColWidth", typeof(int));

                        dtbl1.Columns.Add("PhoneSecretaryColVisible", typeof(bool));
                        dtbl1.Columns.Add("PhoneSecretaryColWidth", typeof(int));

                        dtbl1.Columns.Add("EmailColVisible", typeof(bool));
                        dtbl1.Columns.Add("EmailColWidth", typeof(int));

                        dtbl1.Columns.Add("EmailToSMSColVisible", typeof(bool));
                        dtbl1.Columns.Add("EmailToSMSColWidth", typeof(int));

                        dtbl2 = dtbl1.Copy();
                    }
                    break;

                case CEnum.DBTBL_INTEGER.db_history:
                    {
                        dtbl1.Columns.Add("Type", typeof(string));                  //-- Ring/Missed/Accept/DialOut
                        dtbl1.Columns.Add("Start_Time", typeof(DateTime));
                        dtbl1.Columns.Add("End_Time", typeof(DateTime));
                        dtbl1.Columns.Add("Phone_No", typeof(string));
                        dtbl1.Columns.Add("Name", typeof(string));
                        dtbl1.Columns.Add("Duration", typeof(string));
                        dtbl1.Columns.Add("Ring", typeof(string));
                        dtbl1.Columns.Add("Call_Con", typeof(string));              //-- Office/Mobile/Home

                        dtbl1.Columns.Add("Call_for", typeof(string));
                        dtbl1.Columns.Add("Memo", typeof(string));
                        dtbl1.Columns.Add("NetworkCall", typeof(bool));
                        dtbl1.Columns.Add("Contact_Type", typeof(int));
                        dtbl1.Columns.Add("Trunk_Group", typeof(string));
                        dtbl1.Columns.Add("SearchOutlook", typeof(bool));

                        // Duration is a string column, so its default is the text of a zero
                        // TimeSpan, "00:00:00", not a TimeSpan value.
                        dtbl1.Columns["Duration"].DefaultValue = TimeSpan.FromSeconds(0).ToString();

                        dtbl1.Columns["NetworkCall"].DefaultValue = false;

                        // The seeded history row therefore has SearchOutlook true, NetworkCall
                        // false and Duration "00:00:00", with every other cell, including
                        // Start_Time and End_Time, left as DBNull.
                        dtbl1.Columns["SearchOutlook"].DefaultValue = true;

                        dtbl2 = dtbl1.Copy();
                    }
                    break;

                case CEnum.DBTBL_INTEGER.db_dialhistory:
                    {
                        // Dial history, both forward histories, MyUsingPhone and FollowMe share
                        // this same two-column layout of a phone number string and a DateTime.
                        dtbl1.Columns.Add("Phone_No", typeof(string));
                        dtbl1.Columns.Add("Date", typeof(DateTime));

                        dtbl2 = dtbl1.Copy();
                    }
                    break;

                case CEnum.DBTBL_INTEGER.db_fwdinhistory:
                    {
                        dtbl1.Columns.Add("Phone_No", typeof(string));
                        dtbl1.Columns.Add("Date", typeof(DateTime));

                        dtbl2 = dtbl1.Copy();
                    }
                    break;

                case CEnum.DBTBL_INTEGER.db_fwdexhistory:
                    {
                        dtbl1.Columns.Add("Phone_No", typeof(string));
                        dtbl1.Columns.Add("Date", typeof(DateTime));

                        dtbl2 = dtbl1.Copy();
                    }
                    break;

                case CEnum.DBTBL_INTEGER.db_appInfo:
                    {
                        // App info mixes window geometry, login fields and file paths, and none of
                        // its columns has a default.
                        dtbl1.Columns.Add("X_Location", typeof(Int32));
                        dtbl1.Columns.Add("Y_Location", typeof(Int32));
                        dtbl1.Columns.Add("Language", typeof(string));
                        dtbl1.Columns.Add("Access_Code", typeof(string));
                        dtbl1.Columns.Add("Access_Area", typeof(string));

                        dtbl1.Columns.Add("UserMode", typeof(int));
                        dtbl1.Columns.Add("LeftMode", typeof(int));

                        dtbl1.Columns.Add("Softphone", typeof(int));
                        dtbl1.Columns.Add("Phone_Ext_Type", typeof(string));
                        dtbl1.Columns.Add("L_Login_IP", typeof(string));
                        dtbl1.Columns.Add("L_Login_Ext", typeof(string));
                        dtbl1.Columns.Add("L_Login_Password", typeof(string));
                        dtbl1.Columns.Add("Auto_Login", typeof(int));
                        dtbl1.Columns.Add("First_Login", typeof(int));

                        dtbl1.Columns.Add("CA_Version", typeof(string));
                        dtbl1.Columns.Add("AddLanguage_Path", typeof(string));
                        dtbl1.Columns.Add("Y_Height", typeof(int));
                        dtbl1.Columns.Add("Revision", typeof(string));
                        dtbl1.Columns.Add("SpeedDialRevision", typeof(string));

                        dtbl1.Columns.Add("Network_ChkBox", typeof(bool));
                        dtbl1.Columns.Add("X_Width", typeof(int));
                        dtbl1.Columns.Add("WindowState", typeof(int));

                        dtbl1.Columns.Add("AddModifyContactPopUpImageFile", typeof(string));
                        dtbl1.Columns.Add("AddModifyContactPopUpRingFile", typeof(string));
                        dtbl1.Columns.Add("FunctionListOptionBrowseIcon", typeof(string));

                        dtbl1.Columns.Add("OptionBrowseLanguageFile", typeof(string));
                        dtbl1.Columns.Add("OptionBrowseRingDoorphoneFile", typeof(string));
                        dtbl1.Columns.Add("OptionBrowseRingOutsideFile", typeof(string));
                        dtbl1.Columns.Add("OptionBrowseRingIntercomFile", typeof(string));
                        dtbl1.Columns.Add("OptionBrowseRingSensorFile", typeof(string));

                        dtbl2 = dtbl1.Copy();
                    }
                    break;

                //---- LIST Tables
                //------------------------------------------------
                case CEnum.DBTBL_INTEGER.db_contactlist:
                    {
                        // With isLocal, ContactID becomes the first column, so every later column
                        // sits one index further along than in the non-local layout.
                        if (isLocal)
                            dtbl1.Columns.Add("ContactID", typeof(Int32));

                        dtbl1.Columns.Add("Ext_Flag", typeof(int));
                        dtbl1.Columns.Add("Contact_Name", typeof(string));
                        dtbl1.Columns.Add("Last_Name", typeof(string));
                        dtbl1.Columns.Add("First_Name", typeof(string));
                        dtbl1.Columns.Add("Contact_Type", typeof(Int32));
                        dtbl1.Columns.Add("Door_No", typeof(string));
                        dtbl1.Columns.Add("Sensor_No", typeof(string));

                        dtbl1.Columns.Add("Phone_Office", typeof(string));
                        dtbl1.Columns.Add("Phone_Mobile", typeof(string));
                        dtbl1.Columns.Add("Phone_Home", typeof(string));
                        dtbl1.Columns.Add("Phone_Scrty", typeof(string));
                        dtbl1.Columns.Add("Voice_Mail", typeof(string));
                        dtbl1.Columns.Add("IsCentralizedVM", typeof(bool));
                        dtbl1.Columns.Add("IsManualKeyInVM", typeof(bool));

                        dtbl1.Columns.Add("Email", typeof(string));
                        dtbl1.Columns.Add("Email_To_SMS", typeof(string));

                        dtbl1.Columns.Add("Company_Name", typeof(string));
                        dtbl1.Columns.Add("Department", typeof(string));
                        dtbl1.Columns.Add("Contact_Group", typeof(int));
                        dtbl1.Columns.Add("Section", typeof(string));
                        dtbl1.Columns.Add("Address", typeof(string));

                        dtbl1.Columns.Add("PostCode", typeof(string));
                        dtbl1.Columns.Add("FAX", typeof(string));

                        dtbl1.Columns.Add("Image_URL", typeof(string));
                        dtbl1.Columns.Add("Ring_URL", typeof(string));
                        dtbl1.Columns.Add("st_URL", typeof(string));
                        dtbl1.Columns.Add("nd_URL", typeof(string));
                        dtbl1.Columns.Add("th_URL", typeof(string));
                        dtbl1.Columns.Add("Memo", typeof(string));

                        // STATUS is appended last and only for the local layout; the two contact
                        // list layouts differ only by ContactID and STATUS.
                        if (isLocal)
                            dtbl1.Columns.Add("STATUS", typeof(string));

                        // Unlike the other cases, this copy is returned with no seeded row; the
                        // second switch skips it.
                        dtbl2 = dtbl1.Copy();
                    }
                    break;

                // No columns and no copy, so Schema returns null for this selector.
                case CEnum.DBTBL_INTEGER.db_direct: break;

                case CEnum.DBTBL_INTEGER.db_message:
                    {
                        dtbl1.Columns.Add("Phone_No", typeof(string));

                        dtbl1.Columns.Add("Memo", typeof(string));

                        dtbl1.Columns.Add("Date", typeof(DateTime));

                        dtbl2 = dtbl1.Copy();
                    }
                    break;

                case CEnum.DBTBL_INTEGER.db_Contact_Group_List:
                    {
                        // ID is a plain Int32 column with no key or auto-increment, so the table
                        // itself does not enforce unique IDs.
                        dtbl1.Columns.Add("ID", typeof(Int32));
                        dtbl1.Columns.Add("Group_Name", typeof(string));

                        dtbl2 = dtbl1.Copy();
                    }
                    break;

                case CEnum.DBTBL_INTEGER.db_MyUsingPhone:
                    {
                        dtbl1.Columns.Add("Phone_No", typeof(string));
                        dtbl1.Columns.Add("Date", typeof(DateTime));

                        dtbl2 = dtbl1.Copy();
                    }
                    break;

                // These three selectors also leave dtbl2 null, so Schema returns null for them.
                case CEnum.DBTBL_INTEGER.db_gridviewsetting: break;
                case CEnum.DBTBL_INTEGER.db_keymapping: break;
                case CEnum.DBTBL_INTEGER.db_dialmodification: break;

                case CEnum.DBTBL_INTEGER.db_usersettings:
                    {
                        dtbl1.Columns.Add("Ext", typeof(string));
                        dtbl1.Columns.Add("ExtPIN", typeof(string));
                        dtbl1.Columns.Add("DisaNo", typeof(string));

                        dtbl2 = dtbl1.Copy();

                    }
                    break;

                case CEnum.DBTBL_INTEGER.db_FollowMe:
                    {
                        dtbl1.Columns.Add("Phone_No", typeof(string));
                        dtbl1.Columns.Add("Date", typeof(DateTime));

                        dtbl2 = dtbl1.Copy();
                    }
                    break;
            }

            // This second pass decides seeding: the contact list is returned empty, and every
            // other non-null result gets one row built from the column defaults.
            switch (strTableNo)
            {
                case CEnum.DBTBL_INTEGER.db_contactlist: break;
                // Rows.Add() with no arguments creates and adds a row whose cells take each
                // column's DefaultValue, or DBNull where none is set. The null check covers the
                // selectors that never built a table.
                default: if (dtbl2 != null) dtbl2.Rows.Add(); break;
            }

            // Only the scratch table is disposed; dtbl2 is a separate table produced by Copy and
            // is the one returned.
            dtbl1.Dispose();

            return dtbl2;
        }
    }
}
