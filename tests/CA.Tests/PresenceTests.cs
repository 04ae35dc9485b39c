using System;
using System.Collections.Concurrent;
using System.Data;
using System.Linq;
using CA.Login;
using CA.Main;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Xunit;

namespace CA.Tests
{
    /// <summary>
    /// Presence between two clients of the stand-in CA server (stubs/PbxServer), started on a free
    /// loopback port with a copy of its data file and stopped by its process id: 101 on the
    /// engine's own association, 102 on a second one. Presence exists only outside basic mode:
    /// the test begins behind the licence check with its own call (an accepted Pro trial).
    /// </summary>
    public class PresenceTests : IDisposable
    {
        private const int WaitMs = 10000;
        private const int SecondClient = 2;
        private readonly StandIn m_Server = new StandIn(WaitMs);
        private readonly TestDataBase m_DataBase = new TestDataBase();
        // The test changes these statics; later tests get them back as they were.
        private readonly CEnum.CAMode m_UserMode = CLogin.CAUserMode;
        private readonly bool m_ServerMode = CDataBuffer.boIsServerMode;

        public PresenceTests()
        {
            TestDataBase.Start();
            CClientEngineClientIF.initCallBack();
        }

        public void Dispose()
        {
            CClientEngineClientIF.CALogout(SecondClient, true);
            CClientEngineClientIF.CALogout(true);
            m_Server.Dispose();
            m_DataBase.Dispose();
            CLogin.CAUserMode = m_UserMode;
            CDataBuffer.boIsServerMode = m_ServerMode;
        }

        private void LogIn(string strExt, int ascId)
        {
            BlockingCollection<CDataStrucPBXControl.CALogin> logins = new BlockingCollection<CDataStrucPBXControl.CALogin>();
            CClientEngineClientIF.CALogin_Result(r => logins.Add(r));
            CDataStrucPBXControl.CALogin login;
            Assert.True(CClientEngineClientIF.CALogin(strExt, "1234", CDataStrucMain.AppTitle.CAG_AppClient, "127.0.0.1", m_Server.Port, CConstant.SERVERLOGIN_VERSIONNO, ascId, 0));
            Assert.True(logins.TryTake(out login, WaitMs));
            Assert.Equal(CDataStrucMain.RequestCommonResult.Success, login.reqResult);
        }

        [Fact]
        public void PresenceSetByOneClientReachesAnother()
        {
            CLogin.CAUserMode = CEnum.CAMode.protrial;
            CDataBuffer.boIsServerMode = true;
            BlockingCollection<CDataStrucServerInfor.GetCAServerFunctionList> lists = new BlockingCollection<CDataStrucServerInfor.GetCAServerFunctionList>();
            BlockingCollection<CDataStrucServerInfor.CAServerContactAvailabilityEvent> events = new BlockingCollection<CDataStrucServerInfor.CAServerContactAvailabilityEvent>();
            CClientEngineClientIF.GetCAServerFunctionList_Result(r => lists.Add(r));
            CClientEngineClientIF.CAServerContactAvailabilityEvent_Event(r => events.Add(r));
            LogIn("101", CDataStrucServerInfor.serverType.ownServer);
            LogIn("102", SecondClient);

            // 101's function list as the download gives it; "Gone Home" is made to leave the
            // office phone unavailable and switched on, as the function list window saves it.
            CDataStrucServerInfor.GetCAServerFunctionList list;
            Assert.True(CClientEngineClientIF.GetCAServerFunctionList("101"));
            Assert.True(lists.TryTake(out list, WaitMs));
            CMain.SetCAServerFunctionList(list.serverFunctionList);
            DataRow goneHome = CDataBuffer.dtblFunctionList.Select("FN_Name = 'Gone Home'").Single();
            goneHome["ChkBox_P_Office"] = false;
            goneHome["Active"] = true;
            CMain.SaveFunctionListToServer(CDataBuffer.dtblFunctionList, true);

            CDataStrucServerInfor.CAServerContactAvailabilityEvent seen;
            do
                Assert.True(events.TryTake(out seen, WaitMs));
            while (seen.ascId != SecondClient || seen.blPOfficeAvailable);
            Assert.Equal("101", seen.diallingNumber);
            Assert.True(seen.blPMobileAvailable);
        }
    }
}
