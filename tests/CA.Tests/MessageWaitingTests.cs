using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows.Forms;
using CA.Functionlist;
using CA.Main;
using ClientEngine.DataStructure;
using CSTA_API;
using KXCstaAPI;
using Xunit;
using static CA.Tests.ProgramInProcess;

namespace CA.Tests
{
    /// <summary>
    /// Message waiting of the program (CMain, logged in as 102) against the stand-in phone
    /// system. The far end 101 is a phone on its own link to the stand-in (the CSTA client
    /// library), whose call to 102 leaves a message waiting. Needs xvfb-run.
    /// </summary>
    public class MessageWaitingTests : IDisposable
    {
        private readonly StandIn m_Server = new StandIn(WaitMs);
        private readonly ProgramInProcess m_Program = new ProgramInProcess("rdo_Basic");
        private readonly CstaClient m_Phone101 = new CstaClient();
        private readonly BlockingCollection<CstaMessage> m_Replies101 = new BlockingCollection<CstaMessage>();
        private int m_ReqId101;

        public MessageWaitingTests()
        {
            m_Program.LogIn("102", m_Server.Port, delegate { });
            m_Phone101.MessageReceived += (link, message) =>
            {
                if (message.Kind == CstaMessageKind.Reply)
                    m_Replies101.Add(message);
            };
            Assert.True(m_Phone101.Connect("127.0.0.1", m_Server.Port, WaitMs));
            Request101("CALogin", "ext", "101", "password", "1234");
        }

        public void Dispose()
        {
            m_Phone101.Close();
            m_Program.Dispose();
            m_Server.Dispose();
        }

        private object Request101(string name, params string[] args)
        {
            CstaMessage request = new CstaMessage(CstaMessageKind.Request, name, ++m_ReqId101, 1);
            for (int i = 0; i < args.Length; i += 2)
                request.Args[args[i]] = args[i + 1];
            Assert.True(m_Phone101.Send(request));
            CstaMessage reply;
            Assert.True(m_Replies101.TryTake(out reply, WaitMs));
            return reply.Data;
        }

        /// <summary>
        /// 101 calls 102, leaves a message waiting while it rings and hangs up.
        /// </summary>
        private void LeaveMessageFrom101()
        {
            string callId = ((CDataStructCallControl.MakeCall)Request101("MakeCall", "ext", "101", "dest", "102")).CallID;
            Request101("LeaveMessageWaiting", "ext", "101", "callId", callId);
            Request101("ClearConnection", "ext", "101", "callId", callId);
            Assert.True(Wait(() => Waiting() == "101"));
        }

        private static string Waiting()
        {
            return CDataBuffer.lstMessageWaiting == null ? null : string.Join(" ", CDataBuffer.lstMessageWaiting.Select(m => m.diallingNumber));
        }

        /// <summary>
        /// The waiting-message button's menu, Display message waiting list.
        /// </summary>
        private void OpenList()
        {
            CScreen screen = Field<CScreen>(m_Program.Main, "myCA");
            Field<Button>(screen, "btnMSW").PerformClick();
            // Mono's PerformClick does not tell the menu (ItemClicked) as a click does.
            ContextMenuStrip menu = Field<ContextMenuStrip>(screen, "MSWMenu");
            typeof(ToolStrip).GetMethod("OnItemClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(menu, new object[] { new ToolStripItemClickedEventArgs(Field<ToolStripMenuItem>(screen, "displayMessageWaitingListToolStripMenuItem")) });
        }

        [Fact]
        public void MessageLeftBy101ShowsIn102sListAndGoesWhenDeleted()
        {
            LeaveMessageFrom101();

            string listed = null;
            Forms.WhenOpen<MSWManager>(list =>
            {
                ListBox numbers = Field<ListBox>(list, "m_lstMessage");
                listed = string.Join(" ", numbers.Items.Cast<object>());
                Field<Button>(list, "m_btnDelete").PerformClick();
                list.Close();
            });
            OpenList();
            Assert.Equal("101", listed);

            // The list that the phone system gives now.
            CDataBuffer.lstMessageWaiting = null;
            Assert.True(ClientEngine.Controller.CClientEngineClientIF.GetMessageWaiting("102"));
            Assert.True(Wait(() => Waiting() != null));
            Assert.Equal(string.Empty, Waiting());
        }

        [Fact]
        public void CallingBackAMessageDeletesItOnceAnswered()
        {
            LeaveMessageFrom101();

            Forms.WhenOpen<MSWManager>(list => Field<Button>(list, "m_btnCallBack").PerformClick());
            OpenList();
            Assert.True(Wait(() => CA.CallControl.CClsCallControl.dtblActiveCall.Rows.Count > 0));
            m_Server.Console("answer 101");

            Assert.True(Wait(() => Waiting() == string.Empty));
        }

        /// <summary>
        /// While the absent messages are loaded again (the progress window of the contact list
        /// reload), 101 sets its absent message: the event reaches 102 on a worker thread and
        /// moves the bar one step.
        /// </summary>
        [Fact]
        public void AbsentMessageEventDuringTheReloadMovesTheBarOneStep()
        {
            CScreen.ProgressBarDialog = new UpdateProgress(false);
            CDataBuffer.boUpdateAbsent = true;
            CDataBuffer.CounterLoginState = 123;
            try
            {
                Request101("SetAbsentMessage", "ext", "101", "message", "Lunch");
                Assert.True(Wait(() => CA.Common.ContactStatusCtrl.m_singleton.GetAbsentMessage("101") == "Lunch"));

                ProgressBar bar = CScreen.ProgressBarDialog.ProgressBar;
                Assert.Equal(bar.Minimum + bar.Step, bar.Value);
            }
            finally
            {
                CDataBuffer.boUpdateAbsent = false;
                CDataBuffer.CounterLoginState = -123;
                CScreen.ProgressBarDialog.Dispose();
                CScreen.ProgressBarDialog = null;
            }
        }
    }
}
