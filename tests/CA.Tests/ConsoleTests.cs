using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CA.CAConsole;
using CA.CallControl;
using CA.ExtensionSetting;
using CA.Functionlist;
using CA.Login;
using CA.Main;
using CA.Outside_Line_Setting;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Xunit;
using static CA.Tests.Forms;
using CallItem = CA.CAConsole.ConsoleCallControl.CallItem;

namespace CA.Tests
{
    /// <summary>
    /// The operator console's jobs. Each test begins behind the licence check, in the mode an
    /// accepted console licence leaves (CLogin.CAUserMode, which CMain copies to
    /// CDataBuffer.CurrentCAMode), logged in as 101 to the stand-in phone system (stubs/PbxServer,
    /// free loopback port, stopped by its process id). What the engine passes on reaches the
    /// windows on the thread of m_Main, as CMain passes it on. Needs xvfb-run.
    /// </summary>
    public class ConsoleTests : IDisposable
    {
        private const int WaitMs = 15000;
        private readonly StandIn m_Server;
        private readonly TestDataBase m_DataBase = new TestDataBase();
        private readonly Form m_Main = new Form();
        private readonly CEnum.CAMode m_UserMode = CLogin.CAUserMode;
        private readonly CEnum.CAMode m_CurrentMode = CDataBuffer.CurrentCAMode;

        public ConsoleTests()
        {
            m_Server = new StandIn(WaitMs);
            TestDataBase.Start();
            Assert.NotEqual(IntPtr.Zero, m_Main.Handle);
            CClientEngineClientIF.initCallBack();
            m_Server.LogIn("101");
            CLogin.CAUserMode = CEnum.CAMode.console;
            CDataBuffer.CurrentCAMode = CLogin.CAUserMode;
        }

        public void Dispose()
        {
            CClientEngineClientIF.CALogout(true);
            m_Server.Dispose();
            m_Main.Dispose();
            m_DataBase.Dispose();
            CLogin.CAUserMode = m_UserMode;
            CDataBuffer.CurrentCAMode = m_CurrentMode;
        }

        private void OnMain(Action act)
        {
            m_Main.BeginInvoke(act);
        }


        private static T Find<T>(Control owner) where T : Control
        {
            return owner.Controls.Cast<Control>().Select(c => c as T ?? Find<T>(c)).FirstOrDefault(c => c != null);
        }

        [Fact]
        public void ConsoleListsAnIncomingCallAndAnswersIt()
        {
            CClsCallControl calls = CClsCallControl.GetCallControlInstance();
            CCallControl_IncomingCall ringing = null;
            using (CConsoleMain console = new CConsoleMain())
            {
                console.Show();
                // As CMain.UpdateCallControlInfo: a ringing call gets its incoming-call window and a
                // console row shaped as an active call (convertDataRow), the console's buttons act
                // through that window, and the answered call's row is the active call's.
                CClientEngineClientIF.CallStatusDeliveredEvent(r => OnMain(delegate
                {
                    calls.CallStatusDeliveredResult(r);
                    ringing = new CCallControl_IncomingCall(r.connectionCallID, r.eventCause.ToString(), null);
                    DataRow incoming = CClsCallControl.dtblIncomingCall.Rows.Find(r.connectionCallID);
                    DataRow row = CClsCallControl.dtblActiveCall.NewRow();
                    foreach (DataColumn column in incoming.Table.Columns)
                    {
                        if (row.Table.Columns.Contains(column.ColumnName))
                            row[column.ColumnName] = incoming[column];
                    }
                    row["dcCallState"] = "Incoming_Ringing";
                    console.AddNewCallRow(row, r.eventCause.ToString());
                    console.UpdateCallRow(row, r.eventCause.ToString());
                }));
                CClientEngineClientIF.CallStatusEstablishedEvent(r => OnMain(delegate
                {
                    calls.CallStatusEstablishedResult(r);
                    console.AddNewCallRow(CClsCallControl.dtblActiveCall.Rows.Find(r.establishConnectCallID));
                }));
                console.buttonClicked_Event += (sender, e) => ringing.tsArrCallFunction_Click(sender, e);

                m_Server.Console("ring 101 0312345678");
                CallItem call = null;
                Assert.True(ProgramInProcess.Wait(() => (call = Find<CallItem>(console)) != null, WaitMs));
                Assert.Equal("0312345678", Field(call, "lblNumber").Text);
                Assert.Equal("Incoming_Ringing", call.StrCallState);

                // Its Answer button (Mono's PerformClick raises only the button's own Click, not
                // the strip's ItemClicked that a click raises).
                ToolStrip buttons = (ToolStrip)Field(call, "tsButton");
                ToolStripItem answer = buttons.Items["tsAnswerCall"];
                Assert.True(ProgramInProcess.Wait(() => answer.Visible, WaitMs));
                typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(buttons, new object[] { new ToolStripItemClickedEventArgs(answer) });

                Assert.True(ProgramInProcess.Wait(() => call.StrCallState == "Talking", WaitMs));
                CClsCallControl.dtblActiveCall.Rows.Remove(CClsCallControl.dtblActiveCall.Rows.Find(call.CallID));
                ringing.Dispose();
            }
        }

        [Fact]
        public void ExtensionSettingSetsDoNotDisturbForAnotherExtension()
        {
            CExtensionSettingIF settings = new CExtensionSettingIF();
            // The lists that load the window, as CMain and CScreen pass them on.
            CClientEngineClientIF.GetExtensionGroupList_Result(r => OnMain(() => settings.GetExtensionGroupListResponse(r.listExtensionGroupList)));
            CClientEngineClientIF.GetExtensionGroupMember_Result(r => OnMain(() => settings.GetExtensionGroupMemberResponse(r.listExtensionGroupMemberList)));
            CClientEngineClientIF.GetAllFwdDnd_Result(r => OnMain(() => settings.UpdateExtFwdDNDInfor(r.listFwdDnd)));
            CClientEngineClientIF.GetAllAbsentMessage_Result(r => OnMain(() => settings.UpdateExtAbsentMessageInfor(r.listAbsentMessage)));
            CClientEngineClientIF.GetAllWakeup_Result(r => OnMain(() => settings.UpdateWakeUpStatus(r.WakeUpList)));
            CClientEngineClientIF.GetAllRemoteLock_Result(r => OnMain(() => settings.UpdateDialLock(r.RemoteLockList)));
            CClientEngineClientIF.GetAllCallLockLog_Result(r => OnMain(() => settings.UpdateDisplayLock(r.CallLogLockList)));

            // Go To > Extension Setting: back once its wait dialog has closed.
            settings.OpenExtensionSetting();
            using (CExtensionSetting window = settings.m_ExtSettingScreen)
            {
                DataGridView extensions = (DataGridView)Field(window, "dataGridView");
                Assert.Equal(new[] { "101", "102", "103" }, extensions.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Number"].Value.ToString().Trim()));
                extensions.CurrentCell = extensions.Rows[1].Cells["Number"];
                WhenOpen<FwdDNDPopup>(dialog =>
                {
                    ((ComboBox)Field(dialog, "cbExternalFwdDNDOption")).Text = CConstant.GetInstance.FLD_DONOTDISTURB;
                    ((Button)Field(dialog, "btnOK")).PerformClick();
                });
                ((Button)Field(window, "FWD_DND")).PerformClick();
            }

            CDataStructGetListMember.GetFwdDnd bob = ProgramInProcess.FwdDndOf("102", WaitMs);
            Assert.Equal(CDataStrucMain.ExtFwdDNDType.ExtDNDDile, bob.extType);
            Assert.Equal(CDataStrucMain.IntFwdDNDType.IntDNDDile, bob.intType);
        }

        [Fact]
        public void OutsideLineGroupListsTheLinesOfTheTrunkGroup()
        {
            COutsideLineGroupIF lines = new COutsideLineGroupIF();
            CClientEngineClientIF.GetTrunkGroupList_Result(r => OnMain(() => lines.GetOutsideLineGroupListResponse(r.listTrunkGroupList)));
            CClientEngineClientIF.GetTrunkGroupMember_Result(r => OnMain(() => lines.GetOutsideLineGroupMemberResponse(r.listTrunkGroupMember)));

            // Go To > Outside Line Group.
            lines.OpenOutsideLineGroup();
            Assert.True(ProgramInProcess.Wait(() => lines.SuccessGetData, WaitMs));
            using (COutsideLineGroup window = lines.m_OutsideLineGroupScreen)
            {
                Assert.True(window.Visible);
                DataGridView grid = (DataGridView)Field(window, "dataGridView");
                // The line cell keeps the text it paints to itself (its value is empty).
                FieldInfo painted = typeof(PictureAndTextCell).GetField("m_value", BindingFlags.NonPublic | BindingFlags.Instance);
                Assert.Equal(new[] { "001", "002" }, grid.Rows.Cast<DataGridViewRow>().Select(r => painted.GetValue(r.Cells["OutsideLineNumber"])));
            }
        }

        [Fact]
        public void OutsideLineGroupOpensWhenThereIsNoTrunkGroup()
        {
            COutsideLineGroupIF lines = new COutsideLineGroupIF();
            // A phone system without trunk groups answers the group list with an empty list.
            CClientEngineClientIF.GetTrunkGroupList_Result(r => OnMain(() => lines.GetOutsideLineGroupListResponse(new System.Collections.Generic.List<CDataStructGetListMember.TrunkGroupList>())));

            // Go To > Outside Line Group.
            lines.OpenOutsideLineGroup();
            Assert.True(ProgramInProcess.Wait(() => lines.SuccessGetData, WaitMs));
            using (COutsideLineGroup window = lines.m_OutsideLineGroupScreen)
            {
                Assert.True(window.Visible);
                Assert.Equal(0, ((DataGridView)Field(window, "dataGridView")).Rows.Count);
            }
        }
    }
}
