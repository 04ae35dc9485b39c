using System;
using System.Windows.Forms;
using CA.Main;
using Xunit;
using static CA.Tests.ProgramInProcess;

namespace CA.Tests
{
    /// <summary>
    /// The download panel's Cancel in the program (CMain) against the stand-in phone system.
    /// Needs xvfb-run.
    /// </summary>
    public class DownloadCancelTests : IDisposable
    {
        private readonly StandIn m_Server = new StandIn(WaitMs);
        private readonly ProgramInProcess m_Program = new ProgramInProcess("rdo_Basic");

        public void Dispose()
        {
            m_Program.Dispose();
            m_Server.Dispose();
        }

        [Fact]
        public void CancelBeforeTheDownloadQueueReturnsToTheLoginPanel()
        {
            // Cancel is pressed once the accepted login has shown the panel and asked for the
            // device data, before the reply starts the download queue.
            bool cancelled = false;
            m_Program.Login.logoutFlag += delegate
            {
                m_Program.Main.BeginInvoke((MethodInvoker)delegate
                {
                    Assert.Null(CA.Login.AcqInfoFrmPBX.m_AcqHelper);
                    Field<Button>(Field<CA.Login.AcqInfoFrmPBX>(m_Program.Main, "CAProgressingBar"), "btn_Cancel").PerformClick();
                    cancelled = true;
                });
            };
            m_Program.Login.clickedLogin("127.0.0.1", "101", m_Server.Port, "1234");

            Assert.True(Wait(() => cancelled && m_Program.Login.Visible && !CA.Login.AcqInfoFrmPBX.boStopAcqPBXInfo));
            Assert.False(m_Program.Main.IsDisposed);
            Assert.False(CMain.bIsload);
        }
    }
}
