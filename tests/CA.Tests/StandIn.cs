using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace CA.Tests
{
    /// <summary>
    /// The stand-in phone system (stubs/PbxServer), started on a free loopback port with a copy of
    /// its data file and stopped by its process id.
    /// </summary>
    internal sealed class StandIn : IDisposable
    {
        private readonly Process m_Server;
        private readonly string m_DataFile;
        private readonly int m_WaitMs;
        public readonly int Port;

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

            ProcessStartInfo start = new ProcessStartInfo();
            bool mono = Type.GetType("Mono.Runtime") != null;
            start.FileName = mono ? "mono" : exe;
            start.Arguments = (mono ? "\"" + exe + "\" " : "") + Port + " \"" + m_DataFile + "\"";
            start.UseShellExecute = false;
            start.RedirectStandardInput = true;
            start.RedirectStandardOutput = true;
            m_Server = Process.Start(start);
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
                    if (waited > waitMs)
                        throw;
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// A command typed at its console (the far end's doing).
        /// </summary>
        public void Console(string command)
        {
            m_Server.StandardInput.WriteLine(command);
            m_Server.StandardInput.Flush();
        }

        public void Dispose()
        {
            Process.GetProcessById(m_Server.Id).Kill();
            m_Server.WaitForExit(m_WaitMs);
            File.Delete(m_DataFile);
        }
    }
}
