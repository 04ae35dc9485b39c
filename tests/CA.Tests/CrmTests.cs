/*
 * Tests the call-status file, the third-party CRM connector and the TSP bridge against a real file
 * or loopback socket that each test opens itself. Process-wide state a test changes is saved or
 * created first and undone in finally: the call tables, the synchronization context, the CRM
 * Extensions registry key and the logged-in extension. The shared helpers poll a condition while
 * pumping messages, read an exact count of bytes from a socket, and retry a connection until the
 * bridge listens.
 */
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CA.CallControl;
using CA.CRM;
using CA.Main;
using Microsoft.Win32;
using Xunit;

namespace CA.Tests
{
    public class CrmTests
    {
        [Fact]
        public void CallStatusFileListsTheCurrentCall()
        {
            // A unique folder, so the File.Exists wait below can only be met by the file this log
            // makes.
            string dir = Path.Combine(Path.GetTempPath(), "CACrmTests" + Guid.NewGuid().ToString("N"));
            string file = Path.Combine(dir, "CaCallStatus.dat");
            DataTable incoming = CClsCallControl.dtblIncomingCall;
            DataTable active = CClsCallControl.dtblActiveCall;
            // The static call tables are swapped for bare ones with just the five CallTable
            // columns; the originals saved above are put back in finally.
            CClsCallControl.dtblIncomingCall = CallTable();
            CClsCallControl.dtblActiveCall = CallTable();
            // The expected file line below takes the number, then the DDI, then the date and time
            // formed from this start time.
            CClsCallControl.dtblIncomingCall.Rows.Add("C1", "Outside", "0312345678", "200", new DateTime(2024, 3, 5, 14, 7, 9).ToString());
            // As in the program, the directory checks finish one after another on the thread that
            // made the log (WaitFor pumps its messages).
            SynchronizationContext previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            CCallLog callLog = new CCallLog(dir, writeMode.CSV);
            try
            {
                // The option just turned on: the file is made empty, then the call is added.
                Assert.True(WaitFor(() => File.Exists(file)));
                // C1 exists only in the incoming table here.
                callLog.AddCall("C1");

                Assert.True(WaitFor(() => ReadShared(file) == "0312345678,200,05/03/2024,14:07:09\r\n"));
            }
            finally
            {
                // The file is deleted before its folder is removed below.
                callLog.DeleteCallLogFile(true);
                SynchronizationContext.SetSynchronizationContext(previous);
                CClsCallControl.dtblIncomingCall = incoming;
                CClsCallControl.dtblActiveCall = active;
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ThirdPartyCrmIsToldOfAnIncomingCallOnThePortItsSettingNames()
        {
            // Port 0 lets the system pick a free loopback port, which the connector is pointed at
            // through the registry value written next.
            TcpListener crm = new TcpListener(IPAddress.Loopback, 0);
            crm.Start();
            // The key is created here, and the whole ilink tree is deleted in finally.
            RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\ilink\CRM Extensions");
            key.SetValue("CRMListenPort", ((IPEndPoint)crm.LocalEndpoint).Port);
            key.Close();
            // The main window only receives the connector's failures; this one is never shown.
            CMain main = (CMain)FormatterServices.GetUninitializedObject(typeof(CMain));
            // GetUninitializedObject runs no constructor, so the finalizer is suppressed to keep
            // it from running on the half-built form.
            GC.SuppressFinalize(main);
            // The connector connects to the listener, and AcceptTcpClient below blocks until that
            // connection arrives.
            CThirdPartyCRM connector = new CThirdPartyCRM(main, "5.1.2.3");
            try
            {
                using (TcpClient peer = crm.AcceptTcpClient())
                {
                    NetworkStream stream = peer.GetStream();
                    // A read with nothing to receive throws after five seconds instead of hanging
                    // the test.
                    stream.ReadTimeout = 5000;
                    // Version request first: length 7, message 0, version 5.1.2.3.
                    Assert.Equal(new byte[] { 7, 0, 0, 5, 1, 2, 3 }, Read(stream, 7));

                    connector.NotifyIncomingCall("0312345678", "Alice");

                    // Layout checked below: bytes 0-1 hold the length 102 in BitConverter order,
                    // byte 2 holds message type 2, bytes 3-35 hold the number as 33 ASCII bytes,
                    // and bytes 36-101 hold the name as 66 UTF-16 bytes, each padded with zeros
                    // that TrimEnd strips.
                    byte[] request = Read(stream, 102);
                    Assert.Equal(102, BitConverter.ToUInt16(request, 0));
                    Assert.Equal(2, request[2]);
                    Assert.Equal("0312345678", Encoding.ASCII.GetString(request, 3, 33).TrimEnd('\0'));
                    Assert.Equal("Alice", Encoding.Unicode.GetString(request, 36, 66).TrimEnd('\0'));
                }
            }
            finally
            {
                connector.Dispose();
                crm.Stop();
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\ilink");
            }
        }

        [Fact]
        public void ThirdPartyCrmLetsGoOfTheLinkWhenTheCrmCloses()
        {
            TcpListener crm = new TcpListener(IPAddress.Loopback, 0);
            crm.Start();
            RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\ilink\CRM Extensions");
            key.SetValue("CRMListenPort", ((IPEndPoint)crm.LocalEndpoint).Port);
            key.Close();
            CMain main = (CMain)FormatterServices.GetUninitializedObject(typeof(CMain));
            GC.SuppressFinalize(main);
            // The texts of the connector's messages exist before it runs, as in the program.
            Assert.NotNull(CConstant.GetInstance);
            CThirdPartyCRM connector = new CThirdPartyCRM(main, "5.1.2.3");
            // tcpClient is private, so the test reads it through reflection; null means the
            // connector has closed its link.
            System.Reflection.FieldInfo link = typeof(CThirdPartyCRM).GetField("tcpClient", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            try
            {
                using (TcpClient peer = crm.AcceptTcpClient())
                {
                    peer.GetStream().ReadTimeout = 5000;
                    // Disposing the peer at the end of this block closes the CRM's side, which the
                    // connector then notices.
                    Assert.Equal(new byte[] { 7, 0, 0, 5, 1, 2, 3 }, Read(peer.GetStream(), 7));
                }

                // The CRM closed its side: the connector closes the link instead of reading on.
                Assert.True(WaitFor(() => link.GetValue(connector) == null));
            }
            finally
            {
                connector.Dispose();
                crm.Stop();
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\ilink");
            }
        }

        [Fact]
        public void TspBridgeAnswersOnLoopbackPort33331()
        {
            string ext = CDataBuffer.strExt;
            // Set before the bridge starts because tag 001 answers with this value; restored in
            // finally.
            CDataBuffer.strExt = "201";
            CCATspCRM bridge = new CCATspCRM(null);
            try
            {
                // Tag 001 asks for the logged-in extension; a make-call (003) without the main
                // window gets no call id, sent as one space.
                Assert.Equal("201", Ask("001"));
                Assert.Equal(" ", Ask("0030312345678"));
            }
            finally
            {
                bridge.Dispose();
                CDataBuffer.strExt = ext;
            }
        }

        /// <summary>
        /// Every column holds strings, and id is the primary key, which Rows.Find needs (Find
        /// throws on a table without one).
        /// </summary>
        private static DataTable CallTable()
        {
            DataTable table = new DataTable();
            foreach (string column in new string[] { "id", "dcCallType", "dcCallExtension", "dcDDINumber", "dcHistoryStartTime" })
            {
                table.Columns.Add(column);
            }
            table.PrimaryKey = new DataColumn[] { table.Columns["id"] };
            return table;
        }

        private static string ReadShared(string file)
        {
            // FileShare.ReadWrite lets this open succeed while the log still holds the file open
            // for writing.
            using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                return new StreamReader(stream).ReadToEnd();
            }
        }

        private static bool WaitFor(Func<bool> condition)
        {
            // At most 100 rounds of 50 ms, so about five seconds before returning false.
            for (int i = 0; i < 100; i++)
            {
                if (condition())
                    return true;
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return false;
        }

        private static string Ask(string message)
        {
            // Up to 21 attempts: the filter retries the first 20 socket failures after 50 ms, and
            // the 21st escapes and fails the test.
            for (int i = 0; ; i++)
            {
                try
                {
                    using (TcpClient client = new TcpClient())
                    {
                        client.Connect(IPAddress.Loopback, 33331);
                        NetworkStream stream = client.GetStream();
                        stream.ReadTimeout = 5000;
                        byte[] bytes = Encoding.ASCII.GetBytes(message);
                        stream.Write(bytes, 0, bytes.Length);
                        byte[] reply = new byte[512];
                        // The reply is one Read of up to 512 bytes, decoded only as far as the
                        // count received; a count of 0 gives an empty string.
                        return Encoding.ASCII.GetString(reply, 0, stream.Read(reply, 0, reply.Length));
                    }
                }
                catch (SocketException) when (i < 20)
                {
                    // The bridge starts listening on its own thread.
                    Thread.Sleep(50);
                }
            }
        }

        private static byte[] Read(NetworkStream stream, int count)
        {
            byte[] bytes = new byte[count];
            int read = 0;
            while (read < count)
            {
                // Read may return fewer bytes than asked, so the loop asks again for the
                // remainder.
                int n = stream.Read(bytes, read, count - read);
                // 0 means the peer closed; the bytes not received stay zero, so the comparison
                // fails instead of the loop spinning.
                if (n == 0)
                    break;
                read += n;
            }
            return bytes;
        }
    }
}
