using System;
using System.Linq;
using System.Windows.Forms;
using CA.ExtensionSetting;
using CA.Functionlist;
using CA.Login;
using CA.Main;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Xunit;
using static CA.Tests.ProgramInProcess;

namespace CA.Tests
{
    /// <summary>
    /// The operator console's Extension Setting window (CExtensionSettingIF) of the program (CMain,
    /// fresh data folder) against the stand-in phone system, when it loads again after the program
    /// logged in again. The console begins behind its licence check in the mode an accepted licence
    /// leaves, from basic (no licence needed) as in StandInEventTests. Needs xvfb-run.
    /// </summary>
    public class ExtensionSettingReconnectTests : IDisposable
    {
        private readonly StandIn m_Server = new StandIn(WaitMs);
        private readonly ProgramInProcess m_Program = new ProgramInProcess("rdo_Basic");

        public void Dispose()
        {
            m_Program.Dispose();
            m_Server.Dispose();
            // What a restart of the server leaves in the program's process.
            CMain.bIsCAServerRestart = false;
            CMain.bByPassLANDisconnEvent = false;
        }

        // The device data the download asks for again at its end comes back after the download;
        // the window loaded after that still asks for and shows the absent messages.
        [Fact]
        public void AbsentMessageShowsWhenTheWindowLoadsAfterALoginAgain()
        {
            m_Program.LogIn("101", m_Server.Port, login => login.setDownGradeStatus(false, CEnum.CAMode.console));
            CScreen screen = Field<CScreen>(m_Program.Main, "myCA");
            CClientEngineClientIF.SetAbsentMessage("102", CDataStrucMain.CharacterType.ASCII, "In a meeting", -1);
            // Go To > Extension Setting (back once its wait dialog has closed).
            screen.m_ExtensionSettingIF.OpenExtensionSetting();
            Assert.Equal("In a meeting", Absent(screen.m_ExtensionSettingIF.m_ExtSettingScreen, "102"));
            screen.m_ExtensionSettingIF.m_ExtSettingScreen.Close();

            // A server restart: the program logs in again (from basic, as at its first login).
            CLogin.CAUserMode = CEnum.CAMode.basic;
            CDataBuffer.ReconnectionInterval = 1;
            m_Server.Console("restart");
            Assert.True(Wait(() => CMain.bIsCAServerRestart && !CMain.bIsload));
            Assert.True(Wait(() => CMain.bIsload && !m_Program.Login.getConnectionStatus()));
            // The device data asked for again at the end of the download has come back.
            Assert.True(Wait(() => m_Server.Printed.Count(l => l.Contains("Reply GetExtDevData")) == 4));
            Wait(() => false, 1000);

            screen.m_ExtensionSettingIF.OpenExtensionSetting();
            Assert.Equal("In a meeting", Absent(screen.m_ExtensionSettingIF.m_ExtSettingScreen, "102"));
            screen.m_ExtensionSettingIF.m_ExtSettingScreen.Close();
        }

        // Forward / DND for two selected extensions, confirmed with OK: each of them is set, and
        // the window is usable again once the phone system has answered.
        [Fact]
        public void DoNotDisturbIsSetForEverySelectedExtension()
        {
            CExtensionSetting window = OpenAsConsole();
            DataGridView extensions = (DataGridView)Forms.Field(window, "dataGridView");
            extensions.ClearSelection();
            foreach (DataGridViewRow row in extensions.Rows.Cast<DataGridViewRow>().Where(r => r.Cells["Number"].Value.ToString().Trim() != "101"))
                row.Selected = true;
            Forms.WhenOpen<FwdDNDPopup>(dialog =>
            {
                ((ComboBox)Forms.Field(dialog, "cbExternalFwdDNDOption")).Text = CConstant.GetInstance.FLD_DONOTDISTURB;
                ((Button)Forms.Field(dialog, "btnOK")).PerformClick();
            });
            ((Button)Forms.Field(window, "FWD_DND")).PerformClick();

            Assert.True(Wait(() => m_Server.Printed.Any(l => l.Contains("Request SetFwdDnd") && l.Contains("ext=102"))
                && m_Server.Printed.Any(l => l.Contains("Request SetFwdDnd") && l.Contains("ext=103")), 5000));
            Assert.True(Wait(() => window.Enabled, 5000));
            window.Close();
        }

        // The group list is built again while a choice of group waits for its timer, and the
        // group the window remembers (one of another phone system) is not in it: the box is left
        // with no group, and the window goes on when the timer runs.
        [Fact]
        public void GroupChoiceWithoutTheRememberedGroupInTheListLoadsNothing()
        {
            CExtensionSetting window = OpenAsConsole();
            ComboBox groups = (ComboBox)Forms.Field(window, "groupNoName");
            groups.SelectedIndex = 1;
            CExtensionSettingDataManager.GetInstance.LastSelectedGroup = 3;
            try
            {
                window.UpdateComboBoxValue();
                Assert.Equal("", groups.Text);
                Wait(() => false, 1000);
                Assert.Equal(3, CExtensionSettingDataManager.GetInstance.LastSelectedGroup);
            }
            finally
            {
                CExtensionSettingDataManager.GetInstance.LastSelectedGroup = CExtensionSettingDataManager.DEFAULT_SELECTED_GROUP;
            }
            window.Close();
        }

        /// <summary>
        /// Logs 101 in as an operator console and opens Go To > Extension Setting.
        /// </summary>
        private CExtensionSetting OpenAsConsole()
        {
            m_Program.LogIn("101", m_Server.Port, login => login.setDownGradeStatus(false, CEnum.CAMode.console));
            CScreen screen = Field<CScreen>(m_Program.Main, "myCA");
            screen.m_ExtensionSettingIF.OpenExtensionSetting();
            return screen.m_ExtensionSettingIF.m_ExtSettingScreen;
        }

        private static string Absent(CExtensionSetting window, string ext)
        {
            DataGridView extensions = (DataGridView)Forms.Field(window, "dataGridView");
            return extensions.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["Number"].Value.ToString().Trim() == ext).Cells["AbsentMessage"].Value.ToString();
        }
    }
}
