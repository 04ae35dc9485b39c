using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CA.Common;
using CA.DataBase;
using CA.Login;
using CA.Main;
using CA.Options;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Components.CDialog;
using Xunit;

namespace CA.Tests
{
    /// <summary>
    /// The program (CMain, in this process) in server mode behind the licence check, logged in
    /// once for the tests of the class (a second CMain in one process does not log in).
    /// </summary>
    public class ServerModeTests : IClassFixture<ServerModeTests.ProTrial>
    {
        private const int WaitMs = 20000;
        private readonly ProTrial m_Program;

        public ServerModeTests(ProTrial program)
        {
            m_Program = program;
        }

        /// <summary>
        /// The program with its databases in a temporary folder, a network server stored and Use
        /// Network ticked in its first-time setting (Pro), logged in as 101 to the stand-in phone
        /// system (stubs/PbxServer) whose network lists a second stand-in (pbxdata-branch.xml);
        /// both run on free loopback ports and are stopped by their process ids. The licence check
        /// leaves the refused trial as basic: the fixture begins behind it with its own call, the
        /// mode of an accepted Pro trial. Needs xvfb-run.
        /// </summary>
        public sealed class ProTrial : IDisposable
        {
            // The databases' folder (no TestDataBase: its closing of message boxes would answer
            // the question at closing with No).
            private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "CATests" + Guid.NewGuid().ToString("N"));
            internal readonly StandIn Branch = new StandIn(WaitMs, "pbxdata-branch.xml");
            internal readonly StandIn Server;
            internal readonly CMain Main;
            // The error log as it was before the login.
            internal readonly string Log = ErrorLog();
            private readonly System.Windows.Forms.Timer m_Answer = new System.Windows.Forms.Timer { Interval = 200 };
            // The program changes these statics; later tests get them back as they were.
            private readonly CEnum.CAMode m_UserMode = CLogin.CAUserMode;
            private readonly CEnum.CAMode m_CurrentMode = CDataBuffer.CurrentCAMode;
            private readonly bool m_ServerMode = CDataBuffer.boIsServerMode;
            private readonly bool m_UseNetwork = CDataBuffer.boIsUseNetwork;

            public ProTrial()
            {
                Server = new StandIn(WaitMs, "pbxdata.xml", Branch.Port);
                Directory.CreateDirectory(m_Folder);
                CDBSetting.m_defaultPath = m_Folder;
                TestDataBase.Start();
                using (var insert = CDBSetting.USER_SQCONN.CreateCommand())
                {
                    insert.CommandText = "INSERT INTO cadb_NetworkConnection (ID, IP_Address, BIsConnected, PbxName, PortNo) VALUES (2, '127.0.0.1', 1, 'Branch', @port)";
                    insert.Parameters.AddWithValue("@port", Branch.Port);
                    insert.ExecuteNonQuery();
                }
                TestDataBase.Close();
                // The notice of the Pro trial is answered with OK, the question at closing with Yes.
                m_Answer.Tick += delegate
                {
                    foreach (CLoginDialog notice in Application.OpenForms.OfType<CLoginDialog>().Where(f => f.Visible).ToList())
                        notice.DialogResult = DialogResult.OK;
                    foreach (CMessageBox box in Application.OpenForms.OfType<CMessageBox>().Where(f => f.Visible).ToList())
                        All(box).OfType<Button>().First(b => b.DialogResult == DialogResult.Yes || b.DialogResult == DialogResult.OK).PerformClick();
                };
                m_Answer.Start();

                Directory.CreateDirectory(LoggerIF.CALogInfor.LogFolder);
                Main = new CMain();
                Main.Show();
                Application.DoEvents();
                CLoginSetting setting = All(Main).OfType<CLoginSetting>().Single();
                ((CheckBox)Field(setting, "chk_UseNetwork")).Checked = true;
                ((Button)Field(setting, "btn_Save")).PerformClick();

                CLogin login = All(Main).OfType<CLogin>().Single();
                login.logoutFlag += delegate { login.setDownGradeStatus(false, CEnum.CAMode.protrial); };
                login.clickedLogin("127.0.0.1", "101", Server.Port, "1234");
                Wait(() => Field(Main, "CScreen").Visible && Tab(Main, "Branch").Enabled);
            }

            public void Dispose()
            {
                // Closed as the user closes it (Yes to the question): the program lets go of its
                // ports, its databases and its login.
                Main.Close();
                m_Answer.Dispose();
                CClientEngineClientIF.initCallBack();
                CClientEngineClientIF.CALogout(CDataStrucServerInfor.serverType.networkServer, true);
                Server.Dispose();
                Branch.Dispose();
                Directory.Delete(m_Folder, true);
                CLogin.CAUserMode = m_UserMode;
                CDataBuffer.CurrentCAMode = m_CurrentMode;
                CDataBuffer.boIsServerMode = m_ServerMode;
                CDataBuffer.boIsUseNetwork = m_UseNetwork;
            }
        }

        [Fact]
        public void StoredNetworkServerIsLoggedInAndItsContactsListed()
        {
            Tab(m_Program.Main, "Branch").PerformClick();
            DataGridView contacts = ((Components.CContactList.CCAContactList)Field(m_Program.Main, "dgvContactList")).ContactGridView;
            Assert.Equal(new[] { "Erin 301", "Frank 302" }, contacts.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["DisplayName"].Value + " " + r.Cells["PhoneOffice"].Value));

            // The common contacts carry the availability of their numbers, and the grid's
            // presence updates found their rows during the login.
            Assert.True(CDataBuffer.g_dtServerComContactList.Columns.Contains("blPOfficeAvailable"));
            string added = ErrorLog().Substring(m_Program.Log.Length);
            Assert.DoesNotContain("ArgumentException", added);
            Assert.DoesNotContain("ArgumentOutOfRangeException", added);
        }

        [Fact]
        public void KeywordMappingIsSavedAndComesBackAfterRestart()
        {
            ShowKeywords(page =>
            {
                WhenOpen<CKeywordMappingSetting>(dialog =>
                {
                    Field(dialog, "txtScheduleKeyword").Text = "Holiday";
                    ((ComboBox)Field(dialog, "cboFunctionList")).SelectedItem = "Gone Home";
                    ((Button)Field(dialog, "btnOK")).PerformClick();
                });
                ((Button)Field(page, "btn_KeywordNew")).PerformClick();
            });

            // A new start has no keyword table until its download brings the list again.
            MsExchangeKeywordFunctionList.dtblExchangeScheduleList = new DataTable("ScheduleKeywordTable");
            Assert.True(CClientEngineClientIF.GetExchangeScheduleKeywordList("101"));
            Wait(() => MsExchangeKeywordFunctionList.dtblExchangeScheduleList.Rows.Count > 0);
            string[] shown = null;
            ShowKeywords(page =>
            {
                DataGridView keywords = (DataGridView)Field(page, "dgv_Keyword");
                shown = keywords.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.Name)
                    .Concat(keywords.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Schedule Keyword"].Value + " " + r.Cells["locationNo"].Value)).ToArray();
            });
            Assert.Equal(new[] { "Schedule Keyword", "Function Name", "Holiday 6" }, shown);
        }

        /// <summary>
        /// Opens the options from the Go To menu of the main window, runs act on the MS Exchange
        /// Integration page and closes the options with OK.
        /// </summary>
        private void ShowKeywords(Action<TabPage> act)
        {
            bool closed = false;
            WhenOpen<COption>(options =>
            {
                TabPage page = (TabPage)Field(options, "tp_MSExchange");
                ((TabControl)Field(options, "tc_Option")).SelectedTab = page;
                act(page);
                ((Button)Field(options, "btn_OK")).PerformClick();
                closed = true;
            });
            ToolStripMenuItem goTo = (ToolStripMenuItem)((MenuStrip)Field(m_Program.Main, "TopMenu")).Items["goToToolStripMenuItem"];
            goTo.DropDownItems["tsmOptions"].PerformClick();
            Wait(() => closed && !Application.OpenForms.OfType<COption>().Any());
        }

        private static Button Tab(Control main, string name)
        {
            return All(Field(main, "tab_MyList")).OfType<Button>().FirstOrDefault(b => b.Text == name) ?? new Button { Enabled = false };
        }

        private static string ErrorLog()
        {
            string file = LoggerIF.CALogInfor.LogFolder + "CAErrorLog.txt";
            return File.Exists(file) ? File.ReadAllText(file) : string.Empty;
        }

        private static void Wait(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddMilliseconds(WaitMs);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(done());
        }

        // Runs act on the dialog of type T once it is open (the program then opens it modally).
        private static void WhenOpen<T>(Action<T> act) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (dialog != null && dialog.Visible)
                {
                    timer.Stop();
                    timer.Dispose();
                    act(dialog);
                }
            };
            timer.Start();
        }

        private static IEnumerable<Control> All(Control owner)
        {
            foreach (Control control in owner.Controls)
            {
                yield return control;
                foreach (Control inner in All(control))
                    yield return inner;
            }
        }

        private static Control Field(Control owner, string name)
        {
            return owner.Controls.Find(name, true).Single();
        }
    }
}
