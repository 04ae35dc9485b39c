/*
 * Loads each table of the user SQLite database into the shared dataset CDB_SETTING.DS_COMMON, one
 * table per loop pass, and prepares each in-memory DataTable for rows added later. SetupDBUser
 * walks a fixed list of table names. For each name it joins the matching prefix from
 * CDB_SETTING.strSQLSelect, fills a DataTable over CDB_SETTING.USER_SQCONN, and then a switch on
 * the position sets the auto-increment key, column defaults, primary key and next ID seed. When
 * bIsCheck is true, several tables that come back empty get default rows through the Initial*
 * helpers. The tables are published through static references in CDB_SETTING.CA_DTBL and
 * CDataBuffer. An exception anywhere in the loop ends the load, is logged, and passes control to
 * UpGradeDataTable and CreateDefaultDataTable.
 */
using CA.Main;
using ClientEngine;
using ClientEngine.DataStructure;
using LoggerIF;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Security;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace CA.DataBase
{
    partial class CCmdManager
    {

        /** 
    * @brief This method is use to check if database can success to open or not.
    * 
    * @param bIsCheck
    * 
    * @return Available : true; Fail : false.
    * 
    * @note This method is use to check if database can success to open or not.
    * 
    * @date MAY-20-2011
    * @date SEP-17-2013
    */
        private static bool SetupDBUser(bool bIsCheck)
        {
            // Stays false until the first loop pass ends. If an exception occurs, the upgrade
            // result replaces it, so the return value reports either a finished load or a
            // successful upgrade.
            bool bResult = false;
            // A single try block covers the whole loop, so a failure on any table skips every
            // table after it. Tables filled before the failure stay in DS_COMMON with whatever
            // settings they had already received.
            try
            {
                #region [Init]

                // Runs before any table is read. The CDataBuffer flags tested later in the loop
                // (boIsServerMode, CurrentCAMode, boIsUseNetwork) are read only after this call
                // returns.
                GetSystemMode();

                // The position of a name in this array ties three things together: the SELECT
                // prefix at the same index of CDB_SETTING.strSQLSelect, the DB_OBJ_INDEX case the
                // switch picks, and the name the table gets in DS_COMMON. Adding, removing or
                // reordering a name therefore means changing the prefix array and the enum to
                // match. strSQLtable is a field of CCmdManager, so this list stays assigned after
                // the method returns.
                strSQLtable = new string[]{
                                                   "cadb_functionlist",		//0
                                                   "cadb_option",			//1
                                                   "cadb_login",				//2
                                                   "cadb_history",			//3
                                                   "cadb_SpeedDial",		//4
                                                   "cadb_dialhistory",		//5
                                                   CEnum.DBTBL_NAME.TBL_CONTACT,			//6
                                                   "cadb_keymapping",		//7
                                                   "cadb_dialmodification",		//8
                                                   "cadb_gridviewsetting",	//9
                                                   "cadb_directcall",		//10
                                                   "cadb_supervisor",		//11
                                                   "cadb_fwdInternalhistory",		//12
                                                   "cadb_fwdexternalhistory",		//13
                                                   "cadb_LDAP_Server_List",	//14
                                                   "cadb_LDAP_Name_List",		//15
                                                   "cadb_Contact_Group_List",	//16
                                                   "cadb_message",			//17
                                                   "cadb_functionKey",		//18
                                                   "cadb_AbsentMessageIcon",	//19
                                                   "cadb_AbsentMsgIconLink", //20
                                                   "cadb_DefTransFunctList", //21
                                                   "cadb_AccountCodeHistory",	//22
                                                   "cadb_CentralizedVM",		//23
                                                   //cadb_keymapping_v2
                                                   "cadb_keymapping_v2",     //24
                                                   "cadb_keymapping_v2info", //25
                                                   //Conference Group list
                                                   "cadb_ConferenceGroup",          //26-Conference Group
                                                   "cadb_ConferenceGroupMember",     //27-Conference Group Member
                                                   //info of Ext and Disa No.
                                                   "cadb_usersettings",     //28-Info of extension, Disa No.
                                                   "cadb_myListContact",           //29-MyList (Universal List)
                                                   "cadb_MyListTab",          //30-MyListTab
                                                   "cadb_NetworkConnection",             //31-Servers (networked server)
                                                   "cadb_MYListContactGroup", //32-MyList Contact Group
                                                   "cadb_followme",         //33-Follow Me 
                                                   "cadb_MyUsingPhone"      //34-My Using Phone Registration
                                               };

                #endregion

                // Handles one name per pass, in array order. Table i is queried, filled and
                // configured completely before table i+1 starts. A position with no matching case
                // only builds its query string and adapter, and nothing is filled for it.
                for (int i = 0; i < strSQLtable.Length; i++)
                {
                    // The prefix at index i is paired with the name at index i. strSQLSelect must
                    // have at least as many entries as this array; otherwise the indexer throws,
                    // and the catch block starts the upgrade path with the later tables left
                    // unloaded.
                    string strSQL = CDB_SETTING.strSQLSelect[i] + strSQLtable[i];

                    #region [Setting Query String]

                    // These two query changes are chosen by comparing table names, not positions,
                    // so they stay with their tables even if the array order changes.
                    if (strSQLtable[i] == "cadb_keymapping_v2info")
                    {
                        // Limits the v2 info rows to the version in clsKeyMappingData.m_Version,
                        // written as a quoted literal. For example, a version value of 3 adds
                        // WHERE DBVersion = '3', and rows stored under any other version are not
                        // loaded into memory.
                        strSQL += " WHERE DBVersion = " + "'" + GlobalData.DataAccess.clsKeyMappingData.m_Version.ToString() + "'";
                    }

                    // MyListTab
                    if (strSQLtable[i] == "cadb_MyListTab")
                    {
                        // Sorts tabs by Sequence and loads at most MYLISTTABLIMIT of them. With a
                        // limit of 10 and 14 stored tabs, only the 10 with the lowest Sequence
                        // reach dtblMYListTab. The MyListTab case below does not take its ID seed
                        // from these capped rows.
                        strSQL = strSQL + " ORDER BY Sequence ASC LIMIT " + GlobalData.CData.MYLISTTABLIMIT;
                    }

                    #endregion

                    #region [Get Data]

                    // An adapter is built for every position, including those a mode check below
                    // skips. It is used only when a case calls Fill.
                    SQLiteDataAdapter ctrlAdapter = new SQLiteDataAdapter(strSQL, CDB_SETTING.USER_SQCONN);

                    // The switch selects on array position, so each case label's DB_OBJ_INDEX
                    // value must equal the index of the table it configures. Most cases follow the
                    // same steps: register the table in DS_COMMON once, fill it, make the key
                    // column auto-increment from 1, make it the primary key, then move the seed
                    // past the last loaded ID.
                    switch (i)
                    {
                        case (int)CEnum.DB_OBJ_INDEX.TBL_FUNCTIONLIST:

                            // On the first call a new empty DataTable is added under the table
                            // name and its reference is kept in CA_DTBL. On later calls the
                            // existing table and reference are reused. Because the primary key is
                            // already set, Fill then merges fetched rows into rows with the same
                            // ID instead of appending duplicates.
                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                                CDB_SETTING.CA_DTBL.DTBL_FUNCTIONLIST = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);

                            // When the table is new, Fill creates its columns from the query
                            // result, so the column lookups that follow depend on the stored
                            // schema. If a column such as UM_Mode is missing, Columns[...] returns
                            // null. The NullReferenceException that follows sends control to the
                            // upgrade path in the catch block.
                            ctrlAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_FUNCTIONLIST);

                            // Turning on AutoIncrement lets rows added in memory get an ID without
                            // the caller setting one.
                            CDB_SETTING.CA_DTBL.DTBL_FUNCTIONLIST.Columns["ID"].AutoIncrement = true;
                            // A seed of 1 is correct only for an empty table. The branch below
                            // raises it when rows were loaded.
                            CDB_SETTING.CA_DTBL.DTBL_FUNCTIONLIST.Columns["ID"].AutoIncrementSeed = 1;
                            // Rows created in memory get STATUS 'N' unless the caller sets another
                            // value. The char is converted to the column's data type when it is
                            // assigned as the default.
                            CDB_SETTING.CA_DTBL.DTBL_FUNCTIONLIST.Columns["STATUS"].DefaultValue = 'N';

                            /** 0039193 **/
                            CDB_SETTING.CA_DTBL.DTBL_FUNCTIONLIST.Columns["UM_Mode"].DefaultValue = false;
                            // Together with the line above, a new function-list row starts with
                            // UM_Mode false and UM_Number 0, so code that adds rows does not have
                            // to fill these fields.
                            CDB_SETTING.CA_DTBL.DTBL_FUNCTIONLIST.Columns["UM_Number"].DefaultValue = 0;

                            // The primary key is set through DS_COMMON by name, not through the
                            // CA_DTBL reference. After the first call both point to the same
                            // table. Fill's merge on repeat calls and lookups by ID depend on this
                            // key.
                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey =
                                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };

                            // Moves the seed past the stored IDs so new rows do not collide with
                            // loaded ones. For example, if the last loaded row has ID 12, the seed
                            // becomes 13 and the next row added in memory gets ID 13.
                            if (CDB_SETTING.CA_DTBL.DTBL_FUNCTIONLIST.Rows.Count != 0)
                            {
                                // Uses the last row in the order the SELECT returned it, so the
                                // result is correct only if rows come back in ascending ID order.
                                // The (int) cast unboxes the value and succeeds only when the
                                // column's .NET type is Int32.
                                CDB_SETTING.CA_DTBL.DTBL_FUNCTIONLIST.Columns["ID"].AutoIncrementSeed =
                                        ((int)CDB_SETTING.CA_DTBL.DTBL_FUNCTIONLIST.Rows[CDB_SETTING.CA_DTBL.DTBL_FUNCTIONLIST.Rows.Count - 1]["ID"] + 1);
                            }
                            else
                            {
                                // An empty function list is seeded by InitialFunctionList only
                                // when bIsCheck is true. With bIsCheck false, an empty table stays
                                // empty and keeps seed 1.
                                if (bIsCheck)
                                    InitialFunctionList();
                            }
                            // Each case ends with break, and then control reaches the bResult
                            // assignment at the end of the loop body.
                            break;

                        // The options table follows the same key and primary-key steps, but its
                        // seed is never changed from the value 1 set here.
                        case (int)CEnum.DB_OBJ_INDEX.TBL_OPTION:

                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                                CDB_SETTING.CA_DTBL.DTBL_OPTION = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);

                            // Uses the same Fill-or-merge behaviour as the other tables,
                            // controlled by whether the primary key already exists from an earlier
                            // call.
                            ctrlAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_OPTION);

                            CDB_SETTING.CA_DTBL.DTBL_OPTION.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_OPTION.Columns["ID"].AutoIncrementSeed = 1;

                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey =
                                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };

                            // Default options are created only when bIsCheck is true and no option
                            // row was loaded. Nothing is added if even one row exists.
                            if (bIsCheck)
                            {
                                if (CDB_SETTING.CA_DTBL.DTBL_OPTION.Rows.Count == 0)
                                {
                                    // The defaults come from InitialOption, called with false.
                                    InitialOption(false);
                                }
                            }
                            break;

                        // The login table follows the same load-and-key steps as options.
                        // InitialLoginInfo creates the default login data only when bIsCheck is
                        // true and the table came back empty.
                        case (int)CEnum.DB_OBJ_INDEX.TBL_LOGIN:

                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                                CDB_SETTING.CA_DTBL.DTBL_LOGIN = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);

                            ctrlAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_LOGIN);

                            CDB_SETTING.CA_DTBL.DTBL_LOGIN.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_LOGIN.Columns["ID"].AutoIncrementSeed = 1;

                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey =
                                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };

                            if (bIsCheck)
                            {
                                if (CDB_SETTING.CA_DTBL.DTBL_LOGIN.Rows.Count == 0)
                                {
                                    InitialLoginInfo();
                                }
                            }
                            break;

                        // No default rows are ever created for history. An empty history table
                        // keeps seed 1, whatever bIsCheck is.
                        case (int)CEnum.DB_OBJ_INDEX.TBL_HISTORY:

                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                                CDB_SETTING.CA_DTBL.DTBL_HISTORY = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);

                            ctrlAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_HISTORY);

                            CDB_SETTING.CA_DTBL.DTBL_HISTORY.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_HISTORY.Columns["ID"].AutoIncrementSeed = 1;
                            // New history rows in memory start with Basic 0 and NBasic 0, and
                            // STATUS 'N' from the line below.
                            CDB_SETTING.CA_DTBL.DTBL_HISTORY.Columns["Basic"].DefaultValue = 0;
                            CDB_SETTING.CA_DTBL.DTBL_HISTORY.Columns["NBasic"].DefaultValue = 0;

                            CDB_SETTING.CA_DTBL.DTBL_HISTORY.Columns["STATUS"].DefaultValue = 'N';

                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey =
                                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };

                            // For example, if history rows end with ID 40, the next history row
                            // added in memory gets ID 41.
                            if (CDB_SETTING.CA_DTBL.DTBL_HISTORY.Rows.Count != 0)
                            {
                                CDB_SETTING.CA_DTBL.DTBL_HISTORY.Columns["ID"].AutoIncrementSeed =
                                        ((int)CDB_SETTING.CA_DTBL.DTBL_HISTORY.Rows[CDB_SETTING.CA_DTBL.DTBL_HISTORY.Rows.Count - 1]["ID"] + 1);
                            }
                            break;

                        // Dial history gets the same key, primary key and seed handling as
                        // history, with no column defaults and no default rows.
                        case (int)CEnum.DB_OBJ_INDEX.TBL_DIALHISTORY:

                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                                CDB_SETTING.CA_DTBL.DTBL_DIALHISTORY = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);

                            ctrlAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_DIALHISTORY);

                            CDB_SETTING.CA_DTBL.DTBL_DIALHISTORY.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_DIALHISTORY.Columns["ID"].AutoIncrementSeed = 1;

                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey =
                                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };

                            if (CDB_SETTING.CA_DTBL.DTBL_DIALHISTORY.Rows.Count != 0)
                            {
                                CDB_SETTING.CA_DTBL.DTBL_DIALHISTORY.Columns["ID"].AutoIncrementSeed =
                                         ((int)CDB_SETTING.CA_DTBL.DTBL_DIALHISTORY.Rows[CDB_SETTING.CA_DTBL.DTBL_DIALHISTORY.Rows.Count - 1]["ID"] + 1);
                            }
                            break;

                        // The contact table uses ContactID, not ID, as both its auto-increment
                        // column and its primary key.
                        case (int)CEnum.DB_OBJ_INDEX.TBL_CONTACT:

                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                                CDB_SETTING.CA_DTBL.DTBL_CONTACT = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);

                            ctrlAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_CONTACT);

                            #region[For validating data type and length for data field]

                            // Runs the same SELECT a second time through a data reader, only to
                            // read column metadata.
                            SQLiteCommand objCommand = new SQLiteCommand(strSQL, CDB_SETTING.USER_SQCONN);
                            SQLiteDataReader reader = objCommand.ExecuteReader();
                            // GetSchemaTable returns one row per result column, describing its
                            // name, type and size. The rows are kept in
                            // CDataBuffer.dtblContactSchema so other code can check contact field
                            // values against them.
                            CDataBuffer.dtblContactSchema = reader.GetSchemaTable();
                            // Only the schema table is kept. The reader is closed before the
                            // contact key settings are applied.
                            reader.Close();

                            #endregion

                            // ContactID auto-increments from 1, and the branch below moves the
                            // seed past the last loaded ContactID.
                            CDB_SETTING.CA_DTBL.DTBL_CONTACT.Columns["ContactID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_CONTACT.Columns["ContactID"].AutoIncrementSeed = 1;
                            CDB_SETTING.CA_DTBL.DTBL_CONTACT.Columns["STATUS"].DefaultValue = 'N';

                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey =
                                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ContactID"] };

                            // For example, if the last contact row has ContactID 7, the next
                            // contact added in memory gets ContactID 8. The (int) unboxing
                            // requires ContactID to be an Int32 column.
                            if (CDB_SETTING.CA_DTBL.DTBL_CONTACT.Rows.Count != 0)
                            {
                                CDB_SETTING.CA_DTBL.DTBL_CONTACT.Columns["ContactID"].AutoIncrementSeed =
                                         ((int)CDB_SETTING.CA_DTBL.DTBL_CONTACT.Rows[CDB_SETTING.CA_DTBL.DTBL_CONTACT.Rows.Count - 1]["ContactID"] + 1);
                            }
                            break;

                        // The original key mapping table gets an auto-increment ID and a primary
                        // key only. Its seed stays at 1 and no default rows are created.
                        case (int)CEnum.DB_OBJ_INDEX.TBL_KEYMAPPING:

                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                                CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);

                            ctrlAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING);

                            CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING.Columns["ID"].AutoIncrementSeed = 1;

                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey =
                                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };
                            break;

                        // The dial modification table gets the standard sequence with seed
                        // adjustment and no default rows.
                        case (int)CEnum.DB_OBJ_INDEX.TBL_DIALMODIFY:

                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                                CDB_SETTING.CA_DTBL.DTBL_DIALMODIFY = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);

                            ctrlAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_DIALMODIFY);

                            CDB_SETTING.CA_DTBL.DTBL_DIALMODIFY.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_DIALMODIFY.Columns["ID"].AutoIncrementSeed = 1;

                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey =
                                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };

                            if (CDB_SETTING.CA_DTBL.DTBL_DIALMODIFY.Rows.Count != 0)
                            {
                                CDB_SETTING.CA_DTBL.DTBL_DIALMODIFY.Columns["ID"].AutoIncrementSeed =
                                         ((int)CDB_SETTING.CA_DTBL.DTBL_DIALMODIFY.Rows[CDB_SETTING.CA_DTBL.DTBL_DIALMODIFY.Rows.Count - 1]["ID"] + 1);
                            }
                            break;

                        // Grid view settings get the standard sequence with seed adjustment.
                        // Nothing is seeded when the table is empty.
                        case (int)CEnum.DB_OBJ_INDEX.TBL_GRIDVIEWSETTING:

                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                                CDB_SETTING.CA_DTBL.DTBL_GRIDSETTING = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);

                            ctrlAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_GRIDSETTING);

                            CDB_SETTING.CA_DTBL.DTBL_GRIDSETTING.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_GRIDSETTING.Columns["ID"].AutoIncrementSeed = 1;

                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey =
                                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };

                            if (CDB_SETTING.CA_DTBL.DTBL_GRIDSETTING.Rows.Count != 0)
                            {
                                CDB_SETTING.CA_DTBL.DTBL_GRIDSETTING.Columns["ID"].AutoIncrementSeed =
                                         ((int)CDB_SETTING.CA_DTBL.DTBL_GRIDSETTING.Rows[CDB_SETTING.CA_DTBL.DTBL_GRIDSETTING.Rows.Count - 1]["ID"] + 1);
                            }
                            break;

                        // Direct call entries get the standard sequence with seed adjustment and
                        // no default rows.
                        case (int)CEnum.DB_OBJ_INDEX.TBL_DIRECTCALL:

                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                                CDB_SETTING.CA_DTBL.DTBL_DIRECTCALL = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);

                            ctrlAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_DIRECTCALL);

                            CDB_SETTING.CA_DTBL.DTBL_DIRECTCALL.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_DIRECTCALL.Columns["ID"].AutoIncrementSeed = 1;

                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey =
                                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };

                            if (CDB_SETTING.CA_DTBL.DTBL_DIRECTCALL.Rows.Count != 0)
                            {
                                CDB_SETTING.CA_DTBL.DTBL_DIRECTCALL.Columns["ID"].AutoIncrementSeed =
                                         ((int)CDB_SETTING.CA_DTBL.DTBL_DIRECTCALL.Rows[CDB_SETTING.CA_DTBL.DTBL_DIRECTCALL.Rows.Count - 1]["ID"] + 1);
                            }
                            break;

                        // Supervisor data is held in DTBL_ICDSP. Unlike most tables, its seed is
                        // not moved past existing IDs.
                        case (int)CEnum.DB_OBJ_INDEX.TBL_SUPERVISOR:

                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                                CDB_SETTING.CA_DTBL.DTBL_ICDSP = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);
                                
                            ctrlAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_ICDSP);

                            CDB_SETTING.CA_DTBL.DTBL_ICDSP.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_ICDSP.Columns["ID"].AutoIncrementSeed = 1;

                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey =
                                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };

                            /** 0036488 **/
                            if (CDB_SETTING.CA_DTBL.DTBL_ICDSP.Rows.Count == 0)
                            {
                                // InitialOptionSupervisor seeds the table only when bIsCheck is
                                // true and no supervisor row was loaded.
                                if (bIsCheck)
                                    InitialOptionSupervisor();
                            }
                            break;

                        // Internal forward history gets the standard sequence with seed
                        // adjustment. An empty table stays empty.
                        case (int)CEnum.DB_OBJ_INDEX.TBL_FWDINHISTORY:

                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                                CDB_SETTING.CA_DTBL.DTBL_FWDINHISTORY = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);

                            ctrlAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_FWDINHISTORY);

                            CDB_SETTING.CA_DTBL.DTBL_FWDINHISTORY.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_FWDINHISTORY.Columns["ID"].AutoIncrementSeed = 1;

                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey =
                                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };

                            if (CDB_SETTING.CA_DTBL.DTBL_FWDINHISTORY.Rows.Count != 0)
                            {
                                CDB_SETTING.CA_DTBL.DTBL_FWDINHISTORY.Columns["ID"].AutoIncrementSeed =
                                         ((int)CDB_SETTING.CA_DTBL.DTBL_FWDINHISTORY.Rows[CDB_SETTING.CA_DTBL.DTBL_FWDINHISTORY.Rows.Count - 1]["ID"] + 1);
                            }
                            break;

                        // External forward history is handled the same way as internal forward
                        // history.
                        case (int)CEnum.DB_OBJ_INDEX.TBL_FWDEXHISTORY:

                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                                CDB_SETTING.CA_DTBL.DTBL_FWDEXHISTORY = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);

                            ctrlAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_FWDEXHISTORY);

                            CDB_SETTING.CA_DTBL.DTBL_FWDEXHISTORY.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_FWDEXHISTORY.Columns["ID"].AutoIncrementSeed = 1;

                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey =
                                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };

                            if (CDB_SETTING.CA_DTBL.DTBL_FWDEXHISTORY.Rows.Count != 0)
                            {
                                CDB_SETTING.CA_DTBL.DTBL_FWDEXHISTORY.Columns["ID"].AutoIncrementSeed =
                                         ((int)CDB_SETTING.CA_DTBL.DTBL_FWDEXHISTORY.Rows[CDB_SETTING.CA_DTBL.DTBL_FWDEXHISTORY.Rows.Count - 1]["ID"] + 1);
                            }
                            break;

                        // For the LDAP server list, the seed is raised when rows exist. Otherwise
                        // the default list is created only when bIsCheck is true.
                        case (int)CEnum.DB_OBJ_INDEX.TBL_LDAPSERVERLIST:

                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                                CDB_SETTING.CA_DTBL.DTBL_LDAPSERVERLIST = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);

                            ctrlAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_LDAPSERVERLIST);

                            CDB_SETTING.CA_DTBL.DTBL_LDAPSERVERLIST.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_LDAPSERVERLIST.Columns["ID"].AutoIncrementSeed = 1;

                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey =
                                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };

                            if (CDB_SETTING.CA_DTBL.DTBL_LDAPSERVERLIST.Rows.Count != 0)
                            {
                                CDB_SETTING.CA_DTBL.DTBL_LDAPSERVERLIST.Columns["ID"].AutoIncrementSeed =
                                         ((int)CDB_SETTING.CA_DTBL.DTBL_LDAPSERVERLIST.Rows[CDB_SETTING.CA_DTBL.DTBL_LDAPSERVERLIST.Rows.Count - 1]["ID"] + 1);
                            }
                            else
                            {
                                // InitialLdapServerList runs only in the empty-table branch, so
                                // stored server entries are never overwritten by defaults here.
                                if (bIsCheck)
                                    InitialLdapServerList();
                            }
                            break;

                        // The LDAP name list mirrors the server list: the seed is raised when rows
                        // exist, and defaults come from InitialLdapNameList only when the table is
                        // empty and bIsCheck is true.
                        case (int)CEnum.DB_OBJ_INDEX.TBL_LDAPNAMELIST:

                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                                CDB_SETTING.CA_DTBL.DTBL_LDAPNAMELIST = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);

                            ctrlAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_LDAPNAMELIST);


                            CDB_SETTING.CA_DTBL.DTBL_LDAPNAMELIST.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_LDAPNAMELIST.Columns["ID"].AutoIncrementSeed = 1;

                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey =
                                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };

                            if (CDB_SETTING.CA_DTBL.DTBL_LDAPNAMELIST.Rows.Count != 0)
                            {
                                CDB_SETTING.CA_DTBL.DTBL_LDAPNAMELIST.Columns["ID"].AutoIncrementSeed =
                                         ((int)CDB_SETTING.CA_DTBL.DTBL_LDAPNAMELIST.Rows[CDB_SETTING.CA_DTBL.DTBL_LDAPNAMELIST.Rows.Count - 1]["ID"] + 1);
                            }
                            else
                            {
                                if (bIsCheck)
                                    InitialLdapNameList();
                            }
                            break;

                        // The contact group list is stored in CDataBuffer.dtblContactGroupList,
                        // not in CA_DTBL, so code using contact groups reaches this table through
                        // CDataBuffer.
                        case (int)CEnum.DB_OBJ_INDEX.TBL_CONTACTGROUPLIST:

                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                                CDataBuffer.dtblContactGroupList = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);

                            ctrlAdapter.Fill(CDataBuffer.dtblContactGroupList);

                            CDataBuffer.dtblContactGroupList.Columns["ID"].AutoIncrement = true;
                            CDataBuffer.dtblContactGroupList.Columns["ID"].AutoIncrementSeed = 1;


                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey =
                                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };

                            // For example, if the last group row has ID 5, the next group added in
                            // memory gets ID 6.
                            if (CDataBuffer.dtblContactGroupList.Rows.Count != 0)
                            {
                                CDataBuffer.dtblContactGroupList.Columns["ID"].AutoIncrementSeed =
                                         ((int)CDataBuffer.dtblContactGroupList.Rows[CDataBuffer.dtblContactGroupList.Rows.Count - 1]["ID"] + 1);
                            }
                            break;

                        #region [TBL_MESSAGE]

                        // The message table gets the standard sequence, then a size check against
                        // the configured message log limit.
                        case (int)CEnum.DB_OBJ_INDEX.TBL_MESSAGE:

                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                                CDB_SETTING.CA_DTBL.DTBL_MESSAGE = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);

                            ctrlAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_MESSAGE);


                            CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Columns["ID"].AutoIncrementSeed = 1;

                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey =
                                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };

                            if (CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Rows.Count != 0)
                            {
                                CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Columns["ID"].AutoIncrementSeed =
                                         ((int)CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Rows[CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Rows.Count - 1]["ID"] + 1);
                            }

                            /// Check For Message Waiting Limitation.
                            if (CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Rows.Count > CDataBuffer.iMessageLog)
                            {
                                // Runs only when the loaded row count is above
                                // CDataBuffer.iMessageLog. For example, with iMessageLog 50, 53
                                // rows trigger the call and exactly 50 rows do not. The seed has
                                // already been set from the full row set before this call.
                                MessageWaitingLimitation();
                            }
                            break;

                        #endregion

                        // The function key table gets a seed adjustment when rows exist. When it
                        // is empty and bIsCheck is true, InitialFunctionKeyInfo creates default
                        // keys.
                        case (int)CEnum.DB_OBJ_INDEX.TBL_FUNCTIONKEY:

                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                                CDB_SETTING.CA_DTBL.DTBL_FUNCTIONKEY = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);

                            ctrlAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_FUNCTIONKEY);

                            CDB_SETTING.CA_DTBL.DTBL_FUNCTIONKEY.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_FUNCTIONKEY.Columns["ID"].AutoIncrementSeed = 1;

                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey =
                                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };

                            if (CDB_SETTING.CA_DTBL.DTBL_FUNCTIONKEY.Rows.Count != 0)
                            {
                                CDB_SETTING.CA_DTBL.DTBL_FUNCTIONKEY.Columns["ID"].AutoIncrementSeed =
                                         ((int)CDB_SETTING.CA_DTBL.DTBL_FUNCTIONKEY.Rows[CDB_SETTING.CA_DTBL.DTBL_FUNCTIONKEY.Rows.Count - 1]["ID"] + 1);
                            }
                            else
                            {
                                if (bIsCheck)
                                    InitialFunctionKeyInfo();
                            }
                            break;

                        // The absent message icon table gets the standard sequence. Defaults are
                        // created in the empty branch below.
                        case (int)CEnum.DB_OBJ_INDEX.TBL_ABSENTMESSAGICON: //19

                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                                CDB_SETTING.CA_DTBL.DTBL_ABSENTMESSAGE = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);

                            ctrlAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_ABSENTMESSAGE);

                            CDB_SETTING.CA_DTBL.DTBL_ABSENTMESSAGE.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_ABSENTMESSAGE.Columns["ID"].AutoIncrementSeed = 1;

                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey =
                                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };

                            if (CDB_SETTING.CA_DTBL.DTBL_ABSENTMESSAGE.Rows.Count != 0)
                            {
                                CDB_SETTING.CA_DTBL.DTBL_ABSENTMESSAGE.Columns["ID"].AutoIncrementSeed =
                                         ((int)CDB_SETTING.CA_DTBL.DTBL_ABSENTMESSAGE.Rows[CDB_SETTING.CA_DTBL.DTBL_ABSENTMESSAGE.Rows.Count - 1]["ID"] + 1);
                            }
                            else
                            {
                                // The default icons are built for whichever extension
                                // CDataBuffer.strExt holds when this line runs.
                                if (bIsCheck)
                                    InitialAbsentMessageIcon(CDataBuffer.strExt);
                            }
                            break;

                        // The icon link table also gets STATUS 'N' as the default for new rows, in
                        // addition to the standard key handling.
                        case (int)CEnum.DB_OBJ_INDEX.TBL_ABSENTMESSAGICONLINK: //20

                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                                CDB_SETTING.CA_DTBL.DTBL_ABSENTMSGICONLINK = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);

                            ctrlAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_ABSENTMSGICONLINK);

                            CDB_SETTING.CA_DTBL.DTBL_ABSENTMSGICONLINK.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_ABSENTMSGICONLINK.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.CA_DTBL.DTBL_ABSENTMSGICONLINK.Columns["STATUS"].DefaultValue = 'N';   //0027452

                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey =
                                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };

                            if (CDB_SETTING.CA_DTBL.DTBL_ABSENTMSGICONLINK.Rows.Count != 0)
                            {
                                CDB_SETTING.CA_DTBL.DTBL_ABSENTMSGICONLINK.Columns["ID"].AutoIncrementSeed =
                                         ((int)CDB_SETTING.CA_DTBL.DTBL_ABSENTMSGICONLINK.Rows[CDB_SETTING.CA_DTBL.DTBL_ABSENTMSGICONLINK.Rows.Count - 1]["ID"] + 1);
                            }
                            else
                            {
                                // Like the icon table, default links are created for
                                // CDataBuffer.strExt, and only when no link row was loaded and
                                // bIsCheck is true.
                                if (bIsCheck)
                                    InitialAbsentMsgIconLink(CDataBuffer.strExt);
                            }
                            break;

                        // The default translated function list gets STATUS 'N' for new rows, and
                        // InitialDefTranslatedFunctList(false) fills it when it is empty and
                        // bIsCheck is true.
                        case (int)CEnum.DB_OBJ_INDEX.TBL_DEFTRANSLATEDFUNCTLIST:

                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                                CDB_SETTING.CA_DTBL.DTBL_DEFTRANSLATEDFUNCTLIST = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);

                            ctrlAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_DEFTRANSLATEDFUNCTLIST);

                            CDB_SETTING.CA_DTBL.DTBL_DEFTRANSLATEDFUNCTLIST.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_DEFTRANSLATEDFUNCTLIST.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.CA_DTBL.DTBL_DEFTRANSLATEDFUNCTLIST.Columns["STATUS"].DefaultValue = 'N';

                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey =
                                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };

                            if (CDB_SETTING.CA_DTBL.DTBL_DEFTRANSLATEDFUNCTLIST.Rows.Count != 0)
                            {
                                CDB_SETTING.CA_DTBL.DTBL_DEFTRANSLATEDFUNCTLIST.Columns["ID"].AutoIncrementSeed =
                                         ((int)CDB_SETTING.CA_DTBL.DTBL_DEFTRANSLATEDFUNCTLIST.Rows[CDB_SETTING.CA_DTBL.DTBL_DEFTRANSLATEDFUNCTLIST.Rows.Count - 1]["ID"] + 1);
                            }
                            else
                            {
                                if (bIsCheck)
                                    InitialDefTranslatedFunctList(false);
                            }
                            break;

                        // Account code history gets the standard sequence with seed adjustment and
                        // no default rows.
                        case (int)CEnum.DB_OBJ_INDEX.TBL_ACCOUNTHISTORY:

                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                                CDB_SETTING.CA_DTBL.DTBL_ACCOUNTHISTORY = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);

                            ctrlAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_ACCOUNTHISTORY);

                            CDB_SETTING.CA_DTBL.DTBL_ACCOUNTHISTORY.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_ACCOUNTHISTORY.Columns["ID"].AutoIncrementSeed = 1;

                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey =
                                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };

                            if (CDB_SETTING.CA_DTBL.DTBL_ACCOUNTHISTORY.Rows.Count != 0)
                            {
                                CDB_SETTING.CA_DTBL.DTBL_ACCOUNTHISTORY.Columns["ID"].AutoIncrementSeed =
                                         ((int)CDB_SETTING.CA_DTBL.DTBL_ACCOUNTHISTORY.Rows[CDB_SETTING.CA_DTBL.DTBL_ACCOUNTHISTORY.Rows.Count - 1]["ID"] + 1);
                            }
                            break;

                        // When the centralized voice mail table is empty and bIsCheck is true, two
                        // rows are created directly here instead of through an Initial* helper.
                        case (int)CEnum.DB_OBJ_INDEX.TBL_CETRALIZED_VM:

                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                                CDB_SETTING.CA_DTBL.DTBL_CENTRALIZEDVM = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);

                            ctrlAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_CENTRALIZEDVM);

                            CDB_SETTING.CA_DTBL.DTBL_CENTRALIZEDVM.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_CENTRALIZEDVM.Columns["ID"].AutoIncrementSeed = 1;

                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey =
                                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };

                            if (CDB_SETTING.CA_DTBL.DTBL_CENTRALIZEDVM.Rows.Count != 0)
                            {
                                CDB_SETTING.CA_DTBL.DTBL_CENTRALIZEDVM.Columns["ID"].AutoIncrementSeed =
                                         ((int)CDB_SETTING.CA_DTBL.DTBL_CENTRALIZEDVM.Rows[CDB_SETTING.CA_DTBL.DTBL_CENTRALIZEDVM.Rows.Count - 1]["ID"] + 1);
                            }
                            else
                            {
                                if (bIsCheck)
                                {
                                    //initial 2 default rows
                                    CDB_SETTING.CA_DTBL.DTBL_CENTRALIZEDVM.Rows.Add();
                                    CDB_SETTING.CA_DTBL.DTBL_CENTRALIZEDVM.Rows.Add();

                                    // The two new rows are passed to UpdateTable for
                                    // cadb_CentralizedVM with the user-database selector.
                                    UpdateTable(
                                        CEnum.DBTBL_INTEGER.db_centralizedVM,
                                        "cadb_CentralizedVM",
                                        CEnum.DB_INTEGER.DB_USER);
                                }
                            }
                            break;
                        //cadb_keymapping_v2 field
                        case (int)CEnum.DB_OBJ_INDEX.TBL_KEYMAPPINGV2:

                            // The v2 key mapping table gets an auto-increment ID and a primary key
                            // only. There is no seed adjustment and no default rows.
                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                                CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING_V2 = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);

                            ctrlAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING_V2);

                            CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING_V2.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING_V2.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };
                            break;
                        case (int)CEnum.DB_OBJ_INDEX.TBL_KEYMAPPINGV2INFO:

                            // The v2 info table is keyed and auto-incremented on PID. Its rows
                            // were already limited to the current DBVersion by the WHERE clause
                            // added above, so an empty table here means no stored rows for that
                            // version.
                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                                CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING_V2INFO = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);

                            ctrlAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING_V2INFO);

                            CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING_V2INFO.Columns["PID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING_V2INFO.Columns["PID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["PID"] };
                            break;
                        // Conference Group
                        case (int)CEnum.DB_OBJ_INDEX.TBL_CONFGROUP:

                            // Conference groups get the standard sequence. The seed step uses
                            // Convert.ToInt32 instead of an unboxing cast.
                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                                CDB_SETTING.CA_DTBL.DTBL_CONFGROUP = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);

                            ctrlAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_CONFGROUP);

                            CDB_SETTING.CA_DTBL.DTBL_CONFGROUP.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_CONFGROUP.Columns["ID"].AutoIncrementSeed = 1;

                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey =
                                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };

                            if (CDB_SETTING.CA_DTBL.DTBL_CONFGROUP.Rows.Count != 0)
                            {
                                // Convert.ToInt32 accepts any numeric type stored in ID, for
                                // example a 64-bit value of 9 becomes seed 10. The (int) cast used
                                // in the other cases throws unless the value is exactly Int32.
                                CDB_SETTING.CA_DTBL.DTBL_CONFGROUP.Columns["ID"].AutoIncrementSeed =
                                         Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_CONFGROUP.Rows[CDB_SETTING.CA_DTBL.DTBL_CONFGROUP.Rows.Count - 1]["ID"]) + 1;
                            }

                            break;
                        //Conference Group Member
                        case (int)CEnum.DB_OBJ_INDEX.TBL_CONFGROUPMEMBER:

                            // Conference group members get an auto-increment ID and a primary key,
                            // but their seed is left at 1.
                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                                CDB_SETTING.CA_DTBL.DTBL_CONFGROUPMEMBER = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);

                            ctrlAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_CONFGROUPMEMBER);

                            CDB_SETTING.CA_DTBL.DTBL_CONFGROUPMEMBER.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_CONFGROUPMEMBER.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey =
                                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };

                            break;

                        //info of Ext. and Disa No.
                        case (int)CEnum.DB_OBJ_INDEX.TBL_USERSETTINGS:
                            // User settings have no auto-increment column. The primary key is Ext,
                            // so each extension can appear only once in memory.
                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                                CDB_SETTING.CA_DTBL.DTBL_USERSETTINGS = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);

                            ctrlAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_USERSETTINGS);

                            // ExtPIN and DisaNo default to empty strings, not DBNull, for rows
                            // added in memory.
                            CDB_SETTING.CA_DTBL.DTBL_USERSETTINGS.Columns["ExtPIN"].DefaultValue = string.Empty;
                            CDB_SETTING.CA_DTBL.DTBL_USERSETTINGS.Columns["DisaNo"].DefaultValue = string.Empty;

                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey =
                                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["Ext"] };

                            // Unlike every other case, InitialUserSettings runs whenever bIsCheck
                            // is true, even if rows were loaded.
                            if (bIsCheck)
                                InitialUserSettings();

                            break;

                        //MyList
                        case (int)CEnum.DB_OBJ_INDEX.TBL_MYLIST:
                            // MyList is loaded only in server mode and outside BASIC_MODE.
                            // Otherwise this case does nothing, dtblMyList is neither created nor
                            // filled here, and the adapter built above is not used.
                            if (CDataBuffer.boIsServerMode && CDataBuffer.CurrentCAMode != CEnum.eCA_MODE.BASIC_MODE)
                            {
                                if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                                    CDataBuffer.dtblMyList = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);

                                ctrlAdapter.Fill(CDataBuffer.dtblMyList);

                                CDataBuffer.dtblMyList.Columns["ID"].AutoIncrement = true;
                                CDataBuffer.dtblMyList.Columns["ID"].AutoIncrementSeed = 1;
                                // Rows added in memory start with BIsReqRequired false.
                                CDataBuffer.dtblMyList.Columns["BIsReqRequired"].DefaultValue = false;

                                CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey =
                                                    new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };

                                if (CDataBuffer.dtblMyList.Rows.Count != 0)
                                {
                                    // For example, if the last MyList row has ID 30, the next
                                    // MyList row added in memory gets ID 30 + 1 = 31.
                                    CDataBuffer.dtblMyList.Columns["ID"].AutoIncrementSeed =
                                             ((int)CDataBuffer.dtblMyList.Rows[CDataBuffer.dtblMyList.Rows.Count - 1]["ID"] + 1);
                                }

                                // The six columns below are added to the in-memory table after
                                // Fill. Testing only PBXAssocId stops a repeat call on the same
                                // table from adding them a second time.
                                if (!CDataBuffer.dtblMyList.Columns.Contains("PBXAssocId"))
                                {
                                    CDataBuffer.dtblMyList.Columns.Add("PBXAssocId", typeof(int));
                                    CDataBuffer.dtblMyList.Columns.Add("Ext_Flag", typeof(int));
                                    // Moves Ext_Flag to ordinal 1, right after the first column,
                                    // and shifts the columns that followed it one place to the
                                    // right.
                                    CDataBuffer.dtblMyList.Columns["Ext_Flag"].SetOrdinal(1);
                                    // CAStatus and ExtStatus are typed with the CDataStrucMain
                                    // enums, so values assigned to them must be of those enum
                                    // types.
                                    CDataBuffer.dtblMyList.Columns.Add("CAStatus", typeof(CDataStrucMain.ExtensionStatus));
                                    CDataBuffer.dtblMyList.Columns.Add("ExtStatus", typeof(CDataStrucMain.LineStatus));
                                    CDataBuffer.dtblMyList.Columns.Add("AbsentMsg", typeof(string));
                                    CDataBuffer.dtblMyList.Columns.Add("FwdDND", typeof(string));
                                }
                            }
                            break;

                        //MyListTab
                        case (int)CEnum.DB_OBJ_INDEX.TBL_MYLISTTAB:
                            // MyListTab uses the same server-mode and non-BASIC_MODE condition as
                            // MyList, and is skipped entirely otherwise.
                            if(CDataBuffer.boIsServerMode && CDataBuffer.CurrentCAMode != CEnum.eCA_MODE.BASIC_MODE)
                            {
                                if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                                    CDataBuffer.dtblMYListTab = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);

                                ctrlAdapter.Fill(CDataBuffer.dtblMYListTab);

                                CDataBuffer.dtblMYListTab.Columns["ID"].AutoIncrement = true;
                                CDataBuffer.dtblMYListTab.Columns["ID"].AutoIncrementSeed = 1;

                                CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey =
                                                    new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };

                                // The seed comes from this separate table, not from the rows in
                                // dtblMYListTab, which the SELECT capped at MYLISTTABLIMIT. For
                                // example, if the last row here has ID 20, new tabs start at ID
                                // 21.
                                DataTable tblTemp = GetDataTableValues(CEnum.DBTBL_INTEGER.db_myListTab, strSQLtable[i]);

                                if(tblTemp.Rows.Count != 0)
                                {
                                    CDataBuffer.dtblMYListTab.Columns["ID"].AutoIncrementSeed =
                                             ((int)tblTemp.Rows[tblTemp.Rows.Count - 1]["ID"] + 1);
                                }
                                // The temporary table is disposed as soon as the seed is read.
                                // Only dtblMYListTab stays in use.
                                tblTemp.Dispose();
                                tblTemp = null;
                            }
                            break;

                        case (int)CEnum.DB_OBJ_INDEX.TBL_SERVER:
                            // The server table is loaded only when boIsUseNetwork is set. It has a
                            // primary key on ID but no auto-increment, so rows added in memory
                            // must supply their own ID to meet the key.
                            if (CDataBuffer.boIsUseNetwork)
                            {
                                if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                                    CDataBuffer.dtblServer = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);

                                ctrlAdapter.Fill(CDataBuffer.dtblServer);

                                CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey =
                                                    new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };
                            }
                            break;

                            //MyListContactGroup
                        case (int)CEnum.DB_OBJ_INDEX.TBL_MYLISTCONTACTGROUP:
                            // The MyList contact group table follows the same mode condition as
                            // MyList, and gets the standard key and seed handling inside it.
                            if(CDataBuffer.boIsServerMode && CDataBuffer.CurrentCAMode != CEnum.eCA_MODE.BASIC_MODE)
                            {
                                if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                                    CDataBuffer.dtblMyListContactGroup = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);

                                ctrlAdapter.Fill(CDataBuffer.dtblMyListContactGroup);

                                CDataBuffer.dtblMyListContactGroup.Columns["ID"].AutoIncrement = true;
                                CDataBuffer.dtblMyListContactGroup.Columns["ID"].AutoIncrementSeed = 1;

                                CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey =
                                                    new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };

                                if (CDataBuffer.dtblMyListContactGroup.Rows.Count != 0)
                                {
                                    CDataBuffer.dtblMyListContactGroup.Columns["ID"].AutoIncrementSeed =
                                             ((int)CDataBuffer.dtblMyListContactGroup.Rows[CDataBuffer.dtblMyListContactGroup.Rows.Count - 1]["ID"] + 1);
                                }
                            }
                            break;

                        //TBL_FOLLOWME
                        case (int)CEnum.DB_OBJ_INDEX.TBL_FOLLOWME:

                            // Follow Me gets the standard sequence with seed adjustment and no
                            // default rows.
                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                                CDB_SETTING.CA_DTBL.DTBL_FOLLOWME = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);

                            ctrlAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_FOLLOWME);

                            CDB_SETTING.CA_DTBL.DTBL_FOLLOWME.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_FOLLOWME.Columns["ID"].AutoIncrementSeed = 1;

                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey =
                                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };

                            if (CDB_SETTING.CA_DTBL.DTBL_FOLLOWME.Rows.Count != 0)
                            {
                                CDB_SETTING.CA_DTBL.DTBL_FOLLOWME.Columns["ID"].AutoIncrementSeed =
                                         ((int)CDB_SETTING.CA_DTBL.DTBL_FOLLOWME.Rows[CDB_SETTING.CA_DTBL.DTBL_FOLLOWME.Rows.Count - 1]["ID"] + 1);
                            }
                            break;

                        // The using-phone registration table gets the standard sequence with seed
                        // adjustment and no default rows.
                        case (int)CEnum.DB_OBJ_INDEX.TBL_MYUSINGPHONE: //34

                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                                CDB_SETTING.CA_DTBL.DTBL_MYUSINGPHONE = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);

                            ctrlAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_MYUSINGPHONE);

                            CDB_SETTING.CA_DTBL.DTBL_MYUSINGPHONE.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_MYUSINGPHONE.Columns["ID"].AutoIncrementSeed = 1;

                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey =
                                                new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };

                            if (CDB_SETTING.CA_DTBL.DTBL_MYUSINGPHONE.Rows.Count != 0)
                            {
                                CDB_SETTING.CA_DTBL.DTBL_MYUSINGPHONE.Columns["ID"].AutoIncrementSeed =
                                         ((int)CDB_SETTING.CA_DTBL.DTBL_MYUSINGPHONE.Rows[CDB_SETTING.CA_DTBL.DTBL_MYUSINGPHONE.Rows.Count - 1]["ID"] + 1);
                            }

                            break;
                    }
                    #endregion
                    // Set at the end of every pass, so it becomes true after the first table and
                    // stays true unless an exception replaces it.
                    bResult = true;
                }
            }
            catch (Exception exception)
            {
                // Only the exception message is logged, tagged with the method name. The stack
                // trace is not recorded.
                CErrorLog.writeError("[CCmdManager- SetupDBUser]" + exception.Message.ToString());
                // Any failure during the load, such as a missing column, an ID of unexpected type
                // or a failed query, leads to UpGradeDataTable on m_UserDBPath. Its result becomes
                // the return value.
                bResult = UpGradeDataTable(CEnum.DB_INTEGER.DB_USER, m_UserDBPath);
                if (bResult)
                {
                    // Default tables are created only after a successful upgrade. The tables not
                    // reached before the exception are not reloaded by this call.
                    CreateDefaultDataTable(false);
                }
            }

            // True after a complete load or a successful upgrade after a failure. False when the
            // load failed and the upgrade failed too.
            return bResult;
        }
    }
}
