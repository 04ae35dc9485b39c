/*
 * Starts the integration service on a free loopback port and wires a call controller to it. It
 * then drives the add-in executable through its standard input and checks that its make-call
 * command arrives as a MakeCall event with the same association, phone type and number. The
 * handler keeps the request and sets an event, so the test waits at most ten seconds.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using CA.Outlook;
using Lorvolin.CA.OutlookIntegrationDataContracts;
using Lorvolin.CA.OutlookIntegrationServiceHost;
using Xunit;

namespace CA.Tests
{
    public class OutlookTests
    {
        [Fact]
        public void AddinMakeCallReachesTheCallController()
        {
            // Binding to port 0 lets the system pick a free port; the listener is stopped at once
            // so the service can take that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            OIAPI api = new OIAPI { Port = port };
            api.StartService();
            ICallController callController = new CallController(api);
            MakeCallEvtArgs request = null;
            ManualResetEvent called = new ManualResetEvent(false);
            callController.MakeCall += (sender, e) =>
            {
                request = e;
                called.Set();
            };

            ProcessStartInfo start = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OutlookAddin.exe"), port.ToString());
            start.UseShellExecute = false;
            start.RedirectStandardInput = true;
            start.RedirectStandardOutput = true;
            Process addin = Process.Start(start);
            try
            {
                // Association 1, WorkPhone and 201 are what the asserts expect back; the trailing
                // name is not checked.
                addin.StandardInput.WriteLine("makecall 1 WorkPhone 201 Bob Jones");
                addin.StandardInput.Flush();
                Assert.True(called.WaitOne(10000));
                Assert.Equal(1, request.asscId);
                Assert.Equal(PhoneType.WorkPhone, request.phoneType);
                Assert.Equal("201", request.destinationNumber);
            }
            finally
            {
                Process.GetProcessById(addin.Id).Kill();
                api.ShutdownService();
            }
        }
    }
}
