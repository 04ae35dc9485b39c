using System;
using System.Collections.Concurrent;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CA.CallControl;
using CA.Common;
using CA.Function_Key;
using CA.Main;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Components.CCustomTabControl;
using Xunit;
using static CA.Tests.ProgramInProcess;

namespace CA.Tests
{
    /// <summary>
    /// The call features of the stand-in phone system (stubs/PbxServer) as the program (CMain,
    /// in this process) uses them, logged in once as 101 for the tests of the class. The other
    /// parties (102's phone, outside callers, the door phone) are played on the stand-in's
    /// console. Each test ends with no call left at 101. Needs xvfb-run.
    /// </summary>
    public class StandInCallFeatureTests : IClassFixture<StandInCallFeatureTests.ProTrial>
    {
        private readonly ProTrial m_Fixture;

        public StandInCallFeatureTests(ProTrial fixture)
        {
            m_Fixture = fixture;
        }

        /// <summary>
        /// The program in Pro mode (its contact list holds the extensions), logged in as 101 to
        /// the stand-in on a free loopback port, stopped by its process id. The licence check
        /// leaves the refused trial as basic: the fixture begins behind it with its own call, the
        /// mode of an accepted Pro trial.
        /// </summary>
        public sealed class ProTrial : LoggedInFixture
        {
            public ProTrial() : base("rdo_Pro", login => login.setDownGradeStatus(false, CEnum.CAMode.protrial))
            {
            }
        }

        private void Console(string command)
        {
            m_Fixture.Server.Console(command);
        }

        /// <summary>
        /// The call of 101's active-call list whose state is state (and, if given, whose other
        /// party is extension), once it is there; null when none comes.
        /// </summary>
        private static DataRow Call(string state, string extension = null)
        {
            DataRow found = null;
            Wait(() => (found = CClsCallControl.dtblActiveCall.Rows.Cast<DataRow>().FirstOrDefault(r => state.Equals(r["dcCallState"])
                && (extension == null || extension.Equals(r["dcCallExtension"])))) != null);
            return found;
        }

        /// <summary>
        /// The far end hangs up device's calls and 101 hangs up its own; true once 101 has no call.
        /// </summary>
        private bool EndCalls(string device)
        {
            Console("hangup " + device);
            foreach (DataRow row in CClsCallControl.dtblActiveCall.Rows.Cast<DataRow>().ToList())
                CClientEngineClientIF.ClearConnection("101", 0, row["id"].ToString());
            return Wait(() => CClsCallControl.dtblActiveCall.Rows.Count == 0 && CClsCallControl.dtblIncomingCall.Rows.Count == 0);
        }

        private static void Click(ToolStripItem item)
        {
            // As a click does (Mono's PerformClick raises only the item's own Click).
            typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item.Owner, new object[] { new ToolStripItemClickedEventArgs(item) });
        }

        private static CDataStrucMain.LineStatus PhoneOf(string extension)
        {
            return clsContactListOperation.m_singleton.GetAllContactStatus(CDataBuffer.OwnServerAscId, extension).Phonestatus;
        }

        [Fact]
        public void RingingColleagueCallIsPickedUpFromTheContactList()
        {
            CScreen screen = Field<CScreen>(m_Fixture.Program.Main, "myCA");
            Field<CCustomTabControl>(screen, "tab_MyList").RestorePreviousSelection(CDataBuffer.OwnServerAscId, TabCategorize.OwnServer);
            DataGridView contacts = Field<Components.CContactList.CCAContactList>(screen, "dgvContactList").ContactGridView;
            contacts.CurrentCell = contacts.Rows.Cast<DataGridViewRow>().Single(r => "102".Equals(r.Cells["PhoneOffice"].Value)).Cells["PhoneOffice"];
            ToolStripItem pickUp = Field<ToolStripMenuItem>(screen, "pickUpTheIncomingCallToolStripMenuItem");

            Console("ring 102 0399998888");
            // Bob's phone rings: his contact offers the pickup.
            Assert.True(Wait(() =>
            {
                screen.UpdatePickUpCallMenu();
                return pickUp.Available && pickUp.Enabled;
            }));
            Click(pickUp);

            Assert.NotNull(Call("Talking", "0399998888"));
            Assert.True(EndCalls("0399998888"));
        }

        /// <summary>
        /// After a click on the empty space of the contact list no contact is selected: the Pick Up
        /// shortcut picks up nothing (CScreen.KeyMapping_Function).
        /// </summary>
        [Fact]
        public void PickUpShortcutWithNoContactSelectedDoesNothing()
        {
            CScreen screen = Field<CScreen>(m_Fixture.Program.Main, "myCA");
            typeof(CScreen).GetMethod("dgvContactList_ClickedOnEmptySpace", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(screen, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });

            Assert.False(screen.KeyMapping_Function("Pick Up"));
        }

        [Fact]
        public void CallBackOnABusyExtensionIsPlacedWhenItIsFree()
        {
            Console("ring 102");
            // Bob answers once his phone rings: the program applies each line status event on a
            // thread of its own, so Ringing and Busy sent at once may land in either order.
            Assert.True(Wait(() => PhoneOf("102") == CDataStrucMain.LineStatus.Ringing));
            Console("answer 102");
            Assert.True(Wait(() => PhoneOf("102") == CDataStrucMain.LineStatus.Busy));
            Assert.True(CClientEngineClientIF.MakeCall("101", "102", "", ""));
            string callId = Call("Busy", "102")["id"].ToString();

            // The call window's Set call back; the phone system releases the busy call.
            CClsCallControl.SetCallBack(callId);
            Assert.True(Wait(() => CClsCallControl.dtblActiveCall.Rows.Count == 0));
            Console("hangup 102");
            Assert.True(Wait(() => CMain.htCallBack.Count == 1));
            CCallControl_CallBack window = CMain.htCallBack.Values.Cast<CCallControl_CallBack>().Single();
            Assert.Equal("102", window.StrCallBackNumber);
            Click(Field<ToolStripButton>(window, "tsAnswerCall"));

            Assert.NotNull(Call("Ringing", "102"));
            Assert.True(Wait(() => CMain.htCallBack.Count == 0));
            Assert.True(EndCalls("102"));
        }

        [Fact]
        public void DndOverrideRingsThrough()
        {
            CClientEngineClientIF.SetFwdDnd("102", CDataStrucMain.IntFwdDNDType.DND, "", true, CDataStrucMain.ExtFwdDNDType.DND, "", true);
            Assert.True(CClientEngineClientIF.MakeCall("101", "102", "", ""));
            string callId = Call("DND", "102")["id"].ToString();

            // The call window's Call by override.
            CClsCallControl.CallByOverriden(callId);

            Assert.NotNull(Call("Ringing", "102"));
            CClientEngineClientIF.SetFwdDnd("102", CDataStrucMain.IntFwdDNDType.NoFwdDND, "", false, CDataStrucMain.ExtFwdDNDType.NoFwdDND, "", false);
            Assert.True(EndCalls("102"));
        }

        [Fact]
        public void TransferToVoiceMailMovesTheCall()
        {
            Console("ring 101 0355556666");
            Assert.True(Wait(() => CClsCallControl.dtblIncomingCall.Rows.Count == 1));
            string callId = CClsCallControl.dtblIncomingCall.Rows[0]["id"].ToString();
            Assert.True(CClientEngineClientIF.AnswerCall("101", callId));
            Assert.NotNull(Call("Talking", "0355556666"));
            // Voice mail group 700, the first mailbox of the CA server, as 101's profile would choose it.
            int vmNo = CDataBuffer.g_CaServerUserProfile.vmNo;
            CDataBuffer.g_CaServerUserProfile.vmNo = 1;

            // The call window's Transfer to VM, into mailbox 102.
            using (VMTransfer dialog = new VMTransfer(callId))
            {
                dialog.Show();
                Forms.Field(dialog, "txtExtension").Text = "102";
                ((Button)Forms.Field(dialog, "btnOK")).PerformClick();
            }

            // The call goes on to the voice mail, and the line the phone leaves off hook after it
            // is cleared by the program: 101 has no call left.
            Assert.True(Wait(() => CClsCallControl.dtblActiveCall.Rows.Count == 0 && CDataBuffer.strVMTransfer == string.Empty));
            CDataBuffer.g_CaServerUserProfile.vmNo = vmNo;
            Assert.True(EndCalls("0355556666"));
        }

        [Fact]
        public void DoorPhoneCallEnablesTheDoorKeyThatOpensTheDoor()
        {
            BlockingCollection<CDataStructCallControl.DoorOpen> opened = new BlockingCollection<CDataStructCallControl.DoorOpen>();
            Console("ring 101 8001");
            Assert.True(Wait(() => CDataBuffer.strDoorphoneCallID != string.Empty));
            Assert.True(CClientEngineClientIF.AnswerCall("101", CDataBuffer.strDoorphoneCallID));
            Assert.NotNull(Call("Talking"));

            using (FunctionKey keys = new FunctionKey())
            {
                keys.Show();
                keys.SetFunctionKeyTableEnable(true);
                Button door = Field<Button>(keys, "DoorButton");
                Assert.True(door.Enabled);
                CClientEngineClientIF.DoorOpen_Result(r => opened.Add(r));
                door.PerformClick();
            }

            CDataStructCallControl.DoorOpen reply;
            Assert.True(opened.TryTake(out reply, WaitMs));
            Assert.Equal(CDataStrucMain.RequestCommonResult.None, reply.reqResult);
            Assert.True(EndCalls("8001"));
        }

        [Fact]
        public void PagingCallDialsThePagingFeatureAndGroup()
        {
            string dialled = null;
            using (Group_Page dialog = new Group_Page())
            {
                dialog.Register_GroupPageCall(number => CClientEngineClientIF.MakeCall("101", dialled = number, "", ""));
                dialog.Show();
                ComboBox groups = Field<ComboBox>(dialog, "m_cbboxGroup");
                Assert.Equal(new object[] { "01", "02" }, groups.Items.Cast<object>());
                groups.SelectedIndex = 0;
                dialog.AcceptButton.PerformClick();
            }

            Assert.Equal("*3301", dialled);
            DataRow call = Call("Talking");
            Assert.NotNull(call);
            Assert.Equal("01", CClsCallControl.GetCallControlInstance().IsPagingGroup(call["dcCallExtension"].ToString()));
            Assert.True(EndCalls(call["dcCallExtension"].ToString()));
        }
    }
}
