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

        [Fact]
        public void PresenceSetByOneClientReachesAnother()
        {
            CLogin.CAUserMode = CEnum.CAMode.protrial;
            CDataBuffer.boIsServerMode = true;
            BlockingCollection<CDataStrucServerInfor.GetCAServerFunctionList> lists = new BlockingCollection<CDataStrucServerInfor.GetCAServerFunctionList>();
            BlockingCollection<CDataStrucServerInfor.CAServerContactAvailabilityEvent> events = new BlockingCollection<CDataStrucServerInfor.CAServerContactAvailabilityEvent>();
            CClientEngineClientIF.GetCAServerFunctionList_Result(r => lists.Add(r));
            CClientEngineClientIF.CAServerContactAvailabilityEvent_Event(r => events.Add(r));
            Assert.Equal(CDataStrucMain.RequestCommonResult.Success, m_Server.LogIn("101").reqResult);
            Assert.Equal(CDataStrucMain.RequestCommonResult.Success, m_Server.LogIn("102", SecondClient).reqResult);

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
