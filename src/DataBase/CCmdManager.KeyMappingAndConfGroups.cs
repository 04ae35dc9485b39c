/*
 * Keeps the user's SQLite settings database in step with the in-memory tables in
 * CDB_SETTING.CA_DTBL and with the default key lists KM_Value and KM_Value_V2, and reads and
 * writes conference groups for the current extension, CDataBuffer.strExt. At load time the default
 * key triples are merged into the in-memory tables and persisted through UpdateTable. The mappings
 * are then read back from SQLite, and clashing assignments are blanked both in the database and in
 * the returned rows. Version-2 mappings are linked to clsKeyMappingData.m_Version through
 * cadb_keymapping_v2info, which must be rebuilt after cadb_keymapping_v2 is persisted. Methods
 * that run SQL commands directly first check CWrapManager.IsConnectionOn on the shared USER_SQCONN
 * connection and do nothing when it is off.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

using LoggerIF;
using GlobalData;
using GlobalData.DataAccess;
using GlobalData.DataStructure;
using CA.Main;
using CA.DataStructure;

namespace CA.DataBase
{
    internal partial class CCmdManager
    {
        #region For Intial User Settings
        /// <summary>
        /// Ensures a settings row exists for the current extension. If DTBL_USERSETTINGS already
        /// has a row whose Ext matches CDataBuffer.strExt, nothing changes. Otherwise a row with
        /// empty ExtPIN and DisaNo is added in memory and written out, so repeated calls never
        /// create a second row for the same extension.
        /// </summary>
        public static void InitialUserSettings()
        {
            DataRow dRow = null;
            // Builds a DataTable.Select filter text such as Ext = '201' for extension 201.
            string szFind = @"Ext = '";
            szFind += CA.Main.CDataBuffer.strExt;
            szFind += @"'";
            DataRow[] drs = CDB_SETTING.CA_DTBL.DTBL_USERSETTINGS.Select(szFind);
            if (drs.Length > 0)
            {
                return;
            }
            else
            {
                dRow = CDB_SETTING.CA_DTBL.DTBL_USERSETTINGS.NewRow();
                dRow["Ext"] = CDataBuffer.strExt;
                dRow["ExtPIN"] = String.Empty;
                dRow["DisaNo"] = String.Empty;
                // The row is added to the in-memory table first so that the following update to
                // SQLite includes it.
                CDB_SETTING.CA_DTBL.DTBL_USERSETTINGS.Rows.Add(dRow);
                //update to sqlite
                UpdateTable(CEnum.DBTBL_INTEGER.db_usersettings, "cadb_usersettings", CA.Main.CEnum.DB_INTEGER.DB_USER);
            }
        }
        #endregion

        /// <summary>
        /// Reads and writes go straight to the shared static CDB_SETTING.m_mode field rather than
        /// to a field of this class.
        /// </summary>
        public static int Mode
        {
            get
            {
                return CDB_SETTING.m_mode;
            }
            set
            {
                CDB_SETTING.m_mode = value;
            }
        }
        /// <summary>
        /// Wraps this class's static m_ExtensionNumber; the database queries in this file use
        /// CDataBuffer.strExt instead.
        /// </summary>
        public static string ExtensionNumber
        {
            get
            {
                return CCmdManager.m_ExtensionNumber;
            }
            set
            {
                CCmdManager.m_ExtensionNumber = value;
            }
        }

        /// <summary>
        /// Merges the default version-2 key list into DTBL_KEYMAPPING_V2 and persists it.
        /// KM_Value_V2 is read as consecutive triples of keyname, default assigned key and default
        /// key ID, so a 12-element array gives four keys and any trailing one or two elements are
        /// ignored. Keynames already present keep their rows, except that a KeyID of exactly
        /// "Space, Alt" has AssignedKey and KeyID blanked. Missing keynames are appended with their
        /// defaults. Errors are logged and swallowed.
        /// </summary>
        private static void InitialKeyMapping_v2()
        {
            try
            {
                int index = 0;
                // Lookups run against a copy keyed by Keyname, so rows appended to the live table
                // during the loop are never seen as existing, and a keyname listed twice in
                // KM_Value_V2 but absent from the table is appended twice.
                DataTable tbl = CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING_V2.Copy();
                tbl.PrimaryKey = new DataColumn[] { tbl.Columns["Keyname"] };

                for (int i = 0; i < CDB_SETTING.KM_Value_V2.Length / 3; i++)
                {
                    string keyname = CDB_SETTING.KM_Value_V2[index++];
                    string def_assignedKey = CDB_SETTING.KM_Value_V2[index++];
                    string def_keyId = CDB_SETTING.KM_Value_V2[index++];

                    DataRow row = tbl.Rows.Find(keyname);
                    if (row != null)
                    {
                        if (row["KeyID"].ToString().Equals(@"Space, Alt"))
                        {
                            // The blanking has to go to the live table, not the copy, because only
                            // the live table is persisted below; the row is located through the
                            // copied row's ID value.
                            DataRow aRow = CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING_V2.Rows.Find(Convert.ToString(row[@"ID"]));
                            if (aRow != null)
                            {
                                aRow["AssignedKey"] = "";
                                aRow[@"KeyID"] = "";
                            }
                            aRow = null;
                        }
                        row.CancelEdit();
                        continue;
                    }
                    // New IDs are one past the live row count, e.g. a table of 20 rows gives ID 21
                    // and then 22 for the next appended key, since each Add raises the count.
                    row = CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING_V2.NewRow();
                    row["ID"] = CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING_V2.Rows.Count + 1;
                    row["Keyname"] = keyname;
                    row["AssignedKey"] = def_assignedKey;
                    row["KeyID"] = def_keyId;
                    CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING_V2.Rows.Add(row);
                }

                // The merged table is written to cadb_keymapping_v2 only after the whole loop,
                // then the copy is released.
                UpdateTable(CEnum.DBTBL_INTEGER.db_keymapping_v2, "cadb_keymapping_v2", CA.Main.CEnum.DB_INTEGER.DB_USER);
                tbl.Rows.Clear();
                tbl.Dispose();
                tbl = null;

            }
            catch (System.Exception ex)
            {
                CErrorLog.writeError(@"[CCmdManager - UpgradeKeyMapping_v2]" + ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds the rows of cadb_keymapping_v2info for the current clsKeyMappingData.m_Version.
        /// All rows of that version are deleted, then one row per default keyname is inserted,
        /// linking that keyname's ID in cadb_keymapping_v2 to the version. Because IDs are read
        /// from the database, this must run after InitialKeyMapping_v2 has persisted the table,
        /// which is the order GetKeyMapping uses. Exceptions are not caught here and pass to the
        /// caller.
        /// </summary>
        private static void InitialKeyMapping_v2Info()
        {
            if (CWrapManager.IsConnectionOn(CDB_SETTING.USER_SQCONN))
            {
                using (SQLiteCommand sCmd = new SQLiteCommand(CDB_SETTING.USER_SQCONN))
                {
                    sCmd.CommandType = CommandType.Text;
                    sCmd.CommandText = "DELETE FROM cadb_keymapping_v2info WHERE DBVersion = '" + clsKeyMappingData.m_Version.ToString() + @"'";
                    sCmd.ExecuteNonQuery();
                    int index = 0;
                    for (int i = 0; i < CDB_SETTING.KM_Value_V2.Length / 3; i++)
                    {
                        string keyname = CDB_SETTING.KM_Value_V2[index++];
                        // Each inserted row's own ID is the current row count plus one, e.g. 30
                        // existing rows give 31. If the keyname has no row in cadb_keymapping_v2,
                        // the SELECT yields nothing and no link is made for that key.
                        sCmd.CommandText = @"INSERT INTO cadb_keymapping_v2info " +
                                            @"SELECT (SELECT COUNT(*) FROM cadb_keymapping_v2info) + 1, " +
                                            @"ID, " + clsKeyMappingData.m_Version.ToString() + @" FROM cadb_keymapping_v2 WHERE Keyname = '" +
                                            keyname + @"'";
                        sCmd.ExecuteNonQuery();

                        // Skips the default assigned key and key ID of the triple, since only the
                        // keyname is used here.
                        index += 2;
                    }
                }
            }

        }

        /// <summary>
        /// Writes every mapping flagged IsChanged, first the version-1 set to cadb_keymapping and
        /// then the version-2 set to cadb_keymapping_v2, matching rows by trimmed Keyname. Returns
        /// true only if at least one UPDATE ran, so nothing changed, a closed connection or a
        /// logged error all give false. ResetKeyMapping runs only after both loops finish without
        /// an exception.
        /// </summary>
        public static bool UpdateKeyMapping()
        {
            bool bResult = false;
            try
            {
                if (CWrapManager.IsConnectionOn(CDB_SETTING.USER_SQCONN))
                {
                    using (SQLiteCommand sCmd = new SQLiteCommand(CDB_SETTING.USER_SQCONN))
                    {
                        sCmd.CommandType = CommandType.Text;

                        clsKeyMappings keyMappings = CData.KeyMappingData.GetKeyMappingV1();
                        foreach (clsKeyMapping keyMapping in keyMappings)
                        {
                            if (keyMapping.IsChanged)
                            {
                                sCmd.CommandText = @"UPDATE cadb_keymapping SET AssignedKey = @AssignedKey, KeyID = @KeyID WHERE Keyname = @Keyname";
                                // Parameters are cleared on each pass because the same command
                                // object is reused for every row.
                                sCmd.Parameters.Clear();
                                sCmd.Parameters.AddWithValue("@AssignedKey", keyMapping.AssignKey.Trim());
                                sCmd.Parameters.AddWithValue("@KeyID", keyMapping.KeyID.Trim());
                                sCmd.Parameters.AddWithValue("@Keyname", keyMapping.KeyName.Trim());
                                sCmd.ExecuteNonQuery();
                                bResult = true;
                            }
                        }

                        keyMappings = CData.KeyMappingData.GetKeyMappingV2();
                        foreach (clsKeyMapping keyMapping in keyMappings)
                        {
                            if (keyMapping.IsChanged)
                            {
                                sCmd.CommandText = @"UPDATE cadb_keymapping_v2 SET AssignedKey = @AssignedKey, KeyID = @KeyID WHERE Keyname = @Keyname";
                                sCmd.Parameters.Clear();
                                sCmd.Parameters.AddWithValue("@AssignedKey", keyMapping.AssignKey.Trim());
                                sCmd.Parameters.AddWithValue("@KeyID", keyMapping.KeyID.Trim());
                                sCmd.Parameters.AddWithValue("@Keyname", keyMapping.KeyName.Trim());
                                sCmd.ExecuteNonQuery();
                                bResult = true;
                            }
                        }

                        CData.KeyMappingData.ResetKeyMapping();
                    }
                }
            }
            catch (System.Exception ex)
            {
                bResult = false;
                CErrorLog.writeError("[CCmdManager- UpdateKeyMapping] - " + ex.Message);
            }

            return bResult;
        }

        /// <summary>
        /// Returns the key mappings as a DataTable. When bHasVersion is false it reads version 1
        /// from cadb_keymapping; when true it reads version 2 from cadb_keymapping_v2, filtered
        /// through cadb_keymapping_v2info to the current version. Before reading, the defaults are
        /// merged and persisted, and clashing assignments are blanked in the database, so the table
        /// filled at the end already reflects them. The result is null if the connection is off or
        /// an error occurs before the table is created; errors are logged.
        /// </summary>
        public static DataTable GetKeyMapping(bool bHasVersion)
        {
            DataTable tbl = null;
            try
            {
                if (CWrapManager.IsConnectionOn(CDB_SETTING.USER_SQCONN))
                {
                    string szCmd = String.Empty;
                    if (!bHasVersion)
                    {
                        tbl = new DataTable("cadb_keymapping");
                        szCmd = "SELECT ID, Keyname, AssignedKey, KeyID FROM cadb_keymapping";
                        // When the in-memory row count differs from the number of default triples,
                        // InitialKeyMapping seeds or upgrades the table. When the counts match,
                        // UpgradeKeyMapping still runs, so the stored version-1 table is rebuilt
                        // on every load.
                        if (CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING.Rows.Count != CDB_SETTING.KM_Value.Length / 3)
                        {
                            InitialKeyMapping();
                        }
                        else
                        {
                            UpgradeKeyMapping();
                        }
                        #region CONFLICT

                        //collecting keymapping
                        clsKeyMappings keyMappings = new clsKeyMappings();

                        using (SQLiteCommand sCmd = new SQLiteCommand(CDB_SETTING.USER_SQCONN))
                        {
                            sCmd.CommandType = CommandType.Text;
                            sCmd.CommandText = szCmd.Trim();
                            using (SQLiteDataReader sReader = sCmd.ExecuteReader())
                            {
                                while (sReader.Read())
                                {
                                    // Only ID, Keyname and AssignedKey are loaded into each
                                    // object; KeyID is not read.
                                    clsKeyMapping keyMapping = new clsKeyMapping();
                                    keyMapping.ID = Convert.ToInt32(sReader["ID"]);
                                    keyMapping.KeyName = sReader["Keyname"].ToString();
                                    keyMapping.AssignKey = sReader["AssignedKey"].ToString();
                                    keyMappings.Add(keyMapping);
                                }
                                sReader.Close();
                            }
                        }

                        //validating the keymapping
                        foreach (clsKeyMapping keyMapping in keyMappings)
                        {
                            // Every collected entry is tested against the full list. Any entry
                            // IsAssignKeyExist reports is blanked both in SQLite and in the
                            // object, so later checks in this loop see the cleared value.
                            if (keyMappings.IsAssignKeyExist(keyMapping, true))
                            {
                                using (SQLiteCommand sCmd = new SQLiteCommand(CDB_SETTING.USER_SQCONN))
                                {
                                    sCmd.CommandType = CommandType.Text;
                                    sCmd.CommandText = @"UPDATE cadb_keymapping SET AssignedKey = '', KeyID = '' WHERE ID = " + keyMapping.ID.ToString();
                                    sCmd.ExecuteNonQuery();
                                }
                                keyMapping.AssignKey = "";
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        // Order matters: the merge must be persisted before the info table links
                        // keynames to IDs, and both must finish before the joined query below can
                        // return this version's rows.
                        InitialKeyMapping_v2();
                        InitialKeyMapping_v2Info();

                        tbl = new DataTable("cadb_keymapping_v2");
                        // The join keeps only mappings linked to the current m_Version in
                        // cadb_keymapping_v2info.
                        szCmd = @"SELECT T1.ID, T1.Keyname, T1.AssignedKey, T1.KeyID FROM cadb_keymapping_v2 T1 INNER JOIN cadb_keymapping_v2info T2 ON T1.ID = T2.ID WHERE T2.DBVersion = '" 
                            + clsKeyMappingData.m_Version.ToString() + @"'";
                        clsKeyMappings keyMappings = new clsKeyMappings();
                        clsKeyMappings conflicts = new clsKeyMappings();

                        using (SQLiteCommand sCmd = new SQLiteCommand(CDB_SETTING.USER_SQCONN))
                        {
                            sCmd.CommandType = CommandType.Text;
                            sCmd.CommandText = szCmd.Trim();

                            using (SQLiteDataReader sReader = sCmd.ExecuteReader())
                            {
                                while (sReader.Read())
                                {
                                    clsKeyMapping keyMapping = new clsKeyMapping();
                                    keyMapping.ID = Convert.ToInt32(sReader["ID"]);
                                    keyMapping.KeyName = sReader["Keyname"].ToString();
                                    keyMapping.AssignKey = sReader["AssignedKey"].ToString();

                                    // The check runs before an entry is added, so rows read
                                    // earlier are kept. If IsAssignKeyExist reports row 9 against
                                    // an already kept row 4, row 4 stays and row 9 goes to
                                    // conflicts.
                                    if (keyMappings.IsAssignKeyExist(keyMapping, true))
                                    {
                                        conflicts.Add(keyMapping);
                                        continue;
                                    }

                                    keyMappings.Add(keyMapping);
                                }
                            }
                        }

                        // Conflicting rows are blanked in the database only after the reader above
                        // has been disposed.
                        foreach (clsKeyMapping keyMapping in conflicts)
                        {
                            using (SQLiteCommand sCmd = new SQLiteCommand(CDB_SETTING.USER_SQCONN))
                            {
                                sCmd.CommandType = CommandType.Text;
                                sCmd.CommandText = @"UPDATE cadb_keymapping_v2 SET AssignedKey = '', KeyID = '' WHERE ID = " + keyMapping.ID.ToString();
                                sCmd.ExecuteNonQuery();
                            }
                        }

                        // Version-1 assignments take priority: any kept version-2 mapping that
                        // clashes with a version-1 mapping is blanked, both in SQLite and in the
                        // object.
                        clsKeyMappings keyMappingsV1 = CData.KeyMappingData.GetKeyMappingV1();
                        foreach (clsKeyMapping keyMappingV2 in keyMappings)
                        {
                            if (keyMappingsV1.IsAssignKeyExist(keyMappingV2, false))
                            {
                                using (SQLiteCommand sCmd = new SQLiteCommand(CDB_SETTING.USER_SQCONN))
                                {
                                    sCmd.CommandType = CommandType.Text;
                                    sCmd.CommandText = @"UPDATE cadb_keymapping_v2 SET AssignedKey = '', KeyID = '' WHERE ID = " + keyMappingV2.ID.ToString();
                                    sCmd.ExecuteNonQuery();
                                }
                                keyMappingV2.AssignKey = "";
                            }
                        }
                    }

                    // The final fill reruns the same query, so it picks up every blank written
                    // above. Blanked version-2 rows still appear, only with empty AssignedKey and
                    // KeyID.
                    using (SQLiteDataAdapter sDataAdapter = new SQLiteDataAdapter(szCmd, CDB_SETTING.USER_SQCONN))
                    {
                        sDataAdapter.Fill(tbl);
                    }
                }
            }
            catch (System.Exception ex)
            {
                CErrorLog.writeError("[CCmdManager- GetKeyMapping] - " + ex.Message);
            }

            return tbl;
        }

        /// <summary>
        /// Seeds DTBL_KEYMAPPING from the KM_Value triples when the table is empty, then persists
        /// it to cadb_keymapping. If the table already has rows but their count differs from the
        /// number of triples, it hands over to UpgradeKeyMapping. With a matching non-zero count it
        /// does nothing.
        /// </summary>
        private static void InitialKeyMapping()
        {
            int index = 0;

            DataRow dRow = null;
            if (CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING.Rows.Count == 0)
            {
                // For example, a KM_Value of 30 strings gives ten rows; no ID is set on these rows
                // here.
                for (int i = 0; i < CDB_SETTING.KM_Value.Length / 3; i++)
                {
                    dRow = CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING.NewRow();
                    dRow["Keyname"] = CDB_SETTING.KM_Value[index++];
                    dRow["AssignedKey"] = CDB_SETTING.KM_Value[index++];
                    dRow["KeyID"] = CDB_SETTING.KM_Value[index++];
                    CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING.Rows.Add(dRow);
                }
                //update to sqlite
                UpdateTable(CEnum.DBTBL_INTEGER.db_keymapping, "cadb_keymapping", CA.Main.CEnum.DB_INTEGER.DB_USER);
            }
            else if (CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING.Rows.Count != CDB_SETTING.KM_Value.Length / 3)
            {
                UpgradeKeyMapping();
            }
        }

        /// <summary>
        /// Rebuilds the version-1 key list in KM_Value order while keeping user assignments. A copy
        /// of DTBL_KEYMAPPING keyed by Keyname holds the existing rows, the stored table is
        /// cleared, and one row is added per KM_Value triple. A keyname found in the copy keeps its
        /// AssignedKey and KeyID unless its KeyID is exactly "Space,Alt", in which case both are
        /// blanked; a new keyname takes the defaults. Keynames no longer listed in KM_Value are not
        /// re-added. Errors are logged and swallowed.
        /// </summary>
        private static void UpgradeKeyMapping()
        {
            try
            {
                int index = 0;
                // The copy is taken before ClearTable so existing assignments remain available for
                // lookup while the table is rebuilt.
                DataTable tbl = CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING.Copy();
                tbl.PrimaryKey = new DataColumn[] { tbl.Columns["Keyname"] };

                ClearTable(CA.Main.CEnum.DBTBL_INTEGER.db_keymapping, "cadb_keymapping", 0);

                for (int i = 0; i < CDB_SETTING.KM_Value.Length / 3; i++)
                {
                    string keyname = CDB_SETTING.KM_Value[index++];
                    string def_assignedKey = CDB_SETTING.KM_Value[index++];
                    string def_keyId = CDB_SETTING.KM_Value[index++];

                    DataRow row = tbl.Rows.Find(keyname);
                    if (row != null)
                    {
                        if (!row["KeyID"].ToString().Equals(@"Space,Alt"))
                        {
                            def_assignedKey = row["AssignedKey"].ToString();
                            def_keyId = row["KeyID"].ToString();
                        }
                        else
                        {
                            def_assignedKey = "";
                            def_keyId = "";
                        }
                        row.CancelEdit();
                    }

                    DataRow dRow = CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING.NewRow();
                    // Each ID is one past the live row count at that moment, e.g. an empty table
                    // gives 1, then 2 for the next key.
                    dRow["ID"] = CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING.Rows.Count + 1;
                    dRow["Keyname"] = keyname;
                    dRow["AssignedKey"] = def_assignedKey;
                    dRow["KeyID"] = def_keyId;
                    CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING.Rows.Add(dRow);
                }

                //update to sqlite
                UpdateTable(CEnum.DBTBL_INTEGER.db_keymapping, "cadb_keymapping", CA.Main.CEnum.DB_INTEGER.DB_USER);
                tbl.Rows.Clear();
                tbl.Dispose();
                tbl = null;
            }
            catch (System.Exception ex)
            {
                CErrorLog.writeError(@"[CCmdManager - UpgradeKeyMapping]" + ex.Message);
            }
        }

        #region Conference Group
        /// <summary>
        /// Get all conference group.
        /// </summary>
        /// <param name="infos">Result list.</param>
        /// <returns>Result of operation.</returns>
        public static bool GetAllConferenceGroup(List<clsDBConferenceGroup> infos)
        {
            // Each pass reloads all groups of the current extension, then deletes any group that
            // has no member row for that extension and starts over. As a result, the returned list
            // holds only groups with at least one member, and empty groups are removed from the
            // database. For example, with groups 3 and 7 where 7 has no members, the first pass
            // deletes 7 and the second pass returns only 3 and ends. bResult becomes true once a
            // group query completes.
            bool bResult = false;
            try
            {
                if (CWrapManager.IsConnectionOn(CDB_SETTING.USER_SQCONN))
                {
                    bool isModified;

                    do
                    {
                        // The list is cleared at the start of every pass so a reload after a
                        // deletion does not duplicate entries.
                        infos.Clear();

                        using (SQLiteCommand sCmd = new SQLiteCommand(CDB_SETTING.USER_SQCONN))
                        {
                            sCmd.CommandType = CommandType.Text;
                            sCmd.CommandText = @"SELECT ID, GroupName, PIN, AllowJoin FROM cadb_ConferenceGroup WHERE ExtNo = @ExtNo";
                            sCmd.Parameters.AddWithValue("@ExtNo", CA.Main.CDataBuffer.strExt.Trim());

                            using (SQLiteDataReader sReader = sCmd.ExecuteReader())
                            {
                                while (sReader.Read())
                                {
                                    clsDBConferenceGroup info = new clsDBConferenceGroup();
                                    info.ID = Convert.ToInt32(sReader["ID"].ToString());
                                    info.Name = sReader["GroupName"].ToString();
                                    info.PIN = sReader["PIN"].ToString();
                                    // An empty AllowJoin counts as allowing joins; any other value
                                    // must convert with Convert.ToBoolean.
                                    info.IsAllowJoin = String.IsNullOrEmpty(sReader["AllowJoin"].ToString()) || Convert.ToBoolean(sReader["AllowJoin"].ToString());
                                    infos.Add(info);
                                }

                                sReader.Close();

                                bResult = true;
                            }
                        }

                        isModified = false;
                        using (SQLiteCommand sCmd = new SQLiteCommand(CDB_SETTING.USER_SQCONN))
                        {
                            foreach (clsDBConferenceGroup info in infos)
                            {
                                sCmd.CommandType = CommandType.Text;
                                sCmd.CommandText = @"SELECT GroupID FROM cadb_ConferenceGroupMember WHERE GroupID = "
                                    + info.ID.ToString() + @" AND ExtNo = @ExtNo";
                                sCmd.Parameters.Clear();
                                sCmd.Parameters.AddWithValue("@ExtNo", CA.Main.CDataBuffer.strExt.Trim());

                                using (SQLiteDataReader sReader = sCmd.ExecuteReader())
                                {
                                    // HasRows is false only when the group has no member row for
                                    // this extension, which marks it for deletion and forces
                                    // another pass.
                                    if (!sReader.HasRows)
                                    {
                                        isModified = true;

                                        using (SQLiteCommand sCommand = new SQLiteCommand(CDB_SETTING.USER_SQCONN))
                                        {
                                            sCommand.CommandText = @"DELETE FROM cadb_ConferenceGroup WHERE ID = "
                                                + info.ID.ToString() + @" AND ExtNo = @ExtNo";
                                            sCommand.Parameters.AddWithValue("@ExtNo", CA.Main.CDataBuffer.strExt.Trim());
                                            sCommand.ExecuteNonQuery();
                                        }
                                    }
                                    sReader.Close();
                                }
                            }
                        }
                    } while (isModified);
                }
            }
            catch (System.Exception ex)
            {
                CErrorLog.writeError( @"[CCmdManager- GetAllConferenceGroup] - " + ex.Message );
            }

            return bResult;
        }

        /// <summary>
        /// Get all members of conference group.
        /// </summary>
        /// <param name="info">Conference group whose members are loaded.</param>
        /// <returns>Result of operation.</returns>
        public static bool GetConferenceGroupMember(clsDBConferenceGroup info)
        {
            // Appends the group's members for the current extension to info.Members without
            // clearing the list, so a second call on the same object adds the rows again. Returns
            // true once the reader has been read to the end.
            bool bResult = false;
            try
            {
                if (CWrapManager.IsConnectionOn(CDB_SETTING.USER_SQCONN))
                {
                    using (SQLiteCommand sCmd = new SQLiteCommand(CDB_SETTING.USER_SQCONN))
                    {
                        sCmd.CommandText = @"SELECT * FROM cadb_ConferenceGroupMember WHERE GroupID = "
                            + info.ID.ToString() + @" AND ExtNo = @ExtNo";
                        sCmd.Parameters.AddWithValue("@ExtNo", CA.Main.CDataBuffer.strExt.Trim());
                        sCmd.CommandType = CommandType.Text;

                        using (SQLiteDataReader sReader = sCmd.ExecuteReader())
                        {
                            while (sReader.Read())
                            {
                                clsConferenceUser user = new clsConferenceUser();

                                user.OfficePhone = sReader["OfficePhone"].ToString();
                                user.MobilePhone = sReader["MobilePhone"].ToString();
                                user.HomePhone = sReader["HomePhone"].ToString();
                                user.ExternalPhone = sReader["ExternalPhone"].ToString();
                                // The stored ExternalPhoneName becomes DisplayName only for
                                // members with a non-blank ExternalPhone, matching how
                                // AddConferenceGroup saves it.
                                if (user.ExternalPhone.Trim().Length != 0)
                                {
                                    user.DisplayName = sReader["ExternalPhoneName"].ToString();
                                }
                                user.SetSelectedExt(Convert.ToInt32(sReader["SelectedIndex"].ToString()));
                                user.ExtensionFlag = (clsUser.EXTFLAG)Convert.ToInt32(sReader["ExtensionFlag"].ToString());
                                user.ServerType = Convert.ToInt32(sReader["SERVERTYPE"].ToString());
                                // Empty columns fall back to defaults: CAContactType 1,
                                // ContactIndex 0, and empty strings for PBXCode and ServerID.
                                // SelectedIndex, ExtensionFlag and SERVERTYPE have no fallback and
                                // must hold integers.
                                user.CAContactType = (CA.Main.CEnum.CAContactType)Convert.ToInt32(String.IsNullOrEmpty(sReader["CAContactType"].ToString())? "1" : sReader["CAContactType"].ToString());
                                user.ContactIndex = Convert.ToInt32(String.IsNullOrEmpty(sReader["ContactIndex"].ToString()) ? "0" : sReader["ContactIndex"].ToString());
                                user.PBXAccessCode = String.IsNullOrEmpty(sReader["PBXCode"].ToString()) ? String.Empty : sReader["PBXCode"].ToString();
                                user.ServerID = String.IsNullOrEmpty(sReader["ServerID"].ToString()) ? String.Empty : sReader["ServerID"].ToString();

                                CA.DataAccess.clsNetworkOperationData.m_singleton.GetNetworkAscId(user.ServerID);

                                // For network-server members, the PBX access code is prefixed to
                                // each non-empty phone number, e.g. code 8 and office phone 1234
                                // give 81234. AddConferenceGroup strips the prefix again when
                                // saving.
                                if (user.ServerType == ClientEngine.DataStructure.CDataStrucServerInfor.serverType.networkServer)
                                {
                                    if (!String.IsNullOrEmpty(user.OfficePhone))
                                    {
                                        user.OfficePhone = user.PBXAccessCode + user.OfficePhone;
                                    }
                                    if (!String.IsNullOrEmpty(user.MobilePhone))
                                    {
                                        user.MobilePhone = user.PBXAccessCode + user.MobilePhone;
                                    }
                                    if (!String.IsNullOrEmpty(user.HomePhone))
                                    {
                                        user.HomePhone = user.PBXAccessCode + user.HomePhone;
                                    }

                                }

                                info.Members.Add(user);
                            }

                            sReader.Close();

                            bResult = true;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                CErrorLog.writeError( @"[CCmdManager- GetAllConferenceGroup] - " + ex.Message );
            }

            return bResult;
        }

        /// <summary>
        /// Add a conference group.
        /// </summary>
        /// <param name="info">Data to be added.</param>
        /// <returns>Result of operation.</returns>
        public static bool AddConferenceGroup(clsDBConferenceGroup info)
        {
            // Stores info as a new group of the current extension together with all of its
            // members. It returns false only when an exception is logged, so a closed connection
            // still gives true. info.ID is overwritten with the new ID, so the caller sees the ID
            // actually used.
            try
            {
                if (CWrapManager.IsConnectionOn(CDB_SETTING.USER_SQCONN))
                {
                    using (SQLiteCommand sCmd = new SQLiteCommand(CDB_SETTING.USER_SQCONN))
                    {
                        // The new ID is one above the highest ID in the whole table, across all
                        // extensions, e.g. 12 gives 13; an empty table gives 1.
                        sCmd.CommandText = @"SELECT ID FROM cadb_ConferenceGroup ORDER BY ID DESC LIMIT 1";

                        using (SQLiteDataReader sReader = sCmd.ExecuteReader())
                        {
                            if (!sReader.HasRows)
                            {
                                info.ID = 1;
                            }
                            else
                            {
                                while (sReader.Read())
                                {
                                    info.ID = Convert.ToInt32(sReader["ID"].ToString());
                                    info.ID++;
                                }
                            }
                            sReader.Close();
                        }


                        // Add a new conference group.
                        int isAllowGroupJoin = info.IsAllowJoin ? 1 : 0;
                        // The ID and the 1/0 AllowJoin flag are built into the SQL text, while the
                        // string fields go in as parameters.
                        sCmd.CommandText = @"INSERT INTO cadb_ConferenceGroup (ID, ExtNo, GroupName, PIN, AllowJoin) VALUES ("
                            + info.ID.ToString() + @", @ExtNo, @GroupName, @PIN, "
                            + isAllowGroupJoin.ToString() + @")";
                        sCmd.Parameters.Clear();
                        sCmd.Parameters.AddWithValue("@ExtNo", CA.Main.CDataBuffer.strExt);
                        sCmd.Parameters.AddWithValue("@GroupName", info.Name);
                        sCmd.Parameters.AddWithValue("@PIN", info.PIN);
                        sCmd.ExecuteNonQuery();

                        // Delete from the conference member with the same conference group ID.
                        sCmd.CommandText = @"DELETE FROM cadb_ConferenceGroupMember WHERE GroupID = "
                            + info.ID.ToString() + @" AND ExtNo = @ExtNo";
                        // Any member rows left under this GroupID for the extension are removed,
                        // so only the members inserted below end up linked to it.
                        sCmd.Parameters.Clear();
                        sCmd.Parameters.AddWithValue("@ExtNo", CA.Main.CDataBuffer.strExt.Trim());
                        sCmd.ExecuteNonQuery();

                        // Add all the members in the group
                        foreach (clsConferenceUser conferenceUser in info.Members)
                        {
                            // Each phone number loses a leading PBXAccessCode, undoing the prefix
                            // GetConferenceGroupMember adds, e.g. 81234 with code 8 is stored as
                            // 1234. An empty code matches every number and removes nothing.
                            string strOfc = conferenceUser.OfficePhone.StartsWith(conferenceUser.PBXAccessCode) ? conferenceUser.OfficePhone.Substring(conferenceUser.PBXAccessCode.Length) : conferenceUser.OfficePhone;
                            string strMbl = conferenceUser.MobilePhone.StartsWith(conferenceUser.PBXAccessCode) ? conferenceUser.MobilePhone.Substring(conferenceUser.PBXAccessCode.Length) : conferenceUser.MobilePhone;
                            string strHm = conferenceUser.HomePhone.StartsWith(conferenceUser.PBXAccessCode) ? conferenceUser.HomePhone.Substring(conferenceUser.PBXAccessCode.Length) : conferenceUser.HomePhone;
                            // DisplayName is saved as ExternalPhoneName only when ExternalPhone is
                            // non-blank, matching the read in GetConferenceGroupMember.
                            string strExPhnName = conferenceUser.ExternalPhone.Trim().Length != 0 ? conferenceUser.DisplayName : String.Empty;

                            sCmd.CommandText = @"INSERT INTO cadb_ConferenceGroupMember (GroupID,ExtNo, OfficePhone,MobilePhone,HomePhone,ExternalPhone,ExternalPhoneName,SelectedIndex,ExtensionFlag,SERVERTYPE,CAContactType,ContactIndex,PBXCode,ServerID) VALUES ("
                                + info.ID.ToString() + @", @ExtNo, @OfficePhone, @MobilePhone, @HomePhone, @ExternalPhone, @ExternalPhoneName, "
                                + conferenceUser.SelectedIndex + @","
                                + (int)conferenceUser.ExtensionFlag + @","
                                + conferenceUser.ServerType + @","
                                + (int)conferenceUser.CAContactType + @","
                                + conferenceUser.ContactIndex + @", @PBXCode, @ServerID"
                                + @")";
                            sCmd.Parameters.Clear();
                            sCmd.Parameters.AddWithValue("@ExtNo", CA.Main.CDataBuffer.strExt.Trim());
                            sCmd.Parameters.AddWithValue("@OfficePhone", strOfc);
                            sCmd.Parameters.AddWithValue("@MobilePhone", strMbl);
                            sCmd.Parameters.AddWithValue("@HomePhone", strHm);
                            sCmd.Parameters.AddWithValue("@ExternalPhone", conferenceUser.ExternalPhone);
                            sCmd.Parameters.AddWithValue("@ExternalPhoneName", strExPhnName);
                            sCmd.Parameters.AddWithValue("@PBXCode", conferenceUser.PBXAccessCode);
                            sCmd.Parameters.AddWithValue("@ServerID", conferenceUser.ServerID);
                            sCmd.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                CErrorLog.writeError( @"[CCmdManager- AddConferenceGroup] - " + ex.Message );
                return false;
            }

            return true;
        }

        #endregion
    }
}
