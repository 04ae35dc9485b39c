using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CA.DataAccess;
using CA.Main;
using CA.Options;
using Xunit;
using static CA.Tests.Forms;
using static CA.Tests.ProgramInProcess;

namespace CA.Tests
{
    /// <summary>
    /// The options pages PBX System Alarm, Logon and Security and Network Server of the program
    /// (CMain, in this process) logged in once for the class as in ServerModeTests: 101 on the
    /// stand-in phone system whose network lists a second stand-in, stored and ticked. A next
    /// login is the program's own after its phone system was lost and back (ReconnectionInterval
    /// set to 1). Message boxes are closed by the test database's timer. Needs xvfb-run.
    /// </summary>
    public class OptionSecurityTests : IClassFixture<ServerModeTests.ProTrial>
    {
        private readonly ServerModeTests.ProTrial m_Fixture;

        public OptionSecurityTests(ServerModeTests.ProTrial fixture)
        {
            m_Fixture = fixture;
        }

        /// <summary>
        /// The program's mailer (CA_Mailer.exe) opens the mail by xdg-open, here a script that
        /// notes its argument, the mailto: address.
        /// </summary>
        [Fact]
        public void PbxAlarmIsMailedToTheAddressSetOnThePage()
        {
            string folder = Path.Combine(Path.GetTempPath(), "CAMailTests" + Guid.NewGuid().ToString("N"));
            string mail = Path.Combine(folder, "mail");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "xdg-open"), "#!/bin/sh\necho \"$1\" > '" + mail + "'\n");
            Process.Start("chmod", "+x " + Path.Combine(folder, "xdg-open")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", folder + ":" + path);
            try
            {
                ShowOptions("tp_PBXSystemAlarm", page =>
                {
                    ((CheckBox)Field(page, "chk_PBXSysAlarm")).Checked = true;
                    Field(page, "txt_EmailAddress").Text = "admin@example.org";
                    Field(page, "txt_EmailTitle").Text = "PBX alarm";
                });
                m_Fixture.Server.Console("alarm Fan failure");

                Assert.True(Wait(() => File.Exists(mail) && File.ReadAllText(mail).Length > 0));
                Assert.Equal("mailto:admin@example.org?subject=PBX%20alarm&body=" + Uri.EscapeDataString(CConstant.GetInstance.LB_LOCALALARMMSG + " Fan failure") + "\n", File.ReadAllText(mail));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ChangedPasswordReachesThePhoneSystemAndTheNextLoginTakesIt()
        {
            ShowOptions("tp_LogonSecurity", page =>
            {
                Field(page, "txt_CurrentPwd").Text = "1234";
                Field(page, "txt_NewPwd").Text = "4321";
                Field(page, "txt_VerifyPwd").Text = "4321";
                ((Button)Field(page, "btn_ChangePwd")).PerformClick();
                // The accepted change clears the page.
                Assert.True(Wait(() => Field(page, "txt_NewPwd").Text.Length == 0));
            });
            Assert.Equal("4321", CDataBuffer.dtblAppInfo.Rows[0]["L_Login_Password"]);

            // The stand-in now takes only the new password.
            LoseAndGetBackThePhoneSystem();
        }

        [Fact]
        public void UntickedNetworkServerIsNotLoggedInAtTheNextLogin()
        {
            int branch = CDataBuffer.g_lstOtherCAServersInfoList.Single(s => s.AscId != CDataBuffer.OwnServerAscId).AscId;
            Assert.True(clsNetworkOperationData.m_singleton.bIsServerConnected(branch));
            ShowOptions("tp_NetworkServer", page =>
            {
                DataGridView servers = (DataGridView)Field(page, "dgv_NetworkServer");
                Assert.Equal(CConstant.GetInstance.OP_CONNECTED, servers.Rows.Cast<DataGridViewRow>().Single().Cells["col_Status"].Value);
                servers.Rows[0].Cells["col_Connect"].Value = false;
            });

            // The own server's login ends once the ticked network servers are logged in.
            LoseAndGetBackThePhoneSystem();
            Assert.False(clsNetworkOperationData.m_singleton.bIsServerConnected(branch));
        }

        private void LoseAndGetBackThePhoneSystem()
        {
            CDataBuffer.ReconnectionInterval = 1;
            m_Fixture.Server.Stop();
            Assert.True(Wait(() => m_Fixture.Program.Login.getConnectionStatus()));
            m_Fixture.Server.Start();
            Assert.True(Wait(() => !m_Fixture.Program.Login.getConnectionStatus() && CMain.bIsload));
        }

        /// <summary>
        /// Opens the options from the Go To menu of the main window, runs act on the page and
        /// closes the options with OK.
        /// </summary>
        private void ShowOptions(string pageName, Action<TabPage> act)
        {
            bool closed = false;
            WhenOpen<COption>(options =>
            {
                TabPage page = (TabPage)Field(options, pageName);
                ((TabControl)Field(options, "tc_Option")).SelectedTab = page;
                act(page);
                ((Button)Field(options, "btn_OK")).PerformClick();
                closed = true;
            });
            ToolStripMenuItem goTo = (ToolStripMenuItem)((MenuStrip)Field(m_Fixture.Program.Main, "TopMenu")).Items["goToToolStripMenuItem"];
            goTo.DropDownItems["tsmOptions"].PerformClick();
            Assert.True(Wait(() => closed && !Application.OpenForms.OfType<COption>().Any()));
        }
    }
}
