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
    /// The program's chat (CCAChatController) as extension 101 with a chat open to 102, a chat
    /// engine of its own on another loopback port, when the program asks 102 for its conference
    /// port. Needs xvfb-run.
    /// </summary>
    public class ChatConferencePortTests : IDisposable
    {
        private const int WaitMs = 5000;
        private readonly ChatController m_Bob = new ChatController();
        private readonly BlockingCollection<string> m_BobGot = new BlockingCollection<string>();
        private readonly CCAChatController m_Chat;
        private readonly int m_BobPort;

        public ChatConferencePortTests()
        {
            TestDataBase.Start();
            CDataBuffer.strIP = "127.0.0.1";
            CDataBuffer.iChatPort = 0;
            Assert.Equal(ChatController.ChatControllerErrorCode.NoError,
                m_Bob.InitializeChatController("102", "127.0.0.1", ref m_BobPort, 4, false, "Bob", "127.0.0.1", "9", 4321, 0));
            m_Bob.MessageRecieveEvent += (type, ext, message, otherServer, name, serverIP, serverPort) => m_BobGot.Add(type + " " + message);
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

        [Fact]
        public void ChatStaysOpenAcrossAConferencePortRequest()
        {
            string got;
            Assert.True(m_BobGot.TryTake(out got, WaitMs));
            Assert.Equal("ChatMessageSessionOpen ", got);
            int port = 0;
            m_Chat.Register_CheckConferencePortDelegate((ext, confPort) => port = confPort);

            m_Chat.SendConferencePortRequest("102", "127.0.0.1", m_BobPort, true, "127.0.0.1");
            Assert.True(ProgramInProcess.Wait(() => port == 4321, WaitMs));

            CCAChatFm window = Application.OpenForms.OfType<CCAChatFm>().Single();
            window.Controls.OfType<TextBox>().Single().Text = "Still here";
            window.Controls.OfType<Button>().Single(b => b.Text == CConstant.GetInstance.CHAT_BTN_SEND).PerformClick();
            Assert.True(m_BobGot.TryTake(out got, WaitMs));
            Assert.Equal("OPRPartyTyping ", got);
            Assert.True(m_BobGot.TryTake(out got, WaitMs));
            Assert.Equal("ChatMessageNormal Still here", got);
        }
    }
}
