/*
 * Checks that two ChatController instances on loopback exchange a normal chat message in both
 * directions. Each controller is initialized with its port passed by ref from 0, and the value
 * left in bobPort is the address Alice later connects to. Each side records only ChatMessageNormal
 * messages into a string and signals a ManualResetEvent, which the test waits on for up to five
 * seconds. The finally block uninitializes both controllers whatever the assertions do.
 */
using System.Threading;
using TALVINIX.Shared.ChatEngine;
using Xunit;

namespace CA.Tests
{
    public class ChatEngineTests
    {
        [Fact]
        public void TwoControllersOnLoopbackExchangeAMessage()
        {
            ChatController alice = new ChatController();
            ChatController bob = new ChatController();
            // Both ports start at 0 and go in by ref; only bobPort is read again afterwards, as
            // Bob's listening port at the PrepareConnection call.
            int alicePort = 0;
            int bobPort = 0;
            Assert.Equal(ChatController.ChatControllerErrorCode.NoError,
                alice.InitializeChatController("101", "127.0.0.1", ref alicePort, 4, false, "Alice", "127.0.0.1", "9", 0, 5060));
            Assert.Equal(ChatController.ChatControllerErrorCode.NoError,
                bob.InitializeChatController("102", "127.0.0.1", ref bobPort, 4, false, "Bob", "127.0.0.1", "9", 0, 5060));
            // The try starts only after both initializations returned NoError, and the finally
            // uninitializes both controllers, so a timed-out wait still releases them.
            try
            {
                string bobGot = null;
                string aliceGot = null;
                ManualResetEvent bobReceived = new ManualResetEvent(false);
                ManualResetEvent aliceReceived = new ManualResetEvent(false);
                // Other message types, such as the session-open and typing notices seen in
                // ChatTests, are ignored, so they neither fill the string nor set the event.
                bob.MessageRecieveEvent += (type, ext, message, otherServer, name, serverIP, serverPort) =>
                {
                    if (type == ChatController.MessageType.ChatMessageNormal)
                    {
                        // Example: ext "101", name "Alice" and message "Hello Bob" give "101
                        // Alice: Hello Bob".
                        bobGot = ext + " " + name + ": " + message;
                        bobReceived.Set();
                    }
                };
                alice.MessageRecieveEvent += (type, ext, message, otherServer, name, serverIP, serverPort) =>
                {
                    if (type == ChatController.MessageType.ChatMessageNormal)
                    {
                        aliceGot = ext + " " + name + ": " + message;
                        aliceReceived.Set();
                    }
                };

                // The connection to extension 102 at bobPort is prepared before the first
                // SendMessage addressed to it.
                alice.PrepareConnection("102", "127.0.0.1", bobPort, true, "127.0.0.1");
                alice.SendMessage("102", true, "Hello Bob", "127.0.0.1");
                // WaitOne returns false after 5000 ms, so a lost message fails the assert instead
                // of hanging the test.
                Assert.True(bobReceived.WaitOne(5000));
                Assert.Equal("101 Alice: Hello Bob", bobGot);

                // Bob answers to the address that Alice's messages carry.
                bob.SendMessage("101", true, "Hi Alice", "127.0.0.1");
                Assert.True(aliceReceived.WaitOne(5000));
                Assert.Equal("102 Bob: Hi Alice", aliceGot);
            }
            finally
            {
                alice.UnInitializeChatController();
                bob.UnInitializeChatController();
            }
        }
    }
}
