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
    /// The stand-in phone system (stubs/PbxServer), started on a free loopback port with a copy of
    /// its data file and stopped by its process id.
    /// </summary>
    internal sealed class StandIn : IDisposable
    {
        private readonly ProcessStartInfo m_Start = new ProcessStartInfo();
        private Process m_Server;
        private readonly string m_DataFile;
        private readonly int m_WaitMs;
        public readonly int Port;
        /// <summary>
        /// The lines it has printed (every request, reply and event), in order.
        /// </summary>
        public readonly ConcurrentQueue<string> Printed = new ConcurrentQueue<string>();

        /// <summary>
        /// Starts it with a copy of dataFile and waits up to waitMs until its port accepts. A
        /// branchPort other than 0 is the port of the second server that the copy names.
        /// </summary>
        public StandIn(int waitMs, string dataFile = "pbxdata.xml", int branchPort = 0)
        {
            m_WaitMs = waitMs;
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            Port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();

            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PbxServer.exe");
            if (!File.Exists(exe))
                exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "PbxServer.exe");
            m_DataFile = Path.GetTempFileName();
            string data = File.ReadAllText(Path.Combine(Path.GetDirectoryName(exe), dataFile));
            File.WriteAllText(m_DataFile, branchPort == 0 ? data : data.Replace("port=\"33335\"", "port=\"" + branchPort + "\""));

            bool mono = Type.GetType("Mono.Runtime") != null;
            m_Start.FileName = mono ? "mono" : exe;
            m_Start.Arguments = (mono ? "\"" + exe + "\" " : "") + Port + " \"" + m_DataFile + "\"";
            m_Start.UseShellExecute = false;
            m_Start.RedirectStandardInput = true;
            m_Start.RedirectStandardOutput = true;
            Start();
        }

        /// <summary>
        /// Starts it (again) on its port with its data file and waits until the port accepts.
        /// </summary>
        public void Start()
        {
            m_Server = Process.Start(m_Start);
            m_Server.OutputDataReceived += (s, e) => { if (e.Data != null) Printed.Enqueue(e.Data); };
            m_Server.BeginOutputReadLine();

            for (int waited = 0; ; waited += 100)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", Port))
                        break;
                }
                catch (SocketException)
                {
                    if (waited > m_WaitMs)
                        throw;
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// Logs the extension (password 1234) in through the client engine on the association
        /// ascId and returns the CALogin reply.
        /// </summary>
        public CDataStrucPBXControl.CALogin LogIn(string strExt, int ascId = CDataStrucServerInfor.serverType.ownServer)
        {
            BlockingCollection<CDataStrucPBXControl.CALogin> logins = new BlockingCollection<CDataStrucPBXControl.CALogin>();
            CClientEngineClientIF.CALogin_Result(r => logins.Add(r));
            CDataStrucPBXControl.CALogin login;
            Assert.True(CClientEngineClientIF.CALogin(strExt, "1234", CDataStrucMain.AppTitle.CAG_AppNetwork, "127.0.0.1", Port, "4.000", ascId, 0));
            Assert.True(logins.TryTake(out login, m_WaitMs));
            return login;
        }

        /// <summary>
        /// A command typed at its console (the far end's doing).
        /// </summary>
        public void Console(string command)
        {
            m_Server.StandardInput.WriteLine(command);
            m_Server.StandardInput.Flush();
        }

        /// <summary>
        /// Stops it by its process id, as a phone system that goes away.
        /// </summary>
        public void Stop()
        {
            if (!m_Server.HasExited)
                Process.GetProcessById(m_Server.Id).Kill();
            m_Server.WaitForExit(m_WaitMs);
        }

        public void Dispose()
        {
            Stop();
            File.Delete(m_DataFile);
        }
    }
}
