/*
 * Loads the application tables from SQLite into the shared in-memory DataSet CDB_SETTING.DS_COMMON
 * and keeps a reference to each one in a field of CDB_SETTING.CA_DTBL. For each of 24 table names,
 * the select text is built by index from CDB_SETTING.strAPISQLSelect and filled through a
 * SQLiteDataAdapter on CDB_SETTING.APP_SQCONN. Each table then gets an auto-incrementing ID column
 * that is also its primary key. Except for cadb_appInfo, the seed is moved past the last loaded ID
 * so rows added in memory continue the numbering. Any exception is logged and passed to
 * UpGradeDataTable, and InitialAppInfo runs if that call returns true.
 */
using System;

using System.Data;

using IniFiles;

using LoggerIF;

using System.Data.SQLite;




using CA.Main;




namespace CA.DataBase

{
	internal partial class CCmdManager

	{
		/// <summary>
		/// Returns true when all 24 tables load, and otherwise whatever UpGradeDataTable returns.
		/// Tables added before the failing one stay in DS_COMMON, because the catch path removes
		/// nothing. DataTableCollection.Add throws DuplicateNameException for a name already
		/// present, so a second call against an unchanged DS_COMMON fails on index 0 and goes
		/// straight to the catch block.
		/// </summary>
		private static bool SetupDBApplication(bool strflag)

		{

			// Starts false. Every switch case sets it to true, and the catch block overwrites it,
			// so the returned value comes from whichever of these ran last.
			bool blnRet = false;



			// An entry's position here is both its switch case number and its index into
			// CDB_SETTING.strAPISQLSelect. Inserting or reordering a name means moving the
			// matching select prefix and case as well. Cases 0 and 23 add their tables by literal
			// name rather than by strTablename[i], so those literals must stay equal to the first
			// and last entries.
			string[] strTablename = new string []{	"cadb_appInfo",

								"cadb_TrunkMember",

								"cadb_ExtensionGroupList",

								"cadb_ExtensionGroupMember",

								"cadb_IncomingGroupList",

								"cadb_IncomingGroupMember",

								"cadb_VMGroupList",

								"cadb_VMGroupMember",

								"cadb_BroadCastGroupList",

								"cadb_BroadcastMember",

								"cadb_SpeedDial",

								"cadb_TrunkList",

								"cadb_FeatureList",

								"cadb_ExternalSensor",

								"cadb_PagingGroup",

            "cadb_SpeedDial_Tenant1",

            "cadb_SpeedDial_Tenant2",

            "cadb_SpeedDial_Tenant3",

            "cadb_SpeedDial_Tenant4",

            "cadb_SpeedDial_Tenant5",

            "cadb_SpeedDial_Tenant6",

            "cadb_SpeedDial_Tenant7",

             "cadb_SpeedDial_Tenant8",

             "cadb_ExtensionHistory"};



			// A single try wraps the whole loop, so an exception in any table stops loading of all
			// later tables and jumps to the upgrade path.
			try{

				// Runs for indexes 0 to 23, and each index has a case below, so a loop that
				// completes always leaves blnRet true.
				for(int i=0;i<strTablename.Length;i++){

					// The prefix is joined directly to the name: index 3 yields strAPISQLSelect[3]
					// followed by cadb_ExtensionGroupMember. strAPISQLSelect needs at least 24
					// entries, because a shorter array throws IndexOutOfRangeException here and
					// lands in the catch block.
					string queryString = CDB_SETTING.strAPISQLSelect[i] + strTablename[i]; 

					// A new adapter is built for each table. Fill opens CDB_SETTING.APP_SQCONN if
					// it is closed and restores its earlier state afterwards, as DbDataAdapter
					// does.
					SQLiteDataAdapter da = new SQLiteDataAdapter(queryString, CDB_SETTING.APP_SQCONN);



					// Each case follows the same steps: register a table in DS_COMMON, store it in
					// its CA_DTBL field, fill it, make ID auto-incrementing, set ID as the primary
					// key and, in cases 1 to 23, reseed from the last row.
					switch(i){

						case 0: // appinfo

							// The table is added before Fill so that the adapter writes into the
							// same instance that CA_DTBL and DS_COMMON both refer to. Fill builds
							// the columns from the query result.
							CDB_SETTING.CA_DTBL.DTBL_APPINFO = CDB_SETTING.DS_COMMON.Tables.Add("cadb_appInfo");

							da.Fill(CDB_SETTING.CA_DTBL.DTBL_APPINFO);



							// ID settings can only follow Fill, because the column exists once
							// Fill has created the schema. If the query returns no ID column, the
							// indexer yields null and this line throws into the catch block.
							CDB_SETTING.CA_DTBL.DTBL_APPINFO.Columns["ID"].AutoIncrement = true;

							// This case never moves the seed past the loaded rows, so generated
							// IDs count from this seed rather than from the highest loaded ID.
							CDB_SETTING.CA_DTBL.DTBL_APPINFO.Columns["ID"].AutoIncrementSeed = 1;

							// A primary key needs unique ID values among the loaded rows.
							// Duplicates make this assignment throw, which sends control to the
							// catch block.
							CDB_SETTING.DS_COMMON.Tables["cadb_appInfo"].PrimaryKey = new DataColumn[]{CDB_SETTING.DS_COMMON.Tables["cadb_appInfo"].Columns["ID"]};

							

							// Set inside each case rather than once after the loop. A later table
							// that fails still reaches the catch block, which replaces this value.
							blnRet = true;

							break;



						case 1:	// trunk member

							CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPMEMBER = CDB_SETTING.DS_COMMON.Tables.Add(strTablename[i]);

							da.Fill(CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPMEMBER);



							// Seed 1 is only the fallback for an empty table. The check below
							// replaces it once rows were loaded.
							CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPMEMBER.Columns["ID"].AutoIncrement = true;

							CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPMEMBER.Columns["ID"].AutoIncrementSeed = 1;



							// Looks the table up by the literal cadb_TrunkMember. A mismatch with
							// strTablename[1] would return null from the indexer and throw here.
							CDB_SETTING.DS_COMMON.Tables["cadb_TrunkMember"].PrimaryKey = new DataColumn[]{CDB_SETTING.DS_COMMON.Tables["cadb_TrunkMember"].Columns["ID"]};

						

							// Only a non-empty table is reseeded. An empty result keeps seed 1, so
							// the first row added in memory gets ID 1.
							if(CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPMEMBER.Rows.Count!=0){

								// The next ID is the last filled row's ID plus one. If that row
								// has ID 41, the seed becomes 42, and with the default step of 1
								// new rows get 42, 43 and so on. This matches the highest ID only
								// when rows arrive in ascending ID order, and a DBNull ID makes
								// Convert.ToInt32 throw InvalidCastException.
								CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPMEMBER.Columns["ID"].AutoIncrementSeed = Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPMEMBER.Rows[CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPMEMBER.Rows.Count-1]["ID"])+1;

							}



							blnRet = true;

							break;



						// Index 2 fills DTBL_EXTGROUPLIST. Its primary key lookup below uses the
						// literal cadb_ExtensionGroupList, which must stay equal to
						// strTablename[2].
						case 2:	// extension group

							CDB_SETTING.CA_DTBL.DTBL_EXTGROUPLIST = CDB_SETTING.DS_COMMON.Tables.Add(strTablename[i]);

							da.Fill(CDB_SETTING.CA_DTBL.DTBL_EXTGROUPLIST);

					

							CDB_SETTING.CA_DTBL.DTBL_EXTGROUPLIST.Columns["ID"].AutoIncrement = true;

							CDB_SETTING.CA_DTBL.DTBL_EXTGROUPLIST.Columns["ID"].AutoIncrementSeed = 1;



							CDB_SETTING.DS_COMMON.Tables["cadb_ExtensionGroupList"].PrimaryKey = new DataColumn[]{CDB_SETTING.DS_COMMON.Tables["cadb_ExtensionGroupList"].Columns["ID"]};

						

							if(CDB_SETTING.CA_DTBL.DTBL_EXTGROUPLIST.Rows.Count!=0){

								CDB_SETTING.CA_DTBL.DTBL_EXTGROUPLIST.Columns["ID"].AutoIncrementSeed = Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_EXTGROUPLIST.Rows[CDB_SETTING.CA_DTBL.DTBL_EXTGROUPLIST.Rows.Count-1]["ID"])+1;

							}



							blnRet = true;

							break;



						// Index 3 fills DTBL_EXTGROUPMEMBER and is reseeded the same way as case
						// 1.
						case 3:

							CDB_SETTING.CA_DTBL.DTBL_EXTGROUPMEMBER = CDB_SETTING.DS_COMMON.Tables.Add(strTablename[i]);

							da.Fill(CDB_SETTING.CA_DTBL.DTBL_EXTGROUPMEMBER);



							CDB_SETTING.CA_DTBL.DTBL_EXTGROUPMEMBER.Columns["ID"].AutoIncrement = true;

							CDB_SETTING.CA_DTBL.DTBL_EXTGROUPMEMBER.Columns["ID"].AutoIncrementSeed = 1;



							CDB_SETTING.DS_COMMON.Tables["cadb_ExtensionGroupMember"].PrimaryKey = new DataColumn[]{CDB_SETTING.DS_COMMON.Tables["cadb_ExtensionGroupMember"].Columns["ID"]};

						

							if(CDB_SETTING.CA_DTBL.DTBL_EXTGROUPMEMBER.Rows.Count!=0){

								CDB_SETTING.CA_DTBL.DTBL_EXTGROUPMEMBER.Columns["ID"].AutoIncrementSeed = Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_EXTGROUPMEMBER.Rows[CDB_SETTING.CA_DTBL.DTBL_EXTGROUPMEMBER.Rows.Count-1]["ID"])+1;

							}



							blnRet = true;

							break;



						// Index 4 fills DTBL_INCOMINGGROUPLIST. Its body is only indented
						// differently, and the steps are identical.
						case 4:

							CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPLIST = CDB_SETTING.DS_COMMON.Tables.Add(strTablename[i]);

							da.Fill(CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPLIST);



						CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPLIST.Columns["ID"].AutoIncrement = true;

						CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPLIST.Columns["ID"].AutoIncrementSeed = 1;



						CDB_SETTING.DS_COMMON.Tables["cadb_IncomingGroupList"].PrimaryKey = new DataColumn[]{CDB_SETTING.DS_COMMON.Tables["cadb_IncomingGroupList"].Columns["ID"]};

						

						if(CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPLIST.Rows.Count!=0){

							// Example: a last loaded ID of 7 gives seed 8.
							CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPLIST.Columns["ID"].AutoIncrementSeed = Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPLIST.Rows[CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPLIST.Rows.Count-1]["ID"])+1;

						}



						blnRet = true;

						break;



						// Index 5 fills DTBL_INCOMINGGROUPMEMBER, and its key lookup uses
						// cadb_IncomingGroupMember.
						case 5:

							CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPMEMBER = CDB_SETTING.DS_COMMON.Tables.Add(strTablename[i]);

							da.Fill(CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPMEMBER);



							CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPMEMBER.Columns["ID"].AutoIncrement = true;

							CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPMEMBER.Columns["ID"].AutoIncrementSeed = 1;



							CDB_SETTING.DS_COMMON.Tables["cadb_IncomingGroupMember"].PrimaryKey = new DataColumn[]{CDB_SETTING.DS_COMMON.Tables["cadb_IncomingGroupMember"].Columns["ID"]};

						

							if(CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPMEMBER.Rows.Count!=0){

								CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPMEMBER.Columns["ID"].AutoIncrementSeed = Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPMEMBER.Rows[CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPMEMBER.Rows.Count-1]["ID"])+1;

							}



							blnRet = true;

							break;



						// Index 6 fills DTBL_VMGROUPLIST, and its key lookup uses
						// cadb_VMGroupList.
						case 6:

							CDB_SETTING.CA_DTBL.DTBL_VMGROUPLIST = CDB_SETTING.DS_COMMON.Tables.Add(strTablename[i]);

							da.Fill(CDB_SETTING.CA_DTBL.DTBL_VMGROUPLIST);

					

							CDB_SETTING.CA_DTBL.DTBL_VMGROUPLIST.Columns["ID"].AutoIncrement = true;

							CDB_SETTING.CA_DTBL.DTBL_VMGROUPLIST.Columns["ID"].AutoIncrementSeed = 1;



							CDB_SETTING.DS_COMMON.Tables["cadb_VMGroupList"].PrimaryKey = new DataColumn[]{CDB_SETTING.DS_COMMON.Tables["cadb_VMGroupList"].Columns["ID"]};

						

							if(CDB_SETTING.CA_DTBL.DTBL_VMGROUPLIST.Rows.Count!=0){

								CDB_SETTING.CA_DTBL.DTBL_VMGROUPLIST.Columns["ID"].AutoIncrementSeed = Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_VMGROUPLIST.Rows[CDB_SETTING.CA_DTBL.DTBL_VMGROUPLIST.Rows.Count-1]["ID"])+1;

							}



							blnRet = true;

							break;



						// Index 7 fills DTBL_VMGROUPMEMBER, and its key lookup uses
						// cadb_VMGroupMember.
						case 7:

							CDB_SETTING.CA_DTBL.DTBL_VMGROUPMEMBER = CDB_SETTING.DS_COMMON.Tables.Add(strTablename[i]);

							da.Fill(CDB_SETTING.CA_DTBL.DTBL_VMGROUPMEMBER);



							CDB_SETTING.CA_DTBL.DTBL_VMGROUPMEMBER.Columns["ID"].AutoIncrement = true;

							CDB_SETTING.CA_DTBL.DTBL_VMGROUPMEMBER.Columns["ID"].AutoIncrementSeed = 1;



							CDB_SETTING.DS_COMMON.Tables["cadb_VMGroupMember"].PrimaryKey = new DataColumn[]{CDB_SETTING.DS_COMMON.Tables["cadb_VMGroupMember"].Columns["ID"]};

						

							if(CDB_SETTING.CA_DTBL.DTBL_VMGROUPMEMBER.Rows.Count!=0){

								CDB_SETTING.CA_DTBL.DTBL_VMGROUPMEMBER.Columns["ID"].AutoIncrementSeed = Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_VMGROUPMEMBER.Rows[CDB_SETTING.CA_DTBL.DTBL_VMGROUPMEMBER.Rows.Count-1]["ID"])+1;

							}



							blnRet = true;

							break;



						// Index 8 fills DTBL_BROADCASTLIST. Its key lookup uses
						// cadb_BroadCastGroupList with a capital C, matching strTablename[8] but
						// not the spelling of cadb_BroadcastMember in case 9.
						case 8:

							CDB_SETTING.CA_DTBL.DTBL_BROADCASTLIST = CDB_SETTING.DS_COMMON.Tables.Add(strTablename[i]);

							da.Fill(CDB_SETTING.CA_DTBL.DTBL_BROADCASTLIST);



							CDB_SETTING.CA_DTBL.DTBL_BROADCASTLIST.Columns["ID"].AutoIncrement = true;

							CDB_SETTING.CA_DTBL.DTBL_BROADCASTLIST.Columns["ID"].AutoIncrementSeed = 1;



							CDB_SETTING.DS_COMMON.Tables["cadb_BroadCastGroupList"].PrimaryKey = new DataColumn[]{CDB_SETTING.DS_COMMON.Tables["cadb_BroadCastGroupList"].Columns["ID"]};

						

							if(CDB_SETTING.CA_DTBL.DTBL_BROADCASTLIST.Rows.Count!=0){

								CDB_SETTING.CA_DTBL.DTBL_BROADCASTLIST.Columns["ID"].AutoIncrementSeed = Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_BROADCASTLIST.Rows[CDB_SETTING.CA_DTBL.DTBL_BROADCASTLIST.Rows.Count-1]["ID"])+1;

							}



							blnRet = true;

							break;



						// Index 9 fills DTBL_BROADCASTMEMBER, and its key lookup uses
						// cadb_BroadcastMember with a lowercase c.
						case 9:	// broadcast

							CDB_SETTING.CA_DTBL.DTBL_BROADCASTMEMBER = CDB_SETTING.DS_COMMON.Tables.Add(strTablename[i]);

							da.Fill(CDB_SETTING.CA_DTBL.DTBL_BROADCASTMEMBER);

							

							CDB_SETTING.CA_DTBL.DTBL_BROADCASTMEMBER.Columns["ID"].AutoIncrement = true;

							CDB_SETTING.CA_DTBL.DTBL_BROADCASTMEMBER.Columns["ID"].AutoIncrementSeed = 1;



							CDB_SETTING.DS_COMMON.Tables["cadb_BroadcastMember"].PrimaryKey = new DataColumn[]{CDB_SETTING.DS_COMMON.Tables["cadb_BroadcastMember"].Columns["ID"]};

						

							if(CDB_SETTING.CA_DTBL.DTBL_BROADCASTMEMBER.Rows.Count!=0){

								CDB_SETTING.CA_DTBL.DTBL_BROADCASTMEMBER.Columns["ID"].AutoIncrementSeed = Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_BROADCASTMEMBER.Rows[CDB_SETTING.CA_DTBL.DTBL_BROADCASTMEMBER.Rows.Count-1]["ID"])+1;

							}



							blnRet = true;

							break;



						// Index 10 fills DTBL_SPEEDDIAL from cadb_SpeedDial, separate from the
						// eight tenant tables in cases 15 to 22.
						case 10:	// speeddail

							CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL = CDB_SETTING.DS_COMMON.Tables.Add(strTablename[i]);

							da.Fill(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL);

					

							CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL.Columns["ID"].AutoIncrement = true;

							CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL.Columns["ID"].AutoIncrementSeed = 1;



							CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial"].PrimaryKey = new DataColumn[]{CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial"].Columns["ID"]};

						

							if(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL.Rows.Count!=0){

								CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL.Columns["ID"].AutoIncrementSeed = Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL.Rows[CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL.Rows.Count-1]["ID"])+1;

							}



							blnRet = true;

							break;



						// Index 11 fills DTBL_TRUNKGROUPLIST from cadb_TrunkList, which is loaded
						// after its member table at index 1.
						case 11:	// trunk

							CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPLIST = CDB_SETTING.DS_COMMON.Tables.Add(strTablename[i]);

							da.Fill(CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPLIST);

					

							CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPLIST.Columns["ID"].AutoIncrement = true;

							CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPLIST.Columns["ID"].AutoIncrementSeed = 1;



							CDB_SETTING.DS_COMMON.Tables["cadb_TrunkList"].PrimaryKey = new DataColumn[]{CDB_SETTING.DS_COMMON.Tables["cadb_TrunkList"].Columns["ID"]};

						

							if(CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPLIST.Rows.Count!=0){

								CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPLIST.Columns["ID"].AutoIncrementSeed = Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPLIST.Rows[CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPLIST.Rows.Count-1]["ID"])+1;

							}



							blnRet = true;

							break;



						// Index 12 fills DTBL_FEATURELIST, and its key lookup uses
						// cadb_FeatureList.
						case 12:

							CDB_SETTING.CA_DTBL.DTBL_FEATURELIST = CDB_SETTING.DS_COMMON.Tables.Add(strTablename[i]);

							da.Fill(CDB_SETTING.CA_DTBL.DTBL_FEATURELIST);

					

							CDB_SETTING.CA_DTBL.DTBL_FEATURELIST.Columns["ID"].AutoIncrement = true;

							CDB_SETTING.CA_DTBL.DTBL_FEATURELIST.Columns["ID"].AutoIncrementSeed = 1;



							CDB_SETTING.DS_COMMON.Tables["cadb_FeatureList"].PrimaryKey = new DataColumn[]{CDB_SETTING.DS_COMMON.Tables["cadb_FeatureList"].Columns["ID"]};

						

							if(CDB_SETTING.CA_DTBL.DTBL_FEATURELIST.Rows.Count!=0){

								CDB_SETTING.CA_DTBL.DTBL_FEATURELIST.Columns["ID"].AutoIncrementSeed = Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_FEATURELIST.Rows[CDB_SETTING.CA_DTBL.DTBL_FEATURELIST.Rows.Count-1]["ID"])+1;

							}



							blnRet = true;

							break;



						// Index 13 fills DTBL_EXTERNALSENSORLIST, and its key lookup uses
						// cadb_ExternalSensor.
						case 13:

							CDB_SETTING.CA_DTBL.DTBL_EXTERNALSENSORLIST = CDB_SETTING.DS_COMMON.Tables.Add(strTablename[i]);

							da.Fill(CDB_SETTING.CA_DTBL.DTBL_EXTERNALSENSORLIST);



							CDB_SETTING.CA_DTBL.DTBL_EXTERNALSENSORLIST.Columns["ID"].AutoIncrement = true;

							CDB_SETTING.CA_DTBL.DTBL_EXTERNALSENSORLIST.Columns["ID"].AutoIncrementSeed = 1;



							CDB_SETTING.DS_COMMON.Tables["cadb_ExternalSensor"].PrimaryKey = new DataColumn[]{CDB_SETTING.DS_COMMON.Tables["cadb_ExternalSensor"].Columns["ID"]};

						

							if(CDB_SETTING.CA_DTBL.DTBL_EXTERNALSENSORLIST.Rows.Count!=0){

								CDB_SETTING.CA_DTBL.DTBL_EXTERNALSENSORLIST.Columns["ID"].AutoIncrementSeed = Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_EXTERNALSENSORLIST.Rows[CDB_SETTING.CA_DTBL.DTBL_EXTERNALSENSORLIST.Rows.Count-1]["ID"])+1;

							}



							blnRet = true;

							break;



						// Index 14 fills DTBL_PAGINGGROUP, and its key lookup uses
						// cadb_PagingGroup.
						case 14:

							CDB_SETTING.CA_DTBL.DTBL_PAGINGGROUP = CDB_SETTING.DS_COMMON.Tables.Add(strTablename[i]);

							da.Fill(CDB_SETTING.CA_DTBL.DTBL_PAGINGGROUP);

					

							CDB_SETTING.CA_DTBL.DTBL_PAGINGGROUP.Columns["ID"].AutoIncrement = true;

							CDB_SETTING.CA_DTBL.DTBL_PAGINGGROUP.Columns["ID"].AutoIncrementSeed = 1;



							CDB_SETTING.DS_COMMON.Tables["cadb_PagingGroup"].PrimaryKey = new DataColumn[]{CDB_SETTING.DS_COMMON.Tables["cadb_PagingGroup"].Columns["ID"]};

						

							if(CDB_SETTING.CA_DTBL.DTBL_PAGINGGROUP.Rows.Count!=0){

								CDB_SETTING.CA_DTBL.DTBL_PAGINGGROUP.Columns["ID"].AutoIncrementSeed = Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_PAGINGGROUP.Rows[CDB_SETTING.CA_DTBL.DTBL_PAGINGGROUP.Rows.Count-1]["ID"])+1;

							}



							blnRet = true;

							break;



              // Indexes 15 to 22 load cadb_SpeedDial_Tenant1 to cadb_SpeedDial_Tenant8 into
              // DTBL_SPEEDDIAL_TENANT1 to DTBL_SPEEDDIAL_TENANT8. The tenant number is always
              // index minus 14.
              case 15:	// speeddail_tenant1

										CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT1 = CDB_SETTING.DS_COMMON.Tables.Add(strTablename[i]);

										da.Fill(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT1);



										CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT1.Columns["ID"].AutoIncrement = true;

										CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT1.Columns["ID"].AutoIncrementSeed = 1;



										CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant1"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant1"].Columns["ID"] };



										if (CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT1.Rows.Count != 0)
                      {

                        // If the last Tenant1 row has ID 100, new Tenant1 rows start at 101. Each
                        // tenant table keeps its own counter.
                        CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT1.Columns["ID"].AutoIncrementSeed = Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT1.Rows[CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT1.Rows.Count - 1]["ID"]) + 1;

                      }



										blnRet = true;

										break;



							// Index 16 loads tenant 2. Its key lookup literal
							// cadb_SpeedDial_Tenant2 must match strTablename[16].
							case 16:

										CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT2 = CDB_SETTING.DS_COMMON.Tables.Add(strTablename[i]);

										da.Fill(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT2);



										CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT2.Columns["ID"].AutoIncrement = true;

										CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT2.Columns["ID"].AutoIncrementSeed = 1;



										CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant2"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant2"].Columns["ID"] };



										if (CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT2.Rows.Count != 0)
										{

                        CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT2.Columns["ID"].AutoIncrementSeed = Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT2.Rows[CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT2.Rows.Count - 1]["ID"]) + 1;

                      }



										blnRet = true;

										break;



							// Index 17 loads tenant 3, and its key lookup uses
							// cadb_SpeedDial_Tenant3.
							case 17:

										CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT3 = CDB_SETTING.DS_COMMON.Tables.Add(strTablename[i]);

										da.Fill(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT3);



										CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT3.Columns["ID"].AutoIncrement = true;

										CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT3.Columns["ID"].AutoIncrementSeed = 1;



										CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant3"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant3"].Columns["ID"] };



										if (CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT3.Rows.Count != 0)
										{

                        CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT3.Columns["ID"].AutoIncrementSeed = Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT3.Rows[CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT3.Rows.Count - 1]["ID"]) + 1;

                      }



										blnRet = true;

										break;



							// Index 18 loads tenant 4, and its key lookup uses
							// cadb_SpeedDial_Tenant4.
							case 18:

										CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT4 = CDB_SETTING.DS_COMMON.Tables.Add(strTablename[i]);

										da.Fill(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT4);



										CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT4.Columns["ID"].AutoIncrement = true;

										CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT4.Columns["ID"].AutoIncrementSeed = 1;



										CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant4"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant4"].Columns["ID"] };



										if (CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT4.Rows.Count != 0)
										{

                        CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT4.Columns["ID"].AutoIncrementSeed = Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT4.Rows[CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT4.Rows.Count - 1]["ID"]) + 1;

                      }



										blnRet = true;

										break;



							// Index 19 loads tenant 5, and its key lookup uses
							// cadb_SpeedDial_Tenant5.
							case 19:

										CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT5 = CDB_SETTING.DS_COMMON.Tables.Add(strTablename[i]);

										da.Fill(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT5);



										CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT5.Columns["ID"].AutoIncrement = true;

										CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT5.Columns["ID"].AutoIncrementSeed = 1;



										CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant5"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant5"].Columns["ID"] };



										if (CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT5.Rows.Count != 0)
										{

                        CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT5.Columns["ID"].AutoIncrementSeed = Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT5.Rows[CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT5.Rows.Count - 1]["ID"]) + 1;

                      }



										blnRet = true;

										break;



							// Index 20 loads tenant 6, and its key lookup uses
							// cadb_SpeedDial_Tenant6.
							case 20:

										CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT6 = CDB_SETTING.DS_COMMON.Tables.Add(strTablename[i]);

										da.Fill(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT6);



										CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT6.Columns["ID"].AutoIncrement = true;

										CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT6.Columns["ID"].AutoIncrementSeed = 1;



										CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant6"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant6"].Columns["ID"] };



										if (CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT6.Rows.Count != 0)
										{

                        CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT6.Columns["ID"].AutoIncrementSeed = Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT6.Rows[CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT6.Rows.Count - 1]["ID"]) + 1;

                      }



										blnRet = true;

										break;



							// Index 21 loads tenant 7, and its key lookup uses
							// cadb_SpeedDial_Tenant7.
							case 21:

										CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT7 = CDB_SETTING.DS_COMMON.Tables.Add(strTablename[i]);

										da.Fill(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT7);



										CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT7.Columns["ID"].AutoIncrement = true;

										CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT7.Columns["ID"].AutoIncrementSeed = 1;



										CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant7"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant7"].Columns["ID"] };



										if (CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT7.Rows.Count != 0)
										{

                        CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT7.Columns["ID"].AutoIncrementSeed = Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT7.Rows[CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT7.Rows.Count - 1]["ID"]) + 1;

                      }



										blnRet = true;

										break;



							// Index 22 loads tenant 8, the last tenant table.
							case 22:	

										CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT8 = CDB_SETTING.DS_COMMON.Tables.Add(strTablename[i]);

										da.Fill(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT8);



										CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT8.Columns["ID"].AutoIncrement = true;

										CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT8.Columns["ID"].AutoIncrementSeed = 1;



										CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant8"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant8"].Columns["ID"] };



										if (CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT8.Rows.Count != 0)
										{

                        CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT8.Columns["ID"].AutoIncrementSeed = Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT8.Rows[CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT8.Rows.Count - 1]["ID"]) + 1;

                      }

                      blnRet = true;

										break;

						// Index 23, the final iteration, stores cadb_ExtensionHistory in
						// DTBL_EXTENSIONLOGIN. The table is added by literal name, which must stay
						// equal to the last array entry.
						case 23:

										CDB_SETTING.CA_DTBL.DTBL_EXTENSIONLOGIN = CDB_SETTING.DS_COMMON.Tables.Add("cadb_ExtensionHistory");

										da.Fill(CDB_SETTING.CA_DTBL.DTBL_EXTENSIONLOGIN);

							

										CDB_SETTING.CA_DTBL.DTBL_EXTENSIONLOGIN.Columns["ID"].AutoIncrement = true;

										CDB_SETTING.CA_DTBL.DTBL_EXTENSIONLOGIN.Columns["ID"].AutoIncrementSeed = 1;



										CDB_SETTING.DS_COMMON.Tables["cadb_ExtensionHistory"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_ExtensionHistory"].Columns["ID"] };

								

										if (CDB_SETTING.CA_DTBL.DTBL_EXTENSIONLOGIN.Rows.Count != 0) {

											// Reseeded like the others. For example, a last ID of
											// 250 makes new history rows start at 251.
											CDB_SETTING.CA_DTBL.DTBL_EXTENSIONLOGIN.Columns["ID"].AutoIncrementSeed = Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_EXTENSIONLOGIN.Rows[CDB_SETTING.CA_DTBL.DTBL_EXTENSIONLOGIN.Rows.Count - 1]["ID"]) + 1;

                    }

                    // Reaching here means all 24 tables loaded, and true is returned.
                    blnRet = true;

                    break;

					}

				}//end of for



			}catch(Exception e){

				// Only the message text is logged, tagged with the class and method names. The
				// exception type and stack are not recorded.
				CErrorLog.writeError("[CCmdManager-SetupDBApplication]"+e.Message.ToString());

				// The call is the same whichever table failed: a failure in case 17 also passes
				// DB_APPINFO and m_AppDBpath. Its boolean result becomes the method's return
				// value.
				blnRet = UpGradeDataTable(CEnum.DB_INTEGER.DB_APPINFO, m_AppDBpath);

				// InitialAppInfo runs only when UpGradeDataTable returns true. On false, the
				// method returns false without calling it.
				if(blnRet){

					// This call and UpGradeDataTable run inside the catch block, so any exception
					// they throw is not caught here and propagates to the caller.
					InitialAppInfo();

				}

			}



			// True after a full load, and otherwise the UpGradeDataTable result. Exceptions from
			// the loading steps do not escape this method.
			return blnRet;

		}



	}

}
