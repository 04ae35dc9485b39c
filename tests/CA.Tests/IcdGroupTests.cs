using System;
using System.Collections.Concurrent;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Xunit;

namespace CA.Tests
{
    /// <summary>
    /// Incoming-call (ICD) group login through the client engine against the stand-in phone
    /// system (stubs/PbxServer), started on a free loopback port with a copy of its data file
    /// (extension 101 is a logged-out agent of group 600) and stopped by its process id.
    /// </summary>
    public class IcdGroupTests : IDisposable
    {
        /// <summary>
        /// The upper bound for starting the server and for every reply wait.
        /// </summary>
        private const int WaitMs = 10000;
        private readonly StandIn m_Server;

        public IcdGroupTests()
        {
            m_Server = new StandIn(WaitMs);
            CClientEngineClientIF.initCallBack();
        }

        public void Dispose()
        {
            CClientEngineClientIF.CALogout(true);
            m_Server.Dispose();
        }

        private static bool LoggedIn(BlockingCollection<CDataStrucICDGroup.GetAgentLoginStatus> statuses)
        {
            CDataStrucICDGroup.GetAgentLoginStatus status;
            Assert.True(CClientEngineClientIF.GetAgentLoginStatus("101"));
            // TryTake blocks up to WaitMs; false means no status reply arrived in time.
            Assert.True(statuses.TryTake(out status, WaitMs));
            Assert.Equal(CDataStrucMain.RequestCommonResult.Success, status.reqResult);
            // Assert.Single also fails if the status lists 101 in more or fewer than one group.
            CDataStrucICDGroup.AgentLoginStatus group = Assert.Single(status.listAgentLoginStatus);
            Assert.Equal("600", group.icdGroupDialNumber);
            return group.loggedInState;
        }

        [Fact]
        public void ICDGroupLoginChangesTheAgentStateAndTheEventArrives()
        {
            BlockingCollection<CDataStrucICDGroup.GetAgentLoginStatus> statuses = new BlockingCollection<CDataStrucICDGroup.GetAgentLoginStatus>();
            BlockingCollection<CDataStrucICDGroup.ICDGroupLogin> replies = new BlockingCollection<CDataStrucICDGroup.ICDGroupLogin>();
            BlockingCollection<CDataStrucPBXEvent.AgentLoginStatusEvent> events = new BlockingCollection<CDataStrucPBXEvent.AgentLoginStatusEvent>();
            // The callbacks are registered before any request is sent, so no reply can arrive
            // unhandled.
            CClientEngineClientIF.GetAgentLoginStatus_Result(r => statuses.Add(r));
            CClientEngineClientIF.ICDGroupLogin_Result(r => replies.Add(r));
            CClientEngineClientIF.AgentLoginStatusEvent_Result(r => events.Add(r));
            m_Server.LogIn("101");
            // The agent starts logged out, so the true at the end shows that the login changed its
            // state.
            Assert.False(LoggedIn(statuses));

            Assert.True(CClientEngineClientIF.ICDGroupLogin("101", "600"));
            CDataStrucICDGroup.ICDGroupLogin reply;
            Assert.True(replies.TryTake(out reply, WaitMs));
            // The login reply is compared with Successful, whereas the status reply in LoggedIn
            // uses Success.
            Assert.Equal(CDataStrucMain.RequestCommonResult.Successful, reply.reqResult);
            CDataStrucPBXEvent.AgentLoginStatusEvent e;
            Assert.True(events.TryTake(out e, WaitMs));
            Assert.Equal("101", e.extensionNo);
            Assert.Equal("600", e.icdGroupDialNumber);
            Assert.Equal(CDataStrucMain.AgentLoginStatus.AgentLogin, e.status);
            Assert.True(LoggedIn(statuses));
        }
    }
}
