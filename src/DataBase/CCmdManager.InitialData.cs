/*
 * Creates and repairs the default rows of the application's settings tables, then writes each
 * table back through UpdateTable. CreateDefaultDataTable runs the Initial* seeders in a fixed
 * order, and SetFirstSettings comes after them because it edits rows they created. Most seeders
 * add rows only when their table is empty. The seeders for option, login and app info instead fill
 * in columns of an existing first row that are still DBNull. The bIsUpgrade flag picks between
 * fresh-install and upgrade defaults. CloseConnection and MessageWaitingLimitation are standalone
 * helpers for closing a SQLite connection and trimming the message log.
 */
namespace CA.DataBase
{
    using Components.CForm;
    using CA.Main;
    using LoggerIF;
    using System;
    using System.Data;
    using System.Data.SQLite;
    using System.Drawing;
    using System.Windows.Forms;
    using CA.Common;
    using ClientEngine;
    using System.Collections.Generic;
    internal partial class CCmdManager
    {
        /// <summary>
        /// Closes and disposes the connection only when its state reads "Open". Any exception
        /// clears both shared connections, APP_SQCONN and USER_SQCONN, and is logged instead of
        /// rethrown.
        /// </summary>
        public static void CloseConnection(SQLiteConnection sConn)
        {
            try
            {
                if (sConn != null && sConn.State.ToString().Equals("Open"))
                {
                    if (sConn.State == ConnectionState.Executing)
                    {
                        LoggerIF.CErrorLog.writeError("[CCmdManager- CloseConnection] - Database is executing.");
                    }
                    else if (sConn.State == ConnectionState.Fetching)
                    {
                        LoggerIF.CErrorLog.writeError("[CCmdManager- CloseConnection] - Database is Fetching.");
                    }
                    // Close comes before Dispose, and the passed object must not be used again
                    // after this call.
                    sConn.Close();
                    sConn.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Both static connections are set to null on failure, so a later caller finds no
                // connection rather than a half-closed one.
                CDB_SETTING.APP_SQCONN = null;
                CDB_SETTING.USER_SQCONN = null;
                EventDatabaseError("[CCmdManager- CloseConnection]", ex);
            }
        }
        /// <summary>
        /// Writes the class tag and the exception message straight after each other with no
        /// separator, for example "[CCmdManager- CloseConnection]" followed directly by the message
        /// text.
        /// </summary>
        private static void EventDatabaseError(string strClass, Exception ex)
        {
            LoggerIF.CErrorLog.writeError(strClass + ex.Message.ToString());
        }
        /// <summary>
        /// The order matters. InitialDialModification must run before SetFirstSettings, which
        /// writes to dial-modification rows 6 to 9 and so needs the ten rows seeded there.
        /// InitialOption and the option row must exist before SetFirstSettings looks up the option
        /// record. The absent-message seeders are keyed by the extension held in
        /// CDataBuffer.strExt.
        /// </summary>
        public static void CreateDefaultDataTable(bool bIsUpgrade)
        {
            InitialOption(bIsUpgrade);
            InitialFunctionList();
            InitialKeyMapping();
            InitialLoginInfo();
            InitialDialModification();
            InitialOptionSupervisor();
            InitialContactGroupList();
            InitialFunctionKeyInfo();
            InitialLdapServerList();
            InitialLdapNameList();
            InitialAbsentMessageIcon(CDataBuffer.strExt);
            InitialAbsentMsgIconLink(CDataBuffer.strExt);
            InitialDefTranslatedFunctList(bIsUpgrade);
            SetFirstSettings(bIsUpgrade);
            InitialMYListTabGroup();
        }
        /// <summary>
        /// Saves the default data to the datatable.
        /// </summary>
        public static void InitialAppInfo()
        {
            // When the table already has a row, only CA_Version is refreshed and Y_Height is
            // filled if it is DBNull. Otherwise a full default row is built. UpdateTable runs in
            // both cases.
            DataRow dr = null;
            Rectangle s = Screen.PrimaryScreen.Bounds;
            // A main form instance is built only to read its default Bounds, which are used to
            // centre the window on first run.
            CMainForm frmMain = new CMainForm();
            Rectangle w = frmMain.Bounds;

            if (CDB_SETTING.CA_DTBL.DTBL_APPINFO.Rows.Count != 0)
            {
                dr = CDB_SETTING.CA_DTBL.DTBL_APPINFO.Rows[0];
                dr["CA_Version"] = Application.ProductVersion;
                if (dr["Y_Height"] == DBNull.Value)
                {
                    dr["Y_Height"] = 0;
                }
            }
            else
            {
                dr = CDB_SETTING.CA_DTBL.DTBL_APPINFO.NewRow();
                dr["L_Login_Port"] = 33334;
                dr["CA_Version"] = Application.ProductVersion;
                // The window is centred on the primary screen. For example, a 1920 by 1080 screen
                // with a 400 by 600 form gives X = (1920 - 400) / 2 = 760 and Y = (1080 - 600) / 2
                // = 240, with integer division.
                dr["X_Location"] = ((s.Width - w.Width) / 2);
                dr["Y_Location"] = ((s.Height - w.Height) / 2);
                dr["UserMode"] = 1;
                dr["Softphone"] = 0;
                dr["Auto_Login"] = 0;
                dr["First_Login"] = 0;
                dr["Network_ChkBox"] = false;
                dr["Y_Height"] = 0;
                dr["Language"] = "EN_UK";
                dr["Access_Code"] = "00";

                CDB_SETTING.CA_DTBL.DTBL_APPINFO.Rows.Add(dr);
            }
            // Written to the app-info database (DB_APPINFO), unlike most other tables here, which
            // go to DB_USER.
            UpdateTable(CEnum.DBTBL_INTEGER.db_appInfo, "cadb_appInfo", CEnum.DB_INTEGER.DB_APPINFO);
        }
        /// <summary>
        /// Seeds the two groups "Business" and "Private", with Sequence 1 and 2, only when the
        /// contact group table is empty. Nothing is written back when rows already exist.
        /// </summary>
        public static void InitialContactGroupList()
        {
            DataRow newRow = null;
            if (CDataBuffer.dtblContactGroupList.Rows.Count == 0)
            {
                newRow = CDataBuffer.dtblContactGroupList.NewRow();
                newRow["Group_Name"] = "Business";
                newRow["Sequence"] = 1;
                CDataBuffer.dtblContactGroupList.Rows.Add(newRow);

                newRow = CDataBuffer.dtblContactGroupList.NewRow();
                newRow["Group_Name"] = "Private";
                newRow["Sequence"] = 2;
                CDataBuffer.dtblContactGroupList.Rows.Add(newRow);
                //Call UpdateTable
                UpdateTable(CEnum.DBTBL_INTEGER.db_Contact_Group_List, "cadb_Contact_Group_List", CEnum.DB_INTEGER.DB_USER);

            }
        }
        /// <summary>
        /// Has two paths. When the buffer table is null, the table is loaded from the user database
        /// into DS_COMMON, seeded if empty, written, and then discarded, so the buffer is null
        /// again when the method returns. When the buffer already exists but is empty, a row is
        /// added to it in place and written.
        /// </summary>
        public static void InitialMYListTabGroup()
        {
            DataRow newRow = null;
            if (CDataBuffer.dtblMYListTab == null)
            {
                string strQuery = CDB_SETTING.QUERY_SELECTALL.STR_MYLISTTAB + "cadb_MyListTab";
                // The query runs against USER_SQCONN, so that connection must be open before this
                // method is called.
                SQLiteDataAdapter SQDataSet = new SQLiteDataAdapter(strQuery, CDB_SETTING.USER_SQCONN);
                // If the data set already holds a table with this name, that table is used for
                // the fill.
                if (!CDB_SETTING.DS_COMMON.Tables.Contains("cadb_MyListTab"))
                {
                    CDataBuffer.dtblMYListTab = CDB_SETTING.DS_COMMON.Tables.Add("cadb_MyListTab");
                }
                else
                {
                    CDataBuffer.dtblMYListTab = CDB_SETTING.DS_COMMON.Tables["cadb_MyListTab"];
                }
                // Fill loads whatever cadb_MyListTab currently holds, and the row count that
                // follows decides whether a default row is needed.
                SQDataSet.Fill(CDataBuffer.dtblMYListTab);

                if (CDataBuffer.dtblMYListTab.Rows.Count == 0)
                {
                    newRow = CDataBuffer.dtblMYListTab.NewRow();
                    // On the load path the seeded row gets ID 1 explicitly. The in-place path
                    // further down leaves ID unset.
                    newRow["ID"] = 1;
                    newRow["Group_Name"] = "My List";
                    newRow["Sequence"] = 1;
                    CDataBuffer.dtblMYListTab.Rows.Add(newRow);

                    UpdateTable(CEnum.DBTBL_INTEGER.db_myListTab, "cadb_MyListTab", CEnum.DB_INTEGER.DB_USER);
                }
                // After any write, the temporary table is emptied, disposed, and removed from
                // DS_COMMON. The buffer reference is then cleared so a later call takes the load
                // path again.
                CDataBuffer.dtblMYListTab.Rows.Clear();
                CDataBuffer.dtblMYListTab.Dispose();
                CDB_SETTING.DS_COMMON.Tables.Remove("cadb_MyListTab");
                CDataBuffer.dtblMYListTab = null;
                SQDataSet.Dispose();
                SQDataSet = null;
            }
            else if (CDataBuffer.dtblMYListTab != null &&
            CDataBuffer.dtblMYListTab.Rows.Count == 0)
            {
                newRow = CDataBuffer.dtblMYListTab.NewRow();
                newRow["Group_Name"] = "My List";
                newRow["Sequence"] = 1;
                CDataBuffer.dtblMYListTab.Rows.Add(newRow);

                UpdateTable(CEnum.DBTBL_INTEGER.db_myListTab, "cadb_MyListTab", CEnum.DB_INTEGER.DB_USER);
            }
        }
        /// <summary>
        /// An empty option table gets one complete default row. An existing first row only has
        /// DBNull columns filled. Some of those fills depend on bIsUpgrade, so upgraded installs
        /// keep their earlier behaviour where the two paths differ.
        /// </summary>
        public static void InitialOption(bool bIsUpgrade)
        {
            DataRow newRow = null;
            if (CDB_SETTING.CA_DTBL.DTBL_OPTION.Rows.Count == 0)
            {

                newRow = CDB_SETTING.CA_DTBL.DTBL_OPTION.NewRow();
                newRow["SELECTED_LANG"] = 0;
                newRow["PRE_LANG"] = "";
                newRow["Min_App"] = 0;
                newRow["Call_PopUp"] = 0;
                newRow["Outlook_PopUp"] = 0;
                newRow["P_Auto_Transfer"] = true;
                newRow["P_ICD_History"] = false;
                newRow["S_Outside_Chkbox"] = false;
                newRow["S_Intercom_ChkBox"] = false;
                newRow["S_Doorphone_Chkbox"] = true;
                // The door-phone ring path is built from the application start-up folder, for
                // example "<startup>\sound\DoorPhone.wav".
                newRow["S_Doorphone"] = CLanguageHandler.GetAppStartUpPath() + "\\sound\\DoorPhone.wav";
                newRow["S_Sensor_ChkBox"] = false;
                newRow["VM_Auto"] = false;
                newRow["VMA_Use"] = true;
                newRow["PBX_Chkbox"] = false;
                newRow["DM_Min_Digit"] = 7;
                newRow["DM_Remove_Zero"] = true;
                newRow["AutoMin"] = false;
                newRow["IconDisplay"] = 0;
                newRow["Option_SearchDial"] = 1;
                newRow["CC_DiplayMode"] = 0;
                // The default option sheet depends on whether the client runs in server mode.
                if (CDataBuffer.boIsServerMode)
                {
                    newRow["Option_Sheet"] = (int)CEnum.OptionSheet.SERVER;
                }
                else
                {
                    newRow["Option_Sheet"] = (int)CEnum.OptionSheet.BASIC;
                }
                newRow["Auto_Idle"] = (int)CEnum.AutoIdle.SET_AUTO_IDLE;
                newRow["Auto_Idle_Minute"] = 5;
                newRow["Auto_Idle_Second"] = 0;
                newRow["Assign_On_Close"] = 1;
                newRow["Clear_On_Start"] = 1;
                newRow["Assign_On_Close_Funct_Name"] = "";
                newRow["Clear_On_Start_Funct_Name"] = "";
                newRow["Assign_On_Close_Server_Funct_Name"] = "";
                newRow["Clear_On_Start_Server_Funct_Name"] = "";
                newRow["ContactNameAutoUpdate"] = false;
                newRow["RemoveFirstDigit"] = true;
                newRow["iLink"] = false;
                newRow["IsUMSelected"] = false;
                newRow["UM_IPAddress"] = "";
                newRow["UM_Mailbox"] = "";
                newRow["UM_Pwd"] = "";
                newRow["UM_TimerIndex"] = 0;
                newRow["UM_WebmcURL"] = "";
                newRow["CallCtrl_PopUp"] = true;
                // OUTLOOK_PRESENCEWIDTH is a member of this partial class.
                newRow["Outlook_PresenceWidth"] = OUTLOOK_PRESENCEWIDTH;
                newRow["P_Unscreened_Transfer"] = false;
                CDB_SETTING.CA_DTBL.DTBL_OPTION.Rows.Add(newRow);

                UpdateTable(CEnum.DBTBL_INTEGER.db_option, "cadb_option", CEnum.DB_INTEGER.DB_USER);
            }
            else
            {
                newRow = CDB_SETTING.CA_DTBL.DTBL_OPTION.Rows[0];

                //ADDED THIS CONDITION WHEN SAVING THE OPTIONS AND CHANGING THE DISPLAY MODE
                if (newRow["CC_DiplayMode"] == DBNull.Value)
                {
                    newRow["CC_DiplayMode"] = 0;
                }
                if (newRow["VMA_Use"] == DBNull.Value)
                {
                    newRow["VMA_Use"] = true;
                }
                if (newRow["Option_SearchDial"] == DBNull.Value)
                {
                    // A missing search-dial option becomes 0 on upgrade and 1 on a fresh setup,
                    // matching the default used for a new row above.
                    if (bIsUpgrade)
                    {
                        newRow["Option_SearchDial"] = 0;
                    }
                    else
                    {
                        newRow["Option_SearchDial"] = 1;
                    }
                }
                // On upgrade a missing door-phone sound path stays DBNull.
                if (newRow["S_Doorphone"] == DBNull.Value && !bIsUpgrade)
                {
                    newRow["S_Doorphone"] = CLanguageHandler.GetAppStartUpPath() + "\\sound\\DoorPhone.wav";
                }
                // The DBNull test comes first, so Boolean.Parse only sees a stored value. On a
                // non-upgrade run this sets the checkbox to true both when it is missing and when
                // it is stored as false. On upgrade it leaves both cases unchanged.
                if (newRow["S_Doorphone_Chkbox"] == DBNull.Value || (Boolean.Parse(newRow["S_Doorphone_Chkbox"].ToString())) == false)
                {
                    if (!bIsUpgrade)
                    {
                        newRow["S_Doorphone_Chkbox"] = true;
                    }
                }
                if (newRow["P_Unscreened_Transfer"] == DBNull.Value)
                {
                    newRow["P_Unscreened_Transfer"] = false;
                }
                if (newRow["RemoveFirstDigit"] == DBNull.Value)
                {
                    newRow["RemoveFirstDigit"] = true;
                }
                if (newRow["iLink"] == DBNull.Value)
                {
                    newRow["iLink"] = false;
                }
                // Re-reads the same first row. The following checks still act on the row patched
                // above.
                newRow = CDB_SETTING.CA_DTBL.DTBL_OPTION.Rows[0];
                // The unified-messaging fields are treated as one group. When IsUMSelected is
                // DBNull, all six are reset together, even if some of them held values.
                if (newRow["IsUMSelected"] == DBNull.Value)
                {
                    newRow["IsUMSelected"] = false;
                    newRow["UM_IPAddress"] = "";
                    newRow["UM_Mailbox"] = "";
                    newRow["UM_Pwd"] = "";
                    newRow["UM_TimerIndex"] = 0;
                    newRow["UM_WebmcURL"] = "";
                }

                if (newRow["CallCtrl_PopUp"] == DBNull.Value)
                {
                    newRow["CallCtrl_PopUp"] = true;
                }

                if (newRow["Outlook_PresenceWidth"] == DBNull.Value)
                {
                    newRow["Outlook_PresenceWidth"] = OUTLOOK_PRESENCEWIDTH;
                }

                // The option table is written back on both paths, even when no column was DBNull.
                UpdateTable(CEnum.DBTBL_INTEGER.db_option, "cadb_option", CEnum.DB_INTEGER.DB_USER);
            }
        }
        /// <summary>
        /// Function that sets default values to its corresponding columns when chosen language is equal to pre-chosen language
        /// </summary>
        private static void SetFirstSettings(bool bIsUpgrade)
        {
            try
            {
                // Needs an app-info row. If the table is empty, Rows[0] throws and the catch only
                // logs, so none of the settings below are applied.
                DataRow drAppInfos = CDB_SETTING.CA_DTBL.DTBL_APPINFO.Rows[0];
                DataTable dtblDialmods = CDB_SETTING.CA_DTBL.DTBL_DIALMODIFY;

                if (drAppInfos != null)
                {
                    // ToString on a DBNull column gives an empty string. An empty Access_Area then
                    // falls to the default branch below.
                    string pStrLang = drAppInfos["Language"].ToString();
                    string strAccessArea = drAppInfos["Access_Area"].ToString();
                    string strAccessCode = drAppInfos["Access_Code"].ToString();

                    if (dtblDialmods != null)
                    {
                        // Fills dial-modification rows 6 to 9 from the access area, so the table
                        // must hold at least ten rows. Area "1" gives rows 6 to 9 the pairs
                        // "0"/"0", "1"/"1", "+1"/"1" and "+"/"011".
                        switch (strAccessArea)
                        {
                            case "1":
                                dtblDialmods.Rows[6]["LeadNo_Remove"] = "0";
                                dtblDialmods.Rows[6]["No_Added"] = "0";
                                dtblDialmods.Rows[7]["LeadNo_Remove"] = "1";
                                dtblDialmods.Rows[7]["No_Added"] = "1";
                                dtblDialmods.Rows[8]["LeadNo_Remove"] = "+1";
                                dtblDialmods.Rows[8]["No_Added"] = "1";
                                dtblDialmods.Rows[9]["LeadNo_Remove"] = "+";
                                dtblDialmods.Rows[9]["No_Added"] = "011";
                                break;
                            case "7":
                                dtblDialmods.Rows[6]["LeadNo_Remove"] = "0";
                                dtblDialmods.Rows[6]["No_Added"] = "0";
                                dtblDialmods.Rows[7]["LeadNo_Remove"] = "8";
                                dtblDialmods.Rows[7]["No_Added"] = "8";
                                dtblDialmods.Rows[8]["LeadNo_Remove"] = "+7";
                                dtblDialmods.Rows[8]["No_Added"] = "8";
                                dtblDialmods.Rows[9]["LeadNo_Remove"] = "+";
                                dtblDialmods.Rows[9]["No_Added"] = "810";
                                break;
                            // Any other area edits only rows 8 and 9. For example, area "44" with
                            // access code "00" sets row 8 to remove "+44" and add "0", and row 9
                            // to remove "+" and add "00". Rows 6 and 7 keep their earlier values.
                            default:
                                dtblDialmods.Rows[8]["LeadNo_Remove"] = "+" + strAccessArea;
                                dtblDialmods.Rows[8]["No_Added"] = "0";
                                dtblDialmods.Rows[9]["LeadNo_Remove"] = "+";
                                dtblDialmods.Rows[9]["No_Added"] = strAccessCode;
                                break;
                        }
                        CWrapManager.UpdateTable(dtblDialmods, CEnum.DBTBL_INTEGER.db_dialmodification);
                        dtblDialmods.Dispose();
                    }

                    // CWrapManager.Set is used only after Find succeeds on the option table, and
                    // UpdateTable for that table follows the Sets.
                    if (CWrapManager.Find((int)CEnum.DB_OPTION.DB_OPTION_ID, CEnum.DBTBL_INTEGER.db_option))
                    {
                        CWrapManager.Set("PRE_LANG", pStrLang);
                        CWrapManager.Set("SELECTED_LANG", 0);
                        CWrapManager.Set("ADD_LANG", "");
                        // DM_Others follows the same access-area split as the dial rows: "1" for
                        // area 1, "8" for area 7, and empty for any other area.
                        switch (strAccessArea)
                        {
                            case "1":
                                CWrapManager.Set("DM_Others", "1");
                                break;
                            case "7":
                                CWrapManager.Set("DM_Others", "8");
                                break;
                            default:
                                CWrapManager.Set("DM_Others", "");
                                break;
                        }

                        CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_option);
                        LoggerIF.CDebugLog.writeInfo("[End-COption] Set the default settings for first timer");
                    }

                    // The app-info record is looked up with the DB_LOGIN_ID key, and all Sets in
                    // this block apply to the db_appInfo table.
                    if (CWrapManager.Find((int)CEnum.DB_LOGIN.DB_LOGIN_ID, CEnum.DBTBL_INTEGER.db_appInfo))
                    {
                        string strSoundFilesFolder = String.Empty;
                        // On upgrade the sound browse folders point at the process's current
                        // directory. Otherwise they point at the sound subfolder of the start-up
                        // path.
                        if (bIsUpgrade)
                        {
                            strSoundFilesFolder = System.Environment.CurrentDirectory;
                        }
                        else
                        {
                            strSoundFilesFolder = CLanguageHandler.GetAppStartUpPath() + "\\sound";
                        }
                        CWrapManager.Set("OptionBrowseRingDoorphoneFile", strSoundFilesFolder);
                        CWrapManager.Set("OptionBrowseRingOutsideFile", strSoundFilesFolder);
                        CWrapManager.Set("OptionBrowseRingIntercomFile", strSoundFilesFolder);
                        CWrapManager.Set("OptionBrowseRingSensorFile", strSoundFilesFolder);
                        // First_Login is reset to 0 here, together with the four browse folders.
                        CWrapManager.Set("First_Login", 0);

                        CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_appInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[COptions-SetFirstSettings]" + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Seeds one supervisor row only when the table is empty. Colours are stored as ARGB
        /// integers from Color.ToArgb, and both thresholds are stored as strings, "5" and "05'00".
        /// </summary>
        private static void InitialOptionSupervisor()
        {
            DataRow newRow;

            //Initialize the values if no saved values yet
            if (CDB_SETTING.CA_DTBL.DTBL_ICDSP.Rows.Count == 0)
            {
                newRow = CDB_SETTING.CA_DTBL.DTBL_ICDSP.NewRow();
                newRow["CWC_BgColor"] = Color.Red.ToArgb();
                newRow["LWT_BgColor"] = Color.Red.ToArgb();
                newRow["CWC_FontColor"] = Color.Black.ToArgb();
                newRow["LWT_FontColor"] = Color.Black.ToArgb();
                newRow["Threshold_NoCall"] = "5";
                newRow["Threshold_WaitTime"] = "05'00";
                newRow["LWC_Blink"] = true;
                newRow["CWC_Blink"] = true;
                CDB_SETTING.CA_DTBL.DTBL_ICDSP.Rows.Add(newRow);

                UpdateTable(CEnum.DBTBL_INTEGER.db_icdsp, "cadb_supervisor", CEnum.DB_INTEGER.DB_USER);
            }
        }

        /// <summary>
        /// Builds six function rows with Sequence 1 to 6 from consecutive pairs in
        /// CConstant.FN_Value. Row i takes FN_Name from index 2i and AM_Mode from index 2i+1, so
        /// indexes 0 to 11 are read. Only the first row is active, with FD_Mode on and both
        /// extension modes set to -1.
        /// </summary>
        private static void InitialFunctionList()
        {
            int nFNValues = 0;
            DataRow newRow = null;

            //Initialize the values if no saved values yet
            if (CDB_SETTING.CA_DTBL.DTBL_FUNCTIONLIST.Rows.Count == 0)
            {
                
                    for (int i = 0; i < 6; i++)
                    {
                        newRow = CDB_SETTING.CA_DTBL.DTBL_FUNCTIONLIST.NewRow();
                        // The counter advances twice per row, so row 0 reads entries 0 and 1, and
                        // row 5 reads entries 10 and 11.
                        newRow["FN_Name"] = CConstant.GetInstance.FN_Value[nFNValues++];
                        newRow["AM_Mode"] = CConstant.GetInstance.FN_Value[nFNValues++];
                        newRow["Sequence"] = i + 1;
                        newRow["Active"] = false;
                        if (i.Equals(0))
                        {
                            newRow["FD_Mode"] = true;
                            newRow["External_Mode"] = -1;
                            newRow["Internal_Mode"] = -1;
                            newRow["FN_Mode"] = false;
                            newRow["Active"] = true;
                        }
                        // UM_Number per row in sequence order is 0, 7, 1, 6, 8, 2. Row 0 falls to
                        // the default branch.
                        switch (i)
                        {
                            case 1:
                                newRow["UM_Number"] = 7;
                                break;
                            case 2:
                                newRow["UM_Number"] = 1;
                                break;
                            case 3:
                                newRow["UM_Number"] = 6;
                                break;
                            case 4:
                                newRow["UM_Number"] = 8;
                                break;
                            case 5:
                                newRow["UM_Number"] = 2;
                                break;
                            default:
                                newRow["UM_Number"] = 0;
                                break;
                        }

                        CDB_SETTING.CA_DTBL.DTBL_FUNCTIONLIST.Rows.Add(newRow);
                    }
                    UpdateTable(CEnum.DBTBL_INTEGER.db_functionlist, "cadb_functionlist", CEnum.DB_INTEGER.DB_USER);
            }
        }

        /// <summary>
        /// Rebuilds the translated-function table when it is empty or on every upgrade. Clearing it
        /// first means an upgrade replaces the old rows instead of adding to them.
        /// </summary>
        private static void InitialDefTranslatedFunctList(bool bIsUpgrade)
        {
            DataRow newRow = null;
            try
            {
                if (CDB_SETTING.CA_DTBL.DTBL_DEFTRANSLATEDFUNCTLIST.Rows.Count == 0 || bIsUpgrade)
                {
                    CDB_SETTING.CA_DTBL.DTBL_DEFTRANSLATEDFUNCTLIST.Clear();
                    // Each element is cast to CEnum.LangComboBox. An element of any other type
                    // throws, and the catch below logs it under the "SetupDBUser" tag.
                    object[] value = CLanguageHandler.GetAvailableLanguage();
                    if (value != null && value.Length > 0)
                    {
                        for (int i = 0; i < value.Length; i++)
                        {
                            CEnum.LangComboBox lang = (CEnum.LangComboBox)value[i];
                            DataRow[] rowsfunction = CLanguageHandler.GetDefTransFunctList(lang.ID);
                            foreach (DataRow datarow in rowsfunction)
                            {
                                newRow = CDB_SETTING.CA_DTBL.DTBL_DEFTRANSLATEDFUNCTLIST.NewRow();
                                newRow["FN_LANG"] = lang.ID;
                                // In each source row, column 1 holds the English text and column 0
                                // holds the translated text.
                                newRow["FN_EN_TXT"] = datarow[1];
                                newRow["FN_OTH_TXT"] = datarow[0];
                                CDB_SETTING.CA_DTBL.DTBL_DEFTRANSLATEDFUNCTLIST.Rows.Add(newRow);
                            }
                        }
                    }
                    // Runs even when no languages were found, so an upgrade with no languages
                    // writes an empty table.
                    UpdateTable(CEnum.DBTBL_INTEGER.db_DefTransFunctList, "cadb_DefTransFunctList", CEnum.DB_INTEGER.DB_USER);
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CCmdManager- SetupDBUser]" + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Ten blank dial-modification rows are needed because SetFirstSettings later writes to
        /// rows 6 to 9 by position.
        /// </summary>
        private static void InitialDialModification()
        {
            DataRow newRow;

            if (CDB_SETTING.CA_DTBL.DTBL_DIALMODIFY.Rows.Count == 0)
            {
                for (int i = 0; i < 10; i++)
                {
                    newRow = CDB_SETTING.CA_DTBL.DTBL_DIALMODIFY.NewRow();
                    newRow["LeadNo_Remove"] = "";
                    newRow["No_Added"] = "";
                    CDB_SETTING.CA_DTBL.DTBL_DIALMODIFY.Rows.Add(newRow);
                }

                UpdateTable(CEnum.DBTBL_INTEGER.db_dialmodification, "cadb_dialmodification", CEnum.DB_INTEGER.DB_USER);
            }
        }

        /// <summary>
        /// Seeds ten rows with empty server names when the table is empty, and writes them to the
        /// user database.
        /// </summary>
        private static void InitialLdapServerList()
        {
            DataRow newRow;

            if (CDB_SETTING.CA_DTBL.DTBL_LDAPSERVERLIST.Rows.Count == 0)
            {
                for (int i = 0; i < 10; i++)
                {
                    newRow = CDB_SETTING.CA_DTBL.DTBL_LDAPSERVERLIST.NewRow();
                    newRow["Server_Name"] = "";
                    CDB_SETTING.CA_DTBL.DTBL_LDAPSERVERLIST.Rows.Add(newRow);
                }

                UpdateTable(CEnum.DBTBL_INTEGER.db_LDAP_Server_List, "cadb_LDAP_Server_List", CEnum.DB_INTEGER.DB_USER);
            }
        }

        /// <summary>
        /// Seeds ten rows with empty name entries when the table is empty, in the same way as the
        /// server list.
        /// </summary>
        private static void InitialLdapNameList()
        {
            DataRow newRow;

            if (CDB_SETTING.CA_DTBL.DTBL_LDAPNAMELIST.Rows.Count == 0)
            {
                for (int i = 0; i < 10; i++)
                {
                    newRow = CDB_SETTING.CA_DTBL.DTBL_LDAPNAMELIST.NewRow();
                    newRow["Name_List"] = "";
                    CDB_SETTING.CA_DTBL.DTBL_LDAPNAMELIST.Rows.Add(newRow);
                }

                UpdateTable(CEnum.DBTBL_INTEGER.db_LDAP_Name_List, "cadb_LDAP_Name_List", CEnum.DB_INTEGER.DB_USER);
            }
        }

        /// <summary>
        /// Like InitialAppInfo, this refreshes CA_Version on an existing first row and fills only
        /// the columns that are DBNull. When there is no row, a full default row is added.
        /// UpdateTable runs on both paths.
        /// </summary>
        public static void InitialLoginInfo()
        {
            Rectangle tRect = Screen.PrimaryScreen.Bounds;
            DataRow newRow = null;
            if (CDB_SETTING.CA_DTBL.DTBL_LOGIN.Rows.Count != 0)
            {
                newRow = CDB_SETTING.CA_DTBL.DTBL_LOGIN.Rows[0];
                newRow["CA_Version"] = Application.ProductVersion;
                if (newRow["Chat_ChkBox"] == DBNull.Value)
                {
                    newRow["Chat_ChkBox"] = true;
                }

                if (newRow["Call_ChkBox"] == DBNull.Value)
                {
                    newRow["Call_ChkBox"] = false;
                }

                // DBNull turns into an empty string through ToString. Whenever no contact group
                // name is stored, the group index is reset to 0, even if an index was saved.
                if (String.IsNullOrEmpty(newRow["CB_ContactGroup"].ToString()))
                {
                    newRow["CB_ContactGroupIndex"] = 0;
                }

                if (newRow["CASorting"] == DBNull.Value)
                {
                    newRow["CASorting"] = 0;
                }
                if (newRow["CASortColumn"] == DBNull.Value)
                {
                    newRow["CASortColumn"] = "Contact";
                }
                if (newRow["TMR_X_Location"] == DBNull.Value)
                {
                    // Half the primary screen size is used as the position. For example, a 1920 by
                    // 1080 screen gives TMR_X_Location 960 and TMR_Y_Location 540.
                    newRow["TMR_X_Location"] = (tRect.Width / 2);
                }

                if (newRow["TMR_Y_Location"] == DBNull.Value)
                {
                    newRow["TMR_Y_Location"] = (tRect.Height / 2);
                }

                if (newRow["CC_Mode"] == DBNull.Value)
                {
                    newRow["CC_Mode"] = (int)CEnum.DISPLAY_MODE.DETAILS_MODE;
                }

                if (newRow["Park_Mode"] == DBNull.Value)
                {
                    newRow["Park_Mode"] = (int)CEnum.DISPLAY_MODE.DETAILS_MODE;
                }
                // -1 is stored for the LDAP and speed-dial positions, and for Tab_Index, when no
                // position has been saved.
                if (newRow["LDAP_X_Location"] == DBNull.Value)
                {
                    newRow["LDAP_X_Location"] = -1;
                }

                if (newRow["LDAP_Y_Location"] == DBNull.Value)
                {
                    newRow["LDAP_Y_Location"] = -1;
                }
                if (newRow["SpeedDialXLocation"] == DBNull.Value)
                {
                    newRow["SpeedDialXLocation"] = -1; ;
                }

                if (newRow["SpeedDialYLocation"] == DBNull.Value)
                {
                    newRow["SpeedDialYLocation"] = -1;
                }
                if (newRow["Tab_Index"] == DBNull.Value)
                {
                    newRow["Tab_Index"] = -1;
                }
                // A missing Tab_Type on an existing row becomes 0, while a newly created row below
                // gets -1.
                if (newRow["Tab_Type"] == DBNull.Value)
                {
                    newRow["Tab_Type"] = 0;
                }
            }
            else
            {
                newRow = CDB_SETTING.CA_DTBL.DTBL_LOGIN.NewRow();
                newRow["MissedCall"] = 0;
                newRow["CC_Mode"] = (int)CEnum.DISPLAY_MODE.DETAILS_MODE;
                newRow["Park_Mode"] = (int)CEnum.DISPLAY_MODE.DETAILS_MODE;
                newRow["Chat_ChkBox"] = true;
                newRow["Call_ChkBox"] = false;
                newRow["CA_Mode"] = 0;
                newRow["CASortColumn"] = "Contact";
                newRow["Button_Mode"] = -1;
                newRow["CB_ContactGroupIndex"] = 0;
                newRow["CASorting"] = 0;
                newRow["CA_Version"] = Application.ProductVersion;
                // The CC position is set only for a new row and is not filled in for an existing
                // one.
                newRow["CC_Y_Location"] = (tRect.Height / 2);
                newRow["CC_X_Location"] = (tRect.Width / 2);
                newRow["TMR_X_Location"] = (tRect.Width / 2);
                newRow["TMR_Y_Location"] = (tRect.Height / 2);
                newRow["LDAP_X_Location"] = -1;
                newRow["LDAP_Y_Location"] = -1;
                newRow["SpeedDialXLocation"] = -1;
                newRow["SpeedDialYLocation"] = -1;
                newRow["Tab_Index"] = -1;
                newRow["Tab_Type"] = -1;
                CDB_SETTING.CA_DTBL.DTBL_LOGIN.Rows.Add(newRow);
            }
            UpdateTable(CEnum.DBTBL_INTEGER.db_loginInfo, "cadb_login", CEnum.DB_INTEGER.DB_USER);
        }
        /// <summary>
        /// InitializeFunctionKeyInfo
        /// </summary>
        public static void InitialFunctionKeyInfo()
        {
            DataRow newRow;

            // Thirteen keys get Position and ID 0 to 12. Key 0 is the "Top" key with Type 0 and
            // Parameter true. Keys 1 to 12 get Type i + 3, that is 4 to 15, with empty parameter
            // and label.
            if (CDB_SETTING.CA_DTBL.DTBL_FUNCTIONKEY.Rows.Count == 0)
            {

                for (int i = 0; i < 13; i++)
                {
                    newRow = CDB_SETTING.CA_DTBL.DTBL_FUNCTIONKEY.NewRow();
                    newRow["Position"] = i;
                    newRow["ID"] = i;
                    if (i == 0)
                    {
                        newRow["Type"] = i;
                        newRow["Parameter"] = true;
                        newRow["Label"] = "Top";
                    }
                    else
                    {
                        newRow["Type"] = i + 3;
                        newRow["Parameter"] = string.Empty;
                        newRow["Label"] = string.Empty;
                    }

                    CDB_SETTING.CA_DTBL.DTBL_FUNCTIONKEY.Rows.Add(newRow);
                }
            }
            // This sits outside the empty-table check, so the function-key table is written back
            // on every call.
            UpdateTable(CEnum.DBTBL_INTEGER.db_functionKey, "cadb_functionKey", CEnum.DB_INTEGER.DB_USER);
        }
        /// <summary>
        /// InitializeAbsentMessageIcon
        /// </summary>
        public static void InitialAbsentMessageIcon(String strExtNo)
        {
            DataRow newRow;

            // The filter quotes the extension as a string literal, for example ExtNo = '101'.
            string strFilter = "ExtNo = '";
            strFilter += strExtNo;
            strFilter += "'";
            DataRow[] rows = CDB_SETTING.CA_DTBL.DTBL_ABSENTMESSAGE.Select(strFilter);

            // Any existing row for this extension means the icons were already seeded, and the
            // method returns without writing.
            if (rows.Length > 0)
            {
                return;
            }

            // Adds 21 icons numbered 1 to 21. Icons 1 to 6, 20 and 21 (i < 6, i == 19, i == 20)
            // get the "DEFAULT" image path, and the rest get an empty path.
            for (int i = 0; i < 21; i++)
            {
                newRow = CDB_SETTING.CA_DTBL.DTBL_ABSENTMESSAGE.NewRow();
                newRow["IconNo"] = i + 1;
                newRow["ExtNo"] = strExtNo;
                if (i < 6 || i == 19 || i == 20)
                {
                    newRow["ImagePath"] = "DEFAULT";
                }
                else
                {
                    newRow["ImagePath"] = "";
                }
                CDB_SETTING.CA_DTBL.DTBL_ABSENTMESSAGE.Rows.Add(newRow);
            }

            UpdateTable(CEnum.DBTBL_INTEGER.db_absentMessageIcon, "cadb_AbsentMessageIcon", CEnum.DB_INTEGER.DB_USER);
        }
        /// <summary>
        /// InitializeAbsentMsgIconLink
        /// </summary>
        public static void InitialAbsentMsgIconLink(String strExtNo)
        {
            DataRow newRow;

            string strFilter = "ExtNo = '";
            strFilter += strExtNo;
            strFilter += "'";
            // The same per-extension check as the icon table: when any link already exists for
            // this extension, nothing is added.
            DataRow[] rows = CDB_SETTING.CA_DTBL.DTBL_ABSENTMSGICONLINK.Select(strFilter);

            if (rows.Length > 0)
            {
                return;
            }

            // Adds six links for the extension, where link n (FuncId n) points to icon n, for n
            // from 1 to 6, each with an empty message name.
            for (int i = 0; i < 6; i++)
            {
                newRow = CDB_SETTING.CA_DTBL.DTBL_ABSENTMSGICONLINK.NewRow();
                newRow["ExtNo"] = strExtNo;
                newRow["FuncId"] = i + 1;
                newRow["IconNo"] = i + 1;
                newRow["AbsentMsgName"] = "";
                CDB_SETTING.CA_DTBL.DTBL_ABSENTMSGICONLINK.Rows.Add(newRow);
            }

            UpdateTable(CEnum.DBTBL_INTEGER.db_absentMsgIconLink, "cadb_AbsentMsgIconLink", CEnum.DB_INTEGER.DB_USER);
        }

        /// <summary>
        /// Limits the number of messages to the configured message log size, newest first.
        /// </summary>
        public static void MessageWaitingLimitation()
        {
            try
            {
                DataRow[] drMessages;
                // The rows are copied and sorted newest first before ClearAPIList runs on the
                // message table, so the kept messages come from this copy.
                DataTable dtblTempMessages = CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Copy();
                drMessages = dtblTempMessages.Select(null, "Date DESC");

                DataRow drtemp = null;
                ClearAPIList(CEnum.DBTBL_INTEGER.db_message);
                if (drMessages != null)
                {
                    for (int iCount = 0; iCount < drMessages.Length; iCount++)
                    {
                        // Stops once iMessageLog rows have been re-added. For example, with a
                        // limit of 50 and 80 stored messages, the 50 newest are kept and the 30
                        // oldest are not re-added. A limit of 0 or below re-adds nothing.
                        if (iCount >= CDataBuffer.iMessageLog)
                        {
                            break;
                        }

                        // Only Memo, Phone_No and Date are carried over into the new rows, and any
                        // other columns keep their defaults.
                        drtemp = CDB_SETTING.CA_DTBL.DTBL_MESSAGE.NewRow();
                        drtemp["Memo"] = drMessages[iCount]["Memo"];
                        drtemp["Phone_No"] = drMessages[iCount]["Phone_No"];
                        drtemp["Date"] = drMessages[iCount]["Date"];
                        CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Rows.Add(drtemp);
                    }

                    // The table is written back even when no rows were re-added.
                    UpdateTable(CEnum.DBTBL_INTEGER.db_message, "cadb_message", CEnum.DB_INTEGER.DB_USER);
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CCmdManager.cs-MessageWaitingLimitation]" + ex.Message.ToString());
            }
        }
    }
}
