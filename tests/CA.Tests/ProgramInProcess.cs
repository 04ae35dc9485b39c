using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CA.CallControl;
using CA.DataBase;
using CA.Login;
using CA.Main;
using CA.Network;
using CA.Network_Reconnection;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Components.CDialog;
using Components.CForm;
using Xunit;

namespace CA.Tests
{
    /// <summary>
    /// The program's main window (CMain) in the test process, started as from a fresh data folder
    /// (TestDataBase), its first-time setting saved and logged in from its login panel; at the end
    /// it is closed as at a forced close, and what the program keeps for its process (engine
    /// links and callbacks, network singletons, statics) is left as a new process finds it, so
    /// that the next test's program starts as the program does. Needs xvfb-run.
    /// </summary>
    internal sealed class ProgramInProcess : IDisposable
    {
        public const int WaitMs = 30000;
        private readonly TestDataBase m_DataBase = new TestDataBase();
        private readonly System.Windows.Forms.Timer m_Answer = new System.Windows.Forms.Timer { Interval = 200 };
        public readonly CMain Main;
        public readonly CLogin Login;
        // The program changes these statics; later tests get them back as they were.
        private readonly CEnum.CAMode m_UserMode = CLogin.CAUserMode;
        private readonly CEnum.CAMode m_CurrentMode = CDataBuffer.CurrentCAMode;
        private readonly bool m_ServerMode = CDataBuffer.boIsServerMode;
        private readonly bool m_UseNetwork = CDataBuffer.boIsUseNetwork;
        private readonly string m_Ext = CDataBuffer.strExt;
        private readonly int m_Interval = CDataBuffer.ReconnectionInterval;

        /// <summary>
        /// Starts the program and saves the first-time setting with this user mode (the name of
        /// its radio button) and Use Network; a branchPort other than 0 is the port of a network
        /// server stored before the start (ID 2, 127.0.0.1, connected, named Branch).
        /// </summary>
        public ProgramInProcess(string userMode, bool useNetwork = false, int branchPort = 0)
        {
            if (branchPort != 0)
            {
                TestDataBase.Start();
                using (var insert = CDBSetting.USER_SQCONN.CreateCommand())
                {
                    insert.CommandText = "INSERT INTO cadb_NetworkConnection (ID, IP_Address, BIsConnected, PbxName, PortNo) VALUES (2, '127.0.0.1', 1, 'Branch', @port)";
                    insert.Parameters.AddWithValue("@port", branchPort);
                    insert.ExecuteNonQuery();
                }
                TestDataBase.Close();
            }
            // The login notices (Basic-Express, Pro trial) are answered OK.
            m_Answer.Tick += delegate
            {
                foreach (CLoginDialog notice in Application.OpenForms.OfType<CLoginDialog>().Where(f => f.Visible).ToList())
                    notice.DialogResult = DialogResult.OK;
            };
            m_Answer.Start();

            System.IO.Directory.CreateDirectory(LoggerIF.CALogInfor.LogFolder);
            // Nothing loaded or downloaded yet, as at a start of the program.
            CDBSetting.DS_COMMON = new System.Data.DataSet();
            CDBSetting.DS_TEMP = new System.Data.DataSet();
            CMain.bIsload = false;
            // An agent's state as a started program has it, whatever calls earlier tests left.
            CDataBuffer.CurrentStatus = CEnum.ICDStatus.Ready;
            CDataBuffer.AllAgentStatus = CEnum.ICDStatus.Ready;
            Main = new CMain();
            Main.Show();
            Find<RadioButton>(userMode).Checked = true;
            Find<CheckBox>("chk_UseNetwork").Checked = useNetwork;
            Find<Button>("btn_Save").PerformClick();
            Login = Find<CLogin>("CLogin");
        }

        /// <summary>
        /// Logs ext in from the login panel with password 1234 and waits for the end of the
        /// download. accepted runs when the login is accepted, before the program goes on: a
        /// test puts there the mode that an accepted licence gives.
        /// </summary>
        public void LogIn(string ext, int port, Action<CLogin> accepted)
        {
            Login.logoutFlag += delegate { accepted(Login); };
            Login.clickedLogin("127.0.0.1", ext, port, "1234");
            Assert.True(Wait(() => CMain.bIsload));
        }

        public T Find<T>(string name) where T : Control
        {
            return (T)Main.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// A private field of one of the program's objects (its windows and their parts).
        /// </summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// Runs the program's message loop until done says so or the wait is over.
        /// </summary>
        public static bool Wait(Func<bool> done, int waitMs = WaitMs)
        {
            DateTime end = DateTime.Now.AddMilliseconds(waitMs);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return done();
        }

        /// <summary>
        /// The forwarding and DND setting of ext, as the phone system answers GetFwdDnd.
        /// </summary>
        public static CDataStructGetListMember.GetFwdDnd FwdDndOf(string ext, int waitMs = WaitMs)
        {
            BlockingCollection<CDataStructGetListMember.GetFwdDnd> replies = new BlockingCollection<CDataStructGetListMember.GetFwdDnd>();
            CClientEngineClientIF.GetFwdDnd_Result(r => replies.Add(r));
            CDataStructGetListMember.GetFwdDnd reply;
            Assert.True(CClientEngineClientIF.GetFwdDnd(ext));
            Assert.True(replies.TryTake(out reply, waitMs));
            return reply;
        }

        public void Dispose()
        {
            m_Answer.Dispose();
            // The program's own exit without its question: logout, chat, TSP bridge, databases.
            typeof(CMain).GetMethod("CAClose", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Main, new object[] { true });
            Main.Dispose();
            // The process ends here for the program: its links close and late replies go nowhere,
            CClientEngineClientIF.initCallBack();
            CClientEngineClientIF.CALogout(CDataStrucServerInfor.serverType.ownServer, true);
            CClientEngineClientIF.CALogout(CDataStrucServerInfor.serverType.networkServer, true);
            CClientEngineClientIF.ClearAllPendingAPIRequest();
            CClientEngineClientIF.IsAcquisitionState = false;
            CClientEngineClientIF.SetExtraTimeOut(false);
            // its network parts (singletons with their threads, timers and handlers) end,
            CAcqNetworkFlow.m_singleton.TerminateThread();
            NetworkAcqCtrl.m_singleton.TerminateThread();
            NetworkReconnection.m_singleton.TerminateThread();
            foreach (Type singleton in new[] { typeof(CAcqNetworkFlow), typeof(NetworkAcqCtrl), typeof(NetworkReconnection) })
                singleton.GetField("m_this", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            // and its other windows and calls go with it.
            var forms = (List<CABaseForm>)typeof(FormCollector).GetField("m_Forms", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(FormCollector.GetInstance);
            foreach (CABaseForm form in forms.ToArray())
                form.Dispose();
            CMain.htActiveCalls.Clear();
            CClsCallControl.dtblActiveCall.Clear();
            CClsCallControl.dtblIncomingCall.Clear();
            CClsCallControl.dtblConferenceCall.Clear();
            m_DataBase.Dispose();
            CLogin.CAUserMode = m_UserMode;
            CDataBuffer.CurrentCAMode = m_CurrentMode;
            CDataBuffer.boIsServerMode = m_ServerMode;
            CDataBuffer.boIsUseNetwork = m_UseNetwork;
            CDataBuffer.strExt = m_Ext;
            CDataBuffer.strICDExt = null;
            CDataBuffer.ReconnectionInterval = m_Interval;
            CMain.bIsload = false;
        }
    }

    /// <summary>
    /// A class fixture: the program (first-time setting userMode) logged in as 101 to its own
    /// stand-in; accepted runs on the accepted login. A fixture that fails is not disposed by
    /// xunit: the program ends here then.
    /// </summary>
    public abstract class LoggedInFixture : IDisposable
    {
        internal readonly StandIn Server = new StandIn(ProgramInProcess.WaitMs);
        internal readonly ProgramInProcess Program;

        protected LoggedInFixture(string userMode, Action<CLogin> accepted)
        {
            Program = new ProgramInProcess(userMode);
            try
            {
                Program.LogIn("101", Server.Port, accepted);
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        public void Dispose()
        {
            Program.Dispose();
            Server.Dispose();
        }
    }
}
