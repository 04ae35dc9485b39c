/*
 * Exercises the SQLite user database behind CDataBuffer. The tests cover the tables a first start
 * creates, a contact round trip through CWrapManager, the upgrade of an older file, grid layout
 * saving, and CCmdManager.RollBack. There is no constructor, so each test calls TestDataBase.Start
 * itself. A test writes, starts again, and reads the rows back through the CDBSetting.CA_DTBL
 * tables. Tables opens the user file directly with SQLite to see what the file itself holds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using CA.DataBase;
using CA.Main;
using Xunit;

namespace CA.Tests
{
    // The databases in a temporary folder, loaded as the program does at start (CDataBuffer.InitDataBuffer)
    // and after the login of extension 101 (InitUserDataBuffer). Run under xvfb-run.
    public class DataBaseTests : IDisposable
    {
        /// <summary>
        /// A new instance per test, as xUnit builds one for each test, so each test has its own
        /// folder of files.
        /// </summary>
        private readonly TestDataBase m_DataBase = new TestDataBase();

        /// <summary>
        /// The path of the user database file in the test's folder, used when opening the file
        /// directly.
        /// </summary>
        private string UserPath
        {
            get { return Path.Combine(m_DataBase.Folder, CDBSetting.USER_DB_FILE); }
        }

        public void Dispose()
        {
            m_DataBase.Dispose();
        }

        [Fact]
        public void NewUserDatabaseGetsEveryTable()
        {
            TestDataBase.Start();

            HashSet<string> tables = Tables();
            foreach (string name in new string[] { "cadb_functionlist", "cadb_option", "cadb_login", "cadb_history", "cadb_SpeedDial", "cadb_dialhistory", "cadb_contactNbasic", "cadb_contactbasic", "cadb_keymapping", "cadb_dialmodification", "cadb_gridviewsetting", "cadb_directcall", "cadb_supervisor", "cadb_fwdInternalhistory", "cadb_fwdexternalhistory", "cadb_LDAP_Server_List", "cadb_LDAP_Name_List", "cadb_Contact_Group_List", "cadb_message", "cadb_functionKey", "cadb_AbsentMessageIcon", "cadb_AbsentMsgIconLink", "cadb_DefTransFunctList", "cadb_AccountCodeHistory", "cadb_CentralizedVM", "cadb_keymapping_v2", "cadb_keymapping_v2info", "cadb_ConferenceGroup", "cadb_ConferenceGroupMember", "cadb_usersettings", "cadb_myListContact", "cadb_MyListTab", "cadb_NetworkConnection", "cadb_MYListContactGroup", "cadb_followme", "cadb_MyUsingPhone" })
            {
                Assert.Contains(name, tables);
            }
            Assert.NotNull(CDBSetting.CA_DTBL.DTBL_MYUSINGPHONE);
            // The defaults of a first login: one option row and the extension's own settings.
            Assert.Single(CDataBuffer.dtblOption.Rows);
            // The first login was as extension 101, so exactly one settings row exists for it.
            Assert.Single(CDBSetting.CA_DTBL.DTBL_USERSETTINGS.Select("Ext = '101'"));
        }

        [Fact]
        public void ContactSavedThroughWrapManagerIsReadBackBySetupDBUser()
        {
            TestDataBase.Start();

            DataTable contact = CDtblSchema.Schema(CEnum.DBTBL_INTEGER.db_contactlist, false);
            DataRow row = contact.NewRow();
            row["Contact_Name"] = "Alice";
            row["Phone_Office"] = "201";
            // Contact_Group is set as an int. Assert.Equal(1, ...) compares against a boxed int,
            // so the column must come back as Int32, not just as the value 1.
            row["Contact_Group"] = 1;
            contact.Rows.Add(row);
            Assert.True(CWrapManager.ContactList(contact, -1, false, false));

            TestDataBase.Start();
            // Select() without a filter returns every row; Single shows the new file held no other
            // contact.
            DataRow read = Assert.Single(CDBSetting.CA_DTBL.DTBL_CONTACT.Select());
            Assert.Equal("Alice", read["Contact_Name"]);
            Assert.Equal("201", read["Phone_Office"]);
            Assert.Equal(1, read["Contact_Group"]);
        }

        [Fact]
        public void UpgradeOfAnOlderUserDatabaseKeepsTheRows()
        {
            // An older file: a contact table with fewer columns and no cadb_MyUsingPhone.
            TestDataBase.Start();
            // The program's side is closed before the file is changed directly with SQLite.
            TestDataBase.Close();
            using (SQLiteConnection sConn = new SQLiteConnection("Data Source=" + UserPath))
            {
                sConn.Open();
                // Rebuilds the contact table with four columns and one row, and removes
                // cadb_MyUsingPhone, to give the older layout.
                new SQLiteCommand("DROP TABLE cadb_contactNbasic; DROP TABLE cadb_MyUsingPhone; " +
                    "CREATE TABLE cadb_contactNbasic (ContactID INT PRIMARY KEY, Contact_Name TEXT, Phone_Office TEXT, STATUS TEXT); " +
                    "INSERT INTO cadb_contactNbasic VALUES (4, 'Bob', '202', 'N');", sConn).ExecuteNonQuery();
            }

            TestDataBase.Start();    // finds the old layout and upgrades the file
            TestDataBase.Start();    // loads the upgraded file as it is

            Assert.Contains("cadb_MyUsingPhone", Tables());
            // Email is not among the four old columns, so its presence shows the upgrade added
            // columns.
            Assert.True(CDBSetting.CA_DTBL.DTBL_CONTACT.Columns.Contains("Email"));
            DataRow read = Assert.Single(CDBSetting.CA_DTBL.DTBL_CONTACT.Select());
            // The old row keeps its ContactID of 4 through the upgrade.
            Assert.Equal(4, read["ContactID"]);
            Assert.Equal("Bob", read["Contact_Name"]);
            Assert.Equal("202", read["Phone_Office"]);
        }

        // A history grid's layout is saved with the window state, as for any other grid.
        [Fact]
        public void HistoryGridLayoutKeepsTheWindowState()
        {
            TestDataBase.Start();

            // 10 is read back below as X_Location, and the last argument, 1, as WindowState.
            Assert.True(CWrapManager.GridViewSetting("History_All", null, -1, -1, null, 10, 20, 300, 200, true, false, 1));

            TestDataBase.Start();
            DataRow read = Assert.Single(CDBSetting.CA_DTBL.DTBL_GRIDSETTING.Select("Column_Name = 'History_All'"));
            Assert.Equal(1, read["WindowState"]);
            Assert.Equal(10, read["X_Location"]);
        }

        // After an update that failed, RollBack gives the table its saved rows back.
        [Fact]
        public void RollBackUndoesTheUnsavedChanges()
        {
            DataTable contact = new DataTable();
            contact.Columns.Add("Contact_Name", typeof(string));
            contact.Rows.Add("Alice");
            // AcceptChanges makes "Alice" the saved state. The edit to "Bob" and the added "Carol"
            // are the unsaved changes.
            contact.AcceptChanges();
            contact.Rows[0]["Contact_Name"] = "Bob";
            contact.Rows.Add("Carol");

            CCmdManager.RollBack(contact);

            // A single row holding "Alice" shows both the edit and the added row were undone.
            DataRow read = Assert.Single(contact.Select());
            Assert.Equal("Alice", read["Contact_Name"]);
        }

        private HashSet<string> Tables()
        {
            // The expected names mix cases, such as cadb_SpeedDial and cadb_functionlist, so names
            // are compared ignoring case.
            HashSet<string> tables = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            using (SQLiteConnection sConn = new SQLiteConnection("Data Source=" + UserPath))
            {
                sConn.Open();
                using (SQLiteDataReader reader = new SQLiteCommand(CDBSetting.STR_GETALLTABLES, sConn).ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // The first column of each row that STR_GETALLTABLES returns is a table
                        // name.
                        tables.Add(reader.GetString(0));
                    }
                }
            }
            return tables;
        }
    }
}
