using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using CA.DataBase;
using CA.Main;


namespace CA.DataBase
{
    internal partial class CCmdManager
    {
        /// <summary>
        /// Saves a group's name, PIN and join setting, then rewrites its member list for the
        /// current extension. Returns false only when an exception is caught and logged. Statements
        /// run one after another without a transaction, so a failure partway keeps the steps
        /// already done.
        /// </summary>
        public static bool UpdateConferenceGroup(CA.DataStructure.clsDBConferenceGroup info)
        {
            try
            {
                // With no open user database connection, nothing is written, but the method still
                // returns true.
                if (CWrapManager.IsConnectionOn(CDB_SETTING.USER_SQCONN) == true)
                {
                    using (System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(CDB_SETTING.USER_SQCONN))
                    {
                        int allow_join = (info.IsAllowJoin == true) ? 1 : 0;
                        // AllowJoin is written as 1 or 0 because SQLite has no boolean column
                        // type. The ExtNo condition limits the change to groups of the signed-in
                        // extension.
                        cmd.CommandText = "UPDATE cadb_ConferenceGroup SET GroupName = @GroupName, PIN = @PIN, AllowJoin = " + allow_join.ToString() + " WHERE ID = " + info.ID.ToString() + " AND ExtNo = @ExtNo";
                        cmd.Parameters.AddWithValue("@GroupName", info.Name);
                        // A null PIN is stored as an empty string.
                        cmd.Parameters.AddWithValue("@PIN", info.PIN ?? string.Empty);
                        cmd.Parameters.AddWithValue("@ExtNo", CA.Main.CDataBuffer.strExt.Trim());
                        cmd.ExecuteNonQuery();
                        // The delete below reuses @ExtNo, so the update's parameters are cleared
                        // before it is added again.
                        cmd.Parameters.Clear();
                        // Members are replaced rather than merged: every member row for this group
                        // and extension is deleted, then each entry in info.Members is inserted
                        // again. An empty Members list leaves the group with no members.
                        cmd.CommandText = "DELETE FROM cadb_ConferenceGroupMember WHERE GroupID = " + info.ID.ToString() + " AND ExtNo = @ExtNo";
                        cmd.Parameters.AddWithValue("@ExtNo", CA.Main.CDataBuffer.strExt.Trim());
                        cmd.ExecuteNonQuery();
                        foreach (CA.DataStructure.clsConferenceUser user in info.Members)
                        {
                            // A leading PBX access code is removed from each stored number, so "9"
                            // with "90312345678" stores "0312345678"; numbers without the prefix
                            // are kept as given.
                            string office_phone = (user.OfficePhone.StartsWith(user.PBXAccessCode) == true) ? user.OfficePhone.Substring(user.PBXAccessCode.Length) : user.OfficePhone;
                            string mobile_phone = (user.MobilePhone.StartsWith(user.PBXAccessCode) == true) ? user.MobilePhone.Substring(user.PBXAccessCode.Length) : user.MobilePhone;
                            string home_phone = (user.HomePhone.StartsWith(user.PBXAccessCode) == true) ? user.HomePhone.Substring(user.PBXAccessCode.Length) : user.HomePhone;
                            // A display name is stored only when an external number is present, so
                            // internal-only members keep ExternalPhoneName empty.
                            string nameexternal = (user.ExternalPhone.Trim().Length > 0) ? user.DisplayName : string.Empty;
                            // Each insert binds a new set of parameters, so the previous member's
                            // values must be cleared first.
                            cmd.Parameters.Clear();
                            cmd.CommandText = "INSERT INTO cadb_ConferenceGroupMember (GroupID,ExtNo, OfficePhone,MobilePhone,HomePhone,ExternalPhone,ExternalPhoneName,SelectedIndex,ExtensionFlag,SERVERTYPE,CAContactType,ContactIndex,PBXCode,ServerID) VALUES (" + info.ID.ToString() + ", @ExtNo, @OfficePhone, @MobilePhone, @HomePhone, @ExternalPhone, @ExternalPhoneName," + user.SelectedIndex + "," + (int)user.ExtensionFlag + "," + user.ServerType + "," + (int)user.CAContactType + "," + user.ContactIndex + ", @PBXCode, @ServerID)";
                            cmd.Parameters.AddWithValue("@ExtNo", CA.Main.CDataBuffer.strExt.Trim());
                            cmd.Parameters.AddWithValue("@OfficePhone", office_phone);
                            cmd.Parameters.AddWithValue("@MobilePhone", mobile_phone);
                            cmd.Parameters.AddWithValue("@HomePhone", home_phone);
                            cmd.Parameters.AddWithValue("@ExternalPhone", user.ExternalPhone);
                            cmd.Parameters.AddWithValue("@ExternalPhoneName", nameexternal ?? string.Empty);
                            cmd.Parameters.AddWithValue("@PBXCode", user.PBXAccessCode);
                            cmd.Parameters.AddWithValue("@ServerID", Convert.ToString(user.ServerID) ?? string.Empty);
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CCmdManager- UpdateConferenceGroup] - " + ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Removes the group row and its member rows for the current extension. Both deletes are
        /// limited by ExtNo, so groups of other extensions on the same database are left untouched.
        /// </summary>
        public static bool DeleteConferenceGroup(int GroupID)
        {
            bool bResult = false;
            try
            {
                if (CWrapManager.IsConnectionOn(CDB_SETTING.USER_SQCONN) == true)
                {
                    using (System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(CDB_SETTING.USER_SQCONN))
                    {
                        cmd.CommandText = "DELETE FROM cadb_ConferenceGroup WHERE ID = " + GroupID.ToString() + " AND ExtNo = @ExtNo";
                        cmd.Parameters.AddWithValue("@ExtNo", CA.Main.CDataBuffer.strExt.Trim());
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                        // Member rows are deleted by GroupID, so they go even when the group row
                        // itself was not found.
                        cmd.CommandText = "DELETE FROM cadb_ConferenceGroupMember WHERE GroupID = " + GroupID.ToString() + " AND ExtNo = @ExtNo";
                        cmd.Parameters.AddWithValue("@ExtNo", CA.Main.CDataBuffer.strExt.Trim());
                        cmd.ExecuteNonQuery();
                        bResult = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CCmdManager- DeleteConferenceGroup] - " + ex.Message);
            }
            return bResult;
        }

        /// <summary>
        /// Default width of the presence panel of the Outlook integration.
        /// </summary>
        private const int OUTLOOK_PRESENCEWIDTH = 320;

        #region Open and create

        /// <summary>
        /// Opens the application or the user database in the program's data folder and loads its
        /// tables into DS_COMMON. A missing file is created with all its tables first; a new
        /// application database then gets its app info row, and a new user database gets every
        /// default row. Returns false when the file cannot be created, opened or loaded.
        /// </summary>
        public static bool Database(string strDatabase, CEnum.DB_INTEGER iDatabase)
        {
            bool blnRet = false;
            try
            {
                Directory.CreateDirectory(CDB_SETTING.m_defaultPath);
                switch (iDatabase)
                {
                    case CEnum.DB_INTEGER.DB_APPINFO:
                        m_AppDBpath = Path.Combine(CDB_SETTING.m_defaultPath, CDB_SETTING.APP_DB_FILE);
                        m_create = !File.Exists(m_AppDBpath);
                        if ((!m_create || CreateUserTable(m_AppDBpath, iDatabase)) && OpenConn(m_AppDBpath, iDatabase))
                        {
                            blnRet = SetupDBApplication(true);
                            if (blnRet && m_create)
                            {
                                InitialAppInfo();
                            }
                        }
                        break;

                    case CEnum.DB_INTEGER.DB_USER:
                        m_UserDBPath = Path.Combine(CDB_SETTING.m_defaultPath, CDB_SETTING.USER_DB_FILE);
                        m_create = !File.Exists(m_UserDBPath);
                        if ((!m_create || CreateUserTable(m_UserDBPath, iDatabase)) && OpenConn(m_UserDBPath, iDatabase))
                        {
                            blnRet = SetupDBUser(true);
                            if (blnRet && m_create)
                            {
                                CreateDefaultDataTable(false);
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                EventDatabaseError("[CCmdManager- Database] " + strDatabase + " ", ex);
                blnRet = false;
            }
            return blnRet;
        }

        /// <summary>
        /// Opens the file at strPath as the application or the user connection. The connection
        /// held before must be closed by the caller. Returns true when the new connection is open.
        /// </summary>
        public static bool OpenConn(string strPath, CEnum.DB_INTEGER iDatabase)
        {
            bool blnRet = false;
            try
            {
                SQLiteConnectionStringBuilder csb = new SQLiteConnectionStringBuilder();
                csb.DataSource = strPath;
                SQLiteConnection sConn = new SQLiteConnection(csb.ConnectionString);
                sConn.Open();
                if (iDatabase == CEnum.DB_INTEGER.DB_APPINFO)
                {
                    CDB_SETTING.APP_SQCONN = sConn;
                }
                else
                {
                    CDB_SETTING.USER_SQCONN = sConn;
                }
                blnRet = CWrapManager.IsConnectionOn(sConn);
            }
            catch (Exception ex)
            {
                EventDatabaseError("[CCmdManager- OpenConn]", ex);
            }
            return blnRet;
        }

        /// <summary>
        /// Creates every table of the application or the user database in the file at strPath,
        /// which is created when missing. The file must not hold these tables yet.
        /// </summary>
        public static bool CreateUserTable(string strPath, CEnum.DB_INTEGER iDatabase)
        {
            bool blnRet = false;
            try
            {
                string[] strCreate = (iDatabase == CEnum.DB_INTEGER.DB_APPINFO) ? CDB_SETTING.STR_CREATE_APPTABLES : CDB_SETTING.STR_CREATE_USERTABLES;
                SQLiteConnectionStringBuilder csb = new SQLiteConnectionStringBuilder();
                csb.DataSource = strPath;
                using (SQLiteConnection sConn = new SQLiteConnection(csb.ConnectionString))
                {
                    sConn.Open();
                    using (SQLiteTransaction sTrans = sConn.BeginTransaction())
                    {
                        foreach (string strSQL in strCreate)
                        {
                            using (SQLiteCommand sCmd = new SQLiteCommand(strSQL, sConn))
                            {
                                sCmd.ExecuteNonQuery();
                            }
                        }
                        sTrans.Commit();
                    }
                }
                blnRet = true;
            }
            catch (Exception ex)
            {
                EventDatabaseError("[CCmdManager- CreateUserTable]", ex);
            }
            return blnRet;
        }

        #endregion

        #region Read and write tables

        /// <summary>
        /// Writes the added, changed and deleted rows of the table strTableName of DS_COMMON to
        /// the chosen database, then reloads the matching table of CDataBuffer. On failure nothing
        /// is written, the rows get back their last saved values and false is returned.
        /// </summary>
        public static bool UpdateTable(CEnum.DBTBL_INTEGER iTable, string strTableName, CEnum.DB_INTEGER iDatabase)
        {
            bool blnRet = false;
            SQLiteConnection sConn = (iDatabase == CEnum.DB_INTEGER.DB_APPINFO) ? CDB_SETTING.APP_SQCONN : CDB_SETTING.USER_SQCONN;
            if (WriteTable(strTableName, sConn))
            {
                CDataBuffer.UpdateDataBuffer(iTable, strTableName);
                blnRet = true;
            }
            return blnRet;
        }

        /// <summary>
        /// Writes a list table downloaded from the phone system, held in DS_COMMON, to the
        /// application database.
        /// </summary>
        public static bool APIListUpdate(CEnum.DBTBL_INTEGER iTable, string strTableName)
        {
            return WriteTable(strTableName, CDB_SETTING.APP_SQCONN);
        }

        /// <summary>
        /// Saves the changes of one DS_COMMON table in a single transaction. The rows are matched
        /// by the table's primary key only.
        /// </summary>
        private static bool WriteTable(string strTableName, SQLiteConnection sConn)
        {
            bool blnRet = false;
            DataTable dtbl = CDB_SETTING.DS_COMMON.Tables[strTableName];
            try
            {
                if (dtbl != null && CWrapManager.IsConnectionOn(sConn))
                {
                    using (SQLiteDataAdapter sAdapter = new SQLiteDataAdapter("SELECT * FROM " + strTableName, sConn))
                    using (SQLiteCommandBuilder sBuilder = new SQLiteCommandBuilder(sAdapter))
                    using (SQLiteTransaction sTrans = sConn.BeginTransaction())
                    {
                        sBuilder.ConflictOption = ConflictOption.OverwriteChanges;
                        sAdapter.AcceptChangesDuringUpdate = false;
                        sAdapter.Update(dtbl);
                        sTrans.Commit();
                    }
                    dtbl.AcceptChanges();
                    blnRet = true;
                }
            }
            catch (Exception ex)
            {
                RollBack(dtbl);
                EventDatabaseError("[CCmdManager- UpdateTable]", ex);
            }
            return blnRet;
        }

        public static DataTable GetDataTableValues(CEnum.DBTBL_INTEGER iTable, string strTableName)
        {
            return GetDataTableValues(iTable, strTableName, null, null, null, null, -1);
        }

        /// <summary>
        /// Reads a table into a new DataTable: the columns strColumnSelect (all when null), the
        /// rows that meet both conditions strWhereSelect and strWhereType (either may be null or
        /// empty), sorted by strOrderSelect, at most iLimit rows (-1 for all). Rows marked
        /// deleted (STATUS 'D') are left out. Returns null when the connection is not open or
        /// the read fails.
        /// </summary>
        public static DataTable GetDataTableValues(CEnum.DBTBL_INTEGER iTable, string strTableName, string strColumnSelect, string strOrderSelect, string strWhereSelect, string strWhereType, int iLimit)
        {
            DataTable dtbl = null;
            try
            {
                SQLiteConnection sConn = GetConnection(iTable);
                if (CWrapManager.IsConnectionOn(sConn))
                {
                    List<string> lstWhere = new List<string>();
                    DataTable dtblLoaded = CDB_SETTING.DS_COMMON.Tables[strTableName];
                    if (dtblLoaded != null && dtblLoaded.Columns.Contains("STATUS"))
                    {
                        lstWhere.Add("STATUS IS NOT 'D'");
                    }
                    if (!String.IsNullOrEmpty(strWhereSelect))
                    {
                        lstWhere.Add("(" + strWhereSelect + ")");
                    }
                    if (!String.IsNullOrEmpty(strWhereType))
                    {
                        lstWhere.Add("(" + strWhereType + ")");
                    }

                    string strSQL = "SELECT " + (String.IsNullOrEmpty(strColumnSelect) ? "*" : strColumnSelect) + " FROM " + strTableName;
                    if (lstWhere.Count > 0)
                    {
                        strSQL += " WHERE " + String.Join(" AND ", lstWhere.ToArray());
                    }
                    if (!String.IsNullOrEmpty(strOrderSelect))
                    {
                        strSQL += " ORDER BY " + strOrderSelect;
                    }
                    if (iLimit >= 0)
                    {
                        strSQL += " LIMIT @Limit";
                    }

                    using (SQLiteDataAdapter sAdapter = new SQLiteDataAdapter(strSQL, sConn))
                    {
                        if (iLimit >= 0)
                        {
                            sAdapter.SelectCommand.Parameters.AddWithValue("@Limit", iLimit);
                        }
                        dtbl = new DataTable(strTableName);
                        sAdapter.Fill(dtbl);
                    }
                }
            }
            catch (Exception ex)
            {
                dtbl = null;
                EventDatabaseError("[CCmdManager- GetDataTableValues]", ex);
            }
            return dtbl;
        }

        /// <summary>
        /// The connection of the database that holds the table: the app info, the login history
        /// and the lists downloaded from the phone system are in the application database, every
        /// other table is in the user database.
        /// </summary>
        private static SQLiteConnection GetConnection(CEnum.DBTBL_INTEGER iTable)
        {
            switch (iTable)
            {
                case CEnum.DBTBL_INTEGER.db_appInfo:
                case CEnum.DBTBL_INTEGER.db_extensionHistory:
                case CEnum.DBTBL_INTEGER.db_trunkgroupmember:
                case CEnum.DBTBL_INTEGER.db_extgrouplist:
                case CEnum.DBTBL_INTEGER.db_extgroupmember:
                case CEnum.DBTBL_INTEGER.db_icdgrouplist:
                case CEnum.DBTBL_INTEGER.db_icdgroupmember:
                case CEnum.DBTBL_INTEGER.db_vmgrouplist:
                case CEnum.DBTBL_INTEGER.db_vmgroupmember:
                case CEnum.DBTBL_INTEGER.db_broadcastgrouplist:
                case CEnum.DBTBL_INTEGER.db_broadcastgroupmember:
                case CEnum.DBTBL_INTEGER.db_speeddial:
                case CEnum.DBTBL_INTEGER.db_trunkgrouplist:
                case CEnum.DBTBL_INTEGER.db_featurelist:
                case CEnum.DBTBL_INTEGER.db_externalSensor:
                case CEnum.DBTBL_INTEGER.db_PagingGroup:
                case CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant1:
                case CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant2:
                case CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant3:
                case CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant4:
                case CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant5:
                case CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant6:
                case CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant7:
                case CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant8:
                    return CDB_SETTING.APP_SQCONN;
                default:
                    return CDB_SETTING.USER_SQCONN;
            }
        }

        /// <summary>
        /// True when the two tables differ: another row count, or a cell of the first table whose
        /// text differs from the cell of the same row and column in the second. A null cell and
        /// an empty text count as equal.
        /// </summary>
        public static bool Difference(DataTable dtblFirst, DataTable dtblSecond)
        {
            if (dtblFirst == null || dtblSecond == null || dtblFirst.Rows.Count != dtblSecond.Rows.Count)
            {
                return true;
            }
            for (int i = 0; i < dtblFirst.Rows.Count; i++)
            {
                foreach (DataColumn dcol in dtblFirst.Columns)
                {
                    if (!dtblSecond.Columns.Contains(dcol.ColumnName) ||
                        dtblFirst.Rows[i][dcol].ToString() != dtblSecond.Rows[i][dcol.ColumnName].ToString())
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        #endregion


        #region Define, declare variables

        static private string m_ExtensionNumber = null;

        /// <summary>
        /// Application path.
        /// </summary>
        static private string m_AppDBpath = null;

        /// <summary>
        /// Whether the DB file is creating or not.
        /// </summary>
        static private bool m_create = false;

        /// <summary>
        /// Path of User DB.
        /// </summary>
        static public string m_UserDBPath = null;

     
        /// <summary>
        /// XPDirectory Path.
        /// </summary>
        static private string XPPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Panasonic\Communication Assistant";

        /// <summary>
        /// Filled elsewhere with the names of tables found in the database.
        /// </summary>
        static DataTable m_AllTablesName = new DataTable();

        static string strDBVersionInfor = "";

        static string strDBversion = "";

        //Exist Table
        static private string[] strSQLtable =
           {
				"cadb_functionlist",
				"cadb_option",
				"cadb_login",
				"cadb_history",
                "cadb_SpeedDial",
                "cadb_dialhistory",
				CEnum.DBTBL_NAME.TBL_CONTACT,
                "cadb_keymapping",
                "cadb_dialmodification",
                "cadb_gridviewsetting",
                "cadb_directcall",
                "cadb_supervisor",
				"cadb_fwdInternalhistory",
				"cadb_fwdexternalhistory",
                "cadb_keymapping_v2",
                "cadb_followme",
                "cadb_MyUsingPhone"
           };
 #endregion
    }



}
