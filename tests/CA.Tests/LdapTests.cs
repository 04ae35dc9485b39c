/*
 * Runs a real slapd for the test class and searches it through CLdapClientWrapper. SlapdFixture
 * builds the config and data in a temp folder from the files in LdapData, loads the data with
 * slapadd, picks a free port and runs slapd until Dispose kills it. IClassFixture makes xUnit
 * share one fixture, and so one server, across all tests of LdapTests. The wrapper is static, so
 * each test connects, works and disconnects before the next one starts.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using CA.One_Look_Search;
using Xunit;

namespace CA.Tests
{
    /// <summary>
    /// A slapd on a free loopback port with the people of LdapData/people.ldif and 150 generated
    /// "Bulk User" entries, built in a temp folder and stopped by its process id.
    /// </summary>
    public class SlapdFixture : IDisposable
    {
        public const string ADMIN_DN = "cn=admin,dc=example,dc=com";
        public const string ADMIN_PASSWORD = "secret";

        public readonly int Port;
        private readonly string m_Folder;
        private readonly Process m_Slapd;

        public SlapdFixture()
        {
            // CallerFilePath is filled in at compile time with this source file's path, so
            // LdapData is read from next to the source, not from the build output.
            string dataFolder = Path.Combine(GetSourceFolder(), "LdapData");
            m_Folder = Path.Combine(Path.GetTempPath(), "ca-ldap-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(m_Folder, "db"));

            string config = Path.Combine(m_Folder, "slapd.conf");
            // Each @DIR@ in the config is replaced with the temp folder, so the database goes
            // under db there.
            File.WriteAllText(config, File.ReadAllText(Path.Combine(dataFolder, "slapd.conf")).Replace("@DIR@", m_Folder));

            StringBuilder ldif = new StringBuilder(File.ReadAllText(Path.Combine(dataFolder, "people.ldif")));
            // Makes 150 entries, more than the window of 100 set in Find, so a search for "Bulk"
            // exceeds the limit; {0:000} pads, so i = 7 gives "Bulk User 007" with number 5007.
            for (int i = 1; i <= 150; i++)
            {
                ldif.AppendFormat("\ndn: cn=Bulk User {0:000},dc=example,dc=com\nobjectClass: inetOrgPerson\ncn: Bulk User {0:000}\nsn: User\ntelephoneNumber: 5{0:000}\n", i);
            }
            string ldifFile = Path.Combine(m_Folder, "data.ldif");
            File.WriteAllText(ldifFile, ldif.ToString());

            // slapadd loads the data before slapd runs; any exit code but 0 fails the fixture.
            Process slapadd = Process.Start(new ProcessStartInfo("/usr/sbin/slapadd", "-q -f " + config + " -l " + ldifFile) { UseShellExecute = false });
            slapadd.WaitForExit();
            Assert.Equal(0, slapadd.ExitCode);

            // Port 0 lets the system pick a free port; the listener is stopped at once so slapd
            // can bind that port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            // -d 0 keeps slapd in the foreground, so this process is the server itself.
            m_Slapd = Process.Start(new ProcessStartInfo("/usr/sbin/slapd", "-d 0 -f " + config + " -h ldap://127.0.0.1:" + Port + "/") { UseShellExecute = false });
            // Polls up to 100 times, 100 ms apart, and returns at the first connection slapd
            // accepts.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", Port))
                    {
                        return;
                    }
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
        }

        public void Dispose()
        {
            // Waiting for slapd to exit before deleting the folder means its files are no longer
            // open.
            m_Slapd.Kill();
            m_Slapd.WaitForExit();
            Directory.Delete(m_Folder, true);
        }

        private static string GetSourceFolder([CallerFilePath] string path = "")
        {
            return Path.GetDirectoryName(path);
        }
    }

    public class LdapTests : IClassFixture<SlapdFixture>
    {
        private readonly SlapdFixture m_Server;

        public LdapTests(SlapdFixture server)
        {
            m_Server = server;
        }

        /// <summary>
        /// Connects and searches the way the search window does.
        /// </summary>
        private int Find(string expression)
        {
            // Connects with no credentials, as nulls and an empty string.
            Assert.True(CLdapClientWrapper.Connect("127.0.0.1", m_Server.Port, false, null, null, string.Empty));
            CLdapClientWrapper.SetSearchPartial(true);
            // The window of 100 is the limit behind the -5 result in the bulk search.
            CLdapClientWrapper.SetMaxWindowSize(100);
            return CLdapClientWrapper.FindRecords(expression);
        }

        [Fact]
        public void SearchForPartOfANameReturnsTheMatchingPeopleWithTheirNumbers()
        {
            // 0 is the result of a search within the limit.
            Assert.Equal(0, Find("smith"));
            // Page 1, sorted by column 0 ascending, puts "Alice Smith" before "Bob Smithers".
            DataTable result = CLdapClientWrapper.SortResultsList(CLdapClientWrapper.GetResultPage(1), 0, true);
            CLdapClientWrapper.Disconnect();

            Assert.Equal(2, result.Rows.Count);
            Assert.Equal(new object[] { "Alice Smith", "201", "alice.smith@example.com" }, result.Rows[0].ItemArray);
            Assert.Equal(new object[] { "Bob Smithers", "202", "bob.smithers@example.com" }, result.Rows[1].ItemArray);
        }

        [Fact]
        public void MoreThanOneHundredMatchesGivesLimitExceeded()
        {
            // 150 "Bulk" matches against a window of 100 give -5, and the record count stops at
            // 100.
            Assert.Equal(-5, Find("Bulk"));
            Assert.Equal(100, CLdapClientWrapper.GetRecordsCount());
            CLdapClientWrapper.Disconnect();
        }

        [Fact]
        public void WrongPasswordFails()
        {
            Assert.True(CLdapClientWrapper.Login("127.0.0.1", m_Server.Port, false, SlapdFixture.ADMIN_DN, SlapdFixture.ADMIN_PASSWORD, null, null, string.Empty));
            CLdapClientWrapper.Disconnect();

            // Disconnect after the good login means the wrong password is tried on a fresh login.
            Assert.False(CLdapClientWrapper.Login("127.0.0.1", m_Server.Port, false, SlapdFixture.ADMIN_DN, "wrong", null, null, string.Empty));
        }
    }
}
