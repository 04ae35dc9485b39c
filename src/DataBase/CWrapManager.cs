/*
 * Keeps the application's cached DataTables, held in CDB_SETTING.CA_DTBL and a few in
 * CA.Main.CDataBuffer, in step with their SQLite tables: each public method edits rows in memory
 * and then calls CCmdManager.UpdateTable, APIListUpdate or a related call to write the table out.
 * One static cursor row, m_dtTempRow, is shared by all methods: Find positions it, Get and Set
 * read and write it, and UpdateTable(DBTBL_INTEGER) commits it, so those calls must run in that
 * order with no other call on this class in between. Delete and DeleteHistory mostly mark rows
 * with STATUS "D" instead of removing them, and later inserts reuse the lowest-ID such row, while
 * live rows carry "N". Several history-style tables are capped, often at 10 rows, and overwrite
 * their oldest row by date once full. Most methods catch exceptions and log them through
 * CErrorLog, so callers see false, -1 or null instead of an exception.
 */
namespace CA.DataBase
{
    using ClientEngine.DataStructure;
    using LoggerIF;
    using Lorvolin.CA.OutlookIntegrationDataContracts;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SQLite;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Every member is static and there is no instance state. The only mutable state owned here is
    /// the shared cursor row below, so a sequence such as Find, Set, UpdateTable assumes nothing
    /// else calls into this class between those steps, because almost every method reassigns or
    /// clears the cursor.
    /// </summary>
    internal class CWrapManager
    {
        /// <summary>
        /// The shared cursor. Find, Delete and most writers point it at a row of one of the cached
        /// tables; Get, the Set overloads, UpdateTable(DBTBL_INTEGER) and HistoryDeleteTools act on
        /// whatever it holds. Null means there is no current row: Get then returns DBNull.Value and
        /// Set does nothing. Most writers reset it to null after committing and in their catch
        /// blocks.
        /// </summary>
        private static System.Data.DataRow m_dtTempRow;

        /// <summary>
        /// Looks up a grid-setting row by its Column_Name text and leaves it in the cursor. Only
        /// db_gridviewsetting is handled; for any other table the switch does nothing and the
        /// result simply reports whether the cursor already held a row. Returns false without
        /// touching the cursor when the user connection is not open, and false with the error
        /// logged if the Select throws.
        /// </summary>
        public static bool Find(string strKey, CA.Main.CEnum.DBTBL_INTEGER strTable)
        {
            bool flag = false;
            try
            {
                // The grid setting table is checked against USER_SQCONN only; IsConnectionOn
                // returns false for a null connection or any state other than exactly Open.
                if (!IsConnectionOn(CDB_SETTING.USER_SQCONN))
                {
                    return flag;
                }
                switch (strTable)
                {
                    case CA.Main.CEnum.DBTBL_INTEGER.db_gridviewsetting:
                        // The cursor is cleared before the search so a miss leaves it null instead
                        // of still pointing at the previous row, which is what makes the
                        // true/false result below match this lookup.
                        m_dtTempRow = null;
                        // Builds a DataTable.Select filter such as Column_Name ='History_All',
                        // with the key placed between single quotes.
                        string str = "Column_Name ='";
                        str = str + strKey + "'";
                        // Select with a null sort returns matches in the table's default order;
                        // only the first is kept, so if two rows share a Column_Name the earlier
                        // one wins.
                        DataRow[] rowArray4 = CDB_SETTING.CA_DTBL.DTBL_GRIDSETTING.Select(str, null);
                        if ((rowArray4 != null) && (rowArray4.Length > 0))
                        {
                            m_dtTempRow = rowArray4[0];
                        }
                        break;
                }
                if (m_dtTempRow != null)
                {
                    flag = true;
                }
            }
            catch (Exception exception)
            {
                EventDatabaseUpdateError("[CWrapManager-Find]", exception);
            }
            return flag;
        }

        /// <summary>
        /// Looks up a row by integer primary key in the cached table chosen by strTable and leaves
        /// it in the cursor for Get and Set. Returns true only if the row was found. For option,
        /// login and app info a miss triggers a CCmdManager initialiser and a second lookup, so
        /// those three can return true for a key that did not exist before the call. If the chosen
        /// connection is closed, the cursor is left as it was and false is returned.
        /// </summary>
        public static bool Find(int strKey, CA.Main.CEnum.DBTBL_INTEGER strTable)
        {
            bool flag = false;
            SQLiteConnection uSER_SQCONN = CDB_SETTING.USER_SQCONN;
            // App info and extension history live in the application database, so they are checked
            // against APP_SQCONN; every other table uses the user database connection.
            if ((strTable == CA.Main.CEnum.DBTBL_INTEGER.db_appInfo) || (strTable == CA.Main.CEnum.DBTBL_INTEGER.db_extensionHistory))
            {
                uSER_SQCONN = CDB_SETTING.APP_SQCONN;
            }
            try
            {
                if (IsConnectionOn(uSER_SQCONN))
                {
                    switch (strTable)
                    {
                        case CA.Main.CEnum.DBTBL_INTEGER.db_functionlist:
                            // DataRowCollection.Find searches by the table's primary key and
                            // returns null on a miss; it throws if the table has no primary key,
                            // which the catch below turns into a logged false.
                            m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_FUNCTIONLIST.Rows.Find(strKey);
                            break;

                        case CA.Main.CEnum.DBTBL_INTEGER.db_option:
                            m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_OPTION.Rows.Find(strKey);
                            // A missing option row makes CCmdManager.InitialOption(false) run; the
                            // lookup on the next line is repeated unconditionally, so a row
                            // created by that call is picked up and the result is true.
                            if (m_dtTempRow == null)
                            {
                                CCmdManager.InitialOption(false);
                            }
                            m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_OPTION.Rows.Find(strKey);
                            break;

                        case CA.Main.CEnum.DBTBL_INTEGER.db_loginInfo:
                            m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_LOGIN.Rows.Find(strKey);
                            // Same pattern as the option table: CCmdManager.InitialLoginInfo runs
                            // on a miss and the lookup is repeated, so LoadChatLocation and
                            // ChatLocationUpdate, which ask for key 1, can find a row created
                            // here.
                            if (m_dtTempRow == null)
                            {
                                CCmdManager.InitialLoginInfo();
                            }
                            m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_LOGIN.Rows.Find(strKey);
                            break;

                        case CA.Main.CEnum.DBTBL_INTEGER.db_history:
                            m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_HISTORY.Rows.Find(strKey);
                            break;

                        case CA.Main.CEnum.DBTBL_INTEGER.db_dialhistory:
                            m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_DIALHISTORY.Rows.Find(strKey);
                            break;

                        case CA.Main.CEnum.DBTBL_INTEGER.db_contactlist:
                            m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_CONTACT.Rows.Find(strKey);
                            break;

                        case CA.Main.CEnum.DBTBL_INTEGER.db_keymapping:
                            m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING.Rows.Find(strKey);
                            break;

                        case CA.Main.CEnum.DBTBL_INTEGER.db_dialmodification:
                            m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_DIALMODIFY.Rows.Find(strKey);
                            break;

                        case CA.Main.CEnum.DBTBL_INTEGER.db_gridviewsetting:
                            m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_GRIDSETTING.Rows.Find(strKey);
                            break;

                        case CA.Main.CEnum.DBTBL_INTEGER.db_appInfo:
                            m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_APPINFO.Rows.Find(strKey);
                            // Unlike the option and login cases, the second lookup sits inside the
                            // if, so it only runs when the initialiser was called; the outcome is
                            // the same either way.
                            if (m_dtTempRow == null)
                            {
                                CCmdManager.InitialAppInfo();
                                m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_APPINFO.Rows.Find(strKey);
                            }
                            break;

                        case CA.Main.CEnum.DBTBL_INTEGER.db_direct:
                            m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_DIRECTCALL.Rows.Find(strKey);
                            break;

                        case CA.Main.CEnum.DBTBL_INTEGER.db_icdsp:
                            m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_ICDSP.Rows.Find(strKey);
                            break;

                        case CA.Main.CEnum.DBTBL_INTEGER.db_fwdinhistory:
                            m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_FWDINHISTORY.Rows.Find(strKey);
                            break;

                        case CA.Main.CEnum.DBTBL_INTEGER.db_fwdexhistory:
                            m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_FWDEXHISTORY.Rows.Find(strKey);
                            break;

                        case CA.Main.CEnum.DBTBL_INTEGER.db_Contact_Group_List:
                            // The contact group list is held in CA.Main.CDataBuffer rather than
                            // CA_DTBL, but it is still checked against the user database
                            // connection chosen above.
                            m_dtTempRow = CA.Main.CDataBuffer.dtblContactGroupList.Rows.Find(strKey);
                            break;

                        case CA.Main.CEnum.DBTBL_INTEGER.db_LDAP_Name_List:
                            m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_LDAPNAMELIST.Rows.Find(strKey);
                            break;

                        case CA.Main.CEnum.DBTBL_INTEGER.db_LDAP_Server_List:
                            m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_LDAPSERVERLIST.Rows.Find(strKey);
                            break;

                        case CA.Main.CEnum.DBTBL_INTEGER.db_message:
                            m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Rows.Find(strKey);
                            break;

                        case CA.Main.CEnum.DBTBL_INTEGER.db_functionKey:
                            m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_FUNCTIONKEY.Rows.Find(strKey);
                            break;

                        case CA.Main.CEnum.DBTBL_INTEGER.db_absentMessageIcon:
                            m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_ABSENTMESSAGE.Rows.Find(strKey);
                            break;

                        case CA.Main.CEnum.DBTBL_INTEGER.db_absentMsgIconLink:
                            m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_ABSENTMSGICONLINK.Rows.Find(strKey);
                            break;

                        case CA.Main.CEnum.DBTBL_INTEGER.db_accountCodeHistory:
                            m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_ACCOUNTHISTORY.Rows.Find(strKey);
                            break;

                        case CA.Main.CEnum.DBTBL_INTEGER.db_extensionHistory:
                            m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_EXTENSIONLOGIN.Rows.Find(strKey);
                            break;

                        case CA.Main.CEnum.DBTBL_INTEGER.db_keymapping_v2:
                            m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING_V2.Rows.Find(strKey);
                            break;

                        case CA.Main.CEnum.DBTBL_INTEGER.db_usersettings:
                            // This case indexes Rows by position instead of searching the primary
                            // key, so strKey is a zero-based row index here. An index outside the
                            // table throws IndexOutOfRangeException before the assignment, so the
                            // catch returns false and the cursor keeps whatever it held before.
                            m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_USERSETTINGS.Rows[strKey];
                            break;

                        case CA.Main.CEnum.DBTBL_INTEGER.db_myList:
                            m_dtTempRow = CA.Main.CDataBuffer.dtblMyList.Rows.Find(strKey);
                            break;
                    }
                    // The result is derived from the cursor after the switch. A strTable value not
                    // listed above leaves the cursor unchanged, so the result then reflects the
                    // row left by an earlier call rather than this key.
                    if (m_dtTempRow != null)
                    {
                        flag = true;
                    }
                }
            }
            catch (Exception exception)
            {
                EventDatabaseUpdateError("[CWrapManager-Find]", exception);
            }
            return flag;
        }

        /// <summary>
        /// Reads one column of the cursor row. Returns DBNull.Value when there is no cursor, when
        /// the row has no table, or when the column name is not in the table, so callers can call
        /// ToString on the result and get an empty string in all those cases instead of an
        /// exception.
        /// </summary>
        public static object Get(string strFieldName)
        {
            object obj2 = DBNull.Value;
            if (((m_dtTempRow != null) && (m_dtTempRow.Table != null)) && m_dtTempRow.Table.Columns.Contains(strFieldName))
            {
                obj2 = m_dtTempRow[strFieldName];
            }
            return obj2;
        }

        /// <summary>
        /// Soft-deletes one row by primary key: the row's STATUS becomes "D" and the table is
        /// committed, so the row stays in memory and later inserts can reuse its slot. The LDAP
        /// server list instead goes through CCmdManager.DeleteMessage. Any other table does nothing
        /// and returns false. If the key is not found, indexing the null cursor throws
        /// NullReferenceException, which the catch logs and turns into false. The cursor is cleared
        /// on every path.
        /// </summary>
        public static bool Delete(int strKey, CA.Main.CEnum.DBTBL_INTEGER strTable)
        {
            bool flag = false;
            try
            {
                switch (strTable)
                {
                    case CA.Main.CEnum.DBTBL_INTEGER.db_functionlist:
                        m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_FUNCTIONLIST.Rows.Find(strKey);
                        // "D" is the soft-delete marker that ContactList, FunctionList, History,
                        // LdapServerList and ContactListGroup look for with STATUS ='D' when they
                        // need a slot to reuse.
                        m_dtTempRow["STATUS"] = "D";
                        flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_functionlist, "cadb_functionlist", CA.Main.CEnum.DB_INTEGER.DB_USER);
                        break;

                    case CA.Main.CEnum.DBTBL_INTEGER.db_contactlist:
                    {
                        m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_CONTACT.Rows.Find(strKey);
                        m_dtTempRow["STATUS"] = "D";
                        // Subscribers are told about the deletion before the commit. The row is
                        // passed in a fresh table built from dtblContactList's schema, so handlers
                        // get a copy and never a row of the live table.
                        if (ContactChanged != null)
                        {
                            // Clone copies columns and constraints only, without rows; ImportRow
                            // then copies the row's values and RowState into that empty table.
                            DataTable dataTbl = CA.Main.CDataBuffer.dtblContactList.Clone();
                            dataTbl.ImportRow(m_dtTempRow);
                            ContactChanged(ContactType.Contact, new Components.CCustomItems.EventArgs<DataRowAction, DataTable>(DataRowAction.Delete, dataTbl));
                            dataTbl = null;
                        }
                        // The contact table name is taken from
                        // CA.Main.CEnum.DBTBL_NAME.TBL_CONTACT rather than a literal, as in every
                        // other contact commit in this class.
                        flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_contactlist, CA.Main.CEnum.DBTBL_NAME.TBL_CONTACT, CA.Main.CEnum.DB_INTEGER.DB_USER);
                        break;
                    }
                    case CA.Main.CEnum.DBTBL_INTEGER.db_absentMsgIconLink:
                        m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_ABSENTMSGICONLINK.Rows.Find(strKey);
                        m_dtTempRow["STATUS"] = "D";
                        flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_absentMsgIconLink, "cadb_AbsentMsgIconLink", CA.Main.CEnum.DB_INTEGER.DB_USER);
                        break;

                    case CA.Main.CEnum.DBTBL_INTEGER.db_Contact_Group_List:
                        m_dtTempRow = CA.Main.CDataBuffer.dtblContactGroupList.Rows.Find(strKey);
                        m_dtTempRow["STATUS"] = "D";
                        flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_Contact_Group_List, "cadb_Contact_Group_List", CA.Main.CEnum.DB_INTEGER.DB_USER);
                        break;

                    case CA.Main.CEnum.DBTBL_INTEGER.db_LDAP_Server_List:
                        // This path passes the key, the table enum and the table name to
                        // CCmdManager.DeleteMessage; flag is not assigned here, so the method
                        // returns false for this table.
                        CCmdManager.DeleteMessage(strKey, strTable, "cadb_LDAP_Server_List");
                        break;
                }
                // Cleared so that a later Get or Set cannot act on the row that was just marked
                // deleted.
                m_dtTempRow = null;
            }
            catch (Exception exception)
            {
                m_dtTempRow = null;
                EventDatabaseUpdateError("[CWrapManager -Delete]", exception);
            }
            return flag;
        }

        /// <summary>
        /// Raised when contacts are added, changed or deleted through this class. The first
        /// argument passed is ContactType.Contact rather than a sender object, and the args carry
        /// the DataRowAction plus a table with the affected rows, either a one-row copy or, for
        /// bulk imports, a whole contact table.
        /// </summary>
        internal static event System.EventHandler<Components.CCustomItems.EventArgs<System.Data.DataRowAction, System.Data.DataTable>> ContactChanged;

        /// <summary>
        /// Writes an int into the named column of the cursor row; nothing happens if there is no
        /// cursor. This only changes memory: call UpdateTable(DBTBL_INTEGER) for the same table
        /// afterwards to persist it. An unknown column name throws ArgumentException from the
        /// DataRow indexer, and this method does not catch it.
        /// </summary>
        public static void Set(string strFieldName, int strValue)
        {
            if (m_dtTempRow != null)
            {
                m_dtTempRow[strFieldName] = strValue;
            }
        }

        /// <summary>
        /// String overload of the cursor write; ChatLocationUpdate uses it to store the serialised
        /// chat window points in Chat_Location. Like the other overloads it only changes memory and
        /// does nothing with a null cursor.
        /// </summary>
        public static void Set(string strFieldName, string strValue)
        {
            if (m_dtTempRow != null)
            {
                m_dtTempRow[strFieldName] = strValue;
            }
        }

        /// <summary>
        /// Boolean overload of the cursor write; same rules as the int overload, including the need
        /// for a following UpdateTable(DBTBL_INTEGER) call.
        /// </summary>
        public static void Set(string strFieldName, bool strValue)
        {
            if (m_dtTempRow != null)
            {
                m_dtTempRow[strFieldName] = strValue;
            }
        }

        /// <summary>
        /// Applies a history delete to the cursor row for the current CA mode. Each history row is
        /// shared by the basic and non-basic views: deleting it in one mode sets that mode's flag
        /// (Basic or NBasic) to 1, and the row only gets STATUS "D" once both flags are 1. Example:
        /// a row with Basic 0 and NBasic 1 deleted in basic mode gets Basic 1, finds NBasic 1 and
        /// becomes "D"; deleting the same row first in basic mode would only set Basic 1 and keep
        /// it visible in the other mode.
        /// </summary>
        private static void HistoryDeleteTools()
        {
            if (m_dtTempRow != null)
            {
                if (CA.Main.CDataBuffer.CurrentCAMode.Equals(CA.Main.CEnum.CAMode.basic))
                {
                    m_dtTempRow["Basic"] = 1;
                    // The DBNull check comes first because casting DBNull to int throws; the (int)
                    // cast also assumes the column stores an Int32.
                    if ((m_dtTempRow["NBasic"] != DBNull.Value) && (((int)m_dtTempRow["NBasic"]) == 1))
                    {
                        m_dtTempRow["STATUS"] = "D";
                    }
                }
                else
                {
                    m_dtTempRow["NBasic"] = 1;
                    if ((m_dtTempRow["Basic"] != DBNull.Value) && (((int)m_dtTempRow["Basic"]) == 1))
                    {
                        m_dtTempRow["STATUS"] = "D";
                    }
                }
            }
        }

        /// <summary>
        /// Commits the cursor row for the given table after a Find and Set sequence. For option,
        /// loginInfo, dialhistory, direct and appInfo a FLAG_ADDNEW flag marks the cursor as a new
        /// detached row, which is added to the table before the commit. Other listed tables are
        /// committed as they stand. A table not listed here returns false without a commit. App
        /// info goes to the application database; all the others go to the user database. The
        /// cursor is cleared afterwards on every path.
        /// </summary>
        public static bool UpdateTable(CA.Main.CEnum.DBTBL_INTEGER strTableNo)
        {
            bool flag = false;
            try
            {
                if (strTableNo.Equals(CA.Main.CEnum.DBTBL_INTEGER.db_option))
                {
                    if (CDB_SETTING.FLAG_ADDNEW.bl_option)
                    {
                        // The add-new flag is cleared before Rows.Add, so if Add throws (for
                        // example on a duplicate key) the flag is already false and a later call
                        // will not try to add the row again.
                        CDB_SETTING.FLAG_ADDNEW.bl_option = false;
                        CDB_SETTING.CA_DTBL.DTBL_OPTION.Rows.Add(m_dtTempRow);
                    }
                    flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_option, "cadb_option", CA.Main.CEnum.DB_INTEGER.DB_USER);
                }
                else if (strTableNo.Equals(CA.Main.CEnum.DBTBL_INTEGER.db_loginInfo))
                {
                    if (CDB_SETTING.FLAG_ADDNEW.bl_loginInfo)
                    {
                        CDB_SETTING.FLAG_ADDNEW.bl_loginInfo = false;
                        CDB_SETTING.CA_DTBL.DTBL_LOGIN.Rows.Add(m_dtTempRow);
                    }
                    flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_loginInfo, "cadb_login", CA.Main.CEnum.DB_INTEGER.DB_USER);
                }
                else if (strTableNo.Equals(CA.Main.CEnum.DBTBL_INTEGER.db_dialhistory))
                {
                    if (CDB_SETTING.FLAG_ADDNEW.bl_dialhistory)
                    {
                        CDB_SETTING.FLAG_ADDNEW.bl_dialhistory = false;
                        CDB_SETTING.CA_DTBL.DTBL_DIALHISTORY.Rows.Add(m_dtTempRow);
                    }
                    flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_dialhistory, "cadb_dialhistory", CA.Main.CEnum.DB_INTEGER.DB_USER);
                }
                else if (strTableNo.Equals(CA.Main.CEnum.DBTBL_INTEGER.db_direct))
                {
                    if (CDB_SETTING.FLAG_ADDNEW.bl_direct)
                    {
                        CDB_SETTING.FLAG_ADDNEW.bl_direct = false;
                        CDB_SETTING.CA_DTBL.DTBL_DIRECTCALL.Rows.Add(m_dtTempRow);
                    }
                    flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_direct, "cadb_directcall", CA.Main.CEnum.DB_INTEGER.DB_USER);
                }
                else if (strTableNo.Equals(CA.Main.CEnum.DBTBL_INTEGER.db_appInfo))
                {
                    if (CDB_SETTING.FLAG_ADDNEW.bl_appInfo)
                    {
                        CDB_SETTING.FLAG_ADDNEW.bl_appInfo = false;
                        CDB_SETTING.CA_DTBL.DTBL_APPINFO.Rows.Add(m_dtTempRow);
                    }
                    flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_appInfo, "cadb_appInfo", CA.Main.CEnum.DB_INTEGER.DB_APPINFO);
                }
                else if (strTableNo.Equals(CA.Main.CEnum.DBTBL_INTEGER.db_history))
                {
                    // History has no add-new step here; rows reach this table through History and
                    // are only marked or edited through the cursor, as DeleteHistory does via
                    // HistoryDeleteTools.
                    flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_history, "cadb_history", CA.Main.CEnum.DB_INTEGER.DB_USER);
                }
                else if (strTableNo.Equals(CA.Main.CEnum.DBTBL_INTEGER.db_icdsp))
                {
                    flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_icdsp, "cadb_supervisor", CA.Main.CEnum.DB_INTEGER.DB_USER);
                }
                else if (strTableNo.Equals(CA.Main.CEnum.DBTBL_INTEGER.db_Contact_Group_List))
                {
                    flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_Contact_Group_List, "cadb_Contact_Group_List", CA.Main.CEnum.DB_INTEGER.DB_USER);
                }
                else if (strTableNo.Equals(CA.Main.CEnum.DBTBL_INTEGER.db_LDAP_Name_List))
                {
                    flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_LDAP_Name_List, "cadb_LDAP_Name_List", CA.Main.CEnum.DB_INTEGER.DB_USER);
                }
                else if (strTableNo.Equals(CA.Main.CEnum.DBTBL_INTEGER.db_LDAP_Server_List))
                {
                    flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_LDAP_Server_List, "cadb_LDAP_Server_List", CA.Main.CEnum.DB_INTEGER.DB_USER);
                }
                else if (strTableNo.Equals(CA.Main.CEnum.DBTBL_INTEGER.db_message))
                {
                    flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_message, "cadb_message", CA.Main.CEnum.DB_INTEGER.DB_USER);
                }
                else if (strTableNo.Equals(CA.Main.CEnum.DBTBL_INTEGER.db_functionKey))
                {
                    flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_functionKey, "cadb_functionKey", CA.Main.CEnum.DB_INTEGER.DB_USER);
                }
                else if (strTableNo.Equals(CA.Main.CEnum.DBTBL_INTEGER.db_accountCodeHistory))
                {
                    flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_accountCodeHistory, "cadb_AccountCodeHistory", CA.Main.CEnum.DB_INTEGER.DB_USER);
                }
                else if (strTableNo.Equals(CA.Main.CEnum.DBTBL_INTEGER.db_usersettings))
                {
                    flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_usersettings, "cadb_usersettings", CA.Main.CEnum.DB_INTEGER.DB_USER);
                }
                // Cleared after the commit so the next caller must Find again before using Get or
                // Set.
                m_dtTempRow = null;
            }
            catch (Exception exception)
            {
                m_dtTempRow = null;
                EventDatabaseUpdateError("[CWrapManager - UpdateTable]", exception);
            }
            return flag;
        }

        /// <summary>
        /// Copies the edits of a working copy (dt_temp) back into the matching cached table and
        /// commits it. Rows changed in the copy are matched to cached rows by their ID column and
        /// only selected columns are copied; dial modification also brings over rows added to the
        /// copy. Returns the commit result, or false for a table not handled here, a null dt_temp,
        /// or an exception. A changed row whose ID is missing from the cached table makes the
        /// indexer throw, which stops the copy before the commit.
        /// </summary>
        public static bool UpdateTable(DataTable dt_temp, CA.Main.CEnum.DBTBL_INTEGER strTableNo)
        {
            bool flag = false;
            DataRow[] rowArray = null;
            DataRow[] rowArray2 = null;
            try
            {
                if ((dt_temp != null) && strTableNo.Equals(CA.Main.CEnum.DBTBL_INTEGER.db_keymapping))
                {
                    // Select with DataViewRowState.ModifiedCurrent returns the current versions of
                    // rows changed since the copy last accepted changes, so rows that are merely
                    // unchanged, added or deleted in dt_temp are left out of this step.
                    rowArray = dt_temp.Select(null, null, DataViewRowState.ModifiedCurrent);
                    if (rowArray != null)
                    {
                        foreach (DataRow row in rowArray)
                        {
                            // Example: if the copy's row with ID 4 now has a different
                            // AssignedKey, the cached row with primary key 4 receives that
                            // AssignedKey and the copy's KeyID; other columns of the cached row
                            // stay as they were.
                            DataRow row2 = CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING.Rows.Find(row["ID"]);
                            row2["AssignedKey"] = row["AssignedKey"];
                            row2["KeyID"] = row["KeyID"];
                        }
                    }
                    flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_keymapping, "cadb_keymapping", CA.Main.CEnum.DB_INTEGER.DB_USER);
                }
                else if (((dt_temp != null) && (dt_temp.Rows.Count != 0)) && strTableNo.Equals(CA.Main.CEnum.DBTBL_INTEGER.db_dialmodification))
                {
                    rowArray = dt_temp.Select(null, null, DataViewRowState.ModifiedCurrent);
                    if (rowArray != null)
                    {
                        foreach (DataRow row3 in rowArray)
                        {
                            DataRow row4 = CDB_SETTING.CA_DTBL.DTBL_DIALMODIFY.Rows.Find(row3["ID"]);
                            row4["No_Added"] = row3["No_Added"];
                            row4["LeadNo_Remove"] = row3["LeadNo_Remove"];
                        }
                    }
                    // Rows added to the copy are appended as new cached rows. Only No_Added and
                    // LeadNo_Remove are copied, so the new row's ID comes from the cached table
                    // itself and not from the copy.
                    rowArray2 = dt_temp.Select(null, null, DataViewRowState.Added);
                    if (rowArray2 != null)
                    {
                        foreach (DataRow row5 in rowArray2)
                        {
                            DataRow row6 = CDB_SETTING.CA_DTBL.DTBL_DIALMODIFY.NewRow();
                            row6["No_Added"] = row5["No_Added"];
                            row6["LeadNo_Remove"] = row5["LeadNo_Remove"];
                            CDB_SETTING.CA_DTBL.DTBL_DIALMODIFY.Rows.Add(row6);
                        }
                    }
                    flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_dialmodification, "cadb_dialmodification", CA.Main.CEnum.DB_INTEGER.DB_USER);
                }
                else if ((dt_temp.Rows.Count == 0) && strTableNo.Equals(CA.Main.CEnum.DBTBL_INTEGER.db_dialmodification))
                {
                    for (int i = 0; i < 10; i++)
                    {
                        CDB_SETTING.CA_DTBL.DTBL_DIALMODIFY.Rows[i]["LeadNo_Remove"] = "";
                        CDB_SETTING.CA_DTBL.DTBL_DIALMODIFY.Rows[i]["No_Added"] = "";
                    }
                    CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_dialmodification, "cadb_dialmodification", CA.Main.CEnum.DB_INTEGER.DB_USER);
                }
                else if ((dt_temp != null) && strTableNo.Equals(CA.Main.CEnum.DBTBL_INTEGER.db_functionKey))
                {
                    // Function key rows copy four columns (Position, Type, Parameter, Label) from
                    // each changed row of the copy to the cached row with the same ID.
                    rowArray = dt_temp.Select(null, null, DataViewRowState.ModifiedCurrent);
                    if (rowArray != null)
                    {
                        foreach (DataRow row7 in rowArray)
                        {
                            DataRow row8 = CDB_SETTING.CA_DTBL.DTBL_FUNCTIONKEY.Rows.Find(row7["ID"]);
                            row8["Position"] = row7["Position"];
                            row8["Type"] = row7["Type"];
                            row8["Parameter"] = row7["Parameter"];
                            row8["Label"] = row7["Label"];
                        }
                    }
                    flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_functionKey, "cadb_functionKey", CA.Main.CEnum.DB_INTEGER.DB_USER);
                }
                else if ((dt_temp != null) && strTableNo.Equals(CA.Main.CEnum.DBTBL_INTEGER.db_keymapping_v2))
                {
                    // Same as the first keymapping branch, but for the version-2 keymapping table
                    // and its own database table.
                    rowArray = dt_temp.Select(null, null, DataViewRowState.ModifiedCurrent);
                    if (rowArray != null)
                    {
                        foreach (DataRow row10 in rowArray)
                        {
                            DataRow row11 = CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING_V2.Rows.Find(row10["ID"]);
                            row11["AssignedKey"] = row10["AssignedKey"];
                            row11["KeyID"] = row10["KeyID"];
                        }
                    }
                    flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_keymapping_v2, "cadb_keymapping_v2", CA.Main.CEnum.DB_INTEGER.DB_USER);
                }
                m_dtTempRow = null;
            }
            catch (Exception exception)
            {
                m_dtTempRow = null;
                EventDatabaseUpdateError("[CWrapManager - UpdateTable]", exception);
            }
            return flag;
        }

        /// <summary>
        /// Rebuilds one cached list table from the lists most recently received and held in
        /// CA.Main.CDataBuffer or GlobalData.CAcqInfo, then calls CCmdManager.APIListUpdate to
        /// write it. CCmdManager.ClearAPIList(iTableInteger) runs first. Rows are filled by
        /// position: item n of the source list goes into Rows[n], and a row is appended when no row
        /// has primary key n+1. A table value not listed below only gets the ClearAPIList call.
        /// Errors are logged and the method returns without rethrowing, skipping the APIListUpdate
        /// for that table.
        /// </summary>
        public static void UpdateAPIListRecord(CA.Main.CEnum.DBTBL_INTEGER iTableInteger)
        {
            try
            {
                // One position counter is shared by all cases; only one case runs per call, so it
                // always starts at 0 for the table being rebuilt.
                int index = 0;
                CCmdManager.ClearAPIList(iTableInteger);
                switch (iTableInteger)
                {
                    case CA.Main.CEnum.DBTBL_INTEGER.db_featurelist:
                    {
                        foreach (CDataStructGetListMember.FeatureList list in CA.Main.CDataBuffer.lstFeatureList)
                        {
                            // The presence check uses primary key index + 1, so it assumes keys
                            // are 1-based and run in step with row positions. Example with an
                            // empty table and three features: key 1 is missing, so an empty row is
                            // added and Rows[0] filled; then keys 2 and 3 are missing in turn and
                            // Rows[1] and Rows[2] are filled.
                            if (!CDB_SETTING.CA_DTBL.DTBL_FEATURELIST.Rows.Contains(index + 1))
                            {
                                CDB_SETTING.CA_DTBL.DTBL_FEATURELIST.Rows.Add(new object[0]);
                            }
                            CDB_SETTING.CA_DTBL.DTBL_FEATURELIST.Rows[index]["featureDigits"] = list.featureDigits;
                            CDB_SETTING.CA_DTBL.DTBL_FEATURELIST.Rows[index]["featureNo"] = list.featureNo;
                            CDB_SETTING.CA_DTBL.DTBL_FEATURELIST.Rows[index]["flg"] = list.flg;
                            index++;
                        }
                        CCmdManager.APIListUpdate(CA.Main.CEnum.DBTBL_INTEGER.db_featurelist, "cadb_FeatureList");
                        break;
                    }
                    case CA.Main.CEnum.DBTBL_INTEGER.db_trunkgrouplist:
                    {
                        foreach (CDataStructGetListMember.TrunkGroupList list2 in CA.Main.CDataBuffer.lstTrunkGroupList)
                        {
                            if (!CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPLIST.Rows.Contains(index + 1))
                            {
                                CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPLIST.Rows.Add(new object[0]);
                            }
                            CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPLIST.Rows[index]["tenantNo"] = list2.tenantNo;
                            CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPLIST.Rows[index]["trunkGroupName"] = list2.trunkGroupName;
                            CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPLIST.Rows[index]["trunkGroupNo"] = list2.trunkGroupNo;
                            index++;
                        }
                        CCmdManager.APIListUpdate(CA.Main.CEnum.DBTBL_INTEGER.db_trunkgrouplist, "cadb_TrunkList");
                        break;
                    }
                    case CA.Main.CEnum.DBTBL_INTEGER.db_trunkgroupmember:
                    {
                        foreach (CDataStructGetListMember.TrunkGroupMember member in CA.Main.CDataBuffer.lstGetTrunkGroupMember)
                        {
                            if (!CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPMEMBER.Rows.Contains(index + 1))
                            {
                                CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPMEMBER.Rows.Add(new object[0]);
                            }
                            CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPMEMBER.Rows[index]["coNo"] = member.coNo;
                            CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPMEMBER.Rows[index]["deviceNumber"] = member.deviceNumber;
                            CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPMEMBER.Rows[index]["memberName"] = member.memberName;
                            CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPMEMBER.Rows[index]["trunkGroupNo"] = member.trunkGroupNo;
                            index++;
                        }
                        CCmdManager.APIListUpdate(CA.Main.CEnum.DBTBL_INTEGER.db_trunkgroupmember, "cadb_TrunkMember");
                        break;
                    }
                    case CA.Main.CEnum.DBTBL_INTEGER.db_extgrouplist:
                    {
                        foreach (CDataStructGetListMember.ExtensionGroupList list3 in CA.Main.CDataBuffer.lstGetExtensionGroupList)
                        {
                            if (!CDB_SETTING.CA_DTBL.DTBL_EXTGROUPLIST.Rows.Contains(index + 1))
                            {
                                CDB_SETTING.CA_DTBL.DTBL_EXTGROUPLIST.Rows.Add(new object[0]);
                            }
                            CDB_SETTING.CA_DTBL.DTBL_EXTGROUPLIST.Rows[index]["extGroupName"] = list3.extGroupName;
                            CDB_SETTING.CA_DTBL.DTBL_EXTGROUPLIST.Rows[index]["extGroupNo"] = list3.extGroupNo;
                            CDB_SETTING.CA_DTBL.DTBL_EXTGROUPLIST.Rows[index]["tenantNo"] = list3.tenantNo;
                            index++;
                        }
                        CCmdManager.APIListUpdate(CA.Main.CEnum.DBTBL_INTEGER.db_extgrouplist, "cadb_ExtensionGroupList");
                        break;
                    }
                    case CA.Main.CEnum.DBTBL_INTEGER.db_extgroupmember:
                    {
                        // Extension group members come from the values of
                        // GlobalData.CAcqInfo.ExtensionGroupMemberDictionary, so row order follows
                        // that dictionary's enumeration order rather than a sorted order.
                        foreach (CDataStructGetListMember.ExtensionGroupMember member2 in GlobalData.CAcqInfo.ExtensionGroupMemberDictionary.Values)
                        {
                            if (!CDB_SETTING.CA_DTBL.DTBL_EXTGROUPMEMBER.Rows.Contains(index + 1))
                            {
                                CDB_SETTING.CA_DTBL.DTBL_EXTGROUPMEMBER.Rows.Add(new object[0]);
                            }
                            CDB_SETTING.CA_DTBL.DTBL_EXTGROUPMEMBER.Rows[index]["deviceNo"] = member2.deviceNo;
                            CDB_SETTING.CA_DTBL.DTBL_EXTGROUPMEMBER.Rows[index]["deviceNumber"] = member2.deviceNumber;
                            CDB_SETTING.CA_DTBL.DTBL_EXTGROUPMEMBER.Rows[index]["extGroupNo"] = member2.extGroupNo;
                            CDB_SETTING.CA_DTBL.DTBL_EXTGROUPMEMBER.Rows[index]["memberName"] = member2.memberName;
                            CDB_SETTING.CA_DTBL.DTBL_EXTGROUPMEMBER.Rows[index]["numberOfBch"] = member2.numberOfBch;
                            CDB_SETTING.CA_DTBL.DTBL_EXTGROUPMEMBER.Rows[index]["psNo"] = member2.psNo;
                            CDB_SETTING.CA_DTBL.DTBL_EXTGROUPMEMBER.Rows[index]["sxdpMaster"] = member2.SxdpMaster;
                            index++;
                        }
                        CCmdManager.APIListUpdate(CA.Main.CEnum.DBTBL_INTEGER.db_extgroupmember, "cadb_ExtensionGroupMember");
                        break;
                    }
                    case CA.Main.CEnum.DBTBL_INTEGER.db_icdgrouplist:
                    {
                        // Incoming groups also come from a dictionary in GlobalData.CAcqInfo, and
                        // each group's fields are written into the row at the current position.
                        foreach (CDataStructGetListMember.IncomingGroupList list4 in GlobalData.CAcqInfo.IncomingGroupDictionary.Values)
                        {
                            if (!CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPLIST.Rows.Contains(index + 1))
                            {
                                CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPLIST.Rows.Add(new object[0]);
                            }
                            CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPLIST.Rows[index]["acdMode"] = list4.acdMode;
                            CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPLIST.Rows[index]["extNumber"] = list4.extNumber;
                            CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPLIST.Rows[index]["groupDeviceNumber"] = list4.groupDeviceNumber;
                            CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPLIST.Rows[index]["groupType"] = list4.groupType;
                            CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPLIST.Rows[index]["incomingGroupName"] = list4.incomingGroupName;
                            CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPLIST.Rows[index]["incomingGroupNo"] = list4.incomingGroupNo;
                            CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPLIST.Rows[index]["incomingGroupName"] = list4.incomingGroupName;
                            index++;
                        }
                        CCmdManager.APIListUpdate(CA.Main.CEnum.DBTBL_INTEGER.db_icdgrouplist, "cadb_IncomingGroupList");
                        break;
                    }
                    case CA.Main.CEnum.DBTBL_INTEGER.db_icdgroupmember:
                    {
                        // The incoming group member dictionary maps an extension number to a list
                        // of group device numbers and is flattened into one row per pair. Example:
                        // key "101" with the list "600", "601" produces two rows, both with
                        // extNumber "101" and with groupDeviceNumber "600" and "601". Keys whose
                        // list is null add no rows.
                        List<string> list5 = null;
                        foreach (KeyValuePair<string, List<string>> pair in GlobalData.CAcqInfo.IncomingGroupMemberDictionary)
                        {
                            list5 = pair.Value;
                            if (list5 != null)
                            {
                                for (int i = 0; i < list5.Count; i++)
                                {
                                    if (!CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPMEMBER.Rows.Contains(index + 1))
                                    {
                                        CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPMEMBER.Rows.Add(new object[0]);
                                    }
                                    CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPMEMBER.Rows[index]["extNumber"] = pair.Key.ToString();
                                    CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPMEMBER.Rows[index]["groupDeviceNumber"] = list5[i].ToString();
                                    index++;
                                }
                            }
                        }
                        CCmdManager.APIListUpdate(CA.Main.CEnum.DBTBL_INTEGER.db_icdgroupmember, "cadb_IncomingGroupMember");
                        break;
                    }
                    case CA.Main.CEnum.DBTBL_INTEGER.db_vmgrouplist:
                    {
                        // Voice mail groups, broadcast groups, system speed dial, external sensors
                        // and paging groups below follow the same positional fill from their
                        // CA.Main.CDataBuffer lists.
                        foreach (CDataStructGetListMember.VMGroupList list7 in CA.Main.CDataBuffer.lstVMGroupList)
                        {
                            if (!CDB_SETTING.CA_DTBL.DTBL_VMGROUPLIST.Rows.Contains(index + 1))
                            {
                                CDB_SETTING.CA_DTBL.DTBL_VMGROUPLIST.Rows.Add(new object[0]);
                            }
                            CDB_SETTING.CA_DTBL.DTBL_VMGROUPLIST.Rows[index]["dialingNumber"] = list7.dialingNumber;
                            CDB_SETTING.CA_DTBL.DTBL_VMGROUPLIST.Rows[index]["memberName"] = list7.memberName;
                            index++;
                        }
                        CCmdManager.APIListUpdate(CA.Main.CEnum.DBTBL_INTEGER.db_vmgrouplist, "cadb_VMGroupList");
                        break;
                    }
                    case CA.Main.CEnum.DBTBL_INTEGER.db_vmgroupmember:
                    {
                        foreach (CDataStructGetListMember.VMGroupMember member3 in CA.Main.CDataBuffer.lstVMGroupMember)
                        {
                            if (!CDB_SETTING.CA_DTBL.DTBL_VMGROUPMEMBER.Rows.Contains(index + 1))
                            {
                                CDB_SETTING.CA_DTBL.DTBL_VMGROUPMEMBER.Rows.Add(new object[0]);
                            }
                            CDB_SETTING.CA_DTBL.DTBL_VMGROUPMEMBER.Rows[index]["dialingNumber"] = member3.dialingNumber;
                            CDB_SETTING.CA_DTBL.DTBL_VMGROUPMEMBER.Rows[index]["grpDialingNumber"] = member3.grpDialingNumber;
                            index++;
                        }
                        CCmdManager.APIListUpdate(CA.Main.CEnum.DBTBL_INTEGER.db_vmgroupmember, "cadb_VMGroupMember");
                        break;
                    }
                    case CA.Main.CEnum.DBTBL_INTEGER.db_broadcastgrouplist:
                    {
                        foreach (CDataStructGetListMember.BroadcastGroupList list8 in CA.Main.CDataBuffer.lstBroadcastGroupList)
                        {
                            if (!CDB_SETTING.CA_DTBL.DTBL_BROADCASTLIST.Rows.Contains(index + 1))
                            {
                                CDB_SETTING.CA_DTBL.DTBL_BROADCASTLIST.Rows.Add(new object[0]);
                            }
                            CDB_SETTING.CA_DTBL.DTBL_BROADCASTLIST.Rows[index]["broadcastGroupName"] = list8.broadcastGroupName;
                            CDB_SETTING.CA_DTBL.DTBL_BROADCASTLIST.Rows[index]["broadcastGroupNo"] = list8.broadcastGroupNo;
                            index++;
                        }
                        CCmdManager.APIListUpdate(CA.Main.CEnum.DBTBL_INTEGER.db_broadcastgrouplist, "cadb_BroadCastGroupList");
                        break;
                    }
                    case CA.Main.CEnum.DBTBL_INTEGER.db_broadcastgroupmember:
                    {
                        foreach (CDataStructGetListMember.BroadcastGroupMember member4 in CA.Main.CDataBuffer.lstBroadcastGroupMember)
                        {
                            if (!CDB_SETTING.CA_DTBL.DTBL_BROADCASTMEMBER.Rows.Contains(index + 1))
                            {
                                CDB_SETTING.CA_DTBL.DTBL_BROADCASTMEMBER.Rows.Add(new object[0]);
                            }
                            CDB_SETTING.CA_DTBL.DTBL_BROADCASTMEMBER.Rows[index]["dialingNumber"] = member4.dialingNumber;
                            CDB_SETTING.CA_DTBL.DTBL_BROADCASTMEMBER.Rows[index]["groupNo"] = member4.groupNo;
                            index++;
                        }
                        CCmdManager.APIListUpdate(CA.Main.CEnum.DBTBL_INTEGER.db_broadcastgroupmember, "cadb_BroadcastMember");
                        break;
                    }
                    case CA.Main.CEnum.DBTBL_INTEGER.db_speeddial:
                    {
                        foreach (CDataStructGetListMember.SystemSpeedDial dial in CA.Main.CDataBuffer.lstSystemSpeedDial)
                        {
                            if (!CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL.Rows.Contains(index + 1))
                            {
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL.Rows.Add(new object[0]);
                            }
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL.Rows[index]["registeredDigits"] = dial.registeredDigits;
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL.Rows[index]["serialNumber"] = dial.serialNumber;
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL.Rows[index]["speedDialName"] = dial.speedDialName;
                            index++;
                        }
                        CCmdManager.APIListUpdate(CA.Main.CEnum.DBTBL_INTEGER.db_speeddial, "cadb_SpeedDial");
                        break;
                    }
                    case CA.Main.CEnum.DBTBL_INTEGER.db_externalSensor:
                    {
                        foreach (CDataStructGetListMember.ExternalSensorList list9 in CA.Main.CDataBuffer.lstExternalSensorList)
                        {
                            if (!CDB_SETTING.CA_DTBL.DTBL_EXTERNALSENSORLIST.Rows.Contains(index + 1))
                            {
                                CDB_SETTING.CA_DTBL.DTBL_EXTERNALSENSORLIST.Rows.Add(new object[0]);
                            }
                            CDB_SETTING.CA_DTBL.DTBL_EXTERNALSENSORLIST.Rows[index]["deviceNumber"] = list9.deviceNumber;
                            CDB_SETTING.CA_DTBL.DTBL_EXTERNALSENSORLIST.Rows[index]["memberName"] = list9.memberName;
                            CDB_SETTING.CA_DTBL.DTBL_EXTERNALSENSORLIST.Rows[index]["sensorNo"] = list9.sensorNo;
                            index++;
                        }
                        CCmdManager.APIListUpdate(CA.Main.CEnum.DBTBL_INTEGER.db_externalSensor, "cadb_ExternalSensor");
                        break;
                    }
                    case CA.Main.CEnum.DBTBL_INTEGER.db_PagingGroup:
                    {
                        foreach (CDataStructGetListMember.PagingGroup group in CA.Main.CDataBuffer.lstPagingGroup)
                        {
                            if (!CDB_SETTING.CA_DTBL.DTBL_PAGINGGROUP.Rows.Contains(index + 1))
                            {
                                CDB_SETTING.CA_DTBL.DTBL_PAGINGGROUP.Rows.Add(new object[0]);
                            }
                            CDB_SETTING.CA_DTBL.DTBL_PAGINGGROUP.Rows[index]["deviceNumber"] = group.deviceNumber;
                            CDB_SETTING.CA_DTBL.DTBL_PAGINGGROUP.Rows[index]["status"] = group.status;
                            index++;
                        }
                        CCmdManager.APIListUpdate(CA.Main.CEnum.DBTBL_INTEGER.db_PagingGroup, "cadb_PagingGroup");
                        break;
                    }
                    case CA.Main.CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant1:
                        // The tenant speed-dial lists are checked for null first; a null list
                        // skips both the fill and the APIListUpdate call, so that table is only
                        // cleared by ClearAPIList. The system speed-dial case above has no such
                        // check, and a null list there throws inside foreach and is logged by the
                        // catch.
                        if (CA.Main.CDataBuffer.lstSpeedDialTenant1 != null)
                        {
                            foreach (CDataStructGetListMember.SystemSpeedDial dial2 in CA.Main.CDataBuffer.lstSpeedDialTenant1)
                            {
                                if (!CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT1.Rows.Contains(index + 1))
                                {
                                    CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT1.Rows.Add(new object[0]);
                                }
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT1.Rows[index]["registeredDigits"] = dial2.registeredDigits;
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT1.Rows[index]["serialNumber"] = dial2.serialNumber;
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT1.Rows[index]["speedDialName"] = dial2.speedDialName;
                                index++;
                            }
                            CCmdManager.APIListUpdate(CA.Main.CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant1, "cadb_SpeedDial_Tenant1");
                        }
                        break;

                    case CA.Main.CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant2:
                        if (CA.Main.CDataBuffer.lstSpeedDialTenant2 != null)
                        {
                            foreach (CDataStructGetListMember.SystemSpeedDial dial3 in CA.Main.CDataBuffer.lstSpeedDialTenant2)
                            {
                                if (!CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT2.Rows.Contains(index + 1))
                                {
                                    CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT2.Rows.Add(new object[0]);
                                }
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT2.Rows[index]["registeredDigits"] = dial3.registeredDigits;
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT2.Rows[index]["serialNumber"] = dial3.serialNumber;
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT2.Rows[index]["speedDialName"] = dial3.speedDialName;
                                index++;
                            }
                            CCmdManager.APIListUpdate(CA.Main.CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant2, "cadb_SpeedDial_Tenant2");
                        }
                        break;

                    case CA.Main.CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant3:
                        if (CA.Main.CDataBuffer.lstSpeedDialTenant3 != null)
                        {
                            foreach (CDataStructGetListMember.SystemSpeedDial dial4 in CA.Main.CDataBuffer.lstSpeedDialTenant3)
                            {
                                if (!CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT3.Rows.Contains(index + 1))
                                {
                                    CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT3.Rows.Add(new object[0]);
                                }
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT3.Rows[index]["registeredDigits"] = dial4.registeredDigits;
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT3.Rows[index]["serialNumber"] = dial4.serialNumber;
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT3.Rows[index]["speedDialName"] = dial4.speedDialName;
                                index++;
                            }
                            CCmdManager.APIListUpdate(CA.Main.CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant3, "cadb_SpeedDial_Tenant3");
                        }
                        break;

                    case CA.Main.CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant4:
                        if (CA.Main.CDataBuffer.lstSpeedDialTenant4 != null)
                        {
                            foreach (CDataStructGetListMember.SystemSpeedDial dial5 in CA.Main.CDataBuffer.lstSpeedDialTenant4)
                            {
                                if (!CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT4.Rows.Contains(index + 1))
                                {
                                    CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT4.Rows.Add(new object[0]);
                                }
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT4.Rows[index]["registeredDigits"] = dial5.registeredDigits;
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT4.Rows[index]["serialNumber"] = dial5.serialNumber;
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT4.Rows[index]["speedDialName"] = dial5.speedDialName;
                                index++;
                            }
                            CCmdManager.APIListUpdate(CA.Main.CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant4, "cadb_SpeedDial_Tenant4");
                        }
                        break;

                    case CA.Main.CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant5:
                        if (CA.Main.CDataBuffer.lstSpeedDialTenant5 != null)
                        {
                            foreach (CDataStructGetListMember.SystemSpeedDial dial6 in CA.Main.CDataBuffer.lstSpeedDialTenant5)
                            {
                                if (!CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT5.Rows.Contains(index + 1))
                                {
                                    CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT5.Rows.Add(new object[0]);
                                }
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT5.Rows[index]["registeredDigits"] = dial6.registeredDigits;
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT5.Rows[index]["serialNumber"] = dial6.serialNumber;
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT5.Rows[index]["speedDialName"] = dial6.speedDialName;
                                index++;
                            }
                            CCmdManager.APIListUpdate(CA.Main.CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant5, "cadb_SpeedDial_Tenant5");
                        }
                        break;

                    case CA.Main.CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant6:
                        if (CA.Main.CDataBuffer.lstSpeedDialTenant6 != null)
                        {
                            foreach (CDataStructGetListMember.SystemSpeedDial dial7 in CA.Main.CDataBuffer.lstSpeedDialTenant6)
                            {
                                if (!CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT6.Rows.Contains(index + 1))
                                {
                                    CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT6.Rows.Add(new object[0]);
                                }
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT6.Rows[index]["registeredDigits"] = dial7.registeredDigits;
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT6.Rows[index]["serialNumber"] = dial7.serialNumber;
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT6.Rows[index]["speedDialName"] = dial7.speedDialName;
                                index++;
                            }
                            CCmdManager.APIListUpdate(CA.Main.CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant6, "cadb_SpeedDial_Tenant6");
                        }
                        break;

                    case CA.Main.CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant7:
                        if (CA.Main.CDataBuffer.lstSpeedDialTenant7 != null)
                        {
                            foreach (CDataStructGetListMember.SystemSpeedDial dial8 in CA.Main.CDataBuffer.lstSpeedDialTenant7)
                            {
                                if (!CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT7.Rows.Contains(index + 1))
                                {
                                    CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT7.Rows.Add(new object[0]);
                                }
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT7.Rows[index]["registeredDigits"] = dial8.registeredDigits;
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT7.Rows[index]["serialNumber"] = dial8.serialNumber;
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT7.Rows[index]["speedDialName"] = dial8.speedDialName;
                                index++;
                            }
                            CCmdManager.APIListUpdate(CA.Main.CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant7, "cadb_SpeedDial_Tenant7");
                        }
                        break;

                    case CA.Main.CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant8:
                        if (CA.Main.CDataBuffer.lstSpeedDialTenant8 != null)
                        {
                            foreach (CDataStructGetListMember.SystemSpeedDial dial9 in CA.Main.CDataBuffer.lstSpeedDialTenant8)
                            {
                                if (!CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT8.Rows.Contains(index + 1))
                                {
                                    CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT8.Rows.Add(new object[0]);
                                }
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT8.Rows[index]["registeredDigits"] = dial9.registeredDigits;
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT8.Rows[index]["serialNumber"] = dial9.serialNumber;
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT8.Rows[index]["speedDialName"] = dial9.speedDialName;
                                index++;
                            }
                            CCmdManager.APIListUpdate(CA.Main.CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant8, "cadb_SpeedDial_Tenant8");
                        }
                        break;
                }
            }
            catch (Exception exception)
            {
                EventDatabaseUpdateError("[CWrapManager - UpdateAPIListRecord]", exception);
            }
        }

        /// <summary>
        /// Loads a whole table by passing the table number and name to
        /// CCmdManager.GetDataTableValues with every other criterion null and -1 as the last
        /// argument. There is no try block, so exceptions from CCmdManager reach the caller.
        /// </summary>
        public static DataTable LoadTable(CA.Main.CEnum.DBTBL_INTEGER strTableNo, string strTableName)
        {
            return CCmdManager.GetDataTableValues(strTableNo, strTableName, null, null, null, null, -1);
        }

        /// <summary>
        /// Same as the two-argument overload, but passes the column selection in the third position
        /// and the WHERE text in the fifth position of GetDataTableValues, unchanged.
        /// </summary>
        public static DataTable LoadTable(CA.Main.CEnum.DBTBL_INTEGER strTableNo, string strTableName, string strColumnSelect, string strWhereSelect)
        {
            return CCmdManager.GetDataTableValues(strTableNo, strTableName, strColumnSelect, null, strWhereSelect, null, -1);
        }

        /// <summary>
        /// Loads call history for one view. The current CA mode picks the BASIC or NONBASIC query
        /// fragment, the show mode picks the call-type filter, and CDB_SETTING.m_MaxLimit is passed
        /// as the row limit. Mapping: 0 all calls, 1 incoming missed, 2 incoming received, 3
        /// outgoing unanswered, 4 outgoing answered. Any other show mode returns null without a
        /// query. Example: basic mode with show mode 1 queries cadb_history with the BASIC fragment
        /// and INCOMING_MISSED_CALL.
        /// </summary>
        public static DataTable HistoryLoadTable(int strShowMode)
        {
            string strCAmode;
            if (CA.Main.CDataBuffer.CurrentCAMode.Equals(CA.Main.CEnum.CAMode.basic))
            {
                strCAmode = CDB_SETTING.QUERY_CA_MODE.BASIC;
            }
            else
            {
                strCAmode = CDB_SETTING.QUERY_CA_MODE.NONBASIC;
            }
            switch (strShowMode)
            {
                case 0:
                    return CCmdManager.GetDataTableValues(CA.Main.CEnum.DBTBL_INTEGER.db_history, "cadb_history", null, null, strCAmode, CDB_SETTING.HISTORY_TYPE.ALL_CALL, CDB_SETTING.m_MaxLimit);

                case 1:
                    return CCmdManager.GetDataTableValues(CA.Main.CEnum.DBTBL_INTEGER.db_history, "cadb_history", null, null, strCAmode, CDB_SETTING.HISTORY_TYPE.INCOMING_MISSED_CALL, CDB_SETTING.m_MaxLimit);

                case 2:
                    return CCmdManager.GetDataTableValues(CA.Main.CEnum.DBTBL_INTEGER.db_history, "cadb_history", null, null, strCAmode, CDB_SETTING.HISTORY_TYPE.INCOMING_RECEIVED_CALL, CDB_SETTING.m_MaxLimit);

                case 3:
                    return CCmdManager.GetDataTableValues(CA.Main.CEnum.DBTBL_INTEGER.db_history, "cadb_history", null, null, strCAmode, CDB_SETTING.HISTORY_TYPE.OUTGOING_UNANSWERED_CALL, CDB_SETTING.m_MaxLimit);

                case 4:
                    return CCmdManager.GetDataTableValues(CA.Main.CEnum.DBTBL_INTEGER.db_history, "cadb_history", null, null, strCAmode, CDB_SETTING.HISTORY_TYPE.OUTGOING_ANSWERED_CALL, CDB_SETTING.m_MaxLimit);
            }
            return null;
        }

        /// <summary>
        /// Returns the row with the smallest value in DateColumnName among rows matching
        /// expression; a null expression matches every row. Returns null when nothing matches. The
        /// capped tables in this class call it to pick the row to overwrite once they are full.
        /// Select throws if the date column does not exist.
        /// </summary>
        public static DataRow FindOldestRecord(DataTable table, string expression, string DateColumnName)
        {
            DataRow[] rowArray = table.Select(expression, DateColumnName + " ASC");
            if (rowArray.Length > 0)
            {
                return rowArray[0];
            }
            return null;
        }

        /// <summary>
        /// Imports the contacts of a CSV file: they replace the whole contact list.
        /// </summary>
        public static bool ContactList(DataTable dt_Contacts)
        {
            // Passes strModifiedKeys -1 with csvImport true and cpyExt false, which selects the
            // bulk branch of the four-argument overload and clears the existing contacts first
            // when there are any.
            return ContactList(dt_Contacts, -1, true, false);
        }

        /// <summary>
        /// Adds, imports or updates contacts depending on the arguments. With strModifiedKeys -1
        /// and both flags false, the first input row becomes one new contact. With csvImport or
        /// cpyExt set, every input row is imported. With any other strModifiedKeys, existing
        /// contacts are updated. Returns false for null input or an exception; otherwise the result
        /// is set to true at the end regardless of what CCmdManager.UpdateTable returned or whether
        /// any row was written. ContactChanged is raised for adds, bulk imports and single changes.
        /// </summary>
        public static bool ContactList(DataTable dt_Contacts, int strModifiedKeys, bool csvImport, bool cpyExt)
        {
            bool flag = false;
            DataRow[] rowArray = null;
            try
            {
                if (dt_Contacts != null)
                {
                    if (strModifiedKeys == -1)
                    {
                        if (!(csvImport || cpyExt))
                        {
                            // Below the m_MaxLimit cap a new row is created; at or above it a
                            // soft-deleted row is reused instead, so the table never grows past
                            // the cap through this path.
                            if (CDB_SETTING.CA_DTBL.DTBL_CONTACT.Rows.Count < CDB_SETTING.m_MaxLimit)
                            {
                                m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_CONTACT.NewRow();
                                // The new contact's ID is read from the detached row, so the
                                // ContactID column must already hold a value at NewRow time; the
                                // (int) cast throws if it is DBNull. The ID is published through
                                // CA.Contact_List.CContactList.AddNewID for other code to read.
                                CA.Contact_List.CContactList.AddNewID = (int)m_dtTempRow["ContactID"];
                                // Every input column is copied by name, so each input column must
                                // exist in the contact table; an unknown name throws
                                // ArgumentException and the whole call returns false through the
                                // catch.
                                for (int k = 0; k < dt_Contacts.Columns.Count; k++)
                                {
                                    string columnName = dt_Contacts.Columns[k].ColumnName;
                                    m_dtTempRow[columnName] = dt_Contacts.Rows[0][columnName];
                                }
                                // "N" marks a live contact, the counterpart of the "D" soft-delete
                                // marker.
                                m_dtTempRow["STATUS"] = "N";
                                CDB_SETTING.CA_DTBL.DTBL_CONTACT.Rows.Add(m_dtTempRow);
                                flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_contactlist, CA.Main.CEnum.DBTBL_NAME.TBL_CONTACT, CA.Main.CEnum.DB_INTEGER.DB_USER);
                                if (ContactChanged != null)
                                {
                                    DataTable dataTbl = CA.Main.CDataBuffer.dtblContactList.Clone();
                                    dataTbl.ImportRow(m_dtTempRow);
                                    ContactChanged(ContactType.Contact, new Components.CCustomItems.EventArgs<DataRowAction, DataTable>(DataRowAction.Add, dataTbl));
                                    dataTbl = null;
                                }
                            }
                            else
                            {
                                // At the cap the lowest ContactID with STATUS "D" is reused; that
                                // row is already in the table, so it is overwritten and not added
                                // again. If no deleted row exists, nothing is written and no event
                                // is raised, yet the method still returns true.
                                rowArray = CDB_SETTING.CA_DTBL.DTBL_CONTACT.Select("STATUS ='D'", "ContactID ASC");
                                if ((rowArray != null) && (rowArray.Length != 0))
                                {
                                    m_dtTempRow = rowArray[0];
                                    CA.Contact_List.CContactList.AddNewID = (int)m_dtTempRow["ContactID"];
                                    for (int m = 0; m < dt_Contacts.Columns.Count; m++)
                                    {
                                        string columnName = dt_Contacts.Columns[m].ColumnName;
                                        m_dtTempRow[columnName] = dt_Contacts.Rows[0][columnName];
                                    }
                                    m_dtTempRow["STATUS"] = "N";
                                    flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_contactlist, CA.Main.CEnum.DBTBL_NAME.TBL_CONTACT, CA.Main.CEnum.DB_INTEGER.DB_USER);
                                    if (ContactChanged != null)
                                    {
                                        DataTable dataTbl = CA.Main.CDataBuffer.dtblContactList.Clone();
                                        dataTbl.ImportRow(m_dtTempRow);
                                        ContactChanged(ContactType.Contact, new Components.CCustomItems.EventArgs<DataRowAction, DataTable>(DataRowAction.Add, dataTbl));
                                        dataTbl = null;
                                    }
                                }
                            }
                        }
                        else if (csvImport || cpyExt)
                        {
                            DataTable table = null;
                            if (cpyExt)
                            {
                                // For a copy from another source, CDtblSchema.Schema supplies an
                                // empty contact-shaped table that collects a copy of each row
                                // written below, so the Add event can carry just those rows.
                                table = CDtblSchema.Schema(CA.Main.CEnum.DBTBL_INTEGER.db_contactlist, true);
                            }
                            // A plain CSV import into a non-empty contact list first tells
                            // subscribers that every current contact is deleted, passing the live
                            // dtblContactList, and then clears the contact table through
                            // CCmdManager.ClearTable. The event comes first so handlers still see
                            // the rows that are about to go.
                            if (csvImport && (!cpyExt && (CDB_SETTING.CA_DTBL.DTBL_CONTACT.Rows.Count != 0)))
                            {
                                if (ContactChanged != null)
                                {
                                    ContactChanged(ContactType.Contact, new Components.CCustomItems.EventArgs<DataRowAction, DataTable>(DataRowAction.Delete, CA.Main.CDataBuffer.dtblContactList));
                                }
                                CCmdManager.ClearTable(CA.Main.CEnum.DBTBL_INTEGER.db_contactlist, CA.Main.CEnum.DBTBL_NAME.TBL_CONTACT, 0);
                            }
                            for (int i = 0; i < dt_Contacts.Rows.Count; i++)
                            {
                                // The cap is rechecked for every input row, so an import adds new
                                // rows until m_MaxLimit is reached and then starts recycling
                                // soft-deleted rows. Example: with a cap of 500, 498 contacts and
                                // 5 input rows, two rows are added and the remaining three reuse
                                // "D" rows if that many exist.
                                if (CDB_SETTING.CA_DTBL.DTBL_CONTACT.Rows.Count < CDB_SETTING.m_MaxLimit)
                                {
                                    // The new row is created before the name check; when the name
                                    // is empty the detached row is simply dropped by the continue
                                    // below and never reaches the table.
                                    m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_CONTACT.NewRow();
                                    // A DBNull name gives an empty string from ToString, so rows
                                    // with a missing Contact_Name are skipped as well as rows with
                                    // an empty one.
                                    if ((dt_Contacts.Rows[i]["Contact_Name"] == null) || (dt_Contacts.Rows[i]["Contact_Name"].ToString() == ""))
                                    {
                                        continue;
                                    }
                                    for (int n = 0; n < dt_Contacts.Columns.Count; n++)
                                    {
                                        string columnName = dt_Contacts.Columns[n].ColumnName;
                                        // ServerID is left out when creating new rows, so new
                                        // contacts keep the table's default ServerID; the recycle
                                        // path below copies every column, ServerID included.
                                        if (!columnName.Equals("ServerID"))
                                        {
                                            m_dtTempRow[columnName] = dt_Contacts.Rows[i][columnName];
                                        }
                                    }
                                    m_dtTempRow["STATUS"] = "N";
                                    CDB_SETTING.CA_DTBL.DTBL_CONTACT.Rows.Add(m_dtTempRow);
                                }
                                else
                                {
                                    // The Select runs again on each pass because every recycled
                                    // row changes from "D" to "N", so the next pass picks the next
                                    // lowest ContactID.
                                    rowArray = CDB_SETTING.CA_DTBL.DTBL_CONTACT.Select("STATUS ='D'", "ContactID ASC");
                                    if (rowArray.Length == 0)
                                    {
                                        // With no deleted rows left to reuse, the import stops;
                                        // the remaining input rows are dropped, and the rows
                                        // written so far are still committed below.
                                        break;
                                    }
                                    if (((rowArray != null) && (rowArray.Length != 0)) && ((m_dtTempRow = rowArray[0]) != null))
                                    {
                                        if ((dt_Contacts.Rows[i]["Contact_Name"] == null) || (dt_Contacts.Rows[i]["Contact_Name"].ToString() == ""))
                                        {
                                            continue;
                                        }
                                        for (int j = 0; j < dt_Contacts.Columns.Count; j++)
                                        {
                                            string columnName = dt_Contacts.Columns[j].ColumnName;
                                            m_dtTempRow[columnName] = dt_Contacts.Rows[i][columnName];
                                        }
                                        m_dtTempRow["STATUS"] = "N";
                                    }
                                }
                                if (cpyExt)
                                {
                                    // For a copy, the values written to the cached row are also
                                    // appended to the collection table, so the Add event lists
                                    // only the rows this call wrote. A skipped input row reaches
                                    // continue first and is not collected.
                                    table.Rows.Add(m_dtTempRow.ItemArray);
                                }
                            }
                            if (cpyExt)
                            {
                                // The collected table is handed on through
                                // CA.Main.CScreen.m_dtblTemp, which is the object later passed in
                                // the Add event for the copy case.
                                CA.Main.CScreen.m_dtblTemp = table;
                                table.Dispose();
                            }
                            // One commit covers every row added or recycled in the loop.
                            flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_contactlist, CA.Main.CEnum.DBTBL_NAME.TBL_CONTACT, CA.Main.CEnum.DB_INTEGER.DB_USER);
                            if (ContactChanged != null)
                            {
                                if (cpyExt)
                                {
                                    ContactChanged(ContactType.Contact, new Components.CCustomItems.EventArgs<DataRowAction, DataTable>(DataRowAction.Add, CA.Main.CScreen.m_dtblTemp));
                                }
                                else
                                {
                                    // For a CSV import subscribers receive the whole live
                                    // dtblContactList with DataRowAction.Add.
                                    ContactChanged(ContactType.Contact, new Components.CCustomItems.EventArgs<DataRowAction, DataTable>(DataRowAction.Add, CA.Main.CDataBuffer.dtblContactList));
                                }
                            }
                        }
                    }
                    else
                    {
                        // Update branch, used when strModifiedKeys is not -1. When the input has a
                        // ContactID column, each input row updates the contact with that ID and no
                        // event is raised; strModifiedKeys is overwritten with each ID in turn.
                        // Otherwise the first input row is copied into the contact strModifiedKeys
                        // and a Change event is raised. Contacts not found are skipped without
                        // error. An empty input table means no commit, but the method still
                        // returns true.
                        int num5 = 0;
                        if (dt_Contacts.Rows.Count > 0)
                        {
                            if (dt_Contacts.Columns.Contains("ContactID"))
                            {
                                num5 = 0;
                                while (num5 < dt_Contacts.Rows.Count)
                                {
                                    strModifiedKeys = (int)dt_Contacts.Rows[num5]["ContactID"];
                                    m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_CONTACT.Rows.Find(strModifiedKeys);
                                    if (m_dtTempRow != null)
                                    {
                                        for (int num6 = 0; num6 < dt_Contacts.Columns.Count; num6++)
                                        {
                                            string columnName = dt_Contacts.Columns[num6].ColumnName;
                                            m_dtTempRow[columnName] = dt_Contacts.Rows[num5][columnName];
                                        }
                                    }
                                    num5++;
                                }
                            }
                            else
                            {
                                m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_CONTACT.Rows.Find(strModifiedKeys);
                                if (m_dtTempRow != null)
                                {
                                    for (int num7 = 0; num7 < dt_Contacts.Columns.Count; num7++)
                                    {
                                        string columnName = dt_Contacts.Columns[num7].ColumnName;
                                        m_dtTempRow[columnName] = dt_Contacts.Rows[num5][columnName];
                                    }
                                    if (ContactChanged != null)
                                    {
                                        DataTable dataTbl = CA.Main.CDataBuffer.dtblContactList.Clone();
                                        dataTbl.ImportRow(m_dtTempRow);
                                        ContactChanged(ContactType.Contact, new Components.CCustomItems.EventArgs<DataRowAction, DataTable>(DataRowAction.Change, dataTbl));
                                        dataTbl = null;
                                    }
                                }
                            }
                            flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_contactlist, CA.Main.CEnum.DBTBL_NAME.TBL_CONTACT, CA.Main.CEnum.DB_INTEGER.DB_USER);
                        }
                    }
                    flag = true;
                    dt_Contacts = null;
                    m_dtTempRow = null;
                }
            }
            catch (Exception exception)
            {
                flag = false;
                m_dtTempRow = null;
                dt_Contacts = null;
                EventDatabaseUpdateError("[CWrapManager - ContactList]", exception);
            }
            return flag;
        }

        /// <summary>
        /// Stores call-history rows and returns the ID of the row written, or -1 for the login bulk
        /// load, for a failure, or when nothing was written. The number of live rows is the count
        /// of STATUS "N" rows that also match CDB_SETTING.m_Filter, capped at m_MaxLimitHistory.
        /// Below the cap new rows are appended; at the cap the lowest-ID "D" row is reused, or else
        /// the oldest row by End_Time among rows matching m_Filter is overwritten. Reused rows get
        /// Basic and NBasic reset to 0 and STATUS "N", so they show again in both modes. The input
        /// table is changed: its ID column is removed.
        /// </summary>
        public static int History(DataTable dt_History, int strModifiedKeys, bool bIsLogin)
        {
            DataRow[] rowArray = null;
            int num = -1;
            DataRow[] rowArray2 = null;
            try
            {
                int i;
                int num3;
                if (bIsLogin)
                {
                    if (dt_History.Columns.Contains("ID"))
                    {
                        // The ID column is removed from the caller's table so that the
                        // column-by-name copies below never overwrite the primary key of the
                        // target row.
                        dt_History.Columns.Remove(dt_History.Columns["ID"]);
                    }
                    for (i = 0; i < dt_History.Rows.Count; i++)
                    {
                        // The live-row count is taken again for every input row, since rows
                        // appended on earlier passes count towards the cap when their Status is
                        // "N".
                        rowArray2 = CDB_SETTING.CA_DTBL.DTBL_HISTORY.Select("Status = 'N' AND " + CDB_SETTING.m_Filter);
                        if ((rowArray2 == null) || (rowArray2.Length >= CDB_SETTING.m_MaxLimitHistory))
                        {
                            // At the cap, soft-deleted rows are reused first, lowest ID first;
                            // only when there are none is the oldest filtered row by End_Time
                            // overwritten.
                            if ((rowArray = CDB_SETTING.CA_DTBL.DTBL_HISTORY.Select("STATUS ='D'", "ID ASC")).Length == 0)
                            {
                                m_dtTempRow = FindOldestRecord(CDB_SETTING.CA_DTBL.DTBL_HISTORY, CDB_SETTING.m_Filter, "End_Time");
                            }
                            else
                            {
                                m_dtTempRow = rowArray[0];
                            }
                            if (m_dtTempRow != null)
                            {
                                for (num3 = 0; num3 < dt_History.Columns.Count; num3++)
                                {
                                    string columnName = dt_History.Columns[num3].ColumnName;
                                    m_dtTempRow[columnName] = dt_History.Rows[i][columnName];
                                }
                                m_dtTempRow["Basic"] = 0;
                                m_dtTempRow["NBasic"] = 0;
                                m_dtTempRow["STATUS"] = "N";
                            }
                            continue;
                        }
                        // Below the cap a new row gets exactly the input's columns; STATUS, Basic
                        // and NBasic come from the input or from the column defaults, as they are
                        // not set here.
                        m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_HISTORY.NewRow();
                        for (num3 = 0; num3 < dt_History.Columns.Count; num3++)
                        {
                            string str2 = dt_History.Columns[num3].ColumnName;
                            m_dtTempRow[str2] = dt_History.Rows[i][str2];
                        }
                        CDB_SETTING.CA_DTBL.DTBL_HISTORY.Rows.Add(m_dtTempRow);
                    }
                    // Login mode commits once after all input rows and always returns -1.
                    CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_history, "cadb_history", CA.Main.CEnum.DB_INTEGER.DB_USER);
                    num = -1;
                }
                else
                {
                    DataRow[] rowArray3;
                    rowArray2 = CDB_SETTING.CA_DTBL.DTBL_HISTORY.Select("Status = 'N' AND " + CDB_SETTING.m_Filter);
                    // Non-login mode with room: every input row is appended and the ID of the last
                    // one appended is returned, so the caller gets the newest row's key.
                    if ((strModifiedKeys == -1) && ((rowArray2 != null) && (rowArray2.Length < CDB_SETTING.m_MaxLimitHistory)))
                    {
                        if (dt_History.Columns.Contains("ID"))
                        {
                            dt_History.Columns.Remove(dt_History.Columns["ID"]);
                        }
                        for (i = 0; i < dt_History.Rows.Count; i++)
                        {
                            m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_HISTORY.NewRow();
                            for (num3 = 0; num3 < dt_History.Columns.Count; num3++)
                            {
                                string str2 = dt_History.Columns[num3].ColumnName.ToString();
                                m_dtTempRow[str2] = dt_History.Rows[i][str2];
                            }
                            CDB_SETTING.CA_DTBL.DTBL_HISTORY.Rows.Add(m_dtTempRow);
                            num = (int)m_dtTempRow["ID"];
                        }
                        CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_history, "cadb_history", CA.Main.CEnum.DB_INTEGER.DB_USER);
                    }
                    else if ((strModifiedKeys == -1) && ((rowArray3 = CDB_SETTING.CA_DTBL.DTBL_HISTORY.Select("STATUS ='D'", "ID ASC")).Length != 0))
                    {
                        m_dtTempRow = rowArray3[0];
                        for (num3 = 0; num3 < dt_History.Columns.Count; num3++)
                        {
                            string str2 = dt_History.Columns[num3].ColumnName.ToString();
                            m_dtTempRow[str2] = dt_History.Rows[0][str2];
                        }
                        m_dtTempRow["Basic"] = 0;
                        m_dtTempRow["NBasic"] = 0;
                        m_dtTempRow["STATUS"] = "N";
                        num = (int)m_dtTempRow["ID"];
                        CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_history, "cadb_history", CA.Main.CEnum.DB_INTEGER.DB_USER);
                    }
                    else
                    {
                        // A given strModifiedKeys updates that row from the first input row.
                        // Otherwise, at the cap with no deleted rows, the oldest filtered row by
                        // End_Time is overwritten. Example: cap 100, 100 live rows, no "D" rows,
                        // strModifiedKeys -1: the row with the earliest End_Time receives the new
                        // call and its ID is returned.
                        if (strModifiedKeys != -1)
                        {
                            m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_HISTORY.Rows.Find(strModifiedKeys);
                        }
                        else
                        {
                            m_dtTempRow = FindOldestRecord(CDB_SETTING.CA_DTBL.DTBL_HISTORY, CDB_SETTING.m_Filter, "End_Time");
                        }
                        if (m_dtTempRow != null)
                        {
                            for (num3 = 0; num3 < dt_History.Columns.Count; num3++)
                            {
                                string str2 = dt_History.Columns[num3].ColumnName.ToString();
                                m_dtTempRow[str2] = dt_History.Rows[0][str2];
                            }
                            m_dtTempRow["Basic"] = 0;
                            m_dtTempRow["NBasic"] = 0;
                            m_dtTempRow["STATUS"] = "N";
                            num = (int)m_dtTempRow["ID"];
                            CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_history, "cadb_history", CA.Main.CEnum.DB_INTEGER.DB_USER);
                        }
                    }
                    m_dtTempRow = null;
                }
            }
            catch (Exception exception)
            {
                m_dtTempRow = null;
                EventDatabaseUpdateError("[CWrapManager - History]", exception);
            }
            return num;
        }

        /// <summary>
        /// Adds, edits or recycles a function-list entry and commits it; in server mode it returns
        /// true at once without touching the table. The list holds 20 rows, or 21 when a row with
        /// Sequence 21 exists in the cached table or in the input. Every other path ends at the
        /// final return false, whatever the commit did. When the list is full and holds no "D" row,
        /// nothing is written.
        /// </summary>
        public static bool FunctionList(DataTable dt_FunctionList, int strModifiedKeys)
        {
            if (CA.Main.CDataBuffer.boIsServerMode)
            {
                return true;
            }
            int num = 20;
            int index = 0;
            int num3 = 0;
            DataRow[] rowArray = null;
            DataTable dtFunct = CDB_SETTING.CA_DTBL.DTBL_FUNCTIONLIST;
            try
            {
                // A Sequence of 21 in either table raises the capacity by one, so adding the row
                // with that Sequence is allowed even when 20 rows exist.
                if (IsFunctSeq21Exist(dtFunct) || IsFunctSeq21Exist(dt_FunctionList))
                {
                    num = 21;
                }
                if ((strModifiedKeys == -1) && (dtFunct.Rows.Count < num))
                {
                    m_dtTempRow = dtFunct.NewRow();
                    // An input with an ID column is a copy of the whole list: its ID and STATUS
                    // columns are removed and the last row is taken as the new entry. Without an
                    // ID column the first row is used. Removing these columns changes the caller's
                    // table.
                    if (dt_FunctionList.Columns.Contains("ID"))
                    {
                        dt_FunctionList.Columns.Remove("ID");
                        dt_FunctionList.Columns.Remove("STATUS");
                        index = dt_FunctionList.Rows.Count - 1;
                    }
                    for (int k = 0; k < dt_FunctionList.Columns.Count; k++)
                    {
                        string columnName = dt_FunctionList.Columns[k].ColumnName;
                        m_dtTempRow[columnName] = dt_FunctionList.Rows[index][columnName];
                    }
                    // Finds the highest Sequence in the input below 21 (0x15); the new row gets
                    // one more than that. Example: input Sequences 1, 2, 5 and 21 give 5, so the
                    // new row gets 6.
                    for (int m = 0; m < dt_FunctionList.Rows.Count; m++)
                    {
                        if (dt_FunctionList.Rows[m]["Sequence"] != DBNull.Value)
                        {
                            int num6 = (int)dt_FunctionList.Rows[m]["Sequence"];
                            if ((num6 > num3) && (num6 < 0x15))
                            {
                                num3 = num6;
                            }
                        }
                    }
                    // A copied Sequence of 21, or a DBNull Sequence, is kept as it is rather than
                    // renumbered.
                    if ((m_dtTempRow["Sequence"] != DBNull.Value) && (((int)m_dtTempRow["Sequence"]) != 0x15))
                    {
                        m_dtTempRow["Sequence"] = num3 + 1;
                    }
                    CDB_SETTING.CA_DTBL.DTBL_FUNCTIONLIST.Rows.Add(m_dtTempRow);
                    CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_functionlist, "cadb_functionlist", CA.Main.CEnum.DB_INTEGER.DB_USER);
                }
                else if (strModifiedKeys != -1)
                {
                    // Edit path: the target row is found by primary key, and the input row with
                    // the same ID supplies the new values through a Select such as ID = '7'.
                    m_dtTempRow = dtFunct.Rows.Find(strModifiedKeys);
                    if (dt_FunctionList.Columns.Contains("ID"))
                    {
                        string filterExpression = "ID = '";
                        filterExpression = filterExpression + strModifiedKeys.ToString();
                        filterExpression = filterExpression + "'";
                        DataRow[] rowArray2 = dt_FunctionList.Select(filterExpression);
                        if (rowArray2.Length != 0)
                        {
                            // The copy starts at column index 1, so the input's first column is
                            // taken to be ID and is never written into the cached row.
                            for (int num7 = 1; num7 < dt_FunctionList.Columns.Count; num7++)
                            {
                                string columnName = dt_FunctionList.Columns[num7].ColumnName;
                                m_dtTempRow[columnName] = rowArray2[0][columnName];
                            }
                        }
                    }
                    CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_functionlist, "cadb_functionlist", CA.Main.CEnum.DB_INTEGER.DB_USER);
                }
                else if (((rowArray = dtFunct.Select("STATUS ='D'", "ID ASC")) != null) && (rowArray.Length != 0))
                {
                    m_dtTempRow = rowArray[0];
                    if (dt_FunctionList.Columns.Contains("ID"))
                    {
                        dt_FunctionList.Columns.Remove("ID");
                        dt_FunctionList.Columns.Remove("STATUS");
                        index = dt_FunctionList.Rows.Count - 1;
                    }
                    for (int n = 0; n < dt_FunctionList.Columns.Count; n++)
                    {
                        string columnName = dt_FunctionList.Columns[n].ColumnName;
                        m_dtTempRow[columnName] = dt_FunctionList.Rows[index][columnName];
                    }
                    for (int num10 = 0; num10 < dt_FunctionList.Rows.Count; num10++)
                    {
                        if (dt_FunctionList.Rows[num10]["Sequence"] != DBNull.Value)
                        {
                            int num11 = (int)dt_FunctionList.Rows[num10]["Sequence"];
                            if ((num11 > num3) && (num11 < 0x15))
                            {
                                num3 = num11;
                            }
                        }
                    }
                    m_dtTempRow["Sequence"] = num3 + 1;
                    m_dtTempRow["STATUS"] = "N";
                    CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_functionlist, "cadb_functionlist", CA.Main.CEnum.DB_INTEGER.DB_USER);
                }
                m_dtTempRow = null;
            }
            catch (Exception exception)
            {
                m_dtTempRow = null;
                EventDatabaseUpdateError("[CWrapManager - FunctionList]", exception);
            }
            return false;
        }

        /// <summary>
        /// Returns true if any row of dt has Sequence equal to 21, using a DataTable.Select filter.
        /// It has no try block, so a null table throws to the caller; FunctionList calls it inside
        /// its own try.
        /// </summary>
        public static bool IsFunctSeq21Exist(DataTable dt)
        {
            string filterExpression = "Sequence = " + 0x15.ToString();
            filterExpression = filterExpression + "";
            DataRow[] rowArray = dt.Select(filterExpression);
            if ((rowArray != null) && (rowArray.Length > 0))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Keeps the single app-info row: an empty table gets a new row built from the input's
        /// first row, otherwise the row with key 1 is overwritten with the input's columns. If key
        /// 1 is missing in a non-empty table, nothing is copied but the commit still runs. Only
        /// Rows[0] of the input is read. The commit goes to the application database.
        /// </summary>
        public static bool ApplicationInfo(DataTable dt_App)
        {
            bool flag = false;
            try
            {
                if (CDB_SETTING.CA_DTBL.DTBL_APPINFO.Rows.Count < 1)
                {
                    m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_APPINFO.NewRow();
                    for (int j = 0; j < dt_App.Columns.Count; j++)
                    {
                        string columnName = dt_App.Columns[j].ColumnName;
                        m_dtTempRow[columnName] = dt_App.Rows[0][columnName];
                    }
                    CDB_SETTING.CA_DTBL.DTBL_APPINFO.Rows.Add(m_dtTempRow);
                    flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_appInfo, "cadb_appInfo", CA.Main.CEnum.DB_INTEGER.DB_APPINFO);
                }
                else
                {
                    m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_APPINFO.Rows.Find(1);
                    if (m_dtTempRow != null)
                    {
                        for (int i = 0; i < dt_App.Columns.Count; i++)
                        {
                            string columnName = dt_App.Columns[i].ColumnName;
                            m_dtTempRow[columnName] = dt_App.Rows[0][columnName];
                        }
                    }
                    flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_appInfo, "cadb_appInfo", CA.Main.CEnum.DB_INTEGER.DB_APPINFO);
                }
                m_dtTempRow = null;
            }
            catch (Exception exception)
            {
                flag = false;
                m_dtTempRow = null;
                EventDatabaseUpdateError("[CWrapManager - ApplicationInfo]", exception);
            }
            return flag;
        }

        /// <summary>
        /// Same single-row pattern for login information in the user database: create from the
        /// first input row when the table is empty, else overwrite the row with key 1. Returns the
        /// commit result, or false on an exception.
        /// </summary>
        public static bool LoginInfo(DataTable dt_Login)
        {
            bool flag = false;
            try
            {
                if (CDB_SETTING.CA_DTBL.DTBL_LOGIN.Rows.Count < 1)
                {
                    m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_LOGIN.NewRow();
                    for (int j = 0; j < dt_Login.Columns.Count; j++)
                    {
                        string columnName = dt_Login.Columns[j].ColumnName;
                        m_dtTempRow[columnName] = dt_Login.Rows[0][columnName];
                    }
                    CDB_SETTING.CA_DTBL.DTBL_LOGIN.Rows.Add(m_dtTempRow);
                    flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_loginInfo, "cadb_login", CA.Main.CEnum.DB_INTEGER.DB_USER);
                }
                else
                {
                    m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_LOGIN.Rows.Find(1);
                    if (m_dtTempRow != null)
                    {
                        for (int i = 0; i < dt_Login.Columns.Count; i++)
                        {
                            string columnName = dt_Login.Columns[i].ColumnName;
                            m_dtTempRow[columnName] = dt_Login.Rows[0][columnName];
                        }
                    }
                    flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_loginInfo, "cadb_login", CA.Main.CEnum.DB_INTEGER.DB_USER);
                }
                m_dtTempRow = null;
            }
            catch (Exception exception)
            {
                flag = false;
                m_dtTempRow = null;
                EventDatabaseUpdateError("[CWrapManager - LoginInfo]", exception);
            }
            return flag;
        }

        /// <summary>
        /// Same single-row pattern for the option table: an empty table gets a new row, otherwise
        /// the row with key 1 is overwritten column by column from the first input row, and the
        /// table is committed in both cases.
        /// </summary>
        public static bool Option(DataTable dt_Option)
        {
            bool flag = false;
            try
            {
                if (CDB_SETTING.CA_DTBL.DTBL_OPTION.Rows.Count < 1)
                {
                    m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_OPTION.NewRow();
                    for (int j = 0; j < dt_Option.Columns.Count; j++)
                    {
                        string columnName = dt_Option.Columns[j].ColumnName;
                        m_dtTempRow[columnName] = dt_Option.Rows[0][columnName];
                    }
                    CDB_SETTING.CA_DTBL.DTBL_OPTION.Rows.Add(m_dtTempRow);
                    flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_option, "cadb_option", CA.Main.CEnum.DB_INTEGER.DB_USER);
                }
                else
                {
                    m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_OPTION.Rows.Find(1);
                    if (m_dtTempRow != null)
                    {
                        for (int i = 0; i < dt_Option.Columns.Count; i++)
                        {
                            string columnName = dt_Option.Columns[i].ColumnName;
                            m_dtTempRow[columnName] = dt_Option.Rows[0][columnName];
                        }
                    }
                    flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_option, "cadb_option", CA.Main.CEnum.DB_INTEGER.DB_USER);
                }
                m_dtTempRow = null;
            }
            catch (Exception exception)
            {
                flag = false;
                m_dtTempRow = null;
                EventDatabaseUpdateError("[CWrapManager - Option]", exception);
            }
            return flag;
        }

        /// <summary>
        /// Same single-row pattern for the supervisor options, stored in cadb_supervisor: create
        /// when empty, otherwise overwrite key 1 from the first input row.
        /// </summary>
        public static bool SupervisorOption(DataTable dt_SPOption)
        {
            bool flag = false;
            try
            {
                if (CDB_SETTING.CA_DTBL.DTBL_ICDSP.Rows.Count < 1)
                {
                    m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_ICDSP.NewRow();
                    for (int j = 0; j < dt_SPOption.Columns.Count; j++)
                    {
                        string columnName = dt_SPOption.Columns[j].ColumnName;
                        m_dtTempRow[columnName] = dt_SPOption.Rows[0][columnName];
                    }
                    CDB_SETTING.CA_DTBL.DTBL_ICDSP.Rows.Add(m_dtTempRow);
                    flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_icdsp, "cadb_supervisor", CA.Main.CEnum.DB_INTEGER.DB_USER);
                }
                else
                {
                    m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_ICDSP.Rows.Find(1);
                    if (m_dtTempRow != null)
                    {
                        for (int i = 0; i < dt_SPOption.Columns.Count; i++)
                        {
                            string columnName = dt_SPOption.Columns[i].ColumnName;
                            m_dtTempRow[columnName] = dt_SPOption.Rows[0][columnName];
                        }
                    }
                    flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_icdsp, "cadb_supervisor", CA.Main.CEnum.DB_INTEGER.DB_USER);
                }
                m_dtTempRow = null;
            }
            catch (Exception exception)
            {
                flag = false;
                m_dtTempRow = null;
                EventDatabaseUpdateError("[CWrapManager - SupervisorOption]", exception);
            }
            return flag;
        }

        /// <summary>
        /// Keeps a rolling list of at most 10 dialled entries. With dialID -1 the first input row
        /// is added while fewer than 10 rows exist; at 10 it overwrites the row with the oldest
        /// Date. Example: with 10 rows, the one with the earliest Date is replaced by the new dial.
        /// With a real dialID, that row is updated from FoundRow, and dt_DialHistory only supplies
        /// the column names, ID excluded. The table is committed on every non-exception path.
        /// </summary>
        public static bool DialHistory(DataTable dt_DialHistory, int dialID, DataRow FoundRow)
        {
            bool flag = false;
            try
            {
                if (dialID == -1)
                {
                    if (CDB_SETTING.CA_DTBL.DTBL_DIALHISTORY.Rows.Count < 10)
                    {
                        m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_DIALHISTORY.NewRow();
                        for (int j = 0; j < dt_DialHistory.Columns.Count; j++)
                        {
                            string columnName = dt_DialHistory.Columns[j].ColumnName;
                            m_dtTempRow[columnName] = dt_DialHistory.Rows[0][columnName];
                        }
                        CDB_SETTING.CA_DTBL.DTBL_DIALHISTORY.Rows.Add(m_dtTempRow);
                    }
                    else
                    {
                        m_dtTempRow = FindOldestRecord(CDB_SETTING.CA_DTBL.DTBL_DIALHISTORY, null, "Date");
                        if (m_dtTempRow != null)
                        {
                            for (int i = 0; i < dt_DialHistory.Columns.Count; i++)
                            {
                                string columnName = dt_DialHistory.Columns[i].ColumnName;
                                m_dtTempRow[columnName] = dt_DialHistory.Rows[0][columnName];
                            }
                        }
                    }
                }
                else if (dialID != -1)
                {
                    m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_DIALHISTORY.Rows.Find(dialID);
                    if (m_dtTempRow != null)
                    {
                        for (int k = 0; k < dt_DialHistory.Columns.Count; k++)
                        {
                            string columnName = dt_DialHistory.Columns[k].ColumnName;
                            if (columnName != "ID")
                            {
                                // Values come from FoundRow, not from the input table, so FoundRow
                                // must contain every column name of dt_DialHistory apart from ID.
                                m_dtTempRow[columnName] = FoundRow[columnName];
                            }
                        }
                    }
                }
                flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_dialhistory, "cadb_dialhistory", CA.Main.CEnum.DB_INTEGER.DB_USER);
                m_dtTempRow = null;
            }
            catch (Exception exception)
            {
                flag = false;
                m_dtTempRow = null;
                EventDatabaseUpdateError("[CWrapManager - DialHistory]", exception);
            }
            return flag;
        }

        /// <summary>
        /// Same 10-row rolling pattern as DialHistory for the follow-me table: add below 10,
        /// overwrite the oldest by Date at 10, or update row dialID from FoundRow. Commits to
        /// cadb_followme.
        /// </summary>
        public static bool FollowMeHistory(DataTable dt_FollowMe, int dialID, DataRow FoundRow)
        {
            bool flag = false;
            try
            {
                if (dialID == -1)
                {
                    if (CDB_SETTING.CA_DTBL.DTBL_FOLLOWME.Rows.Count < 10)
                    {
                        m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_FOLLOWME.NewRow();
                        for (int j = 0; j < dt_FollowMe.Columns.Count; j++)
                        {
                            string columnName = dt_FollowMe.Columns[j].ColumnName;
                            m_dtTempRow[columnName] = dt_FollowMe.Rows[0][columnName];
                        }
                        CDB_SETTING.CA_DTBL.DTBL_FOLLOWME.Rows.Add(m_dtTempRow);
                    }
                    else
                    {
                        m_dtTempRow = FindOldestRecord(CDB_SETTING.CA_DTBL.DTBL_FOLLOWME, null, "Date");
                        if (m_dtTempRow != null)
                        {
                            for (int i = 0; i < dt_FollowMe.Columns.Count; i++)
                            {
                                string columnName = dt_FollowMe.Columns[i].ColumnName;
                                m_dtTempRow[columnName] = dt_FollowMe.Rows[0][columnName];
                            }
                        }
                    }
                }
                else if (dialID != -1)
                {
                    m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_FOLLOWME.Rows.Find(dialID);
                    if (m_dtTempRow != null)
                    {
                        for (int k = 0; k < dt_FollowMe.Columns.Count; k++)
                        {
                            string columnName = dt_FollowMe.Columns[k].ColumnName;
                            if (columnName != "ID")
                            {
                                m_dtTempRow[columnName] = FoundRow[columnName];
                            }
                        }
                    }
                }
                flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_FollowMe, "cadb_followme", CA.Main.CEnum.DB_INTEGER.DB_USER);
                m_dtTempRow = null;
            }
            catch (Exception exception)
            {
                flag = false;
                m_dtTempRow = null;
                EventDatabaseUpdateError("[CWrapManager - FollowMe]", exception);
            }
            return flag;
        }

        /// <summary>
        /// Same pattern with a capacity of 1: the first call creates the row, and every later call
        /// with dialID -1 overwrites that only row, since it is the oldest by Date. A real dialID
        /// updates that row from FoundRow.
        /// </summary>
        public static bool SaveMyUsingPhoneNumber(DataTable dt_MyUsingPhone, int dialID, DataRow FoundRow)
        {
            bool flag = false;
            try
            {
                if (dialID == -1)
                {
                    if (CDB_SETTING.CA_DTBL.DTBL_MYUSINGPHONE.Rows.Count < 1)
                    {
                        m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_MYUSINGPHONE.NewRow();
                        for (int j = 0; j < dt_MyUsingPhone.Columns.Count; j++)
                        {
                            string columnName = dt_MyUsingPhone.Columns[j].ColumnName;
                            m_dtTempRow[columnName] = dt_MyUsingPhone.Rows[0][columnName];
                        }
                        CDB_SETTING.CA_DTBL.DTBL_MYUSINGPHONE.Rows.Add(m_dtTempRow);
                    }
                    else
                    {
                        m_dtTempRow = FindOldestRecord(CDB_SETTING.CA_DTBL.DTBL_MYUSINGPHONE, null, "Date");
                        if (m_dtTempRow != null)
                        {
                            for (int i = 0; i < dt_MyUsingPhone.Columns.Count; i++)
                            {
                                string columnName = dt_MyUsingPhone.Columns[i].ColumnName;
                                m_dtTempRow[columnName] = dt_MyUsingPhone.Rows[0][columnName];
                            }
                        }
                    }
                }
                else if (dialID != -1)
                {
                    m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_MYUSINGPHONE.Rows.Find(dialID);
                    if (m_dtTempRow != null)
                    {
                        for (int k = 0; k < dt_MyUsingPhone.Columns.Count; k++)
                        {
                            string columnName = dt_MyUsingPhone.Columns[k].ColumnName;
                            if (columnName != "ID")
                            {
                                m_dtTempRow[columnName] = FoundRow[columnName];
                            }
                        }
                    }
                }
                flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_MyUsingPhone, "cadb_MyUsingPhone", CA.Main.CEnum.DB_INTEGER.DB_USER);
                m_dtTempRow = null;
            }
            catch (Exception exception)
            {
                flag = false;
                m_dtTempRow = null;
                EventDatabaseUpdateError("[CWrapManager - MyUsingPhone]", exception);
            }
            return flag;
        }

        /// <summary>
        /// Same 10-row rolling pattern for the internal forward history: append below 10 rows,
        /// overwrite the oldest by Date at 10, or update row ID from FoundRow without touching its
        /// ID.
        /// </summary>
        public static bool FWDInternalHistory(DataTable dt_FWDHistory, int ID, DataRow FoundRow)
        {
            bool flag = false;
            try
            {
                if (ID == -1)
                {
                    if (CDB_SETTING.CA_DTBL.DTBL_FWDINHISTORY.Rows.Count < 10)
                    {
                        m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_FWDINHISTORY.NewRow();
                        for (int j = 0; j < dt_FWDHistory.Columns.Count; j++)
                        {
                            string columnName = dt_FWDHistory.Columns[j].ColumnName;
                            m_dtTempRow[columnName] = dt_FWDHistory.Rows[0][columnName];
                        }
                        CDB_SETTING.CA_DTBL.DTBL_FWDINHISTORY.Rows.Add(m_dtTempRow);
                    }
                    else
                    {
                        m_dtTempRow = FindOldestRecord(CDB_SETTING.CA_DTBL.DTBL_FWDINHISTORY, null, "Date");
                        if (m_dtTempRow != null)
                        {
                            for (int i = 0; i < dt_FWDHistory.Columns.Count; i++)
                            {
                                string columnName = dt_FWDHistory.Columns[i].ColumnName;
                                m_dtTempRow[columnName] = dt_FWDHistory.Rows[0][columnName];
                            }
                        }
                    }
                }
                else if (ID != -1)
                {
                    m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_FWDINHISTORY.Rows.Find(ID);
                    if (m_dtTempRow != null)
                    {
                        for (int k = 0; k < dt_FWDHistory.Columns.Count; k++)
                        {
                            string columnName = dt_FWDHistory.Columns[k].ColumnName;
                            if (columnName != "ID")
                            {
                                m_dtTempRow[columnName] = FoundRow[columnName];
                            }
                        }
                    }
                }
                flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_fwdinhistory, "cadb_fwdInternalhistory", CA.Main.CEnum.DB_INTEGER.DB_USER);
                m_dtTempRow = null;
            }
            catch (Exception exception)
            {
                flag = false;
                m_dtTempRow = null;
                EventDatabaseUpdateError("[CWrapManager - DialHistory]", exception);
            }
            return flag;
        }

        /// <summary>
        /// Same 10-row rolling pattern for the external forward history, committed to
        /// cadb_fwdexternalhistory.
        /// </summary>
        public static bool FWDExternalHistory(DataTable dt_FWHistory, int ID, DataRow FoundRow)
        {
            bool flag = false;
            try
            {
                if (ID == -1)
                {
                    if (CDB_SETTING.CA_DTBL.DTBL_FWDEXHISTORY.Rows.Count < 10)
                    {
                        m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_FWDEXHISTORY.NewRow();
                        for (int j = 0; j < dt_FWHistory.Columns.Count; j++)
                        {
                            string columnName = dt_FWHistory.Columns[j].ColumnName;
                            m_dtTempRow[columnName] = dt_FWHistory.Rows[0][columnName];
                        }
                        CDB_SETTING.CA_DTBL.DTBL_FWDEXHISTORY.Rows.Add(m_dtTempRow);
                    }
                    else
                    {
                        m_dtTempRow = FindOldestRecord(CDB_SETTING.CA_DTBL.DTBL_FWDEXHISTORY, null, "Date");
                        if (m_dtTempRow != null)
                        {
                            for (int i = 0; i < dt_FWHistory.Columns.Count; i++)
                            {
                                string columnName = dt_FWHistory.Columns[i].ColumnName;
                                m_dtTempRow[columnName] = dt_FWHistory.Rows[0][columnName];
                            }
                        }
                    }
                }
                else if (ID != -1)
                {
                    m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_FWDEXHISTORY.Rows.Find(ID);
                    if (m_dtTempRow != null)
                    {
                        for (int k = 0; k < dt_FWHistory.Columns.Count; k++)
                        {
                            string columnName = dt_FWHistory.Columns[k].ColumnName;
                            if (columnName != "ID")
                            {
                                m_dtTempRow[columnName] = FoundRow[columnName];
                            }
                        }
                    }
                }
                flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_fwdexhistory, "cadb_fwdexternalhistory", CA.Main.CEnum.DB_INTEGER.DB_USER);
                m_dtTempRow = null;
            }
            catch (Exception exception)
            {
                flag = false;
                m_dtTempRow = null;
                EventDatabaseUpdateError("[CWrapManager - DialHistory]", exception);
            }
            return flag;
        }

        /// <summary>
        /// Same 10-row rolling pattern for the redirect list kept in the DIRECTCALL table and
        /// committed to cadb_directcall.
        /// </summary>
        public static bool RedirectCall(DataTable dt_DirectCall, int ID, DataRow FoundRow)
        {
            bool flag = false;
            try
            {
                if (ID == -1)
                {
                    if (CDB_SETTING.CA_DTBL.DTBL_DIRECTCALL.Rows.Count < 10)
                    {
                        m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_DIRECTCALL.NewRow();
                        for (int j = 0; j < dt_DirectCall.Columns.Count; j++)
                        {
                            string columnName = dt_DirectCall.Columns[j].ColumnName;
                            m_dtTempRow[columnName] = dt_DirectCall.Rows[0][columnName];
                        }
                        CDB_SETTING.CA_DTBL.DTBL_DIRECTCALL.Rows.Add(m_dtTempRow);
                    }
                    else
                    {
                        m_dtTempRow = FindOldestRecord(CDB_SETTING.CA_DTBL.DTBL_DIRECTCALL, null, "Date");
                        if (m_dtTempRow != null)
                        {
                            for (int i = 0; i < dt_DirectCall.Columns.Count; i++)
                            {
                                string columnName = dt_DirectCall.Columns[i].ColumnName;
                                m_dtTempRow[columnName] = dt_DirectCall.Rows[0][columnName];
                            }
                        }
                    }
                }
                else if (ID != -1)
                {
                    m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_DIRECTCALL.Rows.Find(ID);
                    if (m_dtTempRow != null)
                    {
                        for (int k = 0; k < dt_DirectCall.Columns.Count; k++)
                        {
                            string columnName = dt_DirectCall.Columns[k].ColumnName;
                            if (columnName != "ID")
                            {
                                m_dtTempRow[columnName] = FoundRow[columnName];
                            }
                        }
                    }
                }
                flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_direct, "cadb_directcall", CA.Main.CEnum.DB_INTEGER.DB_USER);
                m_dtTempRow = null;
            }
            catch (Exception exception)
            {
                flag = false;
                m_dtTempRow = null;
                EventDatabaseUpdateError("[CWrapManager - RedirectCall]", exception);
            }
            return flag;
        }

        /// <summary>
        /// Saves the layout of one grid, keyed by its Column_Name, creating the row if needed. A
        /// value of -1 leaves sort, location, size or window state unchanged, and null arrays leave
        /// widths and sort positions unchanged. For history grids, bHistory also sends location and
        /// size to all five History_ rows through HistorySaveLocation. Returns the last commit
        /// result, or false on an exception.
        /// </summary>
        public static bool GridViewSetting(string strColumnName, string[] strColumnWidth, int strSortOrder, int SortSection, string[] strSortPosition, int intlocationX, int intlocationY, int intWidth, int intHeigth, bool bHistory, bool bICDMode, int intWindowState)
        {
            bool flag = false;
            bool flag2 = false;
            string str = null;
            string str2 = null;
            try
            {
                // Find's return value is ignored; the shared cursor it leaves behind decides
                // whether a new row is needed.
                Find(strColumnName, CA.Main.CEnum.DBTBL_INTEGER.db_gridviewsetting);
                if (m_dtTempRow == null)
                {
                    flag2 = true;
                    m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_GRIDSETTING.NewRow();
                }
                if (m_dtTempRow != null)
                {
                    m_dtTempRow["Column_Name"] = strColumnName;
                    if ((SortSection != -1) && (strSortOrder != -1))
                    {
                        m_dtTempRow["Sort_Order"] = strSortOrder;
                        m_dtTempRow["Sort_Section"] = SortSection;
                    }
                    if (strColumnWidth != null)
                    {
                        // Arrays are stored as text with a trailing comma after every item.
                        // Example: widths "80" and "120" are stored as "80,120,".
                        foreach (string str3 in strColumnWidth)
                        {
                            str = str + str3 + ",";
                        }
                        m_dtTempRow["Column_Width"] = str;
                    }
                    if (strSortPosition != null)
                    {
                        foreach (string str4 in strSortPosition)
                        {
                            str2 = str2 + str4 + ",";
                        }
                        m_dtTempRow["Sort_Position"] = str2;
                    }
                    if (intWindowState > -1)
                    {
                        m_dtTempRow["WindowState"] = intWindowState;
                    }
                    if (bHistory)
                    {
                        // A new history-grid row must be in the table before the commit, so it is
                        // added here rather than further down.
                        if (flag2 && (m_dtTempRow != null))
                        {
                            CDB_SETTING.CA_DTBL.DTBL_GRIDSETTING.Rows.Add(m_dtTempRow);
                        }
                        flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_gridviewsetting, "cadb_gridviewsetting", CA.Main.CEnum.DB_INTEGER.DB_USER);
                        // HistorySaveLocation calls Find and clears the cursor, so with the user
                        // connection open the cursor is null on return. The ICDMode write and the
                        // second commit below then do not run for history grids, and their
                        // location and size are kept only on the five History_ rows.
                        HistorySaveLocation(intlocationX, intlocationY, intWidth, intHeigth);
                    }
                    else
                    {
                        if ((intlocationX != -1) && (intlocationY != -1))
                        {
                            m_dtTempRow["X_Location"] = intlocationX;
                            m_dtTempRow["Y_Location"] = intlocationY;
                        }
                        if ((intWidth != -1) && (intHeigth != -1))
                        {
                            m_dtTempRow["Width_Size"] = intWidth;
                            m_dtTempRow["Height_Size"] = intHeigth;
                        }
                    }
                    // In the non-history path a newly created row is added here, after its
                    // location and size have been set.
                    if (flag2 && (m_dtTempRow != null))
                    {
                        CDB_SETTING.CA_DTBL.DTBL_GRIDSETTING.Rows.Add(m_dtTempRow);
                    }
                    if (m_dtTempRow != null)
                    {
                        // ICDMode is written just before the commit so the flag is saved with the
                        // rest of the layout.
                        m_dtTempRow["ICDMode"] = bICDMode;
                        flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_gridviewsetting, "cadb_gridviewsetting", CA.Main.CEnum.DB_INTEGER.DB_USER);
                    }
                    m_dtTempRow = null;
                }
            }
            catch (Exception exception)
            {
                flag = false;
                m_dtTempRow = null;
                EventDatabaseUpdateError("[CWrapManager - GridViewSetting]", exception);
            }
            return flag;
        }

        /// <summary>
        /// Writes one window location and size into each of the five history grid rows that already
        /// exist, committing after each. A value of -1 in either coordinate or either dimension
        /// leaves that pair unchanged. Rows that Find cannot locate are skipped. The shared cursor
        /// is overwritten and cleared here, which affects callers such as GridViewSetting that were
        /// holding a row in it.
        /// </summary>
        public static void HistorySaveLocation(int intlocationX, int intlocationY, int intWidth, int intHeigth)
        {
            bool flag = false;
            string[] strArray = new string[] { "History_All", "History_Miss", "History_Received", "History_Unanswered", "History_Answered" };
            for (int i = 0; i < strArray.Length; i++)
            {
                if (Find(strArray[i], CA.Main.CEnum.DBTBL_INTEGER.db_gridviewsetting))
                {
                    if (m_dtTempRow == null)
                    {
                        flag = true;
                        m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_GRIDSETTING.NewRow();
                    }
                    m_dtTempRow["Column_Name"] = strArray[i];
                    if ((intlocationX != -1) && (intlocationY != -1))
                    {
                        m_dtTempRow["X_Location"] = intlocationX;
                        m_dtTempRow["Y_Location"] = intlocationY;
                    }
                    if ((intWidth != -1) && (intHeigth != -1))
                    {
                        m_dtTempRow["Width_Size"] = intWidth;
                        m_dtTempRow["Height_Size"] = intHeigth;
                    }
                    if (flag)
                    {
                        CDB_SETTING.CA_DTBL.DTBL_GRIDSETTING.Rows.Add(m_dtTempRow);
                    }
                    CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_gridviewsetting, "cadb_gridviewsetting", CA.Main.CEnum.DB_INTEGER.DB_USER);
                    m_dtTempRow = null;
                }
            }
        }

        /// <summary>
        /// Replaces the Name_List text of an existing LDAP name-list row and stamps its Date with
        /// the current time formatted by GlobalData.DateTimeFormatConvertor. A null or empty list,
        /// an intModified of -1 or an unknown ID returns false without a commit.
        /// </summary>
        public static bool LdapNameList(string strNameList, int intModified)
        {
            bool flag = false;
            if (string.IsNullOrEmpty(strNameList))
            {
                return false;
            }
            try
            {
                if (intModified != -1)
                {
                    m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_LDAPNAMELIST.Rows.Find(intModified);
                    if (m_dtTempRow != null)
                    {
                        m_dtTempRow["Name_List"] = strNameList;
                        m_dtTempRow["Date"] = GlobalData.DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now);
                        flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_LDAP_Name_List, "cadb_LDAP_Name_List", CA.Main.CEnum.DB_INTEGER.DB_USER);
                        m_dtTempRow = null;
                    }
                }
            }
            catch (Exception exception)
            {
                flag = false;
                m_dtTempRow = null;
                EventDatabaseUpdateError("[CWrapManager - LdapNameList]", exception);
            }
            return flag;
        }

        /// <summary>
        /// Adds, edits or recycles an LDAP server entry using a local row, so the shared cursor is
        /// not touched. Columns are taken from the cached table starting at index 1, skipping its
        /// first column, so drLdapServerList must contain every other column name. With -1 a new
        /// row is added while fewer than 10 exist; otherwise the lowest-ID "D" row is reused. The
        /// table is committed on every non-exception path.
        /// </summary>
        public static bool LdapServerList(DataRow drLdapServerList, int intModified)
        {
            bool flag = false;
            DataRow row = null;
            DataRow[] rowArray = null;
            try
            {
                if ((intModified == -1) && (CDB_SETTING.CA_DTBL.DTBL_LDAPSERVERLIST.Rows.Count < 10))
                {
                    row = CDB_SETTING.CA_DTBL.DTBL_LDAPSERVERLIST.NewRow();
                    for (int i = 1; i < CDB_SETTING.CA_DTBL.DTBL_LDAPSERVERLIST.Columns.Count; i++)
                    {
                        string columnName = CDB_SETTING.CA_DTBL.DTBL_LDAPSERVERLIST.Columns[i].ColumnName;
                        row[columnName] = drLdapServerList[columnName];
                    }
                    row["STATUS"] = "N";
                    CDB_SETTING.CA_DTBL.DTBL_LDAPSERVERLIST.Rows.Add(row);
                }
                else if (intModified != -1)
                {
                    row = CDB_SETTING.CA_DTBL.DTBL_LDAPSERVERLIST.Rows.Find(intModified);
                    if (row != null)
                    {
                        for (int j = 1; j < CDB_SETTING.CA_DTBL.DTBL_LDAPSERVERLIST.Columns.Count; j++)
                        {
                            string columnName = CDB_SETTING.CA_DTBL.DTBL_LDAPSERVERLIST.Columns[j].ColumnName;
                            row[columnName] = drLdapServerList[columnName];
                        }
                    }
                }
                else
                {
                    rowArray = CDB_SETTING.CA_DTBL.DTBL_LDAPSERVERLIST.Select("STATUS ='D'", "ID ASC");
                    if ((rowArray != null) && (rowArray.Length != 0))
                    {
                        row = rowArray[0];
                        for (int k = 1; k < CDB_SETTING.CA_DTBL.DTBL_LDAPSERVERLIST.Columns.Count; k++)
                        {
                            string columnName = CDB_SETTING.CA_DTBL.DTBL_LDAPSERVERLIST.Columns[k].ColumnName;
                            row[columnName] = drLdapServerList[columnName];
                        }
                        row["STATUS"] = "N";
                    }
                }
                flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_LDAP_Server_List, "cadb_LDAP_Server_List", CA.Main.CEnum.DB_INTEGER.DB_USER);
            }
            catch (Exception exception)
            {
                EventDatabaseUpdateError("[CWrapManager - LdapServerList]", exception);
            }
            return flag;
        }

        /// <summary>
        /// Adds, edits or recycles contact groups in CA.Main.CDataBuffer.dtblContactGroupList. An
        /// empty intModified array adds one group while fewer than 128 (0x80) groups exist, taking
        /// the last input row when the input has an ID column, otherwise the first. A non-empty
        /// array updates each listed group from the input row with the same ID. Once 128 groups
        /// exist, the lowest-ID "D" group is reused. New and reused groups get a Sequence one above
        /// the current highest and STATUS "N". A null array throws and returns false through the
        /// catch.
        /// </summary>
        public static bool ContactListGroup(DataTable dt_ContactListGroup, int[] intModified)
        {
            bool flag = false;
            int index = 0;
            int num3 = 0;
            DataRow[] rowArray = null;
            try
            {
                string filterExpression;
                DataRow[] rowArray2;
                int num5;
                string str2;
                int num6;
                string str3;
                int num7;
                int num8;
                if ((intModified.Length == 0) && (CA.Main.CDataBuffer.dtblContactGroupList.Rows.Count < 0x80))
                {
                    m_dtTempRow = CA.Main.CDataBuffer.dtblContactGroupList.NewRow();
                    if (dt_ContactListGroup.Columns.Contains("ID"))
                    {
                        // Removing the ID column changes the caller's table and keeps the copy
                        // below from writing into the new row's key.
                        dt_ContactListGroup.Columns.Remove("ID");
                        index = dt_ContactListGroup.Rows.Count - 1;
                    }
                    for (int k = 0; k < dt_ContactListGroup.Columns.Count; k++)
                    {
                        string columnName = dt_ContactListGroup.Columns[k].ColumnName;
                        m_dtTempRow[columnName] = dt_ContactListGroup.Rows[index][columnName];
                    }
                    // Example: existing Sequences 1, 3 and 2 give a highest value of 3, so the new
                    // group gets Sequence 4; DBNull values are ignored.
                    for (int m = 0; m < CA.Main.CDataBuffer.dtblContactGroupList.Rows.Count; m++)
                    {
                        if (CA.Main.CDataBuffer.dtblContactGroupList.Rows[m]["Sequence"] != DBNull.Value)
                        {
                            int num4 = (int)CA.Main.CDataBuffer.dtblContactGroupList.Rows[m]["Sequence"];
                            if (num4 > num3)
                            {
                                num3 = num4;
                            }
                        }
                    }
                    m_dtTempRow["Sequence"] = num3 + 1;
                    m_dtTempRow["STATUS"] = "N";
                    CA.Main.CDataBuffer.dtblContactGroupList.Rows.Add(m_dtTempRow);
                }
                else if (intModified.Length != 0)
                {
                    foreach (int num9 in intModified)
                    {
                        m_dtTempRow = CA.Main.CDataBuffer.dtblContactGroupList.Rows.Find(num9);
                        // Without an ID column in the input nothing can be matched, so the listed
                        // groups keep their values and the table is still committed.
                        if (dt_ContactListGroup.Columns.Contains("ID"))
                        {
                            filterExpression = "ID = '";
                            filterExpression = filterExpression + num9.ToString();
                            filterExpression = filterExpression + "'";
                            rowArray2 = dt_ContactListGroup.Select(filterExpression);
                            if (rowArray2.Length != 0)
                            {
                                // The copy starts at column 1, so the input's first column is
                                // taken to be ID and is not written.
                                for (num5 = 1; num5 < dt_ContactListGroup.Columns.Count; num5++)
                                {
                                    str2 = dt_ContactListGroup.Columns[num5].ColumnName.ToString();
                                    m_dtTempRow[str2] = rowArray2[0][str2];
                                }
                            }
                        }
                    }
                }
                else if (((rowArray = CA.Main.CDataBuffer.dtblContactGroupList.Select("STATUS ='D'", "ID ASC")) != null) && (rowArray.Length != 0))
                {
                    m_dtTempRow = rowArray[0];
                    if (dt_ContactListGroup.Columns.Contains("ID"))
                    {
                        dt_ContactListGroup.Columns.Remove("ID");
                        index = dt_ContactListGroup.Rows.Count - 1;
                    }
                    for (num6 = 0; num6 < dt_ContactListGroup.Columns.Count; num6++)
                    {
                        str3 = dt_ContactListGroup.Columns[num6].ColumnName.ToString();
                        m_dtTempRow[str3] = dt_ContactListGroup.Rows[index][str3];
                    }
                    for (num7 = 0; num7 < CA.Main.CDataBuffer.dtblContactGroupList.Rows.Count; num7++)
                    {
                        if (CA.Main.CDataBuffer.dtblContactGroupList.Rows[num7]["Sequence"] != DBNull.Value)
                        {
                            num8 = (int)CA.Main.CDataBuffer.dtblContactGroupList.Rows[num7]["Sequence"];
                            if (num8 > num3)
                            {
                                num3 = num8;
                            }
                        }
                    }
                    m_dtTempRow["Sequence"] = num3 + 1;
                    m_dtTempRow["STATUS"] = "N";
                }
                flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_Contact_Group_List, "cadb_Contact_Group_List", CA.Main.CEnum.DB_INTEGER.DB_USER);
            }
            catch (Exception exception)
            {
                EventDatabaseUpdateError("[CWrapManager - ContactListGroup]", exception);
            }
            return flag;
        }

        /// <summary>
        /// Stores a message, with the number of stored messages capped by
        /// CA.Main.CDataBuffer.iMessageLog. With messageID -1 a new row is added while below the
        /// cap, and at the cap the row with the oldest Date is overwritten, its ID kept. A real
        /// messageID updates that row from FoundRow. When iMessageLog is 0 or less and messageID is
        /// -1 nothing is stored and false is returned without a commit.
        /// </summary>
        public static bool Message(DataTable dt_Message, int messageID, DataRow FoundRow)
        {
            bool flag = false;
            try
            {
                if (((CA.Main.CDataBuffer.iMessageLog > 0) && (messageID == -1)) && (CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Rows.Count < CA.Main.CDataBuffer.iMessageLog))
                {
                    m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_MESSAGE.NewRow();
                    for (int j = 0; j < dt_Message.Columns.Count; j++)
                    {
                        string columnName = dt_Message.Columns[j].ColumnName;
                        m_dtTempRow[columnName] = dt_Message.Rows[0][columnName];
                    }
                    CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Rows.Add(m_dtTempRow);
                    flag = true;
                }
                else if (messageID != -1)
                {
                    m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Rows.Find(messageID);
                    if (m_dtTempRow != null)
                    {
                        for (int k = 0; k < dt_Message.Columns.Count; k++)
                        {
                            string columnName = dt_Message.Columns[k].ColumnName;
                            if (columnName != "ID")
                            {
                                m_dtTempRow[columnName] = FoundRow[columnName];
                            }
                        }
                    }
                    flag = true;
                }
                else if ((CA.Main.CDataBuffer.iMessageLog > 0) && (CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Rows.Count >= CA.Main.CDataBuffer.iMessageLog))
                {
                    m_dtTempRow = FindOldestRecord(CDB_SETTING.CA_DTBL.DTBL_MESSAGE, null, "Date");
                    if (m_dtTempRow != null)
                    {
                        for (int i = 0; i < dt_Message.Columns.Count; i++)
                        {
                            string columnName = dt_Message.Columns[i].ColumnName;
                            if (columnName != "ID")
                            {
                                m_dtTempRow[columnName] = dt_Message.Rows[0][columnName];
                            }
                        }
                    }
                    flag = true;
                }
                else
                {
                    flag = false;
                }
                // The commit runs only when one of the branches above wrote or tried to write a
                // row, and its result becomes the return value.
                if (flag)
                {
                    flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_message, "cadb_message", CA.Main.CEnum.DB_INTEGER.DB_USER);
                }
                m_dtTempRow = null;
            }
            catch (Exception exception)
            {
                flag = false;
                m_dtTempRow = null;
                EventDatabaseUpdateError("[CWrapManager - Message]", exception);
            }
            return flag;
        }

        /// <summary>
        /// Updates the icon number, image path and current extension (CA.Main.CDataBuffer.strExt)
        /// of an existing absent-message icon row. With iModifiedID -1 or an unknown ID nothing
        /// changes, but the table is still committed.
        /// </summary>
        public static bool AbsentMessageIcon(string strImagePath, int iIconNo, int iModifiedID)
        {
            bool flag = false;
            try
            {
                if (iModifiedID != -1)
                {
                    m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_ABSENTMESSAGE.Rows.Find(iModifiedID);
                    if (m_dtTempRow != null)
                    {
                        m_dtTempRow["IconNo"] = iIconNo;
                        m_dtTempRow["ImagePath"] = strImagePath;
                        m_dtTempRow["ExtNo"] = CA.Main.CDataBuffer.strExt;
                    }
                }
                flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_absentMessageIcon, "cadb_AbsentMessageIcon", CA.Main.CEnum.DB_INTEGER.DB_USER);
                m_dtTempRow = null;
            }
            catch (Exception exception)
            {
                flag = false;
                m_dtTempRow = null;
                EventDatabaseUpdateError("[CWrapManager - Message]", exception);
            }
            return flag;
        }

        /// <summary>
        /// Updates the icon link with iModifiedID, or adds a new link row when iModifiedID is -1;
        /// both paths stamp the current extension into ExtNo and then commit.
        /// </summary>
        public static bool AbsentMsgIconLink(int iFuncId, int iIconNo, string absentMsgName, int iModifiedID)
        {
            bool flag = false;
            try
            {
                if (iModifiedID != -1)
                {
                    m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_ABSENTMSGICONLINK.Rows.Find(iModifiedID);
                    if (m_dtTempRow != null)
                    {
                        m_dtTempRow["IconNo"] = iIconNo;
                        m_dtTempRow["FuncId"] = iFuncId;
                        m_dtTempRow["AbsentMsgName"] = absentMsgName;
                        m_dtTempRow["ExtNo"] = CA.Main.CDataBuffer.strExt;
                    }
                }
                else
                {
                    m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_ABSENTMSGICONLINK.NewRow();
                    if (m_dtTempRow != null)
                    {
                        m_dtTempRow["IconNo"] = iIconNo;
                        m_dtTempRow["FuncId"] = iFuncId;
                        m_dtTempRow["AbsentMsgName"] = absentMsgName;
                        m_dtTempRow["ExtNo"] = CA.Main.CDataBuffer.strExt;
                    }
                    CDB_SETTING.CA_DTBL.DTBL_ABSENTMSGICONLINK.Rows.Add(m_dtTempRow);
                }
                flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_absentMsgIconLink, "cadb_AbsentMsgIconLink", CA.Main.CEnum.DB_INTEGER.DB_USER);
                m_dtTempRow = null;
            }
            catch (Exception exception)
            {
                flag = false;
                m_dtTempRow = null;
                EventDatabaseUpdateError("[CWrapManager - Message]", exception);
            }
            return flag;
        }

        /// <summary>
        /// Saves four chat window points into the Chat_Location column of login row 1 as text, each
        /// point written as "x,y;". Example: points (10,20) and (30,40) start the text as
        /// "10,20;30,40;". It uses the Find, Set, UpdateTable cursor sequence. Anything but exactly
        /// four points, or a missing login row, saves nothing yet still returns true; only an
        /// exception returns false.
        /// </summary>
        public static bool ChatLocationUpdate(Point[] strPoint)
        {
            try
            {
                string str = string.Empty;
                if (((strPoint != null) && (strPoint.Length == 4)) && Find(1, CA.Main.CEnum.DBTBL_INTEGER.db_loginInfo))
                {
                    foreach (Point point in strPoint)
                    {
                        str = str + point.X.ToString() + "," + point.Y.ToString() + ";";
                    }
                    Set("Chat_Location", str);
                    UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_loginInfo);
                }
            }
            catch (Exception exception)
            {
                EventDatabaseUpdateError("[CWrapManager - ChatLocationUpdate]", exception);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the four chat window points saved by ChatLocationUpdate. Returns null when login
        /// row 1 cannot be found or on an exception. An empty or DBNull Chat_Location gives four
        /// default points at (0,0). The login row is left in the shared cursor afterwards.
        /// </summary>
        public static Point[] LoadChatLocation()
        {
            Point[] pointArray = new Point[4];
            try
            {
                int index = 0;
                if (Find(1, CA.Main.CEnum.DBTBL_INTEGER.db_loginInfo))
                {
                    // Get returns DBNull.Value for a missing column, and its ToString is an empty
                    // string, so that case also lands in the default-points result.
                    string str = Get("Chat_Location").ToString();
                    if (!string.IsNullOrEmpty(str))
                    {
                        // The trailing ';' is removed first so Split does not produce an empty
                        // last segment. Example: "10,20;30,40;50,60;70,80;" becomes four segments
                        // such as "10,20". More than four segments overrun the four-slot array,
                        // which the catch turns into null.
                        str = str.Substring(0, str.Length - 1);
                        foreach (string str2 in str.Split(new char[] { ';' }))
                        {
                            pointArray[index++] = Parse<Point>(str2);
                        }
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exception)
            {
                EventDatabaseUpdateError("[CWrapManager - LoadChatLocation]", exception);
                return null;
            }
            return pointArray;
        }

        /// <summary>
        /// Converts invariant-culture text to T with the component model's TypeConverter, so
        /// "10,20" becomes a Point with X 10 and Y 20. A failed conversion is logged and default(T)
        /// is returned, which for Point is (0,0).
        /// </summary>
        private static T Parse<T>(string text)
        {
            T local = default(T);
            try
            {
                TypeConverter converter = TypeDescriptor.GetConverter(typeof(T));
                return (T)converter.ConvertFromInvariantString(text);
            }
            catch (Exception exception)
            {
                EventDatabaseUpdateError("[CWrapManager - Parse]", exception);
            }
            return local;
        }

        /// <summary>
        /// Keeps an account-code history of at most 10 entries. A code already present only has its
        /// Date refreshed; a new code is added while fewer than 10 rows exist, and otherwise
        /// overwrites the row with the oldest Date. Matching uses exact, case-sensitive string
        /// equality after ToString on the stored value. Date is written with
        /// DateTime.Now.ToString(), so its text follows the current culture.
        /// </summary>
        public static bool AccountCodeHistoryUpdate(string strAccountCode)
        {
            bool flag = false;
            try
            {
                m_dtTempRow = null;
                foreach (DataRow row in CDB_SETTING.CA_DTBL.DTBL_ACCOUNTHISTORY.Rows)
                {
                    if (row["AccountCode"].ToString().Equals(strAccountCode))
                    {
                        m_dtTempRow = row;
                        break;
                    }
                }
                if (m_dtTempRow != null)
                {
                    m_dtTempRow["AccountCode"] = strAccountCode;
                    m_dtTempRow["Date"] = DateTime.Now.ToString();
                }
                else if (CDB_SETTING.CA_DTBL.DTBL_ACCOUNTHISTORY.Rows.Count < 10)
                {
                    m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_ACCOUNTHISTORY.NewRow();
                    m_dtTempRow["AccountCode"] = strAccountCode;
                    m_dtTempRow["Date"] = DateTime.Now.ToString();
                    CDB_SETTING.CA_DTBL.DTBL_ACCOUNTHISTORY.Rows.Add(m_dtTempRow);
                }
                else
                {
                    m_dtTempRow = FindOldestRecord(CDB_SETTING.CA_DTBL.DTBL_ACCOUNTHISTORY, null, "Date");
                    if (m_dtTempRow != null)
                    {
                        m_dtTempRow["AccountCode"] = strAccountCode;
                        m_dtTempRow["Date"] = DateTime.Now.ToString();
                    }
                }
                flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_accountCodeHistory, "cadb_AccountCodeHistory", CA.Main.CEnum.DB_INTEGER.DB_USER);
                m_dtTempRow = null;
            }
            catch (Exception exception)
            {
                flag = false;
                m_dtTempRow = null;
                EventDatabaseUpdateError("[CWrapManager - AccountCodeHistoryUpdate]", exception);
            }
            return flag;
        }

        /// <summary>
        /// Same 10-entry history as AccountCodeHistoryUpdate, keyed by extension text. It is
        /// committed to the application database, matching Find(int), which checks this table
        /// against APP_SQCONN.
        /// </summary>
        public static bool ExtensionHistoryUpdate(string strExtension)
        {
            bool flag = false;
            try
            {
                m_dtTempRow = null;
                foreach (DataRow row in CDB_SETTING.CA_DTBL.DTBL_EXTENSIONLOGIN.Rows)
                {
                    if (row["Extension"].ToString().Equals(strExtension))
                    {
                        m_dtTempRow = row;
                        break;
                    }
                }
                if (m_dtTempRow != null)
                {
                    m_dtTempRow["Extension"] = strExtension;
                    m_dtTempRow["Date"] = DateTime.Now.ToString();
                }
                else if (CDB_SETTING.CA_DTBL.DTBL_EXTENSIONLOGIN.Rows.Count < 10)
                {
                    m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_EXTENSIONLOGIN.NewRow();
                    m_dtTempRow["Extension"] = strExtension;
                    m_dtTempRow["Date"] = DateTime.Now.ToString();
                    CDB_SETTING.CA_DTBL.DTBL_EXTENSIONLOGIN.Rows.Add(m_dtTempRow);
                }
                else
                {
                    m_dtTempRow = FindOldestRecord(CDB_SETTING.CA_DTBL.DTBL_EXTENSIONLOGIN, null, "Date");
                    if (m_dtTempRow != null)
                    {
                        m_dtTempRow["Extension"] = strExtension;
                        m_dtTempRow["Date"] = DateTime.Now.ToString();
                    }
                }
                flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_extensionHistory, "cadb_ExtensionHistory", CA.Main.CEnum.DB_INTEGER.DB_APPINFO);
                m_dtTempRow = null;
            }
            catch (Exception exception)
            {
                flag = false;
                m_dtTempRow = null;
                EventDatabaseUpdateError("[CWrapManager - ExtensionHistoryUpdate]", exception);
            }
            return flag;
        }

        /// <summary>
        /// Updates the centralized voice-mail table. AddNew and Modify overwrite the cached rows by
        /// position: input row n is written into cached row n. Input with more rows than the cached
        /// table throws on Rows[n] and returns false without a commit. Delete blanks the four
        /// fields of the row with key int_id instead of removing it. Any other func value only
        /// commits.
        /// </summary>
        public static bool CentralizedVM(DataTable dtbl_VM, int int_id, CA.Main.CEnum.DB_FUNCT func)
        {
            DataRow row = null;
            try
            {
                int num;
                switch (func)
                {
                    case CA.Main.CEnum.DB_FUNCT.AddNew:
                    case CA.Main.CEnum.DB_FUNCT.Modify:
                        num = 0;
                        foreach (DataRow row2 in dtbl_VM.Rows)
                        {
                            row = CDB_SETTING.CA_DTBL.DTBL_CENTRALIZEDVM.Rows[num];
                            if (row != null)
                            {
                                row["ExtensionNo"] = row2["ExtensionNo"];
                                row["IPAddress"] = row2["IPAddress"];
                                row["Name"] = row2["Name"];
                                row["PBXCode"] = row2["PBXCode"];
                            }
                            num++;
                        }
                        break;

                    case CA.Main.CEnum.DB_FUNCT.Delete:
                        row = CDB_SETTING.CA_DTBL.DTBL_CENTRALIZEDVM.Rows.Find(int_id);
                        if (row != null)
                        {
                            row["ExtensionNo"] = "";
                            row["IPAddress"] = "";
                            row["Name"] = "";
                            row["PBXCode"] = "";
                        }
                        break;
                }
                return CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_centralizedVM, "cadb_CentralizedVM", CA.Main.CEnum.DB_INTEGER.DB_USER);
            }
            catch (Exception exception)
            {
                EventDatabaseUpdateError("[CWrapManager - ExtensionHistoryUpdate]", exception);
                return false;
            }
        }

        /// <summary>
        /// Writes the tag followed directly by the exception message to CErrorLog, with no
        /// separator and without the stack trace.
        /// </summary>
        private static void EventDatabaseUpdateError(string strClass, Exception ex)
        {
            CErrorLog.writeError(strClass + ex.Message.ToString());
        }

        /// <summary>
        /// Shutdown sequence: disposes each cached table, clears and disposes the two DataSets, and
        /// then closes the application and user connections through CCmdManager. The fields are not
        /// set to null, so they still refer to the disposed objects afterwards. Everything sits in
        /// one try block, so an exception part way stops the remaining steps, including closing the
        /// connections.
        /// </summary>
        public static void CloseConn()
        {
            try
            {
                if (CDB_SETTING.CA_DTBL.DTBL_APPINFO != null)
                {
                    CDB_SETTING.CA_DTBL.DTBL_APPINFO.Dispose();
                }
                if (CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPLIST != null)
                {
                    CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPLIST.Dispose();
                }
                if (CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPMEMBER != null)
                {
                    CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPMEMBER.Dispose();
                }
                if (CDB_SETTING.CA_DTBL.DTBL_EXTGROUPLIST != null)
                {
                    CDB_SETTING.CA_DTBL.DTBL_EXTGROUPLIST.Dispose();
                }
                if (CDB_SETTING.CA_DTBL.DTBL_EXTGROUPMEMBER != null)
                {
                    CDB_SETTING.CA_DTBL.DTBL_EXTGROUPMEMBER.Dispose();
                }
                if (CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPLIST != null)
                {
                    CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPLIST.Dispose();
                }
                if (CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPMEMBER != null)
                {
                    CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPMEMBER.Dispose();
                }
                if (CDB_SETTING.CA_DTBL.DTBL_VMGROUPLIST != null)
                {
                    CDB_SETTING.CA_DTBL.DTBL_VMGROUPLIST.Dispose();
                }
                if (CDB_SETTING.CA_DTBL.DTBL_VMGROUPMEMBER != null)
                {
                    CDB_SETTING.CA_DTBL.DTBL_VMGROUPMEMBER.Dispose();
                }
                if (CDB_SETTING.CA_DTBL.DTBL_BROADCASTLIST != null)
                {
                    CDB_SETTING.CA_DTBL.DTBL_BROADCASTLIST.Dispose();
                }
                if (CDB_SETTING.CA_DTBL.DTBL_BROADCASTMEMBER != null)
                {
                    CDB_SETTING.CA_DTBL.DTBL_BROADCASTMEMBER.Dispose();
                }
                if (CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL != null)
                {
                    CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL.Dispose();
                }
                if (CDB_SETTING.CA_DTBL.DTBL_FEATURELIST != null)
                {
                    CDB_SETTING.CA_DTBL.DTBL_FEATURELIST.Dispose();
                }
                if (CDB_SETTING.CA_DTBL.DTBL_LOGIN != null)
                {
                    CDB_SETTING.CA_DTBL.DTBL_LOGIN.Dispose();
                }
                if (CDB_SETTING.CA_DTBL.DTBL_FUNCTIONLIST != null)
                {
                    CDB_SETTING.CA_DTBL.DTBL_FUNCTIONLIST.Dispose();
                }
                if (CDB_SETTING.CA_DTBL.DTBL_OPTION != null)
                {
                    CDB_SETTING.CA_DTBL.DTBL_OPTION.Dispose();
                }
                if (CDB_SETTING.CA_DTBL.DTBL_HISTORY != null)
                {
                    CDB_SETTING.CA_DTBL.DTBL_HISTORY.Dispose();
                }
                if (CDB_SETTING.CA_DTBL.DTBL_DIALHISTORY != null)
                {
                    CDB_SETTING.CA_DTBL.DTBL_DIALHISTORY.Dispose();
                }
                if (CDB_SETTING.CA_DTBL.DTBL_CONTACT != null)
                {
                    CDB_SETTING.CA_DTBL.DTBL_CONTACT.Dispose();
                }
                if (CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING != null)
                {
                    CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING.Dispose();
                }
                if (CDB_SETTING.CA_DTBL.DTBL_DIALMODIFY != null)
                {
                    CDB_SETTING.CA_DTBL.DTBL_DIALMODIFY.Dispose();
                }
                if (CDB_SETTING.CA_DTBL.DTBL_GRIDSETTING != null)
                {
                    CDB_SETTING.CA_DTBL.DTBL_GRIDSETTING.Dispose();
                }
                if (CDB_SETTING.CA_DTBL.DTBL_DIRECTCALL != null)
                {
                    CDB_SETTING.CA_DTBL.DTBL_DIRECTCALL.Dispose();
                }
                if (CDB_SETTING.CA_DTBL.DTBL_ICDSP != null)
                {
                    CDB_SETTING.CA_DTBL.DTBL_ICDSP.Dispose();
                }
                if (CDB_SETTING.CA_DTBL.DTBL_FWDEXHISTORY != null)
                {
                    CDB_SETTING.CA_DTBL.DTBL_FWDEXHISTORY.Dispose();
                }
                if (CDB_SETTING.CA_DTBL.DTBL_FWDINHISTORY != null)
                {
                    CDB_SETTING.CA_DTBL.DTBL_FWDINHISTORY.Dispose();
                }
                if (CA.Main.CDataBuffer.dtblContactGroupList != null)
                {
                    CA.Main.CDataBuffer.dtblContactGroupList.Dispose();
                }
                if (CDB_SETTING.CA_DTBL.DTBL_LDAPNAMELIST != null)
                {
                    CDB_SETTING.CA_DTBL.DTBL_LDAPNAMELIST.Dispose();
                }
                if (CDB_SETTING.CA_DTBL.DTBL_LDAPSERVERLIST != null)
                {
                    CDB_SETTING.CA_DTBL.DTBL_LDAPSERVERLIST.Dispose();
                }
                if (CDB_SETTING.CA_DTBL.DTBL_MESSAGE != null)
                {
                    CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Dispose();
                }
                if (CDB_SETTING.CA_DTBL.DTBL_FUNCTIONKEY != null)
                {
                    CDB_SETTING.CA_DTBL.DTBL_FUNCTIONKEY.Dispose();
                }
                if (CDB_SETTING.CA_DTBL.DTBL_ABSENTMESSAGE != null)
                {
                    CDB_SETTING.CA_DTBL.DTBL_ABSENTMESSAGE.Dispose();
                }
                if (CDB_SETTING.CA_DTBL.DTBL_ACCOUNTHISTORY != null)
                {
                    CDB_SETTING.CA_DTBL.DTBL_ACCOUNTHISTORY.Dispose();
                }
                if (CDB_SETTING.CA_DTBL.DTBL_EXTENSIONLOGIN != null)
                {
                    CDB_SETTING.CA_DTBL.DTBL_EXTENSIONLOGIN.Dispose();
                }
                if (CDB_SETTING.DS_COMMON != null)
                {
                    // Tables.Clear detaches the tables from the DataSet before it is disposed.
                    CDB_SETTING.DS_COMMON.Tables.Clear();
                    CDB_SETTING.DS_COMMON.Dispose();
                }
                if (CDB_SETTING.DS_TEMP != null)
                {
                    CDB_SETTING.DS_TEMP.Tables.Clear();
                    CDB_SETTING.DS_TEMP.Dispose();
                }
                // Connections are closed last, after the cached tables no longer need them.
                CCmdManager.CloseConnection(CDB_SETTING.APP_SQCONN);
                CCmdManager.CloseConnection(CDB_SETTING.USER_SQCONN);
            }
            catch (Exception exception)
            {
                CErrorLog.writeError("[CWrapManager-CloseConn]" + exception.ToString());
            }
        }

        /// <summary>
        /// Returns true only when the connection is non-null and its State prints exactly "Open".
        /// ConnectionState is a flags enum, so combined states and states such as Closed,
        /// Connecting or Broken all give false.
        /// </summary>
        public static bool IsConnectionOn(SQLiteConnection sConn)
        {
            bool flag = false;
            try
            {
                if ((sConn != null) && sConn.State.ToString().Equals("Open"))
                {
                    flag = true;
                }
            }
            catch (Exception exception)
            {
                EventDatabaseUpdateError("[CWrapManager- IsConnectionOn]", exception);
            }
            return flag;
        }

        /// <summary>
        /// Forwards to CCmdManager.UpdateKeyMapping and returns its result; an exception is logged
        /// and gives false.
        /// </summary>
        public static bool UpdateKeyMapping()
        {
            bool flag = false;
            try
            {
                return CCmdManager.UpdateKeyMapping();
            }
            catch (Exception exception)
            {
                EventDatabaseUpdateError("[CWrapManager - UpdateKeyMapping]", exception);
            }
            return flag;
        }

        /// <summary>
        /// Forwards to CCmdManager.GetKeyMapping without a try block, so exceptions reach the
        /// caller.
        /// </summary>
        public static DataTable GetKeyMapping(bool bHasVersion)
        {
            return CCmdManager.GetKeyMapping(bHasVersion);
        }

        /// <summary>
        /// Deletes many rows and then commits once. The list's element type depends on the table.
        /// For history it holds values whose text parses as an int key (DBNull entries are
        /// skipped), and each found row goes through the per-mode rule in HistoryDeleteTools. For
        /// contacts it holds DataGridViewRow objects with a contactID cell, and each contact is
        /// marked "D" directly with no ContactChanged event. A parse failure or a missing contact
        /// stops the loop and skips the commit through the catch.
        /// </summary>
        public static bool DeleteHistory(ArrayList m_deleteRow, CA.Main.CEnum.DBTBL_INTEGER strTable)
        {
            bool flag = false;
            try
            {
                switch (strTable)
                {
                    case CA.Main.CEnum.DBTBL_INTEGER.db_history:
                    {
                        if (m_deleteRow != null)
                        {
                            for (int i = 0; i < m_deleteRow.Count; i++)
                            {
                                // DBNull.Value is a single shared instance, so this reference
                                // comparison does detect DBNull entries.
                                if (m_deleteRow[i] != DBNull.Value)
                                {
                                    int strKey = int.Parse(m_deleteRow[i].ToString());
                                    // Find also requires the user connection to be open; keys it
                                    // cannot find are skipped without error.
                                    if (Find(strKey, CA.Main.CEnum.DBTBL_INTEGER.db_history))
                                    {
                                        HistoryDeleteTools();
                                    }
                                }
                            }
                        }
                        flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_history, "cadb_history", CA.Main.CEnum.DB_INTEGER.DB_USER);
                        break;
                    }
                    case CA.Main.CEnum.DBTBL_INTEGER.db_contactlist:
                        if (m_deleteRow != null)
                        {
                            foreach (DataGridViewRow row in m_deleteRow)
                            {
                                int num2 = int.Parse(row.Cells["contactID"].Value.ToString());
                                m_dtTempRow = CDB_SETTING.CA_DTBL.DTBL_CONTACT.Rows.Find(num2);
                                m_dtTempRow["STATUS"] = "D";
                            }
                        }
                        flag = CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_contactlist, CA.Main.CEnum.DBTBL_NAME.TBL_CONTACT, CA.Main.CEnum.DB_INTEGER.DB_USER);
                        break;
                }
                m_dtTempRow = null;
            }
            catch (Exception exception)
            {
                m_dtTempRow = null;
                EventDatabaseUpdateError("[CWrapManager -DeleteHistory]", exception);
            }
            return flag;
        }

        /// <summary>
        /// Forwards to CCmdManager.AddConferenceGroup and returns its result; an exception is
        /// logged and gives false.
        /// </summary>
        public static bool AddConferenceGroup(CA.DataStructure.clsDBConferenceGroup info)
        {
            bool flag = false;
            try
            {
                return CCmdManager.AddConferenceGroup(info);
            }
            catch (Exception exception)
            {
                EventDatabaseUpdateError("[CWrapManager - AddConferenceGroup]", exception);
            }
            return flag;
        }

        /// <summary>
        /// Forwards to CCmdManager.UpdateConferenceGroup; returns its result, or false after
        /// logging an exception.
        /// </summary>
        public static bool UpdateConferenceGroup(CA.DataStructure.clsDBConferenceGroup info)
        {
            bool flag = false;
            try
            {
                return CCmdManager.UpdateConferenceGroup(info);
            }
            catch (Exception exception)
            {
                EventDatabaseUpdateError("[CWrapManager - UpdateConferenceGroup]", exception);
            }
            return flag;
        }

        /// <summary>
        /// Forwards the group ID to CCmdManager.DeleteConferenceGroup; returns its result, or false
        /// after logging an exception.
        /// </summary>
        public static bool DeleteConferenceGroup(int GroupID)
        {
            bool flag = false;
            try
            {
                return CCmdManager.DeleteConferenceGroup(GroupID);
            }
            catch (Exception exception)
            {
                EventDatabaseUpdateError("[CWrapManager - DeleteConferenceGroup]", exception);
            }
            return flag;
        }

        /// <summary>
        /// Passes the caller's list to CCmdManager.GetAllConferenceGroup and returns its result, or
        /// false after logging an exception.
        /// </summary>
        public static bool GetAllConferenceGroup(List<CA.DataStructure.clsDBConferenceGroup> infos)
        {
            bool flag = false;
            try
            {
                return CCmdManager.GetAllConferenceGroup(infos);
            }
            catch (Exception exception)
            {
                EventDatabaseUpdateError("[CWrapManager - GetAllConferenceGroup]", exception);
            }
            return flag;
        }

        /// <summary>
        /// Passes the group object to CCmdManager.GetConferenceGroupMember and returns its result,
        /// or false after logging an exception.
        /// </summary>
        public static bool GetConferenceGroupMember(CA.DataStructure.clsDBConferenceGroup info)
        {
            bool flag = false;
            try
            {
                return CCmdManager.GetConferenceGroupMember(info);
            }
            catch (Exception exception)
            {
                EventDatabaseUpdateError("[CWrapManager - GetConferenceGroupMember]", exception);
            }
            return flag;
        }

        /// <summary>
        /// Returns the ID of the My List contact group with this name, creating it when absent. A
        /// new group is created only while fewer than 128 (0x80) groups exist; it gets a Sequence
        /// one above the highest and is committed. At the cap -1 is returned. There is no try
        /// block, so exceptions reach the caller.
        /// </summary>
        public static int AddMyListContactListGroup(string strContactListGroup)
        {
            int num = -1;
            DataRow row = null;
            // The name is escaped only for the filter. Example: Sales 'A' becomes the filter
            // Group_Name ='Sales ''A''', while the stored Group_Name keeps the single quotes.
            string filterExpression = string.Format("{0} ='{1}'", "Group_Name", TextValidation(strContactListGroup));
            DataRow[] rowArray = CA.Main.CDataBuffer.dtblMyListContactGroup.Select(filterExpression);
            if (rowArray.Length > 0)
            {
                num = (int)rowArray[0]["ID"];
            }
            else if (CA.Main.CDataBuffer.dtblMyListContactGroup.Rows.Count < 0x80)
            {
                row = CA.Main.CDataBuffer.dtblMyListContactGroup.NewRow();
                if (row != null)
                {
                    row["Group_Name"] = strContactListGroup;
                    int num3 = 0;
                    foreach (DataRow row2 in CA.Main.CDataBuffer.dtblMyListContactGroup.Rows)
                    {
                        if (row2["Sequence"] != DBNull.Value)
                        {
                            int num4 = (int)row2["Sequence"];
                            if (num4 > num3)
                            {
                                num3 = num4;
                            }
                        }
                    }
                    row["Sequence"] = num3 + 1;
                    CA.Main.CDataBuffer.dtblMyListContactGroup.Rows.Add(row);
                }
                // The new group's ID is read after Rows.Add, so the key must be filled by the
                // table's schema; the caller receives that ID.
                num = (int)row["ID"];
                CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_myListContactGroup, "cadb_MYListContactGroup", CA.Main.CEnum.DB_INTEGER.DB_USER);
            }
            rowArray = null;
            row = null;
            return num;
        }

        /// <summary>
        /// Prepares text for use inside a single-quoted DataTable.Select literal by doubling every
        /// single quote. Null or empty input returns an empty string, so a null name is searched as
        /// ''.
        /// </summary>
        public static string TextValidation(string strText)
        {
            if (string.IsNullOrEmpty(strText))
            {
                return string.Empty;
            }
            if (strText.Contains("'"))
            {
                strText = strText.Replace("'", "''");
            }
            return strText;
        }

        /// <summary>
        /// Same find-or-create logic as AddMyListContactListGroup, applied to dtblContactGroupList
        /// and committed to cadb_Contact_Group_List: returns the existing group's ID, a new group's
        /// ID while fewer than 128 groups exist, or -1 at the cap.
        /// </summary>
        public static int AddContactListGroup(string strContactListGroup)
        {
            int num = -1;
            DataRow row = null;
            string filterExpression = string.Format("{0} ='{1}'", "Group_Name", TextValidation(strContactListGroup));
            DataRow[] rowArray = CA.Main.CDataBuffer.dtblContactGroupList.Select(filterExpression);
            if (rowArray.Length > 0)
            {
                num = (int)rowArray[0]["ID"];
            }
            else if (CA.Main.CDataBuffer.dtblContactGroupList.Rows.Count < 0x80)
            {
                row = CA.Main.CDataBuffer.dtblContactGroupList.NewRow();
                if (row != null)
                {
                    row["Group_Name"] = strContactListGroup;
                    int num3 = 0;
                    foreach (DataRow row2 in CA.Main.CDataBuffer.dtblContactGroupList.Rows)
                    {
                        if (row2["Sequence"] != DBNull.Value)
                        {
                            int num4 = (int)row2["Sequence"];
                            if (num4 > num3)
                            {
                                num3 = num4;
                            }
                        }
                    }
                    row["Sequence"] = num3 + 1;
                    CA.Main.CDataBuffer.dtblContactGroupList.Rows.Add(row);
                }
                num = (int)row["ID"];
                CCmdManager.UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_Contact_Group_List, "cadb_Contact_Group_List", CA.Main.CEnum.DB_INTEGER.DB_USER);
            }
            rowArray = null;
            row = null;
            return num;
        }
    }
}
