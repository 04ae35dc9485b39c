using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows.Forms;
using CA.Chat;
using CA.Main;
using TALVINIX.Shared.ChatEngine;
using Xunit;

namespace CA.Tests
{
    /// <summary>
    /// The program's chat (CCAChatController and its window CCAChatFm) as extension 101, with a
    /// party (102) that is a chat engine of its own on another loopback port, as a second client
    /// on this machine is. Needs xvfb-run.
    /// </summary>
    public class ChatTests : IDisposable
    {
        private const int WaitMs = 5000;
        private readonly ChatController m_Bob = new ChatController();
        private readonly BlockingCollection<string> m_BobGot = new BlockingCollection<string>();
        private CCAChatController m_Chat;
        private readonly int m_BobPort;

        public ChatTests()
        {
            TestDataBase.Start();
            CDataBuffer.strIP = "127.0.0.1";
            // Any free port, as a second client gets when the configured one is taken.
            CDataBuffer.iChatPort = 0;

            // Bob's conference port is 4321.
            Assert.Equal(ChatController.ChatControllerErrorCode.NoError,
                m_Bob.InitializeChatController("102", "127.0.0.1", ref m_BobPort, 4, false, "Bob", "127.0.0.1", "9", 4321, 0));
            m_Bob.MessageRecieveEvent += (type, ext, message, otherServer, name, serverIP, serverPort) =>
            {
                m_BobGot.Add(type + " " + ext + " " + message);
            };

            m_Chat = new CCAChatController();
            m_Chat.OpenNewChatSession("102", "127.0.0.1", m_BobPort, true, "127.0.0.1", 0);
        }

        public void Dispose()
        {
            m_Chat.CloseAllOpeningForm();
            m_Chat.Dispose();
            m_Bob.UnInitializeChatController();
            TestDataBase.Close();
        }

        private string WaitForBob()
        {
            string got;
            Assert.True(m_BobGot.TryTake(out got, WaitMs));
            return got;
        }

        [Fact]
        public void MessageTypedInTheChatWindowReachesTheParty_AndTheAnswerShowsInIt()
        {
            Assert.Equal("ChatMessageSessionOpen 101 ", WaitForBob());
            CCAChatFm window = Application.OpenForms.OfType<CCAChatFm>().Single();
            TextBox line = window.Controls.OfType<TextBox>().Single();
            line.Text = "Hello Bob";
            // The line tells the party that 101 types; the message follows.
            Assert.Equal("OPRPartyTyping 101 ", WaitForBob());
            window.Controls.OfType<Button>().Single(b => b.Text == CConstant.GetInstance.CHAT_BTN_SEND).PerformClick();
            Assert.Equal("ChatMessageNormal 101 Hello Bob", WaitForBob());

            m_Bob.SendMessage("101", true, "Hi Alice", "127.0.0.1");
            RichTextBox conversation = window.Controls.OfType<RichTextBox>().Single();
            ProgramInProcess.Wait(() => conversation.Text.Contains("Hi Alice"), WaitMs);
            Assert.Contains("Hi Alice", conversation.Text);
        }

        /// <summary>
        /// The program asks 102 for its conference port while a chat with 102 is open.
        /// </summary>
        [Fact]
        public void ChatStaysOpenAcrossAConferencePortRequest()
        {
            Assert.Equal("ChatMessageSessionOpen 101 ", WaitForBob());
            int port = 0;
            m_Chat.Register_CheckConferencePortDelegate((ext, confPort) => port = confPort);

            m_Chat.SendConferencePortRequest("102", "127.0.0.1", m_BobPort, true, "127.0.0.1");
            Assert.True(ProgramInProcess.Wait(() => port == 4321, WaitMs));

            CCAChatFm window = Application.OpenForms.OfType<CCAChatFm>().Single();
            window.Controls.OfType<TextBox>().Single().Text = "Still here";
            window.Controls.OfType<Button>().Single(b => b.Text == CConstant.GetInstance.CHAT_BTN_SEND).PerformClick();
            Assert.Equal("OPRPartyTyping 101 ", WaitForBob());
            Assert.Equal("ChatMessageNormal 101 Still here", WaitForBob());
        }
    }
}
