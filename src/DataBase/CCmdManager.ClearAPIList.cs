/*
 * Empties one SQLite table, picked by a CEnum.DBTBL_INTEGER value, and then reloads the matching
 * in-memory DataTable so the cache matches the database again. Each active case builds two
 * statements: a select string from a prefix array plus a table name, and a clear string from a
 * shared prefix plus the same name. It runs the clear, resets the DataSet table, refills it
 * through an adapter, and re-applies an auto-increment ID column and primary key. The next ID seed
 * is the last loaded row's ID plus one, or 1 when nothing came back. Several enum values are
 * accepted but do no work, and every failure goes to EventDatabaseError.
 */
using CA.Main;
using System;
using System.Data;
using System.Data.SQLite;

namespace CA.DataBase
{
    internal partial class CCmdManager
    {
        #region Clear table

        /// <summary>
        /// Clears the database table tied to iTable and rebuilds its cached DataTable; the method
        /// returns nothing, so callers learn of failure only through EventDatabaseError. When the
        /// APP_SQCONN check fails or iTable has no active case, the call does nothing at all.
        /// </summary>
        public static void ClearAPIList(CEnum.DBTBL_INTEGER iTable)
        {
            // One try covers every case, so an exception at any step stops the rest of that case.
            // Whatever already ran stays done: the database row deletion or the reset of the
            // cached table is not undone.
            try
            {
                // Every case except db_message uses APP_SQCONN, so this single check guards them.
                // If the connection is not on, the method returns without clearing, reloading or
                // reporting anything.
                if (CWrapManager.IsConnectionOn(CDB_SETTING.APP_SQCONN))
                {
                    // Only one case runs per call. Enum values not listed here, and the no-op
                    // values just below, fall through to the end without touching the database or
                    // the cache.
                    switch (iTable)
                    {
                        // The cases from db_dialhistory through db_externalSensor only break.
                        // Passing any of them leaves both the SQLite table and its cached copy
                        // exactly as they were.
                        case CA.Main.CEnum.DBTBL_INTEGER.db_dialhistory:
                            break;

                        case CA.Main.CEnum.DBTBL_INTEGER.db_contactlist:
                            break;

                        case CA.Main.CEnum.DBTBL_INTEGER.db_keymapping:
                            break;

                        case CA.Main.CEnum.DBTBL_INTEGER.db_dialmodification:
                            break;

                        case CA.Main.CEnum.DBTBL_INTEGER.db_gridviewsetting:
                            break;

                        case CA.Main.CEnum.DBTBL_INTEGER.db_appInfo:
                            break;

                        case CA.Main.CEnum.DBTBL_INTEGER.db_direct:
                            break;

                        case CA.Main.CEnum.DBTBL_INTEGER.db_icdsp:
                            break;

                        case CA.Main.CEnum.DBTBL_INTEGER.db_fwdinhistory:
                            break;

                        case CA.Main.CEnum.DBTBL_INTEGER.db_fwdexhistory:
                            break;

                        case CA.Main.CEnum.DBTBL_INTEGER.db_functionKey:
                            break;

                        case CA.Main.CEnum.DBTBL_INTEGER.db_absentMessageIcon:
                            break;

                        case CA.Main.CEnum.DBTBL_INTEGER.db_absentMsgIconLink:
                            break;

                        case CA.Main.CEnum.DBTBL_INTEGER.db_PagingGroup:
                            break;

                        case CA.Main.CEnum.DBTBL_INTEGER.db_externalSensor:
                            break;

                        // Every active case below runs the same five steps in the same order:
                        // build the queries, run the clear, reset the cache, fill it again, then
                        // restore the ID column settings. The order matters because the refill
                        // must read the table after the clear, and the ID settings must come after
                        // the fill that rebuilds the columns.
                        case CA.Main.CEnum.DBTBL_INTEGER.db_trunkgroupmember:
                            {
                                // The DBTBL_CONTACT index picks the select prefix, and the table
                                // name is appended with no space in between. The prefix string
                                // therefore has to end exactly where a table name belongs. The
                                // index and the name must stay paired by hand.
                                string strQuery = CDB_SETTING.strAPISQLSelect[(int)CEnum.DBTBL_CONTACT.db_trunk_member] + "cadb_TrunkMember";
                                // STR_CLEARCONTACTS is a fixed prefix that every case shares; only
                                // the appended table name tells the cases apart. As with the
                                // select, no separator is added between them.
                                string strClearQuery = CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS + "cadb_TrunkMember";
                                // Creating the adapter runs nothing yet. The select only executes
                                // at Fill, which comes after the clear, so the refill sees the
                                // table in its state after the clear.
                                SQLiteDataAdapter APISQLAdapter = new SQLiteDataAdapter(strQuery, CDB_SETTING.APP_SQCONN);
                                SQLiteCommand APISQLCmd = new SQLiteCommand(strClearQuery, CDB_SETTING.APP_SQCONN);
                                // The returned count of affected rows is ignored. If the statement
                                // throws, for example because the table does not exist, control
                                // goes to the catch before the cached table is reset.
                                APISQLCmd.ExecuteNonQuery();
                                // DataTable.Reset drops the rows and also the columns, constraints
                                // and primary key. That is why AutoIncrement, the seed and
                                // PrimaryKey are set again after the fill instead of being kept
                                // from earlier setup.
                                CDB_SETTING.DS_COMMON.Tables["cadb_TrunkMember"].Reset();
                                // Fill recreates the columns from the select's result and adds
                                // whatever rows the table still holds after the clear. The target
                                // is the CA_DTBL field, while the reset above went through
                                // DS_COMMON's table of the same name.
                                APISQLAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPMEMBER);
                                // Setting AutoIncrement lets rows added to the cache later get an
                                // ID without the caller supplying one. If the select returned no
                                // column named ID, Columns["ID"] is null and this line throws into
                                // the catch.
                                CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPMEMBER.Columns["ID"].AutoIncrement = true;
                                // The seed starts at 1 so that an empty table numbers its first
                                // new row 1. A non-empty table replaces this value a few lines
                                // further down.
                                CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPMEMBER.Columns["ID"].AutoIncrementSeed = 1;
                                // The key is set through DS_COMMON's table looked up by name, and
                                // it uses that table's own ID column. ID values must be unique and
                                // non-null in the loaded rows, otherwise setting the key throws.
                                CDB_SETTING.DS_COMMON.Tables["cadb_TrunkMember"].PrimaryKey =
                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_TrunkMember"].Columns["ID"] };
                                // This break leaves the whole switch, not just the braces, so an
                                // empty result keeps the seed at 1. It also keeps the code below
                                // from indexing Rows[-1].
                                if (CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPMEMBER.Rows.Count == 0)
                                { break; }

                                // The seed is the ID of the last row in load order plus one. For
                                // example, rows with IDs 1, 2 and 5 give a seed of 6. Only the
                                // last position is read, not the largest value, so if the select
                                // returned IDs 5 then 2, the seed would be 3. A DBNull or
                                // non-numeric ID makes Convert.ToInt32 throw into the catch after
                                // the clear and fill have already run.
                                CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPMEMBER.Columns["ID"].AutoIncrementSeed =
                                    Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPMEMBER.Rows[CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPMEMBER.Rows.Count - 1]["ID"]) + 1;
                            }

                            // This break is reached only when at least one row was loaded and the
                            // seed was moved past the last ID.
                            break;

                        // The extension group list follows the same five steps. The
                        // db_ext_group_list prefix is paired with the cadb_ExtensionGroupList
                        // name, and the result is loaded into DTBL_EXTGROUPLIST.
                        case CA.Main.CEnum.DBTBL_INTEGER.db_extgrouplist:
                            {
                                // The prefix index comes from DBTBL_CONTACT, not from the switch's
                                // DBTBL_INTEGER value. If an entry is added to or reordered in
                                // that enum, this lookup could return the wrong prefix.
                                string strQuery = CDB_SETTING.strAPISQLSelect[(int)CEnum.DBTBL_CONTACT.db_ext_group_list] + "cadb_ExtensionGroupList";
                                string strClearQuery = CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS + "cadb_ExtensionGroupList";
                                SQLiteDataAdapter APISQLAdapter = new SQLiteDataAdapter(strQuery, CDB_SETTING.APP_SQCONN);
                                SQLiteCommand APISQLCmd = new SQLiteCommand(strClearQuery, CDB_SETTING.APP_SQCONN);
                                // The clear runs on APP_SQCONN, the same connection the guard
                                // checked.
                                APISQLCmd.ExecuteNonQuery();
                                // The DS_COMMON lookup by name must find a table called
                                // cadb_ExtensionGroupList, or indexing Tables returns null and
                                // Reset throws into the catch.
                                CDB_SETTING.DS_COMMON.Tables["cadb_ExtensionGroupList"].Reset();
                                APISQLAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_EXTGROUPLIST);
                                CDB_SETTING.CA_DTBL.DTBL_EXTGROUPLIST.Columns["ID"].AutoIncrement = true;
                                CDB_SETTING.CA_DTBL.DTBL_EXTGROUPLIST.Columns["ID"].AutoIncrementSeed = 1;
                                CDB_SETTING.DS_COMMON.Tables["cadb_ExtensionGroupList"].PrimaryKey =
                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_ExtensionGroupList"].Columns["ID"] };
                                // An empty result exits the switch here and leaves the seed at 1.
                                if (CDB_SETTING.CA_DTBL.DTBL_EXTGROUPLIST.Rows.Count == 0)
                                { break; }

                                // For example, a last loaded row with ID 9 sets the seed to 10, so
                                // the next row added in memory gets ID 10.
                                CDB_SETTING.CA_DTBL.DTBL_EXTGROUPLIST.Columns["ID"].AutoIncrementSeed =
                                    Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_EXTGROUPLIST.Rows[CDB_SETTING.CA_DTBL.DTBL_EXTGROUPLIST.Rows.Count - 1]["ID"]) + 1;
                            }

                            break;

                        // Extension group members use the db_ext_group_member prefix with the
                        // cadb_ExtensionGroupMember table. They are cleared on their own,
                        // separately from the group list above.
                        case CA.Main.CEnum.DBTBL_INTEGER.db_extgroupmember:
                            {
                                string strQuery = CDB_SETTING.strAPISQLSelect[(int)CEnum.DBTBL_CONTACT.db_ext_group_member] + "cadb_ExtensionGroupMember";
                                string strClearQuery = CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS + "cadb_ExtensionGroupMember";
                                SQLiteDataAdapter APISQLAdapter = new SQLiteDataAdapter(strQuery, CDB_SETTING.APP_SQCONN);
                                SQLiteCommand APISQLCmd = new SQLiteCommand(strClearQuery, CDB_SETTING.APP_SQCONN);
                                // Clearing members does not touch cadb_ExtensionGroupList. Each
                                // table is cleared only when its own enum value is passed.
                                APISQLCmd.ExecuteNonQuery();
                                CDB_SETTING.DS_COMMON.Tables["cadb_ExtensionGroupMember"].Reset();
                                APISQLAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_EXTGROUPMEMBER);
                                CDB_SETTING.CA_DTBL.DTBL_EXTGROUPMEMBER.Columns["ID"].AutoIncrement = true;
                                CDB_SETTING.CA_DTBL.DTBL_EXTGROUPMEMBER.Columns["ID"].AutoIncrementSeed = 1;
                                CDB_SETTING.DS_COMMON.Tables["cadb_ExtensionGroupMember"].PrimaryKey =
                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_ExtensionGroupMember"].Columns["ID"] };
                                // An empty result keeps the seed at 1 and leaves the switch.
                                if (CDB_SETTING.CA_DTBL.DTBL_EXTGROUPMEMBER.Rows.Count == 0)
                                { break; }

                                // The seed again follows the last row in load order, not the
                                // largest ID.
                                CDB_SETTING.CA_DTBL.DTBL_EXTGROUPMEMBER.Columns["ID"].AutoIncrementSeed =
                                    Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_EXTGROUPMEMBER.Rows[CDB_SETTING.CA_DTBL.DTBL_EXTGROUPMEMBER.Rows.Count - 1]["ID"]) + 1;
                            }

                            break;

                        // The incoming group list pairs the db_icd_group_list prefix with
                        // cadb_IncomingGroupList and loads the result into DTBL_INCOMINGGROUPLIST.
                        case CA.Main.CEnum.DBTBL_INTEGER.db_icdgrouplist:
                            {
                                string strQuery = CDB_SETTING.strAPISQLSelect[(int)CEnum.DBTBL_CONTACT.db_icd_group_list] + "cadb_IncomingGroupList";
                                string strClearQuery = CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS + "cadb_IncomingGroupList";
                                SQLiteDataAdapter APISQLAdapter = new SQLiteDataAdapter(strQuery, CDB_SETTING.APP_SQCONN);
                                SQLiteCommand APISQLCmd = new SQLiteCommand(strClearQuery, CDB_SETTING.APP_SQCONN);
                                APISQLCmd.ExecuteNonQuery();
                                // Because Reset wiped the column definitions, the ID settings
                                // further down are applied to the freshly filled columns, not to
                                // any old ones.
                                CDB_SETTING.DS_COMMON.Tables["cadb_IncomingGroupList"].Reset();
                                APISQLAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPLIST);
                                CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPLIST.Columns["ID"].AutoIncrement = true;
                                CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPLIST.Columns["ID"].AutoIncrementSeed = 1;
                                CDB_SETTING.DS_COMMON.Tables["cadb_IncomingGroupList"].PrimaryKey =
                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_IncomingGroupList"].Columns["ID"] };
                                // When nothing is loaded, the seed stays at 1.
                                if (CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPLIST.Rows.Count == 0)
                                { break; }

                                // For example, with a single row of ID 4 the seed becomes 5.
                                CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPLIST.Columns["ID"].AutoIncrementSeed =
                                    Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPLIST.Rows[CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPLIST.Rows.Count - 1]["ID"]) + 1;
                            }

                            break;

                        // Incoming group members pair the db_icd_group_member prefix with
                        // cadb_IncomingGroupMember and load into DTBL_INCOMINGGROUPMEMBER.
                        case CA.Main.CEnum.DBTBL_INTEGER.db_icdgroupmember:
                            {
                                string strQuery = CDB_SETTING.strAPISQLSelect[(int)CEnum.DBTBL_CONTACT.db_icd_group_member] + "cadb_IncomingGroupMember";
                                string strClearQuery = CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS + "cadb_IncomingGroupMember";
                                SQLiteDataAdapter APISQLAdapter = new SQLiteDataAdapter(strQuery, CDB_SETTING.APP_SQCONN);
                                SQLiteCommand APISQLCmd = new SQLiteCommand(strClearQuery, CDB_SETTING.APP_SQCONN);
                                // A failure in this clear leaves the cached members untouched,
                                // because the reset comes next and is skipped when an exception is
                                // thrown.
                                APISQLCmd.ExecuteNonQuery();
                                CDB_SETTING.DS_COMMON.Tables["cadb_IncomingGroupMember"].Reset();
                                APISQLAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPMEMBER);
                                CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPMEMBER.Columns["ID"].AutoIncrement = true;
                                CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPMEMBER.Columns["ID"].AutoIncrementSeed = 1;
                                CDB_SETTING.DS_COMMON.Tables["cadb_IncomingGroupMember"].PrimaryKey =
                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_IncomingGroupMember"].Columns["ID"] };
                                // An empty result exits the switch here and leaves the seed at 1.
                                if (CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPMEMBER.Rows.Count == 0)
                                { break; }

                                CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPMEMBER.Columns["ID"].AutoIncrementSeed =
                                    Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPMEMBER.Rows[CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPMEMBER.Rows.Count - 1]["ID"]) + 1;
                            }
                            // This break is reached only after the seed has been moved past the
                            // last row's ID.
                            break;

                        // The VM group list pairs the db_vmgrouplist prefix with cadb_VMGroupList
                        // and loads into DTBL_VMGROUPLIST.
                        case CA.Main.CEnum.DBTBL_INTEGER.db_vmgrouplist:
                            {
                                string strQuery = CDB_SETTING.strAPISQLSelect[(int)CEnum.DBTBL_CONTACT.db_vmgrouplist] + "cadb_VMGroupList";
                                string strClearQuery = CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS + "cadb_VMGroupList";
                                SQLiteDataAdapter APISQLAdapter = new SQLiteDataAdapter(strQuery, CDB_SETTING.APP_SQCONN);
                                SQLiteCommand APISQLCmd = new SQLiteCommand(strClearQuery, CDB_SETTING.APP_SQCONN);
                                APISQLCmd.ExecuteNonQuery();
                                // The table is looked up by name in DS_COMMON, so that name must
                                // match the name used in the two query strings above.
                                CDB_SETTING.DS_COMMON.Tables["cadb_VMGroupList"].Reset();
                                APISQLAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_VMGROUPLIST);
                                CDB_SETTING.CA_DTBL.DTBL_VMGROUPLIST.Columns["ID"].AutoIncrement = true;
                                CDB_SETTING.CA_DTBL.DTBL_VMGROUPLIST.Columns["ID"].AutoIncrementSeed = 1;
                                CDB_SETTING.DS_COMMON.Tables["cadb_VMGroupList"].PrimaryKey =
                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_VMGroupList"].Columns["ID"] };
                                // With no rows returned, the seed stays at 1.
                                if (CDB_SETTING.CA_DTBL.DTBL_VMGROUPLIST.Rows.Count == 0)
                                { break; }

                                // For example, if the last row loaded has ID 20, the seed becomes
                                // 21.
                                CDB_SETTING.CA_DTBL.DTBL_VMGROUPLIST.Columns["ID"].AutoIncrementSeed =
                                    Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_VMGROUPLIST.Rows[CDB_SETTING.CA_DTBL.DTBL_VMGROUPLIST.Rows.Count - 1]["ID"]) + 1;
                            }

                            break;

                        // VM group members pair the db_vmgroupmember prefix with
                        // cadb_VMGroupMember and load into DTBL_VMGROUPMEMBER.
                        case CA.Main.CEnum.DBTBL_INTEGER.db_vmgroupmember:
                            {
                                string strQuery = CDB_SETTING.strAPISQLSelect[(int)CEnum.DBTBL_CONTACT.db_vmgroupmember] + "cadb_VMGroupMember";
                                string strClearQuery = CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS + "cadb_VMGroupMember";
                                SQLiteDataAdapter APISQLAdapter = new SQLiteDataAdapter(strQuery, CDB_SETTING.APP_SQCONN);
                                SQLiteCommand APISQLCmd = new SQLiteCommand(strClearQuery, CDB_SETTING.APP_SQCONN);
                                // As in every case, the clear runs before the reset, so a failed
                                // clear leaves the cache as it was.
                                APISQLCmd.ExecuteNonQuery();
                                CDB_SETTING.DS_COMMON.Tables["cadb_VMGroupMember"].Reset();
                                APISQLAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_VMGROUPMEMBER);
                                CDB_SETTING.CA_DTBL.DTBL_VMGROUPMEMBER.Columns["ID"].AutoIncrement = true;
                                CDB_SETTING.CA_DTBL.DTBL_VMGROUPMEMBER.Columns["ID"].AutoIncrementSeed = 1;
                                CDB_SETTING.DS_COMMON.Tables["cadb_VMGroupMember"].PrimaryKey =
                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_VMGroupMember"].Columns["ID"] };
                                // An empty result leaves the seed at 1 and exits the switch.
                                if (CDB_SETTING.CA_DTBL.DTBL_VMGROUPMEMBER.Rows.Count == 0)
                                { break; }

                                // The seed is the last loaded ID plus one, as in the other cases.
                                CDB_SETTING.CA_DTBL.DTBL_VMGROUPMEMBER.Columns["ID"].AutoIncrementSeed =
                                    Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_VMGROUPMEMBER.Rows[CDB_SETTING.CA_DTBL.DTBL_VMGROUPMEMBER.Rows.Count - 1]["ID"]) + 1;
                            }

                            break;

                        // The broadcast group list pairs the db_broadcast_list prefix with
                        // cadb_BroadCastGroupList and loads the result into DTBL_BROADCASTLIST.
                        case CA.Main.CEnum.DBTBL_INTEGER.db_broadcastgrouplist:
                            {
                                string strQuery = CDB_SETTING.strAPISQLSelect[(int)CEnum.DBTBL_CONTACT.db_broadcast_list] + "cadb_BroadCastGroupList";
                                string strClearQuery = CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS + "cadb_BroadCastGroupList";
                                SQLiteDataAdapter APISQLAdapter = new SQLiteDataAdapter(strQuery, CDB_SETTING.APP_SQCONN);
                                SQLiteCommand APISQLCmd = new SQLiteCommand(strClearQuery, CDB_SETTING.APP_SQCONN);
                                APISQLCmd.ExecuteNonQuery();
                                // The name passed to DS_COMMON must match the spelling used in the
                                // queries exactly, including its capital letters.
                                CDB_SETTING.DS_COMMON.Tables["cadb_BroadCastGroupList"].Reset();
                                APISQLAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_BROADCASTLIST);
                                CDB_SETTING.CA_DTBL.DTBL_BROADCASTLIST.Columns["ID"].AutoIncrement = true;
                                CDB_SETTING.CA_DTBL.DTBL_BROADCASTLIST.Columns["ID"].AutoIncrementSeed = 1;
                                CDB_SETTING.DS_COMMON.Tables["cadb_BroadCastGroupList"].PrimaryKey =
                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_BroadCastGroupList"].Columns["ID"] };
                                // When nothing is loaded, the seed stays at 1.
                                if (CDB_SETTING.CA_DTBL.DTBL_BROADCASTLIST.Rows.Count == 0)
                                { break; }

                                // For example, IDs 1, 2 and 3 in load order give a seed of 4.
                                CDB_SETTING.CA_DTBL.DTBL_BROADCASTLIST.Columns["ID"].AutoIncrementSeed =
                                    Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_BROADCASTLIST.Rows[CDB_SETTING.CA_DTBL.DTBL_BROADCASTLIST.Rows.Count - 1]["ID"]) + 1;
                            }

                            break;

                        // Broadcast members pair the db_broadcast_grpmem prefix with
                        // cadb_BroadcastMember and load into DTBL_BROADCASTMEMBER.
                        case CA.Main.CEnum.DBTBL_INTEGER.db_broadcastgroupmember:
                            {
                                string strQuery = CDB_SETTING.strAPISQLSelect[(int)CEnum.DBTBL_CONTACT.db_broadcast_grpmem] + "cadb_BroadcastMember";
                                string strClearQuery = CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS + "cadb_BroadcastMember";
                                SQLiteDataAdapter APISQLAdapter = new SQLiteDataAdapter(strQuery, CDB_SETTING.APP_SQCONN);
                                SQLiteCommand APISQLCmd = new SQLiteCommand(strClearQuery, CDB_SETTING.APP_SQCONN);
                                APISQLCmd.ExecuteNonQuery();
                                // The cached member table is reset only after the clear has
                                // succeeded.
                                CDB_SETTING.DS_COMMON.Tables["cadb_BroadcastMember"].Reset();
                                APISQLAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_BROADCASTMEMBER);
                                CDB_SETTING.CA_DTBL.DTBL_BROADCASTMEMBER.Columns["ID"].AutoIncrement = true;
                                CDB_SETTING.CA_DTBL.DTBL_BROADCASTMEMBER.Columns["ID"].AutoIncrementSeed = 1;
                                CDB_SETTING.DS_COMMON.Tables["cadb_BroadcastMember"].PrimaryKey =
                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_BroadcastMember"].Columns["ID"] };
                                // An empty result leaves the seed at 1.
                                if (CDB_SETTING.CA_DTBL.DTBL_BROADCASTMEMBER.Rows.Count == 0)
                                { break; }

                                // The seed again follows the last row's position, not the highest
                                // ID.
                                CDB_SETTING.CA_DTBL.DTBL_BROADCASTMEMBER.Columns["ID"].AutoIncrementSeed =
                                    Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_BROADCASTMEMBER.Rows[CDB_SETTING.CA_DTBL.DTBL_BROADCASTMEMBER.Rows.Count - 1]["ID"]) + 1;
                            }

                            break;

                        // The main speed dial table uses the DB_SPEEDDIALLIST prefix. The eight
                        // tenant speed dial cases further down reuse this same prefix with their
                        // own table names.
                        case CA.Main.CEnum.DBTBL_INTEGER.db_speeddial:
                            {
                                // The prefix is the same one the tenant cases use. Only the table
                                // name decides which speed dial table is read.
                                string strQuery = CDB_SETTING.strAPISQLSelect[(int)CEnum.DBTBL_CONTACT.DB_SPEEDDIALLIST] + "cadb_SpeedDial";
                                string strClearQuery = CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS + "cadb_SpeedDial";
                                SQLiteDataAdapter APISQLAdapter = new SQLiteDataAdapter(strQuery, CDB_SETTING.APP_SQCONN);
                                SQLiteCommand APISQLCmd = new SQLiteCommand(strClearQuery, CDB_SETTING.APP_SQCONN);
                                APISQLCmd.ExecuteNonQuery();
                                APISQLCmd.ExecuteNonQuery();
                                // Reset runs once, after both clear executions above it.
                                CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial"].Reset();
                                APISQLAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL);
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL.Columns["ID"].AutoIncrement = true;
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL.Columns["ID"].AutoIncrementSeed = 1;
                                CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial"].PrimaryKey =
                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial"].Columns["ID"] };
                                // With no rows, the seed stays at 1 and the switch ends here.
                                if (CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL.Rows.Count == 0)
                                { break; }

                                // For example, if the last loaded row has ID 15, the seed becomes
                                // 16.
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL.Columns["ID"].AutoIncrementSeed =
                                    Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL.Rows[CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL.Rows.Count - 1]["ID"]) + 1;
                            }

                            break;

                        ////TRK GROUP LIST
                        case CA.Main.CEnum.DBTBL_INTEGER.db_trunkgrouplist:
                            {
                                // The trunk group list pairs the db_trunkgrouplist prefix with
                                // cadb_TrunkList and loads the result into DTBL_TRUNKGROUPLIST.
                                string strQuery = CDB_SETTING.strAPISQLSelect[(int)CEnum.DBTBL_CONTACT.db_trunkgrouplist] + "cadb_TrunkList";
                                string strClearQuery = CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS + "cadb_TrunkList";
                                SQLiteDataAdapter APISQLAdapter = new SQLiteDataAdapter(strQuery, CDB_SETTING.APP_SQCONN);
                                SQLiteCommand APISQLCmd = new SQLiteCommand(strClearQuery, CDB_SETTING.APP_SQCONN);
                                // Trunk members live in cadb_TrunkMember, which only the
                                // db_trunkgroupmember case clears. Clearing the list here leaves
                                // the members in place.
                                APISQLCmd.ExecuteNonQuery();
                                CDB_SETTING.DS_COMMON.Tables["cadb_TrunkList"].Reset();
                                APISQLAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPLIST);
                                CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPLIST.Columns["ID"].AutoIncrement = true;
                                CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPLIST.Columns["ID"].AutoIncrementSeed = 1;
                                CDB_SETTING.DS_COMMON.Tables["cadb_TrunkList"].PrimaryKey =
                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_TrunkList"].Columns["ID"] };
                                // An empty result keeps the seed at 1.
                                if (CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPLIST.Rows.Count == 0)
                                { break; }

                                // The seed is the last loaded ID plus one.
                                CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPLIST.Columns["ID"].AutoIncrementSeed =
                                    Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPLIST.Rows[CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPLIST.Rows.Count - 1]["ID"]) + 1;
                            }

                            break;

                        // The feature list pairs the db_featurelist prefix with cadb_FeatureList
                        // and loads the result into DTBL_FEATURELIST.
                        case CA.Main.CEnum.DBTBL_INTEGER.db_featurelist:
                            {
                                string strQuery = CDB_SETTING.strAPISQLSelect[(int)CEnum.DBTBL_CONTACT.db_featurelist] + "cadb_FeatureList";
                                string strClearQuery = CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS + "cadb_FeatureList";
                                SQLiteDataAdapter APISQLAdapter = new SQLiteDataAdapter(strQuery, CDB_SETTING.APP_SQCONN);
                                SQLiteCommand APISQLCmd = new SQLiteCommand(strClearQuery, CDB_SETTING.APP_SQCONN);
                                APISQLCmd.ExecuteNonQuery();
                                // The cached copy is reset only after the database clear has gone
                                // through.
                                CDB_SETTING.DS_COMMON.Tables["cadb_FeatureList"].Reset();
                                APISQLAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_FEATURELIST);
                                CDB_SETTING.CA_DTBL.DTBL_FEATURELIST.Columns["ID"].AutoIncrement = true;
                                CDB_SETTING.CA_DTBL.DTBL_FEATURELIST.Columns["ID"].AutoIncrementSeed = 1;
                                CDB_SETTING.DS_COMMON.Tables["cadb_FeatureList"].PrimaryKey =
                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_FeatureList"].Columns["ID"] };
                                // When nothing is loaded, the seed stays at 1.
                                if (CDB_SETTING.CA_DTBL.DTBL_FEATURELIST.Rows.Count == 0)
                                { break; }

                                // For example, a last row with ID 7 gives a seed of 8.
                                CDB_SETTING.CA_DTBL.DTBL_FEATURELIST.Columns["ID"].AutoIncrementSeed =
                                    Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_FEATURELIST.Rows[CDB_SETTING.CA_DTBL.DTBL_FEATURELIST.Rows.Count - 1]["ID"]) + 1;
                            }
                            break;

                        // This is the only case that takes its prefix from strSQLSelect indexed by
                        // DBTBL_SUB and that uses USER_SQCONN. The guard above checked only
                        // APP_SQCONN, so USER_SQCONN has to be open already when this value is
                        // passed.
                        case CA.Main.CEnum.DBTBL_INTEGER.db_message:
                            {
                                // The prefix comes from the other select array, strSQLSelect, and
                                // the table name is appended directly, the same way as in the
                                // other cases.
                                string strQuery = CDB_SETTING.strSQLSelect[(int)CEnum.DBTBL_SUB.db_message_list] + "cadb_message";
                                string strClearQuery = CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS + "cadb_message";
                                // Both the adapter and the clear command use USER_SQCONN, so the
                                // clear and the reload hit the same database file.
                                SQLiteDataAdapter APISQLAdapter = new SQLiteDataAdapter(strQuery, CDB_SETTING.USER_SQCONN);
                                SQLiteCommand APISQLCmd = new SQLiteCommand(strClearQuery, CDB_SETTING.USER_SQCONN);
                                APISQLCmd.ExecuteNonQuery();
                                // The cache for this table still lives in DS_COMMON, the same
                                // DataSet the API tables use, even though the data comes from the
                                // other connection.
                                CDB_SETTING.DS_COMMON.Tables["cadb_message"].Reset();
                                APISQLAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_MESSAGE);
                                CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Columns["ID"].AutoIncrement = true;
                                CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Columns["ID"].AutoIncrementSeed = 1;
                                CDB_SETTING.DS_COMMON.Tables["cadb_message"].PrimaryKey =
                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_message"].Columns["ID"] };
                                // An empty result leaves the seed at 1.
                                if (CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Rows.Count == 0)
                                { break; }

                                // The seed is the last loaded ID plus one, computed the same way
                                // as for the API tables.
                                CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Columns["ID"].AutoIncrementSeed =
                                    Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Rows[CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Rows.Count - 1]["ID"]) + 1;
                            }

                            break;

                        // Tenant 1 through tenant 8 share the DB_SPEEDDIALLIST prefix. Each case
                        // differs only in its table name suffix and in its target DataTable, here
                        // cadb_SpeedDial_Tenant1 and DTBL_SPEEDDIAL_TENANT1.
                        case CA.Main.CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant1:
                            {
                                string strQuery = CDB_SETTING.strAPISQLSelect[(int)CEnum.DBTBL_CONTACT.DB_SPEEDDIALLIST] + "cadb_SpeedDial_Tenant1";
                                string strClearQuery = CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS + "cadb_SpeedDial_Tenant1";
                                SQLiteDataAdapter APISQLAdapter = new SQLiteDataAdapter(strQuery, CDB_SETTING.APP_SQCONN);
                                SQLiteCommand APISQLCmd = new SQLiteCommand(strClearQuery, CDB_SETTING.APP_SQCONN);
                                APISQLCmd.ExecuteNonQuery();
                                APISQLCmd.ExecuteNonQuery();
                                // Reset runs once, after the clear statements above it.
                                CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant1"].Reset();
                                APISQLAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT1);
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT1.Columns["ID"].AutoIncrement = true;
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT1.Columns["ID"].AutoIncrementSeed = 1;
                                CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant1"].PrimaryKey =
                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant1"].Columns["ID"] };
                                // With no rows, the seed stays at 1.
                                if (CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT1.Rows.Count == 0)
                                { break; }

                                // For example, a last row with ID 3 sets the seed to 4.
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT1.Columns["ID"].AutoIncrementSeed =
                                    Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT1.Rows[CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT1.Rows.Count - 1]["ID"]) + 1;
                            }

                            break;

                        // The tenant 2 table is cadb_SpeedDial_Tenant2, loaded into
                        // DTBL_SPEEDDIAL_TENANT2. Clearing one tenant's table does not touch any
                        // other tenant's table.
                        case CA.Main.CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant2:
                            {
                                string strQuery = CDB_SETTING.strAPISQLSelect[(int)CEnum.DBTBL_CONTACT.DB_SPEEDDIALLIST] + "cadb_SpeedDial_Tenant2";
                                string strClearQuery = CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS + "cadb_SpeedDial_Tenant2";
                                SQLiteDataAdapter APISQLAdapter = new SQLiteDataAdapter(strQuery, CDB_SETTING.APP_SQCONN);
                                SQLiteCommand APISQLCmd = new SQLiteCommand(strClearQuery, CDB_SETTING.APP_SQCONN);
                                APISQLCmd.ExecuteNonQuery();
                                APISQLCmd.ExecuteNonQuery();
                                // The DS_COMMON name must carry the same tenant suffix as the two
                                // queries above.
                                CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant2"].Reset();
                                APISQLAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT2);
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT2.Columns["ID"].AutoIncrement = true;
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT2.Columns["ID"].AutoIncrementSeed = 1;
                                CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant2"].PrimaryKey =
                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant2"].Columns["ID"] };
                                // An empty result keeps the seed at 1.
                                if (CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT2.Rows.Count == 0)
                                { break; }

                                // The seed is the last loaded ID plus one.
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT2.Columns["ID"].AutoIncrementSeed =
                                    Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT2.Rows[CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT2.Rows.Count - 1]["ID"]) + 1;
                            }

                            break;

                        // The tenant 3 table is cadb_SpeedDial_Tenant3, loaded into
                        // DTBL_SPEEDDIAL_TENANT3.
                        case CA.Main.CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant3:
                            {
                                string strQuery = CDB_SETTING.strAPISQLSelect[(int)CEnum.DBTBL_CONTACT.DB_SPEEDDIALLIST] + "cadb_SpeedDial_Tenant3";
                                string strClearQuery = CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS + "cadb_SpeedDial_Tenant3";
                                SQLiteDataAdapter APISQLAdapter = new SQLiteDataAdapter(strQuery, CDB_SETTING.APP_SQCONN);
                                SQLiteCommand APISQLCmd = new SQLiteCommand(strClearQuery, CDB_SETTING.APP_SQCONN);
                                APISQLCmd.ExecuteNonQuery();
                                APISQLCmd.ExecuteNonQuery();
                                // The cache is reset only after the clear statements have
                                // succeeded.
                                CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant3"].Reset();
                                APISQLAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT3);
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT3.Columns["ID"].AutoIncrement = true;
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT3.Columns["ID"].AutoIncrementSeed = 1;
                                CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant3"].PrimaryKey =
                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant3"].Columns["ID"] };
                                // With no rows, the seed stays at 1.
                                if (CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT3.Rows.Count == 0)
                                { break; }

                                // The seed follows the last row in load order.
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT3.Columns["ID"].AutoIncrementSeed =
                                    Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT3.Rows[CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT3.Rows.Count - 1]["ID"]) + 1;
                            }

                            break;

                        // The tenant 4 table is cadb_SpeedDial_Tenant4, loaded into
                        // DTBL_SPEEDDIAL_TENANT4.
                        case CA.Main.CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant4:
                            {
                                string strQuery = CDB_SETTING.strAPISQLSelect[(int)CEnum.DBTBL_CONTACT.DB_SPEEDDIALLIST] + "cadb_SpeedDial_Tenant4";
                                string strClearQuery = CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS + "cadb_SpeedDial_Tenant4";
                                SQLiteDataAdapter APISQLAdapter = new SQLiteDataAdapter(strQuery, CDB_SETTING.APP_SQCONN);
                                SQLiteCommand APISQLCmd = new SQLiteCommand(strClearQuery, CDB_SETTING.APP_SQCONN);
                                APISQLCmd.ExecuteNonQuery();
                                APISQLCmd.ExecuteNonQuery();
                                // The cache is reset only after the database has been cleared.
                                CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant4"].Reset();
                                APISQLAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT4);
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT4.Columns["ID"].AutoIncrement = true;
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT4.Columns["ID"].AutoIncrementSeed = 1;
                                CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant4"].PrimaryKey =
                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant4"].Columns["ID"] };
                                // An empty result exits the switch with the seed at 1.
                                if (CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT4.Rows.Count == 0)
                                { break; }

                                // For example, a last ID of 11 gives a seed of 12.
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT4.Columns["ID"].AutoIncrementSeed =
                                    Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT4.Rows[CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT4.Rows.Count - 1]["ID"]) + 1;
                            }

                            break;

                        // The tenant 5 table is cadb_SpeedDial_Tenant5, loaded into
                        // DTBL_SPEEDDIAL_TENANT5.
                        case CA.Main.CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant5:
                            {
                                string strQuery = CDB_SETTING.strAPISQLSelect[(int)CEnum.DBTBL_CONTACT.DB_SPEEDDIALLIST] + "cadb_SpeedDial_Tenant5";
                                string strClearQuery = CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS + "cadb_SpeedDial_Tenant5";
                                SQLiteDataAdapter APISQLAdapter = new SQLiteDataAdapter(strQuery, CDB_SETTING.APP_SQCONN);
                                SQLiteCommand APISQLCmd = new SQLiteCommand(strClearQuery, CDB_SETTING.APP_SQCONN);
                                APISQLCmd.ExecuteNonQuery();
                                APISQLCmd.ExecuteNonQuery();
                                // The table name here must match the suffix used in both queries.
                                CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant5"].Reset();
                                APISQLAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT5);
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT5.Columns["ID"].AutoIncrement = true;
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT5.Columns["ID"].AutoIncrementSeed = 1;
                                CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant5"].PrimaryKey =
                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant5"].Columns["ID"] };
                                // With no rows, the seed stays at 1.
                                if (CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT5.Rows.Count == 0)
                                { break; }

                                // The seed is the last loaded ID plus one.
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT5.Columns["ID"].AutoIncrementSeed =
                                    Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT5.Rows[CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT5.Rows.Count - 1]["ID"]) + 1;
                            }

                            break;

                        // The tenant 6 table is cadb_SpeedDial_Tenant6, loaded into
                        // DTBL_SPEEDDIAL_TENANT6.
                        case CA.Main.CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant6:
                            {
                                string strQuery = CDB_SETTING.strAPISQLSelect[(int)CEnum.DBTBL_CONTACT.DB_SPEEDDIALLIST] + "cadb_SpeedDial_Tenant6";
                                string strClearQuery = CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS + "cadb_SpeedDial_Tenant6";
                                SQLiteDataAdapter APISQLAdapter = new SQLiteDataAdapter(strQuery, CDB_SETTING.APP_SQCONN);
                                SQLiteCommand APISQLCmd = new SQLiteCommand(strClearQuery, CDB_SETTING.APP_SQCONN);
                                APISQLCmd.ExecuteNonQuery();
                                APISQLCmd.ExecuteNonQuery();
                                // The cache is reset after the clear.
                                CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant6"].Reset();
                                APISQLAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT6);
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT6.Columns["ID"].AutoIncrement = true;
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT6.Columns["ID"].AutoIncrementSeed = 1;
                                CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant6"].PrimaryKey =
                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant6"].Columns["ID"] };
                                // An empty result keeps the seed at 1.
                                if (CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT6.Rows.Count == 0)
                                { break; }

                                // The seed follows the last row's position, not the highest ID.
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT6.Columns["ID"].AutoIncrementSeed =
                                    Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT6.Rows[CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT6.Rows.Count - 1]["ID"]) + 1;
                            }

                            break;

                        // The tenant 7 table is cadb_SpeedDial_Tenant7, loaded into
                        // DTBL_SPEEDDIAL_TENANT7.
                        case CA.Main.CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant7:
                            {
                                string strQuery = CDB_SETTING.strAPISQLSelect[(int)CEnum.DBTBL_CONTACT.DB_SPEEDDIALLIST] + "cadb_SpeedDial_Tenant7";
                                string strClearQuery = CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS + "cadb_SpeedDial_Tenant7";
                                SQLiteDataAdapter APISQLAdapter = new SQLiteDataAdapter(strQuery, CDB_SETTING.APP_SQCONN);
                                SQLiteCommand APISQLCmd = new SQLiteCommand(strClearQuery, CDB_SETTING.APP_SQCONN);
                                APISQLCmd.ExecuteNonQuery();
                                APISQLCmd.ExecuteNonQuery();
                                // The cache is reset only once the clear has succeeded.
                                CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant7"].Reset();
                                APISQLAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT7);
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT7.Columns["ID"].AutoIncrement = true;
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT7.Columns["ID"].AutoIncrementSeed = 1;
                                CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant7"].PrimaryKey =
                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant7"].Columns["ID"] };
                                // With no rows, the seed stays at 1.
                                if (CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT7.Rows.Count == 0)
                                { break; }

                                // The seed is the last loaded ID plus one.
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT7.Columns["ID"].AutoIncrementSeed =
                                    Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT7.Rows[CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT7.Rows.Count - 1]["ID"]) + 1;
                            }

                            break;

                        // The tenant 8 table is cadb_SpeedDial_Tenant8, loaded into
                        // DTBL_SPEEDDIAL_TENANT8, and it is the last case in the switch.
                        case CA.Main.CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant8:
                            {
                                string strQuery = CDB_SETTING.strAPISQLSelect[(int)CEnum.DBTBL_CONTACT.DB_SPEEDDIALLIST] + "cadb_SpeedDial_Tenant8";
                                string strClearQuery = CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS + "cadb_SpeedDial_Tenant8";
                                SQLiteDataAdapter APISQLAdapter = new SQLiteDataAdapter(strQuery, CDB_SETTING.APP_SQCONN);
                                SQLiteCommand APISQLCmd = new SQLiteCommand(strClearQuery, CDB_SETTING.APP_SQCONN);
                                APISQLCmd.ExecuteNonQuery();
                                APISQLCmd.ExecuteNonQuery();
                                // The cache is reset after the clear statements.
                                CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant8"].Reset();
                                APISQLAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT8);
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT8.Columns["ID"].AutoIncrement = true;
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT8.Columns["ID"].AutoIncrementSeed = 1;
                                CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant8"].PrimaryKey =
                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant8"].Columns["ID"] };
                                // An empty result exits the switch with the seed at 1.
                                if (CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT8.Rows.Count == 0)
                                { break; }

                                // For example, a last ID of 2 gives a seed of 3.
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT8.Columns["ID"].AutoIncrementSeed =
                                    Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT8.Rows[CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT8.Rows.Count - 1]["ID"]) + 1;
                            }

                            // This is the final break, so control leaves the switch and then the
                            // method.
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // Every exception from any case goes here, tagged with the method name. Work done
                // before the failure stays in place: the database table may already be empty while
                // the cached table has been reset but not refilled.
                EventDatabaseError("[CCmdManager- ClearAPIList]", e);
            }
        }

        #endregion Clear table
    }
}
