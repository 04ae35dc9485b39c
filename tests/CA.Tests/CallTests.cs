using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CA.CallControl;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Xunit;
using E = ClientEngine.DataStructure.CDataStrucCallStatusEvent;

namespace CA.Tests
{
    /// <summary>
    /// Call handling of extension 101 against the stand-in phone system (stubs/PbxServer), started
    /// on a free loopback port with a copy of its data file and stopped by its process id. The far
    /// end (102, 103, an outside caller) is played through the stand-in's console (its standard
    /// input). Each call-status event and reply is noted as "Name callId state/result". The call
    /// window test needs xvfb-run.
    /// </summary>
    public class CallTests : IDisposable
    {
        private const int WaitMs = 10000;
        private readonly StandIn m_Server;
        /// <summary>
        /// A BlockingCollection, so Next can block with a timeout until a callback adds the next
        /// entry.
        /// </summary>
        private readonly BlockingCollection<string> m_Seen = new BlockingCollection<string>();

        public CallTests()
        {
            m_Server = new StandIn(WaitMs);

            CClientEngineClientIF.initCallBack();
            // Each entry is the name, a space, then the call id or result, so MakeCall with CallID
            // 7 notes "MakeCall 7" and Next("MakeCall") returns "7".
            CClientEngineClientIF.MakeCall_Result(r => m_Seen.Add("MakeCall " + r.CallID));
            CClientEngineClientIF.ClearConnection_Result(r => m_Seen.Add("ClearConnection " + r.reqResult));
            CClientEngineClientIF.PrepareTransfer_Result(r => m_Seen.Add("PrepareTransfer " + r.CallID));
            CClientEngineClientIF.PrepareConference_Result(r => m_Seen.Add("PrepareConference " + r.CallID));
            CClientEngineClientIF.ParkCall_Result(r => m_Seen.Add("ParkCall " + r.reqResult));
            CClientEngineClientIF.CallStatusServiceInitiatedEvent(r => m_Seen.Add("ServiceInitiated " + r.initiatedConnectCallID));
            CClientEngineClientIF.CallStatusFailedEvent(r => m_Seen.Add("Failed " + r.failedConnectCallID));
            CClientEngineClientIF.CallStatusDeliveredEvent(r => m_Seen.Add("Delivered " + r.connectionCallID + " " + r.alertingDevice));
            CClientEngineClientIF.CallStatusEstablishedEvent(r => m_Seen.Add("Established " + r.establishConnectCallID));
            CClientEngineClientIF.CallStatusHeldEvent(r => m_Seen.Add("Held " + r.heldConnectionCallID));
            CClientEngineClientIF.CallStatusConnectionClearedEvent(r => m_Seen.Add("Cleared " + r.dropCallID + " " + r.callStatus));
            // Notes the old call id and the second new connection id; the transfer test expects
            // the original call and then the consultation call here.
            CClientEngineClientIF.CallStatusTransferredEvent(r => m_Seen.Add("Transferred " + r.primaryOldCallID + " " + r.transferConnections.newConnectCallID2));
            CClientEngineClientIF.CallStatusConferencedEvent(r => m_Seen.Add("Conferenced " + r.ConferenceCallID));
            CClientEngineClientIF.CallStatusDivertedEvent(r => m_Seen.Add("Diverted " + r.connectCallID + " " + r.callStatus));
            m_Server.LogIn("101");
        }

        public void Dispose()
        {
            CClientEngineClientIF.CALogout(true);
            m_Server.Dispose();
        }

        /// <summary>
        /// The far end's command typed at the stand-in's console.
        /// </summary>
        private void FarEnd(string command)
        {
            m_Server.Console(command);
        }

        /// <summary>
        /// The next noted event or reply that starts with name (others are passed over).
        /// </summary>
        private string Next(string name)
        {
            string seen;
            // Each TryTake waits up to WaitMs, so the total wait grows while other names keep
            // arriving. Passed-over entries are removed for good: with "Delivered 5 102" then
            // "Established 5" queued, Next("Established") drops the first and returns "5".
            while (m_Seen.TryTake(out seen, WaitMs))
            {
                // The trailing space makes the name match as a whole word, not as the start of a
                // longer name.
                if (seen.StartsWith(name + " "))
                    return seen.Substring(name.Length + 1);
            }
            throw new TimeoutException(name);
        }

        /// <summary>
        /// 101 calls 102, who answers at the phone; the call's id.
        /// </summary>
        private string TalkTo102()
        {
            // The MakeCall reply gives the call id, Delivered names 102 as the alerting device,
            // and only after "answer 102" at the console does Established arrive for the same id.
            Assert.True(CClientEngineClientIF.MakeCall("101", "102", "", ""));
            string callId = Next("MakeCall");
            Assert.Equal(callId + " 102", Next("Delivered"));
            FarEnd("answer 102");
            Assert.Equal(callId, Next("Established"));
            return callId;
        }

        [Fact]
        public void HangUpEndsTheCallForTheExtension()
        {
            string callId = TalkTo102();

            Assert.True(CClientEngineClientIF.ClearConnection("101", 0, callId));

            // The reply's result, as text, must be "ok".
            Assert.Equal(CDataStrucMain.RequestCommonResult.ok.ToString(), Next("ClearConnection"));
            // The Cleared entry carries the call status, which must be Idle for 101.
            Assert.Equal(callId + " Idle", Next("Cleared"));
        }

        [Fact]
        public void HoldLeavesADialToneThatHangsUpWithoutFailing()
        {
            string callId = TalkTo102();

            Assert.True(CClientEngineClientIF.HoldCall("101", callId));
            Assert.Equal(callId, Next("Held"));
            // Holding the call brings a ServiceInitiated with a new id, the dial tone; clearing
            // that id must still reply ok.
            string dialTone = Next("ServiceInitiated");
            Assert.True(CClientEngineClientIF.ClearConnection("101", 0, dialTone));

            Assert.Equal(CDataStrucMain.RequestCommonResult.ok.ToString(), Next("ClearConnection"));
        }

        [Fact]
        public void TransferGoesToTheNumberDialledAtTheDialTone()
        {
            string callId = TalkTo102();

            // The empty number leaves the target to DialDigits; the reply's call id and the
            // ServiceInitiated id must be the same consultation call.
            Assert.True(CClientEngineClientIF.PrepareTransfer("101", callId, ""));
            string consult = Next("PrepareTransfer");
            Assert.Equal(consult, Next("ServiceInitiated"));
            Assert.True(CClientEngineClientIF.DialDigits("101", consult, "103"));
            Assert.Equal(consult + " 103", Next("Delivered"));
            FarEnd("answer 103");
            Assert.Equal(consult, Next("Established"));
            // Passes the held call and the consultation call, both on 101.
            Assert.True(CClientEngineClientIF.TransferCall("101", callId, "101", consult));

            Assert.Equal(callId + " " + consult, Next("Transferred"));
        }

        [Fact]
        public void ConferenceJoinsTheNumberDialledAtTheDialTone()
        {
            string callId = TalkTo102();

            Assert.True(CClientEngineClientIF.PrepareConference("101", callId, ""));
            string consult = Next("PrepareConference");
            // No ServiceInitiated is awaited here; Next passes over it while looking for
            // Delivered.
            Assert.True(CClientEngineClientIF.DialDigits("101", consult, "103"));
            Assert.Equal(consult + " 103", Next("Delivered"));
            FarEnd("answer 103");
            Assert.Equal(consult, Next("Established"));
            Assert.True(CClientEngineClientIF.ConferenceCall("101", callId, "101", consult));

            // The Conferenced entry carries the conference call id, which must be the consultation
            // call's.
            Assert.Equal(consult, Next("Conferenced"));
        }

        [Fact]
        public void AutomaticParkParksTheCallAndEndsItForTheExtension()
        {
            string callId = TalkTo102();

            // The call window's automatic park passes this number, no park area's.
            Assert.True(CClientEngineClientIF.ParkCall("101", callId, 27328767));

            Assert.Equal(CDataStrucMain.RequestCommonResult.ok.ToString(), Next("ParkCall"));
            Assert.Equal(callId + " Idle", Next("Cleared"));
        }

        [Fact]
        public void OutsideCallRingsAndIsRedirectedAway()
        {
            FarEnd("ring 101");
            // The first word of the Delivered entry is the call id; the second is the alerting
            // device.
            string callId = Next("Delivered").Split(' ')[0];

            Assert.True(CClientEngineClientIF.RedirectCall("101", "102", true, callId));

            // The diverted call keeps its id and 101's side ends Idle.
            Assert.Equal(callId + " Idle", Next("Diverted"));
        }

        [Fact]
        public void SpeedDialCallsTheNumberOfTheEntryPicked()
        {
            // The stand-in's speed dial feature and entry 002 as the download leaves them.
            CA.Main.CDataBuffer.lstFeatureList = new List<CDataStructGetListMember.FeatureList> { new CDataStructGetListMember.FeatureList { featureNo = 6, featureDigits = "*6" } };
            // Entry 002 holds the digits "102", which the end of the test expects to ring.
            CA.Main.CDataBuffer.lstSystemSpeedDial = new List<CDataStructGetListMember.SystemSpeedDial> { new CDataStructGetListMember.SystemSpeedDial { serialNumber = 2, registeredDigits = "102", speedDialName = "Bob" } };
            DataTable saved = CA.Main.CDataBuffer.dtblLoginInfo;
            // Replaced with a table of just the two speed dial location columns and one row of -1,
            // -1; the saved table goes back at 554.
            CA.Main.CDataBuffer.dtblLoginInfo = new DataTable();
            CA.Main.CDataBuffer.dtblLoginInfo.Columns.Add("SpeedDialXLocation", typeof(int));
            CA.Main.CDataBuffer.dtblLoginInfo.Columns.Add("SpeedDialYLocation", typeof(int));
            CA.Main.CDataBuffer.dtblLoginInfo.Rows.Add(-1, -1);
            string dialled = null;
            // Pressing tsCall raises SDMakeCall, whose Value1 is kept as the number to dial.
            using (CA.SpeedDial.CSpeedDial window = new CA.SpeedDial.CSpeedDial(null))
            {
                window.SDMakeCall += (sender, e) => dialled = e.Value1;
                window.Show();
                ((ToolStrip)window.Controls.Find("m_MainMenu", true)[0]).Items["tsCall"].PerformClick();
            }
            CA.Main.CDataBuffer.dtblLoginInfo = saved;

            Assert.True(CClientEngineClientIF.MakeCall("101", dialled, "", ""));
            // Arguments run left to right, so the MakeCall reply is taken before the Delivered
            // event it is compared with.
            Assert.Equal(Next("MakeCall") + " 102", Next("Delivered"));
        }

        [Fact]
        public void CallWindowFitsTheCallItShows()
        {
            // The list view of the option table (set without the setter, which wants every column).
            System.Reflection.FieldInfo options = typeof(CA.Main.CDataBuffer).GetField("DtblOption", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            object saved = options.GetValue(null);
            DataTable option = new DataTable();
            option.Columns.Add("CC_DiplayMode", typeof(int));
            option.Rows.Add(0);
            options.SetValue(null, option);
            // Called before any row is added to dtblActiveCall.
            CClsCallControl.GetCallControlInstance();
            DataRow row = CClsCallControl.dtblActiveCall.NewRow();
            // The id must match the one the window is built with below.
            row["id"] = "9001";
            row["dcCallState"] = "Talking";
            row["dcCallExtension"] = "102";
            row["dcConfGroupNo"] = "0";
            row["dcConfGroupName"] = "";
            CClsCallControl.dtblActiveCall.Rows.Add(row);

            using (Form main = new Form())
            using (CCallControl window = new CCallControl("9001", main))
            {
                window.Show();
                window.UpdateCallControlWin(row, true, false);
                Application.DoEvents();
                // The height after the first update is kept; a second update of the same row must
                // leave it unchanged, and both sides must fall in the ranges checked.
                int height = window.Height;
                window.UpdateCallControlWin(row, true, false);
                Application.DoEvents();

                Assert.InRange(window.Width, 100, 400);
                Assert.InRange(window.Height, 100, 800);
                Assert.Equal(height, window.Height);
            }
            CClsCallControl.dtblActiveCall.Rows.Remove(row);
            options.SetValue(null, saved);
        }

        [Fact]
        public void CallWindowKeepsItsButtonsWhenAltF4IsRefused()
        {
            System.Reflection.FieldInfo options = typeof(CA.Main.CDataBuffer).GetField("DtblOption", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            object saved = options.GetValue(null);
            DataTable option = new DataTable();
            option.Columns.Add("CC_DiplayMode", typeof(int));
            option.Rows.Add(0);
            options.SetValue(null, option);
            CClsCallControl.GetCallControlInstance();
            DataRow row = CClsCallControl.dtblActiveCall.NewRow();
            row["id"] = "9002";
            row["dcCallState"] = "Talking";
            row["dcCallExtension"] = "102";
            row["dcConfGroupNo"] = "0";
            row["dcConfGroupName"] = "";
            CClsCallControl.dtblActiveCall.Rows.Add(row);

            using (Form main = new Form())
            using (CCallControl window = new CCallControl("9002", main))
            {
                window.Show();
                window.UpdateCallControlWin(row, true, false);
                Application.DoEvents();
                ToolStrip buttons = (ToolStrip)window.Controls.Find("tsOpCallControl", true)[0];
                int count = buttons.Items.Count;

                // Alt+F4 closes no call window: the close is refused and the window stays as it was.
                Message key = new Message();
                // ProcessCmdKey is invoked by reflection with an empty Message and Alt+F4, then
                // Close is called; the window must still be visible and keep at least one button,
                // with the count it had before.
                typeof(CCallControl).GetMethod("ProcessCmdKey", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(window, new object[] { key, Keys.Alt | Keys.F4 });
                window.Close();
                Application.DoEvents();

                Assert.True(window.Visible);
                Assert.NotEqual(0, count);
                Assert.Equal(count, buttons.Items.Count);
            }
            CClsCallControl.dtblActiveCall.Rows.Remove(row);
            options.SetValue(null, saved);
        }

        [Fact]
        public void DivertingDeviceOfAnIncomingGroupIsAGroupCall()
        {
            // Maps each extension to the groups it belongs to; the saved map is restored in the
            // finally block even when an assert fails.
            Dictionary<string, List<string>> saved = GlobalData.CAcqInfo.IncomingGroupMemberDictionary;
            // 101 and 102 are agents of group 600, as the stand-in's data file has them.
            GlobalData.CAcqInfo.IncomingGroupMemberDictionary = new Dictionary<string, List<string>>
            {
                { "101", new List<string> { "600" } },
                { "102", new List<string> { "600" } },
            };
            try
            {
                // 600 appears as a group in the map, so it counts as a group call; 102 is only a
                // member extension, so it does not.
                Assert.True(CClsCallControl.IsICDGroupCall("600"));
                Assert.False(CClsCallControl.IsICDGroupCall("102"));
            }
            finally
            {
                GlobalData.CAcqInfo.IncomingGroupMemberDictionary = saved;
            }
        }
    }
}
