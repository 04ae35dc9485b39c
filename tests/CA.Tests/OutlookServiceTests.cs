using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Lorvolin.CA.OutlookIntegrationServiceHost;
using Xunit;

namespace CA.Tests
{
    public class OutlookServiceTests
    {
        [Fact]
        public void AddinMakeCallRequestReachesTheMakeCallHandler()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            OIAPI api = new OIAPI { Port = port };
            string request = null;
            ManualResetEvent called = new ManualResetEvent(false);
            api.OnMakeCall += (asscId, phoneType, destinationNumber, name) =>
            {
                request = asscId + " " + phoneType + " " + destinationNumber + " " + name;
                called.Set();
            };
            api.StartService();

            ProcessStartInfo start = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OutlookAddin.exe"), port.ToString());
            start.UseShellExecute = false;
            start.RedirectStandardInput = true;
            start.RedirectStandardOutput = true;
            Process addin = Process.Start(start);
            try
            {
                addin.StandardInput.WriteLine("makecall 2 WorkPhone 201 Alice Smith");
                addin.StandardInput.Flush();
                Assert.True(called.WaitOne(10000));
                Assert.Equal("2 WorkPhone 201 Alice Smith", request);
            }
            finally
            {
                Process.GetProcessById(addin.Id).Kill();
                api.ShutdownService();
            }
        }
    }
}
