/*
 * Runs requests through CClientEngineClientIF against a StandIn server and checks the replies that
 * come back through registered result callbacks. Each test registers a callback that adds to a
 * BlockingCollection, sends a request whose bool return only says it was sent, then takes the
 * asynchronous reply with a WaitMs bound. The constructor starts the server before initCallBack,
 * and Dispose logs out before disposing it. xUnit builds a new class instance for each test, so
 * each test gets its own server.
 */
using System;
using System.Collections.Concurrent;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Xunit;

namespace CA.Tests
{
    /// <summary>
    /// The client engine against the stand-in phone system (stubs/PbxServer), started on a free
    /// loopback port with a copy of its data file and stopped by its process id.
    /// </summary>
    public class ClientEngineTests : IDisposable
    {
        /// <summary>
        /// Upper bound in milliseconds for each wait on the server, both when starting it and when
        /// taking a reply.
        /// </summary>
        private const int WaitMs = 10000;
        private readonly StandIn m_Server;

        public ClientEngineTests()
        {
            // The server must be running before any login, and it is created per test instance.
            m_Server = new StandIn(WaitMs);
            CClientEngineClientIF.initCallBack();
        }

        public void Dispose()
        {
            // Logout runs while the server is still up and is disposed only afterwards.
            CClientEngineClientIF.CALogout(true);
            m_Server.Dispose();
        }

        /// <summary>
        /// Returns true only when CALogin accepted the request and a reply arrived within WaitMs.
        /// The &amp;&amp; short-circuits, so a refused request waits for nothing and leaves reply
        /// null.
        /// </summary>
        private bool Login(string extension, string password, BlockingCollection<CDataStrucPBXControl.CALogin> replies, out CDataStrucPBXControl.CALogin reply)
        {
            reply = null;
            return CClientEngineClientIF.CALogin(extension, password, CDataStrucMain.AppTitle.CAG_AppNetwork, "127.0.0.1", m_Server.Port, "4.000")
                && replies.TryTake(out reply, WaitMs);
        }

        [Fact]
        public void LoginNeedsTheExtensionsPassword()
        {
            BlockingCollection<CDataStrucPBXControl.CALogin> replies = new BlockingCollection<CDataStrucPBXControl.CALogin>();
            CClientEngineClientIF.CALogin_Result(r => replies.Add(r));
            CDataStrucPBXControl.CALogin reply;

            // A wrong password still produces a reply, so Login returns true here. The failure
            // shows in reqResult and enumLoginResult.
            Assert.True(Login("101", "wrong", replies, out reply));
            Assert.NotEqual(CDataStrucMain.RequestCommonResult.Success, reply.reqResult);
            Assert.Equal(CDataStrucMain.CALoginError.InvalidLoginPassword, reply.enumLoginResult);

            // The collection is reused; the failed reply was already taken above, so this TryTake
            // gets the second login's reply.
            Assert.True(Login("101", "1234", replies, out reply));
            Assert.Equal(CDataStrucMain.RequestCommonResult.Success, reply.reqResult);
            Assert.Equal(CDataStrucMain.CALoginError.LoginSuccess, reply.enumLoginResult);
            Assert.Equal(CDataStrucServerInfor.serverType.ownServer, reply.ascId);
            // A successful login carries a positive reqId.
            Assert.True(reply.reqId > 0);
        }

        [Fact]
        public void MakeCallBringsItsReplyAndTheCallStatusEvents()
        {
            BlockingCollection<CDataStrucPBXControl.CALogin> logins = new BlockingCollection<CDataStrucPBXControl.CALogin>();
            BlockingCollection<CDataStructCallControl.MakeCall> made = new BlockingCollection<CDataStructCallControl.MakeCall>();
            BlockingCollection<string> events = new BlockingCollection<string>();
            CClientEngineClientIF.CALogin_Result(r => logins.Add(r));
            CClientEngineClientIF.MakeCall_Result(r => made.Add(r));
            // Three event kinds share one string collection, so the asserts below also fix their
            // order: ServiceInitiated, then Originated, then Delivered, all with the same CallID.
            CClientEngineClientIF.CallStatusServiceInitiatedEvent(r => events.Add("ServiceInitiated " + r.initiatedConnectCallID));
            CClientEngineClientIF.CallStatusOriginatedEvent(r => events.Add("Originated " + r.originConCallID + " " + r.calledDevice));
            CClientEngineClientIF.CallStatusDeliveredEvent(r => events.Add("Delivered " + r.connectionCallID + " " + r.alertingDevice));
            CDataStrucPBXControl.CALogin login;
            Assert.True(Login("101", "1234", logins, out login));

            Assert.True(CClientEngineClientIF.MakeCall("101", "102", "", ""));
            CDataStructCallControl.MakeCall reply;
            Assert.True(made.TryTake(out reply, WaitMs));
            // The MakeCall reply reports None rather than Success, yet still carries the CallID
            // that the events use.
            Assert.Equal(CDataStrucMain.RequestCommonResult.None, reply.reqResult);
            Assert.False(string.IsNullOrEmpty(reply.CallID));

            string seen;
            Assert.True(events.TryTake(out seen, WaitMs));
            Assert.Equal("ServiceInitiated " + reply.CallID, seen);
            Assert.True(events.TryTake(out seen, WaitMs));
            Assert.Equal("Originated " + reply.CallID + " 102", seen);
            Assert.True(events.TryTake(out seen, WaitMs));
            Assert.Equal("Delivered " + reply.CallID + " 102", seen);
        }
    }
}
