using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CA.CallControl;
using CA.DataBase;
using CA.Login;
using CA.Main;
using ClientEngine.Controller;
using Components.CDialog;
using Xunit;

namespace CA.Tests
{
    /// <summary>
    /// The program (CMain, as it starts from a fresh data folder) loses a stand-in server, which
    /// is stopped by its process id and started again on the same port with the same data file.
    /// The reconnection interval is the program's own setting (ReconnectionInterval: seconds for
    /// the own server, minutes for a network server), set to 1. Needs xvfb-run.
    /// </summary>
    public class ReconnectionTests : IDisposable
    {
        private const int WaitMs = 30000;
        private readonly TestDataBase m_DataBase = new TestDataBase();
        private readonly System.Windows.Forms.Timer m_Answer = new System.Windows.Forms.Timer { Interval = 200 };
        private readonly int m_Interval = CDataBuffer.ReconnectionInterval;
        private readonly CEnum.CAMode m_UserMode = CLogin.CAUserMode;
        private readonly bool m_Loaded = CMain.bIsload;
        private StandIn m_Server;
        private StandIn m_Branch;
        private CMain m_Main;

        public ReconnectionTests()
        {
            // The login notices (Basic-Express, Pro trial) are answered OK.
            m_Answer.Tick += delegate
            {
                foreach (CLoginDialog notice in Application.OpenForms.OfType<CLoginDialog>().Where(f => f.Visible).ToList())
                    notice.DialogResult = DialogResult.OK;
            };
            m_Answer.Start();
        }

        public void Dispose()
        {
            m_Answer.Dispose();
            if (m_Main != null)
            {
                // The program's own exit without its question: logout, chat, TSP bridge, databases.
                typeof(CMain).GetMethod("CAClose", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m_Main, new object[] { true });
                m_Main.Dispose();
                // Late replies to its logout go nowhere, as when the program's process has ended.
                CClientEngineClientIF.ClearAllPendingAPIRequest();
                CClientEngineClientIF.initCallBack();
            }
            if (m_Server != null)
                m_Server.Dispose();
            if (m_Branch != null)
                m_Branch.Dispose();
            m_DataBase.Dispose();
            CDataBuffer.ReconnectionInterval = m_Interval;
            CLogin.CAUserMode = m_UserMode;
            CMain.bIsload = m_Loaded;
        }

        private static bool Wait(Func<bool> done, int waitMs = WaitMs)
        {
            DateTime end = DateTime.Now.AddMilliseconds(waitMs);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return done();
        }

        private T Find<T>(string name) where T : Control
        {
            return (T)m_Main.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Starts the program, saves the first-time setting with this user mode and logs 101 in
        /// from the login panel; returns the panel once the download is done.
        /// </summary>
        private CLogin StartAndLogIn(string userMode, bool useNetwork, Action<CLogin> accepted)
        {
            Directory.CreateDirectory(LoggerIF.CALogInfor.LogFolder);
            // Nothing downloaded yet, as at a start of the program.
            CMain.bIsload = false;
            m_Main = new CMain();
            m_Main.Show();
            Find<RadioButton>(userMode).Checked = true;
            Find<CheckBox>("chk_UseNetwork").Checked = useNetwork;
            Find<Button>("btn_Save").PerformClick();
            CLogin login = Find<CLogin>("CLogin");
            login.logoutFlag += delegate { accepted(login); };
            login.clickedLogin("127.0.0.1", "101", m_Server.Port, "1234");
            Assert.True(Wait(() => CMain.bIsload));
            return login;
        }

        [Fact]
        public void LostPhoneSystemIsLoggedInAgainWhenItIsBack()
        {
            m_Server = new StandIn(WaitMs);
            CLogin login = StartAndLogIn("rdo_Basic", false, delegate { });

            CDataBuffer.ReconnectionInterval = 1;
            m_Server.Stop();
            Assert.True(Wait(() => login.getConnectionStatus()));
            m_Server.Start();
            Assert.True(Wait(() => !login.getConnectionStatus() && CMain.bIsload));

            Assert.True(CClientEngineClientIF.MakeCall("101", "102", "", ""));
            Assert.True(Wait(() => CClsCallControl.dtblActiveCall.Rows.Count > 0));
        }

        [Fact]
        public void LostNetworkServerIsLoggedInAgainWhenItIsBack()
        {
            m_Branch = new StandIn(WaitMs, "pbxdata-branch.xml");
            m_Server = new StandIn(WaitMs, "pbxdata.xml", m_Branch.Port);
            TestDataBase.Start();
            using (var command = CDBSetting.USER_SQCONN.CreateCommand())
            {
                command.CommandText = "INSERT INTO cadb_NetworkConnection (ID, IP_Address, BIsConnected, PbxName, PortNo) VALUES (2, '127.0.0.1', 1, 'Branch', @port)";
                command.Parameters.AddWithValue("@port", m_Branch.Port);
                command.ExecuteNonQuery();
            }
            TestDataBase.Close();
            // Behind the licence check: the mode an accepted Pro trial gives.
            StartAndLogIn("rdo_Pro", true, delegate(CLogin login) { login.setDownGradeStatus(false, CEnum.CAMode.protrial); });
            Control tabs = Find<Control>("tab_MyList");
            // The tab buttons lie on the tab control's panel.
            Func<Button> branch = () => tabs.Controls.Cast<Control>().SelectMany(p => p.Controls.OfType<Button>()).Single(b => b.Text == "Branch");
            Assert.True(Wait(() => branch().Enabled));

            CDataBuffer.ReconnectionInterval = 1;
            m_Branch.Stop();
            Assert.True(Wait(() => !branch().Enabled));
            m_Branch.Start();
            Assert.True(Wait(() => branch().Enabled, 3 * WaitMs));

            branch().PerformClick();
            DataGridView grid = ((Components.CContactList.CCAContactList)Find<Control>("dgvContactList")).ContactGridView;
            Assert.True(Wait(() => grid.Rows.Count == 2));
        }
    }
}
