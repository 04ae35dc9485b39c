/*
 * Drives conference groups through CClientEngineClientIF against a StandIn server with two logins:
 * the default client and client index SecondClient. Events from both clients land in the same
 * collections, so the loops filter by ascId, by event type or by call ID. Two tests feed the
 * events into the shared CClsCallControl instance and inspect its static dtblActiveCall. They set
 * the static CDataBuffer.strExt for the duration of the test and restore it in finally. Dispose
 * logs out the second client, then the default one, then disposes the server.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using CA.CallControl;
using CA.Main;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Xunit;

namespace CA.Tests
{
    /// <summary>
    /// Conference groups through the client engine against the stand-in phone system
    /// (stubs/PbxServer), started on a free loopback port with a copy of its data file (group 1
    /// "Meeting room" calls 102 and 103; the conference code is *74) and stopped by its process id.
    /// </summary>
    public class ConferenceGroupTests : IDisposable
    {
        /// <summary>
        /// Bound in milliseconds for starting the server and for each TryTake.
        /// </summary>
        private const int WaitMs = 10000;
        /// <summary>
        /// Client index passed to LogIn and CALogout; events raised for that client carry it as
        /// ascId.
        /// </summary>
        private const int SecondClient = 2;
        private readonly StandIn m_Server;

        public ConferenceGroupTests()
        {
            m_Server = new StandIn(WaitMs);
            CClientEngineClientIF.initCallBack();
        }

        public void Dispose()
        {
            // The second client needs its index to log out; the call without one logs out the
            // default client.
            CClientEngineClientIF.CALogout(SecondClient, true);
            CClientEngineClientIF.CALogout(true);
            m_Server.Dispose();
        }

        [Fact]
        public void GroupListAndStatusComeBackAndAStatusEventReachesASecondClient()
        {
            // Callbacks are registered before the logins and the call, so no list result or status
            // event finds an empty handler.
            BlockingCollection<CDataStructGetListMember.GetConfGroupListResult> lists = new BlockingCollection<CDataStructGetListMember.GetConfGroupListResult>();
            BlockingCollection<CDataStrucPBXEvent.ConfGroupStatusEvent> events = new BlockingCollection<CDataStrucPBXEvent.ConfGroupStatusEvent>();
            CClientEngineClientIF.GetConfGroupList_Result(r => lists.Add(r));
            CClientEngineClientIF.ConfGroupStatusEvent_Event(r => events.Add(r));
            // Only the second login's result is checked; 101's login is needed just to place the
            // call.
            m_Server.LogIn("101");
            CDataStrucPBXControl.CALogin login = m_Server.LogIn("102", SecondClient);
            Assert.Equal(CDataStrucMain.RequestCommonResult.Success, login.reqResult);

            CDataStructGetListMember.GetConfGroupListResult list;
            // With -1 the result lists every group (8 here); with 1 it lists only that group, as
            // Assert.Single below shows.
            Assert.True(CClientEngineClientIF.GetConfGroupList(-1));
            Assert.True(lists.TryTake(out list, WaitMs));
            Assert.Equal(CDataStrucMain.RequestCommonResult.Success, list.reqResult);
            Assert.Equal(8, list.ConfGroupList.Count);
            Assert.Equal("Meeting room", list.ConfGroupList[0].GroupName);
            // Before any call, room 1 is Free.
            Assert.Equal(CDataStrucMain.ConfGroupStatus.Free, list.ConfGroupList[0].Status);

            // 101 starts a conference in room 1 that no one may join.
            Assert.True(CClientEngineClientIF.MakeCall("101", "*741*#", "", ""));
            // Status events for the default client are skipped. Each take waits up to WaitMs, so
            // the loop fails rather than spins if the second client never hears of the change.
            CDataStrucPBXEvent.ConfGroupStatusEvent e;
            do
                Assert.True(events.TryTake(out e, WaitMs));
            while (e.ascId != SecondClient);
            // The event names group 1, the room that 101's call started, and reports it Busy.
            Assert.Equal(1, e.GroupNo);
            Assert.Equal(CDataStrucMain.ConfGroupStatus.Busy, e.Status);

            Assert.True(CClientEngineClientIF.GetConfGroupList(1));
            Assert.True(lists.TryTake(out list, WaitMs));
            CDataStructGetListMember.ConfGroup group = Assert.Single(list.ConfGroupList);
            Assert.Equal(CDataStrucMain.ConfGroupStatus.Busy, group.Status);
            // The busy group's DialingNumber is the initiator, 101.
            Assert.Equal("101", group.DialingNumber);
        }

        // The room's End Conference clears each member's call; the stand-in tells 101 that each
        // ended, and the program's active-call list (which refuses a call to a number it still
        // holds) lets 101 call a member again.
        [Fact]
        public void EndedConferenceLeavesNoActiveCallSoAMemberCanBeCalledAgain()
        {
            // Three event kinds share one object collection, so each take is type-tested below.
            BlockingCollection<object> events = new BlockingCollection<object>();
            CClientEngineClientIF.CallStatusDeliveredEvent(r => events.Add(r));
            CClientEngineClientIF.CallStatusEstablishedEvent(r => events.Add(r));
            CClientEngineClientIF.CallStatusConnectionClearedEvent(r => events.Add(r));
            m_Server.LogIn("101");
            // strExt is static and shared with other tests; it is saved, set to 101 while the call
            // control handles 101's calls, and restored in finally.
            string ext = CDataBuffer.strExt;
            CDataBuffer.strExt = "101";
            CClsCallControl calls = CClsCallControl.GetCallControlInstance();
            try
            {
                // Room 1 calls 102 and 103; both answer.
                Assert.True(CClientEngineClientIF.MakeCall("101", "*741*#", "", ""));
                List<string> legs = new List<string>();
                // Only Delivered events count here; any other event taken in this loop is dropped.
                // Each leg's call ID is kept to find its row and match its clear later.
                while (legs.Count < 2)
                {
                    object e;
                    Assert.True(events.TryTake(out e, WaitMs));
                    CDataStrucCallStatusEvent.DeliveredEvent delivered = e as CDataStrucCallStatusEvent.DeliveredEvent;
                    if (delivered == null)
                        continue;
                    // Feeding the Delivered event to the call control creates the leg's row in
                    // dtblActiveCall.
                    calls.CallStatusDeliveredResult(delivered);
                    legs.Add(delivered.connectionCallID);
                    // The far end answers at the stand-in's console.
                    m_Server.Console("answer " + delivered.alertingDevice);
                }
                // The counter is advanced in the body and only for Established events, which the
                // call control gets so that each leg's row is updated.
                for (int established = 0; established < 2; )
                {
                    object e;
                    Assert.True(events.TryTake(out e, WaitMs));
                    if (e is CDataStrucCallStatusEvent.EstablishedEvent)
                    {
                        calls.CallStatusEstablishedResult((CDataStrucCallStatusEvent.EstablishedEvent)e);
                        established++;
                    }
                }
                // Rows.Find looks up by the table's key, the call ID, so a leg's row is found by
                // its connectionCallID.
                Assert.NotNull(CClsCallControl.dtblActiveCall.Rows.Find(legs[0]));

                // End Conference: each leg is cleared.
                foreach (string leg in legs)
                    Assert.True(CClientEngineClientIF.ClearConnection("101", 0, leg));
                for (int cleared = 0; cleared < 2; )
                {
                    object e;
                    Assert.True(events.TryTake(out e, WaitMs));
                    CDataStrucCallStatusEvent.ConnectionClearedEvent clear = e as CDataStrucCallStatusEvent.ConnectionClearedEvent;
                    // Clears for call IDs outside the two legs are ignored; only a matching clear
                    // is handed to the call control and counted.
                    if (clear != null && legs.Contains(clear.dropCallID))
                    {
                        calls.CallStatusConnectionClearedResult(clear);
                        cleared++;
                    }
                }

                // After both clear results, neither leg's row remains.
                Assert.Null(CClsCallControl.dtblActiveCall.Rows.Find(legs[0]));
                Assert.Null(CClsCallControl.dtblActiveCall.Rows.Find(legs[1]));
            }
            finally
            {
                CDataBuffer.strExt = ext;
            }
        }

        // A second extension joins a running conference with its PIN. For the joiner this is a
        // plain call to the initiator: the call control keeps its window shown once the call is
        // answered (it leaves an outgoing call of a conference group to the initiator's room).
        [Fact]
        public void JoinedCallShowsConnectedForTheJoiner()
        {
            // Every event is collected as BasePBX, so its ascId can be read before its type is
            // known.
            BlockingCollection<CDataStrucMain.BasePBX> events = new BlockingCollection<CDataStrucMain.BasePBX>();
            CClientEngineClientIF.CallStatusServiceInitiatedEvent(r => events.Add(r));
            CClientEngineClientIF.CallStatusOriginatedEvent(r => events.Add(r));
            CClientEngineClientIF.CallStatusDeliveredEvent(r => events.Add(r));
            CClientEngineClientIF.CallStatusEstablishedEvent(r => events.Add(r));
            m_Server.LogIn("101");
            m_Server.LogIn("201", SecondClient);
            string ext = CDataBuffer.strExt;
            // strExt is set to 201 because the joiner's view is checked; it is restored in
            // finally.
            CDataBuffer.strExt = "201";
            CClsCallControl calls = CClsCallControl.GetCallControlInstance();
            try
            {
                // 101 starts room 1 with PIN 5; 201 joins it with the PIN.
                Assert.True(CClientEngineClientIF.MakeCall("101", "*7415#", "", ""));
                // Both calls are placed before any event is read, so 101's events sit in the same
                // collection and are skipped by ascId.
                Assert.True(CClientEngineClientIF.MakeCall("201", "*74#15#", "", ""));
                CDataStrucCallStatusEvent.EstablishedEvent established = null;
                while (established == null)
                {
                    CDataStrucMain.BasePBX e;
                    Assert.True(events.TryTake(out e, WaitMs));
                    if (e.ascId != SecondClient)
                        continue;
                    // Only these four kinds are fed into this collection, so the else branch can
                    // cast to EstablishedEvent, which ends the loop.
                    if (e is CDataStrucCallStatusEvent.ServiceInitiatedEvent)
                        calls.CallStatusServiceInitiated_Result((CDataStrucCallStatusEvent.ServiceInitiatedEvent)e);
                    else if (e is CDataStrucCallStatusEvent.OriginatedEvent)
                        calls.CallStatusOriginatedResult((CDataStrucCallStatusEvent.OriginatedEvent)e);
                    else if (e is CDataStrucCallStatusEvent.DeliveredEvent)
                        calls.CallStatusDeliveredResult((CDataStrucCallStatusEvent.DeliveredEvent)e);
                    else
                        established = (CDataStrucCallStatusEvent.EstablishedEvent)e;
                }
                // The Established event is passed on only after the earlier events for 201's call
                // have reached the call control.
                calls.CallStatusEstablishedResult(established);

                // The row is found by the established call ID. For the joiner the call shows as
                // Talking and stays shown.
                System.Data.DataRow row = CClsCallControl.dtblActiveCall.Rows.Find(established.establishConnectCallID);
                Assert.Equal("Talking", row["dcCallState"].ToString());
                Assert.True(Convert.ToBoolean(row["dcIsShow"]));
                // Removing the row leaves the shared static table without this call for later
                // tests.
                calls.RemoveActiveCallItem(established.establishConnectCallID, true);
            }
            finally
            {
                // The saved extension is restored whether or not the asserts passed.
                CDataBuffer.strExt = ext;
            }
        }
    }
}
