using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CA.CallControl;
using CA.Common;
using CA.ExtensionSetting;
using CA.ICDGroup;
using CA.Login;
using CA.Main;
using CA.Outside_Line_Setting;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Components.CDialog;
using Xunit;
using static CA.Tests.ProgramInProcess;

namespace CA.Tests
{
    /// <summary>
    /// The program (CMain, from a fresh data folder) against the stand-in phone system
    /// (stubs/PbxServer, free loopback port, stopped by its process id): the agent's wrap-up,
    /// the calls missed while logged out, the events that come from outside (typed at the
    /// stand-in's console) and those that the calls give rise to. Tests that need a licence begin
    /// behind its check in the mode an accepted licence leaves. Needs xvfb-run.
    /// </summary>
    public class StandInEventTests : IDisposable
    {
        private readonly StandIn m_Server = new StandIn(WaitMs);
        private ProgramInProcess m_Program;
        private readonly CEnum.ICDStatus m_Status = CDataBuffer.CurrentStatus;
        private readonly CEnum.ICDStatus m_AgentStatus = CDataBuffer.AllAgentStatus;
        private readonly CEnum.CallMode m_CallMode = CDataBuffer.iCallMode;

        public void Dispose()
        {
            if (m_Program != null)
                m_Program.Dispose();
            m_Server.Dispose();
            CDataBuffer.CurrentStatus = m_Status;
            CDataBuffer.AllAgentStatus = m_AgentStatus;
            CDataBuffer.iCallMode = m_CallMode;
            // What a restart of the server leaves in the program's process.
            CMain.bIsCAServerRestart = false;
            CMain.bByPassLANDisconnEvent = false;
        }

        /// <summary>
        /// Starts the program with the first-time setting userMode and logs ext in; from the
        /// accepted login on, the program is in mode, as an accepted licence of that mode leaves
        /// it (the operator console starts from basic, which needs no licence, as in SupervisorTests).
        /// </summary>
        private CScreen LogIn(string ext, string userMode, CEnum.CAMode mode)
        {
            m_Program = new ProgramInProcess(userMode);
            m_Program.LogIn(ext, m_Server.Port, login => login.setDownGradeStatus(false, mode));
            return Field<CScreen>(m_Program.Main, "myCA");
        }

        [Fact]
        public void WrapUpSetAndCancelledShowsInTheAgentsState()
        {
            // 102 is a logged-in agent of group 600. Its ICD group window opens as the program
            // opens it (More in the ICD group menu), with the group selected; its first button
            // starts the wrap-up, the second ends it.
            CScreen screen = LogIn("102", "rdo_Pro", CEnum.CAMode.protrial);
            ICD_Group group = null;
            Assert.True(Wait(() => (group = Field<ICD_Group>(screen, "ICDGroup")) != null));
            screen.AutoDisplayICDGroup();
            // The buttons act on the selected group, which the window selects once the agents'
            // login states have come.
            Assert.True(Wait(() => Field<DataGridView>(group, "m_GripView").SelectedRows.Count == 1));
            Field<Button>(group, "button2").PerformClick();
            Assert.True(Wait(() => CDataBuffer.CurrentStatus == CEnum.ICDStatus.Wrap_Up));
            Field<Button>(group, "Button3").PerformClick();
            Assert.True(Wait(() => CDataBuffer.CurrentStatus == CEnum.ICDStatus.Ready));
        }

        [Fact]
        public void LockSetInExtensionSettingsShowsAfterReopening()
        {
            // Go To > Extension Setting (back once its wait dialog has closed): 102 is locked with
            // the Lock button, and the window closed.
            CExtensionSettingIF settings = LogIn("101", "rdo_Basic", CEnum.CAMode.console).m_ExtensionSettingIF;
            settings.OpenExtensionSetting();
            CExtensionSetting window = settings.m_ExtSettingScreen;
            Assert.NotEqual(CConstant.GetInstance.ES_LOCK, DialLock(window, "102"));
            DataGridView extensions = (DataGridView)Forms.Field(window, "dataGridView");
            extensions.CurrentCell = extensions.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["Number"].Value.ToString().Trim() == "102").Cells["Number"];
            ((Button)Forms.Field(window, "ExLockUnlock")).PerformClick();
            Assert.True(Wait(() => DialLock(window, "102") == CConstant.GetInstance.ES_LOCK));
            window.Close();

            // At the next login the window loads the extensions' settings again.
            m_Program.Dispose();
            settings = LogIn("101", "rdo_Basic", CEnum.CAMode.console).m_ExtensionSettingIF;
            settings.OpenExtensionSetting();
            Assert.Equal(CConstant.GetInstance.ES_LOCK, DialLock(settings.m_ExtSettingScreen, "102"));
            settings.m_ExtSettingScreen.Close();
        }

        private static string DialLock(CExtensionSetting window, string ext)
        {
            DataGridView extensions = (DataGridView)Forms.Field(window, "dataGridView");
            return extensions.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["Number"].Value.ToString().Trim() == ext).Cells["DialLock"].Value.ToString();
        }

        [Fact]
        public void CallMissedWhileLoggedOutIsListedAtTheNextLogin()
        {
            m_Server.Console("ring 102 0312345678");
            m_Server.Console("hangup 0312345678");

            CScreen screen = LogIn("102", "rdo_Pro", CEnum.CAMode.protrial);
            Assert.Equal("1", Field<Button>(screen, "btnMissedCalls").Tag);
        }

        [Fact]
        public void PhoneSystemLostAndBackShowsDisconnectedThenLogsInAgain()
        {
            LogIn("101", "rdo_Basic", CEnum.CAMode.basic);

            m_Server.Console("pbx down");
            Assert.True(Wait(() => GlobalData.CData.bIsDisconnected && !CMain.bIsload));

            // Read as the program's message box shows (the test's data base closes it soon after).
            CMessageBox box = CMessageBox.GetInstances();
            string told = null;
            box.VisibleChanged += delegate { told = box.Visible ? Field<Label>(box, "m_Text").Text : told; };
            m_Server.Console("pbx up");
            Assert.True(Wait(() => told != null && CMain.bIsload && !GlobalData.CData.bIsDisconnected));
            Assert.Equal(CConstant.GetInstance.MBX_PBXCONNECTED, told);
        }

        [Fact]
        public void ServerRestartLogsInAgain()
        {
            LogIn("101", "rdo_Basic", CEnum.CAMode.basic);
            CDataBuffer.ReconnectionInterval = 1;

            m_Server.Console("restart");
            Assert.True(Wait(() => CMain.bIsCAServerRestart && !CMain.bIsload));
            Assert.True(Wait(() => CMain.bIsload && !m_Program.Login.getConnectionStatus()));
        }

        [Fact]
        public void OutsideLineOutOfServiceAndBackShowsInTheOutsideLineGroup()
        {
            CScreen screen = LogIn("101", "rdo_Basic", CEnum.CAMode.console);
            COutsideLineGroupIF lines = screen.m_OutsideLineIF;
            // Go To > Outside Line Group.
            lines.OpenOutsideLineGroup();
            Assert.True(Wait(() => lines.SuccessGetData));

            m_Server.Console("outofservice 501");
            Assert.True(Wait(() => LineStatus("501") == "OUS"));
            m_Server.Console("inservice 501");
            Assert.True(Wait(() => LineStatus("501") == "Idle"));
            lines.m_OutsideLineGroupScreen.Close();
        }

        private static string LineStatus(string device)
        {
            return COutsideLineGroupDataManager.GetInstance.DtOutsideLineGroupMember.Select("DeviceNumber = " + device)[0]["Status"].ToString();
        }

        [Fact]
        public void CalendarKeywordSwitchesTheFunction()
        {
            CScreen screen = LogIn("101", "rdo_Pro", CEnum.CAMode.protrial);
            // Keyword Holiday maps to the sixth preset, Gone Home.
            CDataStrucServerInfor.SetExchangeScheduleKeyword holiday = new CDataStrucServerInfor.SetExchangeScheduleKeyword();
            holiday.scheduleKeyword = new CDataStrucServerInfor.ScheduleKeyword { Keyword = "Holiday" };
            holiday.blscheduleKeyword = true;
            holiday.locationNo = 6;
            holiday.bllocationNo = true;
            Assert.True(CClientEngineClientIF.SetExchangeScheduleKeywordList("101", new List<CDataStrucServerInfor.SetExchangeScheduleKeyword> { holiday }));
            // Saved once the list read back (as a new start reads it) holds it.
            Assert.True(CClientEngineClientIF.GetExchangeScheduleKeywordList("101"));
            Assert.True(Wait(() => MsExchangeKeywordFunctionList.dtblExchangeScheduleList.Rows.Count == 1));

            m_Server.Console("calendar 101 Holiday");
            ToolStripItem function = Field<ToolStripItem>(screen, "dmFunctionList");
            Assert.True(Wait(() => function.Text == "Gone Home"));
        }

        [Fact]
        public void FeatureCodeThatRingsNowhereIsNotAvailable()
        {
            LogIn("101", "rdo_Basic", CEnum.CAMode.basic);
            // Read as the program's message box shows (the test's data base closes it soon after).
            CMessageBox box = CMessageBox.GetInstances();
            string told = null;
            box.VisibleChanged += delegate { told = box.Visible ? Field<Label>(box, "m_Text").Text : told; };

            // Dialled as the program dials a number: *6 with two digits is no speed dial.
            Assert.Equal(0, CClsCallControl.GetCallControlInstance().MakeCall("*612", string.Empty));
            Assert.True(Wait(() => told != null));
            Assert.Equal(CConstant.GetInstance.MBX_FEATURENOTAVAILABLE, told);
        }

        [Fact]
        public void CallTransferredWhileRingingShowsTheOriginator()
        {
            LogIn("102", "rdo_Pro", CEnum.CAMode.protrial);
            m_Server.Console("ring 101 0312345678");
            m_Server.Console("answer 101");
            string rings = null;
            Assert.True(Wait(() => (rings = m_Server.Printed.FirstOrDefault(l => l.EndsWith("rings 101"))) != null));
            string held = rings.Split(' ', ':')[1];

            // 101's phone consults 102 and transfers the call while 102 still rings.
            Assert.True(CClientEngineClientIF.PrepareTransfer("101", held, "102"));
            Assert.True(Wait(() => CClsCallControl.dtblIncomingCall.Rows.Count == 1));
            string ringing = CClsCallControl.dtblIncomingCall.Rows[0]["id"].ToString();
            Assert.True(Wait(() => CMain.htIncomingCalls.ContainsKey(ringing)));
            Assert.True(CClientEngineClientIF.TransferCall("101", held, "101", ringing));

            // 102's ringing call window shows the caller in place of 101.
            Label caller = Field<Label>(CMain.htIncomingCalls[ringing], "lblCallExtension");
            Assert.True(Wait(() => caller.Text == "0312345678"));
            m_Server.Console("hangup 0312345678");
            Assert.True(Wait(() => CMain.htIncomingCalls.Count == 0));
        }

        [Fact]
        public void TransferButtonPressedSetsTheTransferMode()
        {
            LogIn("101", "rdo_Basic", CEnum.CAMode.basic);
            CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_NONE;

            // As the call window's retrieve presses it on a CSTA phone.
            Assert.True(CClientEngineClientIF.ButtonPress(CDataBuffer.strExt, (int)ClientEngine.ClientEngine.BUTTON_PRESS.TRANSFER_BUTTON));
            Assert.True(Wait(() => CDataBuffer.iCallMode == CEnum.CallMode.CALLMODE_TRANSFER));
        }

        [Fact]
        public void SiteCutOffReadsTheDeviceDataAgain()
        {
            LogIn("101", "rdo_Basic", CEnum.CAMode.basic);
            Func<int> reads = () => m_Server.Printed.Count(l => l.StartsWith("<- ") && l.Contains(" GetExtDevData "));
            int before = reads();

            // Every outside line of the site (501, 502) is out of service.
            m_Server.Console("outofservice 501");
            m_Server.Console("outofservice 502");
            Assert.True(Wait(() => reads() > before));
        }
    }
}
