using System;
using CA.CallControl;
using CA.Main;
using ClientEngine.Controller;
using Xunit;
using static CA.Tests.ProgramInProcess;

namespace CA.Tests
{
    /// <summary>
    /// The program (CMain, as it starts from a fresh data folder) loses the stand-in phone system,
    /// which is stopped by its process id and started again on the same port with the same data
    /// file. The reconnection interval is the program's own setting (ReconnectionInterval, seconds
    /// for the own server), set to 1; a lost network server is in ServerModeTests. Needs xvfb-run.
    /// </summary>
    public class ReconnectionTests : IDisposable
    {
        private readonly StandIn m_Server = new StandIn(WaitMs);
        private readonly ProgramInProcess m_Program = new ProgramInProcess("rdo_Basic");

        public void Dispose()
        {
            m_Program.Dispose();
            m_Server.Dispose();
        }

        [Fact]
        public void LostPhoneSystemIsLoggedInAgainWhenItIsBack()
        {
            m_Program.LogIn("101", m_Server.Port, delegate { });

            CDataBuffer.ReconnectionInterval = 1;
            m_Server.Stop();
            Assert.True(Wait(() => m_Program.Login.getConnectionStatus()));
            m_Server.Start();
            Assert.True(Wait(() => !m_Program.Login.getConnectionStatus() && CMain.bIsload));

            Assert.True(CClientEngineClientIF.MakeCall("101", "102", "", ""));
            Assert.True(Wait(() => CClsCallControl.dtblActiveCall.Rows.Count > 0));
        }
    }
}
