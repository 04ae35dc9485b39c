/*
 * Keeps the user SQLite database and the DataTables cached in memory in step when rows are undone,
 * cleared or deleted. RollBack works only on a DataTable, while ClearTable and DeleteMessage run
 * SQL on CDB_SETTING.USER_SQCONN and then remove the same rows from the shared tables in
 * CDB_SETTING and CDataBuffer. Both of those call CDataBuffer.UpdateDataBuffer with the enum id of
 * the table, which GetEnumNo can supply from a table name. Every public method catches its own
 * exceptions and writes them to CErrorLog without rethrowing, so a caller cannot tell whether the
 * call succeeded.
 */
using System;
using System.Data;
using System.Data.SQLite;
using CDB_SETTING = CA.DataBase.CDBSetting;
using CA.Main;
using LoggerIF;


namespace CA.DataBase
{
    partial class CCmdManager
    {
        #region get DBTBL_INTEGER Enum number by string table name

        /// <summary>
        /// Turns a table name into its DBTBL_INTEGER id by exact, case-sensitive comparison, so
        /// "cadb_Option" would not match "cadb_option".
        /// </summary>
        private static CEnum.DBTBL_INTEGER GetEnumNo(string strTable)
        {
            switch (strTable)
            {
                case "cadb_functionlist":
                    return CEnum.DBTBL_INTEGER.db_functionlist;

                case "cadb_dialmodification":
                    return CEnum.DBTBL_INTEGER.db_dialmodification;

                case "cadb_option":
                    return CEnum.DBTBL_INTEGER.db_option;

                case "cadb_login":
                    return CEnum.DBTBL_INTEGER.db_loginInfo;

                case "cadb_history":
                    return CEnum.DBTBL_INTEGER.db_history;

                // Both spellings of the speed dial table name give the same id.
                case "cadb_SpeedDial":
                    return CEnum.DBTBL_INTEGER.db_speeddial;
                case "cadb_speeddial":
                    return CEnum.DBTBL_INTEGER.db_speeddial;

                case "cadb_dialhistory":
                    return CEnum.DBTBL_INTEGER.db_dialhistory;

                case "cadb_appInfo":
                    return CEnum.DBTBL_INTEGER.db_appInfo;

                case "cadb_keymapping":
                    return CEnum.DBTBL_INTEGER.db_keymapping;

                case "cadb_gridviewsetting":
                    return CEnum.DBTBL_INTEGER.db_gridviewsetting;

                case "cadb_directcall":
                    return CEnum.DBTBL_INTEGER.db_direct;

                case "cadb_supervisor":
                    return CEnum.DBTBL_INTEGER.db_icdsp;

                case "cadb_fwdInternalhistory":
                    return CEnum.DBTBL_INTEGER.db_fwdinhistory;

                case "cadb_fwdexternalhistory":
                    return CEnum.DBTBL_INTEGER.db_fwdexhistory;

                case "cadb_BroadCastGroupList":
                    return CEnum.DBTBL_INTEGER.db_broadcastgrouplist;

                case "cadb_BroadcastMember":
                    return CEnum.DBTBL_INTEGER.db_broadcastgroupmember;

                case "cadb_ExtensionGroupList":
                    return CEnum.DBTBL_INTEGER.db_extgrouplist;

                case "cadb_ExtensionGroupMember":
                    return CEnum.DBTBL_INTEGER.db_extgroupmember;

                case "cadb_FeatureList":
                    return CEnum.DBTBL_INTEGER.db_featurelist;

                case "cadb_IncomingGroupList":
                    return CEnum.DBTBL_INTEGER.db_icdgrouplist;

                case "cadb_IncomingGroupMember":
                    return CEnum.DBTBL_INTEGER.db_icdgroupmember;

                case "cadb_TrunkList":
                    return CEnum.DBTBL_INTEGER.db_trunkgrouplist;

                case "cadb_TrunkMember":
                    return CEnum.DBTBL_INTEGER.db_trunkgroupmember;

                case "cadb_VMGroupList":
                    return CEnum.DBTBL_INTEGER.db_vmgrouplist;

                case "cadb_VMGroupMember":
                    return CEnum.DBTBL_INTEGER.db_vmgroupmember;

                case "cadb_Contact_Group_List":
                    return CEnum.DBTBL_INTEGER.db_Contact_Group_List;

                case "cadb_LDAP_Server_List":
                    return CEnum.DBTBL_INTEGER.db_LDAP_Server_List;

                case "cadb_LDAP_Name_List":
                    return CEnum.DBTBL_INTEGER.db_LDAP_Name_List;

                case "cadb_message":
                    return CEnum.DBTBL_INTEGER.db_message;

                case "cadb_functionKey":
                    return CEnum.DBTBL_INTEGER.db_functionKey;

                case "cadb_AbsentMessageIcon":
                    return CEnum.DBTBL_INTEGER.db_absentMessageIcon;

                case "cadb_AbsentMsgIconLink":
                    return CEnum.DBTBL_INTEGER.db_absentMsgIconLink;

                case "cadb_SpeedDial_Tenant1":
                    return CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant1;

                case "cadb_SpeedDial_Tenant2":
                    return CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant2;

                case "cadb_SpeedDial_Tenant3":
                    return CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant3;

                case "cadb_SpeedDial_Tenant4":
                    return CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant4;

                case "cadb_SpeedDial_Tenant5":
                    return CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant5;

                case "cadb_SpeedDial_Tenant6":
                    return CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant6;

                case "cadb_SpeedDial_Tenant7":
                    return CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant7;

                case "cadb_SpeedDial_Tenant8":
                    return CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant8;

                case "cadb_ExternalSensor":
                    return CEnum.DBTBL_INTEGER.db_externalSensor;

                case "cadb_PagingGroup":
                    return CEnum.DBTBL_INTEGER.db_PagingGroup;

                case "cadb_DefTransFunctList":
                    return CEnum.DBTBL_INTEGER.db_DefTransFunctList;

                case "cadb_ExtensionHistory":
                    return CEnum.DBTBL_INTEGER.db_extensionHistory;

                case "cadb_AccountCodeHistory":
                    return CEnum.DBTBL_INTEGER.db_accountCodeHistory;

                case "cadb_CentralizedVM":
                    return CEnum.DBTBL_INTEGER.db_centralizedVM;

                case "cadb_keymapping_v2":
                    return CEnum.DBTBL_INTEGER.db_keymapping_v2;

                case "cadb_keymapping_v2info":
                    return CEnum.DBTBL_INTEGER.db_keymapping_v2Info;

                case "cadb_ConferenceGroup":
                    return CEnum.DBTBL_INTEGER.db_conferencegroup;

                case "cadb_ConferenceGroupMember":
                    return CEnum.DBTBL_INTEGER.db_conferencegroupmember;

                case "cadb_usersettings":
                    return CEnum.DBTBL_INTEGER.db_usersettings;

                case "cadb_myListContact":
                    return CEnum.DBTBL_INTEGER.db_myList;

                case "cadb_MYListContactGroup":
                    return CEnum.DBTBL_INTEGER.db_myListContactGroup;

                case "cadb_MyListTab":
                    return CEnum.DBTBL_INTEGER.db_myListTab;

                case "cadb_NetworkConnection":
                    return CEnum.DBTBL_INTEGER.db_NetworkServer;
                    
                case "cadb_followme":
                    return CEnum.DBTBL_INTEGER.db_FollowMe;

                case "cadb_MyUsingPhone":
                    return CEnum.DBTBL_INTEGER.db_MyUsingPhone;

                // Any name not listed, and a null name, falls through to db_contactlist, so an
                // unknown or misspelled name is treated as the contact table rather than failing.
                default:
                    return CEnum.DBTBL_INTEGER.db_contactlist;
            }
        }

        #endregion get DBTBL_INTEGER Enum number by string table name

        #region Rollback to the data of backup dataset when updating is fail for user database

        /// <summary>
        /// Undoes every pending add, edit and delete in the given table and restores it to its last
        /// accepted state; a null table or one with no changes is left as it is.
        /// </summary>
        public static void RollBack(DataTable strDataTable)
        {
            try
            {
                if (strDataTable != null)
                {
                    int iRowTime = 0;
                    // GetChanges returns null when no row is Added, Deleted or Modified, and
                    // otherwise a copy holding exactly those rows, so its row count is the size
                    // the array below needs.
                    DataTable currentTable = strDataTable.GetChanges();
                    if (currentTable != null)
                    {
                        // Changed rows are gathered first and rejected afterwards because
                        // RejectChanges on an Added row removes it from Rows, which would break
                        // the foreach enumeration if done inside it.
                        DataRow[] draftRow = new DataRow[currentTable.Rows.Count];
                        foreach (DataRow currentRow in strDataTable.Rows)
                        {
                            if (currentRow.RowState == DataRowState.Added ||
                                currentRow.RowState == DataRowState.Deleted ||
                                currentRow.RowState == DataRowState.Modified)
                            {
                                draftRow[iRowTime] = currentRow;
                                iRowTime++;
                            }
                        }

                        // For example, with one Added, one Modified and one Deleted row, iRowTime
                        // is 3; the Added row is removed, the Modified row gets its original
                        // values back and the Deleted row becomes Unchanged again.
                        for (int i = 0; i < iRowTime; i++)
                        {
                            draftRow[i].RejectChanges();
                        }
                    }
                }
            }
            catch (Exception b)
            {
                CErrorLog.writeError("[CCmdManager- RollBack]" + b.Message.ToString());
            }
        }
        #endregion Rollback to the data of backup dataset when updating is fail for user database

        #region clear the datarow of contact by table name

        /// <summary>
        /// Removes every row of the named table from the database and from its cached DataTable,
        /// except for db_myList, where only the rows whose Tab_Group equals iTabIndex are deleted.
        /// </summary>
        public static void ClearTable(CEnum.DBTBL_INTEGER dtblTable, string strTableName, int iTabIndex)
        {
            try
            {
                // db_myList is skipped here because its rows are removed one tab at a time in the
                // switch below, not with a whole-table delete.
                if (dtblTable != CEnum.DBTBL_INTEGER.db_myList)
                {
                    // The table name is added straight to the end of the STR_CLEARCONTACTS query
                    // text, so strTableName must be the exact name of a table in the user
                    // database.
                    string sqlquery = CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS + strTableName;
                    SQLiteCommand cmdClaerContact = new SQLiteCommand
                                (sqlquery, CDB_SETTING.USER_SQCONN);
                    cmdClaerContact.ExecuteNonQuery();
                    // Rows.Clear removes the rows outright instead of marking them Deleted, so no
                    // pending delete is left to be sent to the database later.
                    CDB_SETTING.DS_COMMON.Tables[strTableName].Rows.Clear();
                }
                
                //M927 Modification 
                switch (dtblTable)
                {                          
                    // Once the table is emptied, the ID seed goes back to 1 and new rows default
                    // to STATUS 'N'.
                    case CEnum.DBTBL_INTEGER.db_functionlist:
                        CDB_SETTING.CA_DTBL.DTBL_FUNCTIONLIST.Columns["ID"].AutoIncrementSeed = 1;
                        CDB_SETTING.CA_DTBL.DTBL_FUNCTIONLIST.Columns["STATUS"].DefaultValue = 'N';
                        break;

                    case CEnum.DBTBL_INTEGER.db_contactlist:
                        CDB_SETTING.CA_DTBL.DTBL_CONTACT.Columns["ContactID"].AutoIncrementSeed = 1;
                        CDB_SETTING.CA_DTBL.DTBL_CONTACT.Columns["STATUS"].DefaultValue = 'N';
                        break;

                    // Resets the ID seed of the key mapping table to 1 after its rows have been
                    // cleared.
                    case CEnum.DBTBL_INTEGER.db_keymapping:
                        CDB_SETTING.DS_COMMON.Tables[strTableName].Rows.Clear();
                        CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING.Columns["ID"].AutoIncrementSeed = 1;
                        break;

                    case CEnum.DBTBL_INTEGER.db_keymapping_v2:
                        CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING_V2.Columns["ID"].AutoIncrementSeed = 1;
                        break;

                    // Sets the ID column as the primary key of the cached server table.
                    case CEnum.DBTBL_INTEGER.db_NetworkServer:
                        CDataBuffer.dtblServer.PrimaryKey = new DataColumn[] {CDataBuffer.dtblServer.Columns["ID"] };
                        break;

                    //GUI M452 
                    case CEnum.DBTBL_INTEGER.db_myList:
                        for (int i = CDataBuffer.dtblMyList.Rows.Count - 1; i >= 0; i--)
                        {
                            // The cast requires Tab_Group to hold a boxed int. Delete removes an
                            // Added row at once, so the loop runs backwards to keep indices valid.
                            if ((int)CDataBuffer.dtblMyList.Rows[i]["Tab_Group"] == iTabIndex)
                                CDataBuffer.dtblMyList.Rows[i].Delete();
                        }

                        // Sends the deletions to the database through UpdateTable, because the SQL
                        // delete above is not run for this table.
                        UpdateTable(CEnum.DBTBL_INTEGER.db_myList, strTableName, CEnum.DB_INTEGER.DB_USER);
                        CDataBuffer.dtblMyList.PrimaryKey = new DataColumn[] { CDataBuffer.dtblMyList.Columns["ID"] };
                        CDataBuffer.dtblMyList.Columns["ID"].AutoIncrement = true;
                        // The seed is set to 1 for an empty list, and otherwise to one more than
                        // the ID of the last row; for example, if the last row has ID 7, the next
                        // new row gets 8. This takes the last row by position rather than the
                        // highest ID, and the cast requires ID to hold a boxed int.
                        CDataBuffer.dtblMyList.Columns["ID"].AutoIncrementSeed = 1;
                        if (CDataBuffer.dtblMyList.Rows.Count > 0)
                        {
                            CDataBuffer.dtblMyList.Columns["ID"].AutoIncrementSeed = 
                            (int)CDataBuffer.dtblMyList.Rows[CDataBuffer.dtblMyList.Rows.Count - 1]["ID"] + 1;
                        }
                        break;
                }


                // Runs for every table type after the switch, so CDataBuffer's copy is refreshed
                // even for tables with no case above.
                CDataBuffer.UpdateDataBuffer(dtblTable, strTableName);
            }
            catch (Exception b)
            {
                // Any failure, such as a SQL error or a missing table in DS_COMMON, stops the
                // remaining steps and is only logged.
                CErrorLog.writeError("[CCmdManager - ClearTable]" + b.Message);
            }
        }
        #endregion clear the datarow of contact by table name

        #region deleting the rows of messages in table
        /// <summary>
        /// Deletes the row whose ID equals iDeletedKey from the named table in the database, and
        /// for the message and LDAP server tables also from their cached DataTable.
        /// </summary>
        public static void DeleteMessage(int iDeletedKey, CEnum.DBTBL_INTEGER iTableID, string strTableName)
        {
            try
            {
                // When the user connection is not on, the method does nothing and logs nothing.
                if (CWrapManager.IsConnectionOn(CDB_SETTING.USER_SQCONN))
                {
                    // The key is passed as the @ID parameter, while the table name is joined into
                    // the query text.
                    string strQuery = CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS + strTableName + " WHERE ID = @ID";
                    SQLiteCommand cmdClearMessage = new SQLiteCommand(strQuery, CDB_SETTING.USER_SQCONN);
                    cmdClearMessage.Parameters.AddWithValue("@ID", iDeletedKey);
                    cmdClearMessage.ExecuteNonQuery();

                    // The buffer is refreshed before the cached rows are removed below, so
                    // UpdateDataBuffer sees the cached table as it was before this deletion.
                    CDataBuffer.UpdateDataBuffer(iTableID, strTableName);
                    switch (iTableID)
                    {
                        case CEnum.DBTBL_INTEGER.db_message:
                            for (int i = 0; i < CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Rows.Count; i++)
                            {
                                // IDs are compared as strings, so the match works whatever numeric
                                // type the ID column holds.
                                if (CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Rows[i]["ID"].ToString() ==
                                    iDeletedKey.ToString())
                                {
                                    CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Rows[i].Delete();
                                    // AcceptChanges after Delete removes the row from the table
                                    // for good, leaving no pending delete for a later update to
                                    // send to the database again.
                                    CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Rows[i].AcceptChanges();
                                }
                            }
                            break;

                        // Removes the matching LDAP server rows from the cache in the same way as
                        // the message case above.
                        case CEnum.DBTBL_INTEGER.db_LDAP_Server_List:
                            for (int i = 0; i < CDB_SETTING.CA_DTBL.DTBL_LDAPSERVERLIST.Rows.Count; i++)
                            {
                                if (CDB_SETTING.CA_DTBL.DTBL_LDAPSERVERLIST.Rows[i]["ID"].ToString() ==
                                    iDeletedKey.ToString())
                                {
                                    CDB_SETTING.CA_DTBL.DTBL_LDAPSERVERLIST.Rows[i].Delete();
                                    CDB_SETTING.CA_DTBL.DTBL_LDAPSERVERLIST.Rows[i].AcceptChanges();
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception d)
            {
                CErrorLog.writeError("[CCmdManager - DeleteMessage]" + d.Message);
            }

        }
        #endregion deleting the rows of messages in table

    }
}
