using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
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
        private const int WaitMs = 10000;
        private readonly Process m_Server;
        private readonly string m_DataFile;
        private readonly int m_Port;

        public IcdGroupTests()
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            m_Port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();

            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PbxServer.exe");
            if (!File.Exists(exe))
                exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "PbxServer.exe");
            m_DataFile = Path.GetTempFileName();
            File.Copy(Path.Combine(Path.GetDirectoryName(exe), "pbxdata.xml"), m_DataFile, true);

            ProcessStartInfo start = new ProcessStartInfo();
            bool mono = Type.GetType("Mono.Runtime") != null;
            start.FileName = mono ? "mono" : exe;
            start.Arguments = (mono ? "\"" + exe + "\" " : "") + m_Port + " \"" + m_DataFile + "\"";
            start.UseShellExecute = false;
            start.RedirectStandardInput = true;
            start.RedirectStandardOutput = true;
            m_Server = Process.Start(start);
            m_Server.BeginOutputReadLine();

            for (int waited = 0; ; waited += 100)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", m_Port))
                        break;
                }
                catch (SocketException)
                {
                    if (waited > WaitMs)
                        throw;
                    Thread.Sleep(100);
                }
            }
            CClientEngineClientIF.initCallBack();
        }

        public void Dispose()
        {
            CClientEngineClientIF.CALogout(true);
            Process.GetProcessById(m_Server.Id).Kill();
            m_Server.WaitForExit(WaitMs);
            File.Delete(m_DataFile);
        }

        private static bool LoggedIn(BlockingCollection<CDataStrucICDGroup.GetAgentLoginStatus> statuses)
        {
            CDataStrucICDGroup.GetAgentLoginStatus status;
            Assert.True(CClientEngineClientIF.GetAgentLoginStatus("101"));
            Assert.True(statuses.TryTake(out status, WaitMs));
            Assert.Equal(CDataStrucMain.RequestCommonResult.Success, status.reqResult);
            CDataStrucICDGroup.AgentLoginStatus group = Assert.Single(status.listAgentLoginStatus);
            Assert.Equal("600", group.icdGroupDialNumber);
            return group.loggedInState;
        }

        [Fact]
        public void ICDGroupLoginChangesTheAgentStateAndTheEventArrives()
        {
            BlockingCollection<CDataStrucPBXControl.CALogin> logins = new BlockingCollection<CDataStrucPBXControl.CALogin>();
            BlockingCollection<CDataStrucICDGroup.GetAgentLoginStatus> statuses = new BlockingCollection<CDataStrucICDGroup.GetAgentLoginStatus>();
            BlockingCollection<CDataStrucICDGroup.ICDGroupLogin> replies = new BlockingCollection<CDataStrucICDGroup.ICDGroupLogin>();
            BlockingCollection<CDataStrucPBXEvent.AgentLoginStatusEvent> events = new BlockingCollection<CDataStrucPBXEvent.AgentLoginStatusEvent>();
            CClientEngineClientIF.CALogin_Result(r => logins.Add(r));
            CClientEngineClientIF.GetAgentLoginStatus_Result(r => statuses.Add(r));
            CClientEngineClientIF.ICDGroupLogin_Result(r => replies.Add(r));
            CClientEngineClientIF.AgentLoginStatusEvent_Result(r => events.Add(r));
            CDataStrucPBXControl.CALogin login;
            Assert.True(CClientEngineClientIF.CALogin("101", "1234", CDataStrucMain.AppTitle.CAG_AppNetwork, "127.0.0.1", m_Port, "4.000"));
            Assert.True(logins.TryTake(out login, WaitMs));
            Assert.False(LoggedIn(statuses));

            Assert.True(CClientEngineClientIF.ICDGroupLogin("101", "600"));
            CDataStrucICDGroup.ICDGroupLogin reply;
            Assert.True(replies.TryTake(out reply, WaitMs));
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
