/*
 * Checks that contact, group, option, key and history changes made through the program's own
 * windows and data classes reach the database files. Most tests make a change, call
 * TestDataBase.Start to drop memory and reload the files, and then assert on the rows read back. A
 * value that only lived in memory would therefore fail the assertion. The last two tests use a
 * DataTableIndexer on an in-memory table only. They check how the index follows deleted and
 * changed rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CA.Contact;
using CA.Contact_List;
using CA.DataBase;
using CA.History;
using CA.Login;
using CA.Main;
using CA.Options;
using GlobalData.DataStructure;
using Xunit;
using static CA.Tests.Forms;

namespace CA.Tests
{
    // The databases in a temporary folder, loaded as at start and after login (CDataBuffer.InitDataBuffer,
    // InitUserDataBuffer); TestDataBase.Start drops what is in memory and loads the files again, as
    // a new start of the program does.
    // The windows need a display: run under xvfb-run.
    public class ContactTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so every test gets its own
        /// temporary databases, and Dispose releases them afterwards.
        /// </summary>
        private readonly TestDataBase m_DataBase = new TestDataBase();

        public ContactTests()
        {
            // Loading before each test makes the CDataBuffer tables come from this test's files
            // rather than from what an earlier test left in memory.
            TestDataBase.Start();
        }

        public void Dispose()
        {
            m_DataBase.Dispose();
        }

        [Fact]
        public void PersonalContactIsAddedEditedAndDeleted()
        {
            // With -1 as the id, updateDatabase adds a new row. The lookup after the reload finds
            // exactly one Alice and takes her ContactID from it.
            using (CContactList editor = new CContactList(-1, ContactListMode.PersonalContact, -1))
            {
                Field(editor, "Contact_Name").Text = "Alice";
                Field(editor, "Phone_Office").Text = "201";
                editor.updateDatabase();
            }
            TestDataBase.Start();
            // Assert.Single fails unless exactly one row matches and returns that row. Its
            // ContactID is the key that the next editor opens and that the delete uses.
            int id = (int)Assert.Single(CDataBuffer.dtblContactList.Select("Contact_Name = 'Alice'"))["ContactID"];

            using (CContactList editor = new CContactList(id, ContactListMode.PersonalContact, -1))
            {
                // Opening the editor with the saved id loads the stored fields, so the office
                // number written by the first editor shows again.
                Assert.Equal("201", Field(editor, "Phone_Office").Text);
                Field(editor, "Contact_Name").Text = "Alice Lee";
                editor.updateDatabase();
            }
            TestDataBase.Start();
            // The rename must keep the same ContactID. A second row or a new id would make this
            // lookup fail.
            Assert.Equal("Alice Lee", Assert.Single(CDataBuffer.dtblContactList.Select("ContactID = " + id))["Contact_Name"]);

            // The contact list deletes the rows selected in its grid.
            using (DataGridView grid = new DataGridView())
            {
                // The grid only needs a "contactID" column. It carries the id of the row that
                // DeleteHistory is asked to remove from the contact list table.
                grid.Columns.Add("contactID", "contactID");
                grid.Rows.Add((object)id);
                Assert.True(CWrapManager.DeleteHistory(new ArrayList { grid.Rows[0] }, CEnum.DBTBL_INTEGER.db_contactlist));
            }
            TestDataBase.Start();
            Assert.Empty(CDataBuffer.dtblContactList.Select("ContactID = " + id));
        }

        [Fact]
        public void PhoneNumberSetWithOtherCharactersKeepsItsDigits()
        {
            using (CContactList editor = new CContactList(-1, ContactListMode.PersonalContact, -1))
            {
                // The field drops the other characters as the text is set, so "(201) 555" becomes
                // "201555".
                Field(editor, "Phone_Office").Text = "(201) 555";
                Assert.Equal("201555", Field(editor, "Phone_Office").Text);
            }
        }

        [Fact]
        public void ContactGroupIsMadeRenamedAndRemoved()
        {
            // The group control is one shared instance. SetDataTable is called again after every
            // reload so that dtblGroup reflects the files just loaded.
            CustomizeGroupCtrl groups = CustomizeGroupCtrl.m_singleton;
            groups.SetDataTable(Mode.ContactListGroup);
            Assert.True(groups.AddNewContactGroup("Team"));
            groups.UpdateContactGroup();

            TestDataBase.Start();
            groups.SetDataTable(Mode.ContactListGroup);
            int id = (int)Assert.Single(groups.dtblGroup.Select("Group_Name = 'Team'"))["ID"];
            Assert.True(groups.EditContactGroup("Crew", id));
            groups.UpdateContactGroup();

            TestDataBase.Start();
            groups.SetDataTable(Mode.ContactListGroup);
            // Rows.Find works only on the primary key, so dtblGroup must have ID as its key for
            // this lookup and the null check below.
            Assert.Equal("Crew", groups.dtblGroup.Rows.Find(id)["Group_Name"]);
            // No UpdateContactGroup follows the delete, yet the row is gone after the reload, so
            // DeleteContactGroup writes on its own.
            Assert.True(groups.DeleteContactGroup(id));

            TestDataBase.Start();
            groups.SetDataTable(Mode.ContactListGroup);
            Assert.Null(groups.dtblGroup.Rows.Find(id));
        }

        [Fact]
        public void PbxExtensionListIsCopiedIntoTheContacts()
        {
            // Clearing leaves only the two members set below to be copied.
            GlobalData.CAcqInfo.ExtensionGroupMemberDictionary.Clear();
            // One group, number 1 named "Sales", which both members point to through extGroupNo.
            CDataBuffer.lstGetExtensionGroupList = new List<ClientEngine.DataStructure.CDataStructGetListMember.ExtensionGroupList>
            {
                new ClientEngine.DataStructure.CDataStructGetListMember.ExtensionGroupList { extGroupNo = 1, extGroupName = "Sales" }
            };
            // The second member has an empty name, to test what the copy uses instead.
            foreach (string[] member in new[] { new[] { "101", "Ann" }, new[] { "102", "" } })
            {
                GlobalData.CAcqInfo.ExtensionGroupMemberDictionary[member[0]] = new ClientEngine.DataStructure.CDataStructGetListMember.ExtensionGroupMember
                {
                    deviceNumber = member[0], memberName = member[1], extGroupNo = 1
                };
            }

            Assert.True(CCpyPBXList.GetInstance().CpyPBXList(false));

            TestDataBase.Start();
            // A member with a name keeps it as the contact name.
            Assert.Equal("Ann", Assert.Single(CDataBuffer.dtblContactList.Select("Phone_Office = '101'"))["Contact_Name"]);
            DataRow noName = Assert.Single(CDataBuffer.dtblContactList.Select("Phone_Office = '102'"));
            // With an empty member name the device number becomes the contact name, and Section
            // joins group number and name with a colon: 1 and "Sales" give "1:Sales".
            Assert.Equal("102", noName["Contact_Name"]);
            Assert.Equal("1:Sales", noName["Section"]);
        }

        // The first login of a Basic-Express client (chosen, or the downgrade of an unlicensed Pro)
        // loads the contact table that the next start of the basic client reads.
        [Fact]
        public void FirstBasicLoginLoadsTheBasicContactTable()
        {
            // Both modes are process-wide statics, so they are saved here and put back at the end
            // for the tests that follow.
            CEnum.CAMode userMode = CLogin.CAUserMode;
            CEnum.CAMode currentMode = CDataBuffer.CurrentCAMode;
            using (CLogin login = new CLogin())
            {
                login.setCAExtNumber("101");
                login.setCAIPAddress("127.0.0.1");
                CLogin.CAUserMode = CEnum.CAMode.basic;
                // A successful reply object is passed straight to LoginValidation, so the login is
                // accepted without a server.
                Assert.True(login.LoginValidation(new ClientEngine.DataStructure.CDataStrucPBXControl.CALogin
                {
                    enumLoginResult = ClientEngine.DataStructure.CDataStrucMain.CALoginError.LoginSuccess,
                    reqResult = ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.Success
                }));
            }
            // As CMain does once the login is accepted.
            CDataBuffer.CurrentCAMode = CLogin.CAUserMode;
            Assert.True(CDataBuffer.InitUserDataBuffer());
            // After a basic login, TBL_CONTACT names the basic contact table that
            // InitUserDataBuffer just loaded.
            Assert.Equal("cadb_contactbasic", CEnum.DBTBL_NAME.TBL_CONTACT);
            CLogin.CAUserMode = userMode;
            CDataBuffer.CurrentCAMode = currentMode;
        }

        [Fact]
        public void KeyAssignmentAndCentralizedVoiceMailComeBackAfterRestart()
        {
            using (COption options = new COption())
            {
                // Button.PerformClick does nothing on a control that cannot be selected, so the
                // window must be shown for the clicks below to act.
                options.Show();

                // A button works on the page the user has opened.
                TabControl pages = (TabControl)Field(options, "tc_Option");
                pages.SelectedTab = (TabPage)Field(options, "tp_KeyMapping");
                DataGridView keys = (DataGridView)Field(options, "dgv_KeyMapping");
                // The second cell holds the function name and the third the assigned key, which is
                // checked after the dialog closes.
                DataGridViewRow hold = keys.Rows.Cast<DataGridViewRow>().Single(r => "Hold".Equals(r.Cells[1].Value));
                // The current cell tells btn_KeyEdit which function's key to change.
                keys.CurrentCell = hold.Cells[1];
                WhenOpen<CKeyAssign>(dialog =>
                {
                    ((CheckBox)Field(dialog, "chkCtrl")).Checked = true;
                    Field(dialog, "txtAssignKey").Text = "H";
                    // Keys is a flags enum, so (Keys.H | Keys.Control).ToString() gives "H,
                    // Control", the KeyID read back after the reload. The Ctrl box and "H" give
                    // the shown text "Ctrl + H".
                    Field(dialog, "lblKeyID").Text = (Keys.H | Keys.Control).ToString();
                    ((Button)Field(dialog, "btnOK")).PerformClick();
                });
                ((Button)Field(options, "btn_KeyEdit")).PerformClick();
                // The grid shows the new key at once, before the options are saved with OK.
                Assert.Equal("Ctrl + H", hold.Cells[2].Value);

                pages.SelectedTab = (TabPage)Field(options, "tp_VoiceMail");
                WhenOpen<CCentralizedVMSetting>(dialog =>
                {
                    Field(dialog, "txtbox_PBXCode1").Text = "9";
                    Field(dialog, "txtbox_ExtensioNo1").Text = "500";
                    Field(dialog, "txtbox_Name1").Text = "Central";
                    ((Button)Field(dialog, "btn_ok")).PerformClick();
                });
                ((Button)Field(options, "btn_VMEdit")).PerformClick();

                ((Button)Field(options, "btn_OK")).PerformClick();
            }

            // The saved values must have been written by the options OK, since this reload reads
            // only the files.
            TestDataBase.Start();
            clsKeyMapping saved = new clsKeyMapping();
            // GetKeyMappingByKeyName fills saved and returns true when a mapping named "Hold"
            // exists.
            Assert.True(CDataBuffer.KeyMappingData.GetKeyMappingByKeyName("Hold", saved));
            Assert.Equal("Ctrl + H", saved.AssignKey);
            Assert.Equal("H, Control", saved.KeyID);
            Assert.Equal("500", CDataBuffer.dtblCentralizedVM.Rows[0]["ExtensionNo"]);
            Assert.Equal("Central", CDataBuffer.dtblCentralizedVM.Rows[0]["Name"]);
        }

        [Fact]
        public void HistoryWindowListsTheCallsMade()
        {
            // Type 0 is the call that the missed-call view keeps; type 3 is left out of it.
            AddCall(0, "301", "Missed caller");
            AddCall(3, "302", "Called party");

            using (CHistory history = new CHistory((int)CHistory.CHistroySelectedMode.AllCall, null))
            {
                DataGridView calls = (DataGridView)Field(history, "dgv_History");
                // In the all-calls view both stored calls show.
                Assert.Equal(2, calls.Rows.Count);

                // Changing the mode filters the same grid again, leaving only the type 0 call with
                // number 301.
                history.ShowModeSelectionChanged((int)CHistory.CHistroySelectedMode.MissedCall);
                Assert.Equal("301", Assert.Single(calls.Rows.Cast<DataGridViewRow>()).Cells["col_PhoneNo"].Value);
            }
        }

        // A finished call as the call control stores it.
        private static void AddCall(int iType, string strPhoneNo, string strName)
        {
            DataTable call = CDtblSchema.Schema(CEnum.DBTBL_INTEGER.db_history, false);
            // The schema table may already hold a row. If so, that row is filled in place;
            // otherwise a new row is added.
            DataRow row = call.Rows.Count > 0 ? call.Rows[0] : call.Rows.Add();
            row["Type"] = iType;
            row["Phone_No"] = strPhoneNo;
            row["Name"] = strName;
            row["Start_Time"] = DateTime.Now;
            row["End_Time"] = DateTime.Now;
            CWrapManager.History(call, -1, false);
        }

        // The index of the contact rows by server and office number, as CDataBuffer.MyListPhoneOfficeIndex
        // keeps it: a row without a server is deleted, and a server whose only row is deleted has no
        // rows left in the index.
        [Fact]
        public void DeletedContactRowsLeaveTheServerIndex()
        {
            DataTable contacts = new DataTable("MYList");
            contacts.Columns.Add("PBXAssocId", typeof(int));
            contacts.Columns.Add("PhoneOffice", typeof(string));
            // The index keys rows by PBXAssocId first and PhoneOffice second.
            DataTableIndexer<DataRow, int, string> index = new DataTableIndexer<DataRow, int, string>(contacts, "PBXAssocId", "PhoneOffice");

            // A row still in the Added state is removed from the table outright by Delete. The
            // index must let go of a row that never had a server value.
            contacts.Rows.Add(DBNull.Value, "201").Delete();
            Assert.Empty(contacts.Rows);

            DataRow row = contacts.Rows.Add(1, "101");
            // ContactAscKey is true while server 1 has a row and false once its only row is
            // deleted.
            Assert.True(index.ContactAscKey(1));
            row.Delete();
            Assert.False(index.ContactAscKey(1));
        }

        // A contact whose office number or server changes is found under its new keys only, and
        // once, also after the contact list files it again (CScreen.SetupContactList).
        [Fact]
        public void ChangedContactRowIsFoundUnderItsNewKeys()
        {
            DataTable contacts = new DataTable("MYList");
            contacts.Columns.Add("PBXAssocId", typeof(int));
            contacts.Columns.Add("PhoneOffice", typeof(string));
            contacts.Columns.Add("contactID", typeof(int));
            DataTableIndexer<DataRow, int, string> index = new DataTableIndexer<DataRow, int, string>(contacts, "PBXAssocId", "PhoneOffice");

            DataRow row = contacts.Rows.Add(1, "101", 7);
            // Changing the office number moves the row from key (1, "101") to (1, "102") without
            // any call to the index.
            row["PhoneOffice"] = "102";
            Assert.Null(index[1, "101"]);
            Assert.Same(row, index[1, "102"]);
            // Filing the row again under its old number must not add a second entry under the new
            // key.
            index.OnTableNewRow("101", row);
            Assert.Single(index.FindAllRows(1, "102"));

            // Changing the server moves the row to (2, "102") and leaves server 1 with no rows.
            row["PBXAssocId"] = 2;
            Assert.Same(row, index[2, "102"]);
            Assert.False(index.ContactAscKey(1));
        }
    }
}
