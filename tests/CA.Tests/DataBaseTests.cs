// Moves to tests/CA.Tests/ when src/DataBase leaves the Remove list of src/CA.csproj: until then CA.dll has no CCmdManager.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using CA.DataBase;
using CA.Main;
using Xunit;

namespace CA.Tests
{
    // The user database in a temporary folder, loaded as after login by SetupDBUser (without
    // seeding defaults).
    public class DataBaseTests : IDisposable
    {
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "CADataBaseTests" + Guid.NewGuid().ToString("N"));

        private string UserPath
        {
            get { return Path.Combine(m_dir, CDBSetting.USER_DB_FILE); }
        }

        public DataBaseTests()
        {
            Directory.CreateDirectory(m_dir);
            CDBSetting.m_defaultPath = m_dir;
            ResetMemory();
        }

        public void Dispose()
        {
            CCmdManager.CloseConnection(CDBSetting.USER_SQCONN);
            CDBSetting.USER_SQCONN = null;
            Directory.Delete(m_dir, true);
        }

        [Fact]
        public void NewUserDatabaseGetsEveryTable()
        {
            Assert.True(CCmdManager.CreateUserTable(UserPath, CEnum.DB_INTEGER.DB_USER));

            HashSet<string> tables = Tables();
            foreach (string name in new string[] { "cadb_functionlist", "cadb_option", "cadb_login", "cadb_history", "cadb_SpeedDial", "cadb_dialhistory", "cadb_contactNbasic", "cadb_contactbasic", "cadb_keymapping", "cadb_dialmodification", "cadb_gridviewsetting", "cadb_directcall", "cadb_supervisor", "cadb_fwdInternalhistory", "cadb_fwdexternalhistory", "cadb_LDAP_Server_List", "cadb_LDAP_Name_List", "cadb_Contact_Group_List", "cadb_message", "cadb_functionKey", "cadb_AbsentMessageIcon", "cadb_AbsentMsgIconLink", "cadb_DefTransFunctList", "cadb_AccountCodeHistory", "cadb_CentralizedVM", "cadb_keymapping_v2", "cadb_keymapping_v2info", "cadb_ConferenceGroup", "cadb_ConferenceGroupMember", "cadb_usersettings", "cadb_myListContact", "cadb_MyListTab", "cadb_NetworkConnection", "cadb_MYListContactGroup", "cadb_followme", "cadb_MyUsingPhone" })
            {
                Assert.Contains(name, tables);
            }
            Assert.True(LoadUser());
            Assert.NotNull(CDBSetting.CA_DTBL.DTBL_MYUSINGPHONE);
        }

        [Fact]
        public void ContactSavedThroughWrapManagerIsReadBackBySetupDBUser()
        {
            Assert.True(CCmdManager.CreateUserTable(UserPath, CEnum.DB_INTEGER.DB_USER));
            Assert.True(LoadUser());

            DataTable contact = CDtblSchema.Schema(CEnum.DBTBL_INTEGER.db_contactlist, false);
            DataRow row = contact.NewRow();
            row["Contact_Name"] = "Alice";
            row["Phone_Office"] = "201";
            row["Contact_Group"] = 1;
            contact.Rows.Add(row);
            Assert.True(CWrapManager.ContactList(contact, -1, false, false));

            ReloadUser();
            DataRow read = Assert.Single(CDBSetting.CA_DTBL.DTBL_CONTACT.Select());
            Assert.Equal("Alice", read["Contact_Name"]);
            Assert.Equal("201", read["Phone_Office"]);
            Assert.Equal(1, read["Contact_Group"]);
        }

        [Fact]
        public void UpgradeOfAnOlderUserDatabaseKeepsTheRows()
        {
            // An older file: a contact table with fewer columns and no cadb_MyUsingPhone.
            Assert.True(CCmdManager.CreateUserTable(UserPath, CEnum.DB_INTEGER.DB_USER));
            using (SQLiteConnection sConn = new SQLiteConnection("Data Source=" + UserPath))
            {
                sConn.Open();
                new SQLiteCommand("DROP TABLE cadb_contactNbasic; DROP TABLE cadb_MyUsingPhone; " +
                    "CREATE TABLE cadb_contactNbasic (ContactID INT PRIMARY KEY, Contact_Name TEXT, Phone_Office TEXT, STATUS TEXT); " +
                    "INSERT INTO cadb_contactNbasic VALUES (4, 'Bob', '202', 'N');", sConn).ExecuteNonQuery();
            }

            Assert.True(LoadUser());
            ReloadUser();

            Assert.Contains("cadb_MyUsingPhone", Tables());
            Assert.True(CDBSetting.CA_DTBL.DTBL_CONTACT.Columns.Contains("Email"));
            DataRow read = Assert.Single(CDBSetting.CA_DTBL.DTBL_CONTACT.Select());
            Assert.Equal(4, read["ContactID"]);
            Assert.Equal("Bob", read["Contact_Name"]);
            Assert.Equal("202", read["Phone_Office"]);
        }

        private static void ResetMemory()
        {
            CDBSetting.DS_COMMON = new DataSet();
            CDBSetting.DS_TEMP = new DataSet();
            // No app info row: the mode and the contact table stay at their defaults.
            CDBSetting.CA_DTBL.DTBL_APPINFO = new DataTable();
            CEnum.DBTBL_NAME.TBL_CONTACT = "cadb_contactNbasic";
        }

        private bool LoadUser()
        {
            CCmdManager.m_UserDBPath = UserPath;
            Assert.True(CCmdManager.OpenConn(UserPath, CEnum.DB_INTEGER.DB_USER));
            MethodInfo setup = typeof(CCmdManager).GetMethod("SetupDBUser", BindingFlags.NonPublic | BindingFlags.Static);
            return (bool)setup.Invoke(null, new object[] { false });
        }

        private void ReloadUser()
        {
            CCmdManager.CloseConnection(CDBSetting.USER_SQCONN);
            ResetMemory();
            Assert.True(LoadUser());
        }

        private HashSet<string> Tables()
        {
            HashSet<string> tables = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            using (SQLiteConnection sConn = new SQLiteConnection("Data Source=" + UserPath))
            {
                sConn.Open();
                using (SQLiteDataReader reader = new SQLiteCommand(CDBSetting.STR_GETALLTABLES, sConn).ExecuteReader())
                {
                    while (reader.Read())
                    {
                        tables.Add(reader.GetString(0));
                    }
                }
            }
            return tables;
        }
    }
}
