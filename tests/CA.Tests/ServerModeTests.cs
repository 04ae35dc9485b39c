using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CA.Common;
using CA.Main;
using CA.Options;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Xunit;
using static CA.Tests.Forms;
using static CA.Tests.ProgramInProcess;

namespace CA.Tests
{
    /// <summary>
    /// The program (CMain, in this process) in server mode behind the licence check, logged in
    /// once for the tests of the class.
    /// </summary>
    public class ServerModeTests : IClassFixture<ServerModeTests.ProTrial>
    {
        private readonly ProTrial m_Fixture;
        private readonly CMain m_Main;

        public ServerModeTests(ProTrial fixture)
        {
            m_Fixture = fixture;
            m_Main = fixture.Program.Main;
        }

        /// <summary>
        /// The program with a network server stored and Pro and Use Network ticked in its
        /// first-time setting, logged in as 101 to the stand-in phone system (stubs/PbxServer)
        /// whose network lists a second stand-in (pbxdata-branch.xml); both run on free loopback
        /// ports and are stopped by their process ids. The licence check leaves the refused trial
        /// as basic: the fixture begins behind it with its own call, the mode of an accepted Pro
        /// trial. Needs xvfb-run.
        /// </summary>
        public sealed class ProTrial : IDisposable
        {
            internal readonly StandIn Branch = new StandIn(WaitMs, "pbxdata-branch.xml");
            internal readonly StandIn Server;
            internal readonly ProgramInProcess Program;
            // The error log as it was before the login.
            internal readonly string Log = ErrorLog();

            public ProTrial()
            {
                Server = new StandIn(WaitMs, "pbxdata.xml", Branch.Port);
                Program = new ProgramInProcess("rdo_Pro", true, Branch.Port);
                try
                {
                    Program.LogIn("101", Server.Port, login => login.setDownGradeStatus(false, CEnum.CAMode.protrial));
                    Assert.True(Wait(() => Tab(Program.Main, "Branch") != null));
                }
                catch
                {
                    // A fixture that fails is not disposed by xunit: the program ends here.
                    Dispose();
                    throw;
                }
            }

            public void Dispose()
            {
                Program.Dispose();
                Server.Dispose();
                Branch.Dispose();
            }
        }

        /// <summary>
        /// The stored network server is logged in and its contacts listed in its tab;
        /// lost and back, also after the own server was lost and back, it is logged in again and
        /// its contacts come back. The program retries the own server every
        /// ReconnectionInterval seconds and a network server every ReconnectionInterval minutes
        /// (set to 1).
        /// </summary>
        [Fact]
        public void StoredNetworkServerIsLoggedInAndAgainWhenItIsBack()
        {
            string[] contacts = { "Erin 301", "Frank 302" };
            Assert.Equal(contacts, BranchContacts());

            // The common contacts carry the availability of their numbers, and the grid's
            // presence updates found their rows during the login.
            Assert.True(CDataBuffer.g_dtServerComContactList.Columns.Contains("blPOfficeAvailable"));
            string added = ErrorLog().Substring(m_Fixture.Log.Length);
            Assert.DoesNotContain("ArgumentException", added);
            Assert.DoesNotContain("ArgumentOutOfRangeException", added);

            // The own server lost and back first: the download runs again, with the network part.
            CDataBuffer.ReconnectionInterval = 1;
            m_Fixture.Server.Stop();
            Assert.True(Wait(() => m_Fixture.Program.Login.getConnectionStatus()));
            m_Fixture.Server.Start();
            Assert.True(Wait(() => CMain.bIsload && Tab(m_Main, "Branch") != null));
            m_Fixture.Branch.Stop();
            Assert.True(Wait(() => Tab(m_Main, "Branch") == null));
            m_Fixture.Branch.Start();
            Assert.True(Wait(() => Tab(m_Main, "Branch") != null, 3 * WaitMs));
            Assert.True(Wait(() => contacts.SequenceEqual(BranchContacts())));
        }

        private string[] BranchContacts()
        {
            Tab(m_Main, "Branch").PerformClick();
            DataGridView contacts = ((Components.CContactList.CCAContactList)Field(m_Main, "dgvContactList")).ContactGridView;
            return contacts.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["DisplayName"].Value + " " + r.Cells["PhoneOffice"].Value).ToArray();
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

            // The list again from the stand-in, as the download of a new start brings it.
            DataTable saved = MsExchangeKeywordFunctionList.dtblExchangeScheduleList;
            Assert.True(CClientEngineClientIF.GetExchangeScheduleKeywordList("101"));
            Assert.True(Wait(() => MsExchangeKeywordFunctionList.dtblExchangeScheduleList != saved));
            string[] shown = null;
            ShowKeywords(page =>
            {
                DataGridView keywords = (DataGridView)Field(page, "dgv_Keyword");
                shown = keywords.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.Name)
                    .Concat(keywords.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Schedule Keyword"].Value + " " + r.Cells["locationNo"].Value)).ToArray();
            });
            Assert.Equal(new[] { "Schedule Keyword", "Function Name", "Holiday 6" }, shown);
        }

        [Fact]
        public void FunctionMovedAfterAKeywordIsDeletedTakesItsKeywordAlong()
        {
            DataTable saved = MsExchangeKeywordFunctionList.dtblExchangeScheduleList;
            try
            {
                CDataStrucServerInfor.GetExchangeScheduleKeywordList list = new CDataStrucServerInfor.GetExchangeScheduleKeywordList();
                list.getExchangeScheduleKeywordList = new List<CDataStrucServerInfor.GetExchangeScheduleKeyword>
                {
                    new CDataStrucServerInfor.GetExchangeScheduleKeyword { priority = 1, scheduleKeyword = "Lunch", blscheduleKeyword = true, locationNo = 2, bllocationNo = true },
                    new CDataStrucServerInfor.GetExchangeScheduleKeyword { priority = 2, scheduleKeyword = "Holiday", blscheduleKeyword = true, locationNo = 6, bllocationNo = true }
                };
                MsExchangeKeywordFunctionList.GetInstance().SetupMsExchangeKeywordFunctionList(list);
                DataTable keywords = MsExchangeKeywordFunctionList.dtblExchangeScheduleList;
                // As the Delete button of the keyword page does.
                keywords.Rows[0].Delete();
                keywords.AcceptChanges();

                // The sixth function moved up in the function list.
                MsExchangeKeywordFunctionList.GetInstance().updateLocationNo(6, true);
                Assert.Equal(5, keywords.Rows[0]["locationNo"]);
            }
            finally
            {
                MsExchangeKeywordFunctionList.dtblExchangeScheduleList = saved;
            }
        }

        [Fact]
        public void KeywordMappingWithAFunctionButNoKeywordKeepsTheMappingsAfterIt()
        {
            DataTable saved = MsExchangeKeywordFunctionList.dtblExchangeScheduleList;
            try
            {
                CDataStrucServerInfor.GetExchangeScheduleKeywordList list = new CDataStrucServerInfor.GetExchangeScheduleKeywordList();
                list.getExchangeScheduleKeywordList = new List<CDataStrucServerInfor.GetExchangeScheduleKeyword>
                {
                    new CDataStrucServerInfor.GetExchangeScheduleKeyword { priority = 1, scheduleKeyword = "", blscheduleKeyword = false, locationNo = 2, bllocationNo = true },
                    new CDataStrucServerInfor.GetExchangeScheduleKeyword { priority = 2, scheduleKeyword = "Holiday", blscheduleKeyword = true, locationNo = 6, bllocationNo = true },
                    // A placeholder of the saved list of MAXKEYWORDMAPPING entries.
                    new CDataStrucServerInfor.GetExchangeScheduleKeyword { priority = 3, scheduleKeyword = "", blscheduleKeyword = false, locationNo = -1, bllocationNo = false }
                };
                MsExchangeKeywordFunctionList.GetInstance().SetupMsExchangeKeywordFunctionList(list);

                DataTable keywords = MsExchangeKeywordFunctionList.dtblExchangeScheduleList;
                Assert.Equal(new[] { "", "Holiday" }, keywords.Rows.Cast<DataRow>().Select(r => r["Schedule Keyword"].ToString()));
                Assert.Equal(2, keywords.Rows[0]["locationNo"]);
            }
            finally
            {
                MsExchangeKeywordFunctionList.dtblExchangeScheduleList = saved;
            }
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
            ToolStripMenuItem goTo = (ToolStripMenuItem)((MenuStrip)Field(m_Main, "TopMenu")).Items["goToToolStripMenuItem"];
            goTo.DropDownItems["tsmOptions"].PerformClick();
            Assert.True(Wait(() => closed && !Application.OpenForms.OfType<COption>().Any()));
        }

        /// <summary>
        /// The tab of a server, while it is there and enabled; null otherwise.
        /// </summary>
        private static Button Tab(Control main, string name)
        {
            // The tab buttons lie on the tab control's panel.
            return Field(main, "tab_MyList").Controls.Cast<Control>().SelectMany(p => p.Controls.OfType<Button>()).FirstOrDefault(b => b.Text == name && b.Enabled);
        }

        private static string ErrorLog()
        {
            string file = LoggerIF.CALogInfor.LogFolder + "CAErrorLog.txt";
            return File.Exists(file) ? File.ReadAllText(file) : string.Empty;
        }

        /// <summary>
        /// The network server is lost, and its download starts again before its link is back:
        /// the first request is not sent, the download fails as one that failed later does, and
        /// the server is logged in again once it is back.
        /// </summary>
        [Fact]
        public void NetworkDownloadWhoseFirstRequestIsNotSentFailsAndTheServerComesBack()
        {
            CDataBuffer.ReconnectionInterval = 1;
            m_Fixture.Branch.Stop();
            Assert.True(Wait(() => Tab(m_Main, "Branch") == null));
            CDataStrucServerInfor.OtherCAServersInfo branch = CDataBuffer.g_lstOtherCAServersInfoList.Single(s => s.CAServerName == "Branch");
            CA.Network.NetworkAcqCtrl.m_singleton.Enqueue(branch.AscId, branch, CA.IBaseNetworkAcqAPI.Cmd.Reconnect);

            m_Fixture.Branch.Start();
            Assert.True(Wait(() => Tab(m_Main, "Branch") != null, 3 * WaitMs));
            Assert.True(Wait(() => new[] { "Erin 301", "Frank 302" }.SequenceEqual(BranchContacts())));
        }
    }
}
