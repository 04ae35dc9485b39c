using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.Serialization;
using CA.CallControl;
using CA.Main;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Components.CCustomItems;
using Xunit;
using E = ClientEngine.DataStructure.CDataStrucCallStatusEvent;

namespace CA.Tests
{
    /// <summary>
    /// A teleworker (UT) phone: 103 of the stand-in phone system (stubs/PbxServer) has a
    /// UnifiedTel_MLT3B_P port. Its events reach the main window's handlers on the test thread, as
    /// the program passes them on to its window's thread.
    /// </summary>
    public class UTPhoneTests : IDisposable
    {
        private const int WaitMs = 10000;
        private readonly StandIn m_Server = new StandIn(WaitMs);
        private readonly BlockingCollection<object> m_Seen = new BlockingCollection<object>();
        // The calls that the program finished itself (the delay handler's cleared events).
        private readonly List<E.ConnectionClearedEvent> m_Finished = new List<E.ConnectionClearedEvent>();
        private readonly EventHandler<EventArgs<E.ConnectionClearedEvent>> m_OnFinished;
        // The login changes these statics; later tests get them back as they were.
        private readonly string m_Ext = CDataBuffer.strExt;
        private readonly CDataStrucMain.PortType m_Port = CDataBuffer.Port_Type;

        public UTPhoneTests()
        {
            m_OnFinished = (sender, e) => m_Finished.Add(e.Value1);
            CClsCallControl.GetCallControlInstance().UTPhoneDelayHandler.ConnectionClearedEventHandler += m_OnFinished;
            CClientEngineClientIF.initCallBack();
            CClientEngineClientIF.CALogin_Result(r => m_Seen.Add(r));
            CClientEngineClientIF.GetExtDevData_Result(r => m_Seen.Add(r));
            CClientEngineClientIF.MakeCall_Result(r => m_Seen.Add(r));
            CClientEngineClientIF.ClearConnection_Result(r => m_Seen.Add(r));
            CClientEngineClientIF.CallStatusFailedEvent(r => m_Seen.Add(r));
            CClientEngineClientIF.CallStatusConnectionClearedEvent(r => m_Seen.Add(r));
            Assert.True(CClientEngineClientIF.CALogin("103", "1234", CDataStrucMain.AppTitle.CAG_AppNetwork, "127.0.0.1", m_Server.Port, "4.000"));
            Next<CDataStrucPBXControl.CALogin>();
            CDataBuffer.strExt = "103";
        }

        public void Dispose()
        {
            CClsCallControl.GetCallControlInstance().UTPhoneDelayHandler.ConnectionClearedEventHandler -= m_OnFinished;
            CClientEngineClientIF.CALogout(true);
            m_Server.Dispose();
            CDataBuffer.strExt = m_Ext;
            CDataBuffer.Port_Type = m_Port;
        }

        /// <summary>
        /// The next noted event or reply of type T (others are passed over).
        /// </summary>
        private T Next<T>() where T : class
        {
            object seen;
            while (m_Seen.TryTake(out seen, WaitMs))
            {
                if (seen is T)
                    return (T)seen;
            }
            throw new TimeoutException(typeof(T).Name);
        }

        [Fact]
        public void FailedCallIsHeldAndItsHangUpSendsNothing()
        {
            // The port type, as the download takes it from the extension's device data.
            Assert.True(CClientEngineClientIF.GetExtDevData("103"));
            CDataBuffer.Port_Type = Next<CDataStructGetListMember.GetExtDevData>().PhoneProperty.portType;
            // The main window's handlers without the window: what they queue for it is dropped.
            CMain main = (CMain)FormatterServices.GetUninitializedObject(typeof(CMain));
            GC.SuppressFinalize(main);

            // An unknown system speed dial: the phone system answers InvalidAddress and releases
            // the UT phone at once.
            Assert.True(CClientEngineClientIF.MakeCall("103", "*6999", "", ""));
            string callId = Next<CDataStructCallControl.MakeCall>().CallID;
            main.CallStatusFailed_Event(Next<E.FailedEvent>());
            E.ConnectionClearedEvent cleared = Next<E.ConnectionClearedEvent>();
            Assert.Equal(callId, cleared.dropCallID);
            main.CallStatusConnectionCleared_Event(cleared);
            Assert.Empty(m_Finished);

            // Hang up within the delay ends the call in the program, as for its own extension.
            CClsCallControl.GetCallControlInstance().HangUp(callId);
            E.ConnectionClearedEvent finished = Assert.Single(m_Finished);
            Assert.Equal(callId + " 103 Idle", finished.dropCallID + " " + finished.releasingDevice + " " + finished.callStatus);
            object sent;
            Assert.False(m_Seen.TryTake(out sent, 2000), "sent to the phone system: " + sent);
        }
    }
}
