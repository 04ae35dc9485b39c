/*
 * Rebuilds an app-info or user SQLite database while keeping its rows. UpGradeDataTable calls
 * RecreateDatabase with boRecreate false. When the file exists and its connection is open,
 * RecreateDatabase calls DeleteAllTables, which saves each table's rows into DS_TEMP, lists the
 * table names in m_AllTablesName and drops the tables; the schema is then rebuilt and set up.
 * UpGradeDataTable then copies the saved rows into the matching DS_COMMON tables by column name,
 * applies per-table fixes and writes each table out. GetSystemMode reads the first app-info row to
 * pick the mode, extension, contact table name and row limits.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;

namespace CA.DataBase
{
    partial class CCmdManager
    {
        #region DataBase common functions
        // upgrade all tables first then upgrade data
        private static bool UpGradeDataTable(CA.Main.CEnum.DB_INTEGER strDatabaseNo, string m_path)
        {
            // Stays false unless RecreateDatabase succeeds and every table is copied without an
            // exception.
            bool boReturn = false;
            try
            {

                // Passing false asks RecreateDatabase to keep the old rows in DS_TEMP and the
                // table names in m_AllTablesName. If it returns false, nothing is copied.
                if (!RecreateDatabase(strDatabaseNo, m_path, false))
                {
                    return false;
                }

                // get all table name   
                for (int i = 0; i < m_AllTablesName.Rows.Count; ++i)
                {
                    // Column 0 of each m_AllTablesName row holds one table name read from the old
                    // database.
                    string tempTable = m_AllTablesName.Rows[i][0].ToString();
                    // get the value which fetch from the old database
                    DataTable dtGetValue = CDB_SETTING.DS_TEMP.Tables[tempTable];
                    // store the value into table's Dataset 
                    DataTable commonTable = CDB_SETTING.DS_COMMON.Tables[tempTable];
                    // A table that exists only in the old data or only in the new schema is
                    // skipped, so its rows are not carried over.
                    if (dtGetValue != null && commonTable != null)
                    {
                        // alter the value to new database
                        for (int j = 0; j < dtGetValue.Rows.Count; ++j)
                        {
                            // NewRow builds the row from the new schema, so columns the old table
                            // lacked keep the new table's defaults.
                            DataRow dr = commonTable.NewRow();
                            for (int k = 0; k < dtGetValue.Columns.Count; ++k)
                            {
                                string colName = dtGetValue.Columns[k].ColumnName.ToString();
                                // Columns are matched by name, not by position. Old columns that
                                // are missing from the new schema are dropped.
                                if (commonTable.Columns.Contains(colName))
                                {
                                    // Target columns of type bool need conversion, because the old
                                    // table may hold these flags as text.
                                    if (commonTable.Columns[commonTable.Columns.IndexOf(colName)].DataType == typeof(bool))
                                    {
                                        Type type = dtGetValue.Columns[k].DataType;
                                        if (type == typeof(String))
                                        {
                                            // The text is true when it is exactly "1" or any
                                            // casing of "true". For example, "TRUE" gives true,
                                            // while "0", "yes" or an empty value gives false.
                                            if (dtGetValue.Rows[j][k].ToString() == "1" || string.Compare(dtGetValue.Rows[j][k].ToString(), "TRUE", true) == 0)
                                            {
                                                dr[colName] = true;
                                            }
                                            else
                                            {
                                                dr[colName] = false;
                                            }
                                        }
                                        else
                                        {
                                            // Non-text values are assigned as they are, and the
                                            // DataRow converts them to bool.
                                            dr[colName] = dtGetValue.Rows[j][k];
                                        }
                                    }
                                    else
                                    {
                                        dr[colName] = dtGetValue.Rows[j][k];
                                    }
                                }
                            }
                            // The row is only added to the in-memory DS_COMMON table here; nothing
                            // reaches the database until UpdateTable or APIListUpdate runs below.
                            commonTable.Rows.Add(dr);

                        }
                        // When the old version string starts with "1.0", FD_Mode and FN_Mode are
                        // inverted in every row now in the function-list table.
                        if (tempTable.Equals("cadb_functionlist") && strDBVersionInfor.StartsWith("1.0"))
                        {
                            foreach (DataRow dr in commonTable.Rows)
                            {
                                // ToggleFunction maps "0" or "False" to true and "1" or "True" to
                                // false, so any other stored text ends up false.
                                dr["FD_Mode"] = ToggleFunction(dr["FD_Mode"].ToString());
                                // FN_Mode goes through the same inversion as FD_Mode in the same
                                // row.
                                dr["FN_Mode"] = ToggleFunction(dr["FN_Mode"].ToString());
                            }
                        }

                        // assign group whose value is empty
                        if (tempTable.Equals(CA.Main.CEnum.DBTBL_NAME.TBL_CONTACT) && commonTable.Columns.Contains("Contact_Group"))
                        {
                            // TBL_CONTACT is set by GetSystemMode according to the mode, so this
                            // check follows whichever contact table is current.
                            for (int j = 0; j < commonTable.Rows.Count; ++j)
                            {
                                // DBNull.ToString gives an empty string, so a null group and a
                                // blank group are both treated as empty.
                                string strGroup = commonTable.Rows[j]["Contact_Group"].ToString();
                                if (string.IsNullOrEmpty(strGroup))
                                {
                                    commonTable.Rows[j]["Contact_Group"] = 1; // assign all with group No.1
                                }
                            }
                        }
                        // fill the empty "ExtNo" field of the Absent Message tables
                        if (tempTable.Equals("cadb_AbsentMessageIcon")
                            || tempTable.Equals("cadb_AbsentMsgIconLink"))
                        {
                            if (commonTable.Columns.Contains("ExtNo"))
                            {
                                for (int j = 0; j < commonTable.Rows.Count; ++j)
                                {
                                    // As with the contact group, a null ExtNo and an empty ExtNo
                                    // both count as empty.
                                    string strValue = commonTable.Rows[j]["ExtNo"].ToString();
                                    if (string.IsNullOrEmpty(strValue))
                                    {
                                        // Empty extension numbers take the current extension held
                                        // in CDataBuffer.strExt.
                                        commonTable.Rows[j]["ExtNo"] = CA.Main.CDataBuffer.strExt;
                                    }
                                }
                            }
                        }

                        // In the app-info database, every table except cadb_appInfo is written
                        // through APIListUpdate. All other tables go to UpdateTable, except
                        // cadb_speeddial, whose copied rows are not written by this method.
                        if (strDatabaseNo == CA.Main.CEnum.DB_INTEGER.DB_APPINFO && tempTable != "cadb_appInfo")
                        {
                            APIListUpdate(GetEnumNo(tempTable), tempTable);
                        }
                        else if (tempTable != "cadb_speeddial")
                        {
                            UpdateTable(GetEnumNo(tempTable), tempTable, strDatabaseNo);
                        }

                    }
                }

                // The saved old rows are released only after every table has been written. If an
                // exception occurs, they remain in DS_TEMP.
                CDB_SETTING.DS_TEMP.Tables.Clear();
                CDB_SETTING.DS_TEMP.Dispose();
                boReturn = true;

            }
            catch (Exception ex)
            {
                // Any exception stops the copy part-way and makes the method return false.
                LoggerIF.CErrorLog.writeError("[CCmdManager-UpGradeDataTable]" + ex.Message.ToString()); ;
                boReturn = false;
            }
            return boReturn;
        }

        /// <summary>
        /// Converts a stored flag from the old meaning into the new one by inverting it. Values
        /// other than "0", "1", "False" and "True" become false.
        /// </summary>
        private static bool ToggleFunction(string str)
        {
            bool blReturn = false;
            // The match is case-sensitive, so "true" or "false" in lower case falls to default and
            // gives false.
            switch (str)
            {
                case "0":
                case "False":
                    blReturn = true;
                    break;
                case "1":
                case "True":
                    blReturn = false;
                    break;
                default:
                    break;
            }
            return blReturn;
        }

        private static string QuoteIdentifier(string strName)
        {
            // Wraps the name in double quotes and doubles any quote inside it. For example, my"tbl
            // becomes "my""tbl", and null becomes "".
            return "\"" + (strName ?? string.Empty).Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Lists the tables with STR_GETALLTABLES, copies each table into a same-named DS_TEMP
        /// table and then drops it. For any other database number, this method only empties
        /// m_AllTablesName.
        /// </summary>
        private static void DeleteAllTables(CA.Main.CEnum.DB_INTEGER strDatabaseNo)
        {
            String strSQL = CDB_SETTING.STR_GETALLTABLES;
            SQLiteDataAdapter sda = null;
            // Cleared first so the list holds only this database's tables, which UpGradeDataTable
            // later walks.
            m_AllTablesName.Clear();

            switch (strDatabaseNo)
            {
                case CA.Main.CEnum.DB_INTEGER.DB_APPINFO:

                    sda = new SQLiteDataAdapter(strSQL, CDB_SETTING.APP_SQCONN);
                    sda.Fill(m_AllTablesName);
                    // delete all tables after keeping their data

                    for (int i = 0; i < m_AllTablesName.Rows.Count; ++i)
                    {
                        string strTable = m_AllTablesName.Rows[i][0].ToString();
                        string str = "Select* from " + QuoteIdentifier(strTable);
                        sda = new SQLiteDataAdapter(str, CDB_SETTING.APP_SQCONN);
                        // Adding a named table throws DuplicateNameException if DS_TEMP already
                        // holds that name, so DS_TEMP must be emptied between upgrades.
                        CDB_SETTING.DS_TEMP.Tables.Add(strTable); // Store the value which fetch from the old database
                        sda.Fill(CDB_SETTING.DS_TEMP, strTable);

                        // The drop comes after Fill, so the rows are already held in memory when
                        // the table is removed.
                        string strDel = "DROP TABLE " + QuoteIdentifier(strTable);
                        SQLiteCommand cmd = new SQLiteCommand(strDel, CDB_SETTING.APP_SQCONN);
                        cmd.ExecuteNonQuery();

                    }
                    break;
                case CA.Main.CEnum.DB_INTEGER.DB_USER:
                    // Same steps as the app-info case, but using the user connection.
                    sda = new SQLiteDataAdapter(strSQL, CDB_SETTING.USER_SQCONN);
                    sda.Fill(m_AllTablesName);

                    // delete all tables after keeping their data
                    for (int i = 0; i < m_AllTablesName.Rows.Count; ++i)
                    {
                        string strTable = m_AllTablesName.Rows[i][0].ToString();
                        string str = "Select* from " + QuoteIdentifier(strTable);
                        sda = new SQLiteDataAdapter(str, CDB_SETTING.USER_SQCONN);
                        CDB_SETTING.DS_TEMP.Tables.Add(strTable); // Store the value which fetch from the old database
                        sda.Fill(CDB_SETTING.DS_TEMP, strTable);

                        string strDel = "DROP TABLE " + QuoteIdentifier(strTable);
                        SQLiteCommand cmd = new SQLiteCommand(strDel, CDB_SETTING.USER_SQCONN);
                        cmd.ExecuteNonQuery();

                    }
                    break;
            }
        }

        #region Database create
        /// <summary>
        /// When the file exists and boRecreate is false with an open connection, the data is kept
        /// and the tables are rebuilt. Otherwise the file is deleted and rebuilt. The connection is
        /// then reopened, and setup runs only when boRecreate is false.
        /// </summary>
        private static bool RecreateDatabase(CA.Main.CEnum.DB_INTEGER strDatabaseNo, String m_path, bool boRecreate)
        {
            bool boReturn = false;
            try
            {
                FileInfo fi = new FileInfo(m_path);
                if (fi.Exists)
                {
                    switch (strDatabaseNo)
                    {
                        case CA.Main.CEnum.DB_INTEGER.DB_APPINFO:
                            // The data-preserving path needs an open connection so that
                            // DeleteAllTables can read the old tables before they are dropped.
                            if (!boRecreate && CWrapManager.IsConnectionOn(CDB_SETTING.APP_SQCONN))
                            {
                                DeleteAllTables(CA.Main.CEnum.DB_INTEGER.DB_APPINFO);
                                CloseConnection(CDB_SETTING.APP_SQCONN);
                                // The tables are created at the member path m_AppDBpath, not at
                                // the m_path argument.
                                CreateUserTable(m_AppDBpath, CA.Main.CEnum.DB_INTEGER.DB_APPINFO);
                            }
                            else
                            {
                                // Deleting the file discards all old data; DS_TEMP and
                                // m_AllTablesName are not refilled on this path.
                                fi.Delete();
                                CreateUserTable(m_AppDBpath, CA.Main.CEnum.DB_INTEGER.DB_APPINFO);
                                boReturn = true;
                            }
                            break;
                        case CA.Main.CEnum.DB_INTEGER.DB_USER:
                            if (!boRecreate && CWrapManager.IsConnectionOn(CDB_SETTING.USER_SQCONN))
                            {
                                DeleteAllTables(CA.Main.CEnum.DB_INTEGER.DB_USER);
                                CloseConnection(CDB_SETTING.USER_SQCONN);
                                CreateUserTable(m_UserDBPath, CA.Main.CEnum.DB_INTEGER.DB_USER); // User DB
                            }
                            else
                            {
                                fi.Delete();
                                CreateUserTable(m_UserDBPath, CA.Main.CEnum.DB_INTEGER.DB_USER); // User DB
                                boReturn = true;
                            }
                            break;
                    }
                }
                // Runs whether or not the file existed. When boRecreate is true, the result stays
                // true if the file was deleted and rebuilt, or false if it was absent.
                if (OpenConn(m_path, strDatabaseNo))
                {
                    switch (strDatabaseNo)
                    {
                        case CA.Main.CEnum.DB_INTEGER.DB_APPINFO:
                            if (!boRecreate )
                            {
                                if (null != m_AllTablesName)
                                {
                                    // On the app-info path, every DS_COMMON table is cleared
                                    // before SetupDBApplication runs.
                                    CDB_SETTING.DS_COMMON.Tables.Clear();
                                    boReturn = SetupDBApplication(true);

                                }
                            }
                            break;
                        case CA.Main.CEnum.DB_INTEGER.DB_USER:
                            if (!boRecreate )
                            {
                                if (null != m_AllTablesName)
                                {
                                    // On the user path, only the DS_COMMON tables named in
                                    // m_AllTablesName are removed. cadb_speeddial is always kept.
                                    for (int i = 0; i < m_AllTablesName.Rows.Count; ++i)
                                    {
                                        if (CDB_SETTING.DS_COMMON.Tables.Contains(m_AllTablesName.Rows[i][0].ToString()) && m_AllTablesName.Rows[i][0].ToString() != "cadb_speeddial")
                                        {
                                            CDB_SETTING.DS_COMMON.Tables.Remove(m_AllTablesName.Rows[i][0].ToString());
                                        }
                                    }
                                    boReturn = SetupDBUser(false);
                                }
                            }
                            break;
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors are logged and the method returns false instead of throwing.
                LoggerIF.CErrorLog.writeError("[CCmdManager- Database]" + ex.Message.ToString());
                boReturn = false;
            }
            return boReturn;
        }

        /// <summary>
        /// Acts only when the app-info table has a first row with a non-null UserMode and a
        /// non-empty L_Login_Ext. Otherwise Mode, ExtensionNumber and the limits keep their earlier
        /// values.
        /// </summary>
        private static void GetSystemMode()
        {
            if (CDB_SETTING.CA_DTBL.DTBL_APPINFO.Rows.Count > 0)
            {
                if (CDB_SETTING.CA_DTBL.DTBL_APPINFO.Rows[0]["UserMode"] != System.DBNull.Value && !CDB_SETTING.CA_DTBL.DTBL_APPINFO.Rows[0]["L_Login_Ext"].ToString().Equals(""))
                {
                    // The (int) cast unboxes, so it throws if UserMode holds any other boxed type,
                    // such as a long.
                    Mode = (int)CDB_SETTING.CA_DTBL.DTBL_APPINFO.Rows[0]["UserMode"];
                    ExtensionNumber = CDB_SETTING.CA_DTBL.DTBL_APPINFO.Rows[0]["L_Login_Ext"].ToString();

                    // Basic mode switches to the basic contact table and caps both limits at 10.
                    // Every other mode uses the non-basic table with limits of 1000.
                    if (CA.Main.CDataBuffer.CurrentCAMode.Equals(CA.Main.CEnum.CAMode.basic))
                    {
                        CA.Main.CEnum.DBTBL_NAME.TBL_CONTACT = "cadb_contactbasic";
                        // Index 6 of strSQLtable is the contact table's entry and is set in
                        // both branches.
                        strSQLtable[6] = "cadb_contactbasic";
                        CDB_SETTING.m_MaxLimit = 10;
                        CDB_SETTING.m_MaxLimitHistory = 10;
                        CDB_SETTING.m_Filter = CDB_SETTING.QUERY_CA_MODE.BASIC;
                    }
                    else
                    {
                        CA.Main.CEnum.DBTBL_NAME.TBL_CONTACT = "cadb_contactNbasic";
                        strSQLtable[6] = "cadb_contactNbasic";
                        CDB_SETTING.m_MaxLimit = 1000;
                        CDB_SETTING.m_MaxLimitHistory = 1000;
                        CDB_SETTING.m_Filter = CDB_SETTING.QUERY_CA_MODE.NONBASIC;
                    }
                }
            }
        }
        #endregion
        #endregion
    }
}
