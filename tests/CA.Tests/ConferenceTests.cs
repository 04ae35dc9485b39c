using System;
using System.Threading;
using System.Windows.Forms;
using CA.Conference;
using CA.Main;
using Xunit;

namespace CA.Tests
{
    public class ConferenceTests
    {
        // Two clients on this machine: 202 asks to join the conference that 201 started, 201
        // accepts and tells 202 what to dial.
        [Fact]
        public void JoinRequestReachesTheInitiatorAndItsAnswerComesBack()
        {
            string ext = CDataBuffer.strExt;
            string ip = CDataBuffer.strIP;
            int port = CDataBuffer.iConfAckPort;
            CDataBuffer.strIP = "127.0.0.1";

            CDataBuffer.strExt = "201";
            CDataBuffer.iConfAckPort = 0;
            clsConferenceAckController initiator = new clsConferenceAckController();
            int initiatorPort = CDataBuffer.iConfAckPort;

            CDataBuffer.strExt = "202";
            CDataBuffer.iConfAckPort = 0;
            clsConferenceAckController member = new clsConferenceAckController();
            int memberPort = CDataBuffer.iConfAckPort;

            clsConferenceCommToken request = null;
            clsConferenceCommToken response = null;
            // The member also hears of its own request once the connection to 201 is up.
            // A copy, as the main window takes: the controller keeps the token it raised.
            initiator.OnMessageReceived += (s, e) => request = new clsConferenceCommToken(e.Value1);
            member.OnMessageReceived += (s, e) =>
            {
                if (e.Value1.MessageType == clsConferenceCommToken.CommunicationType.JoinResponse)
                    response = e.Value1;
            };
            try
            {
                clsConferenceCommToken join = new clsConferenceCommToken();
                join.ClientIP = initiator.GetCurrentPCIPAddress();
                join.ClientPort = initiatorPort;
                join.OwnExtension = "202";
                join.TokenExtension = "201";
                join.TokenIP = member.GetCurrentPCIPAddress();
                join.TokenPort = memberPort;
                join.RequestInfo.GroupNo = 3;
                join.MessageType = clsConferenceCommToken.CommunicationType.JoinRequest;
                join.Result = clsConferenceCommToken.ResultType.OK;
                member.SendMessage(join);

                Assert.True(PumpUntil(() => request != null));
                Assert.Equal(clsConferenceCommToken.CommunicationType.JoinRequest, request.MessageType);
                Assert.Equal(clsConferenceCommToken.RequestorType.Initiator, request.Requestor);
                Assert.Equal("202", request.TokenExtension);

                request.MessageType = clsConferenceCommToken.CommunicationType.JoinResponse;
                request.Result = clsConferenceCommToken.ResultType.OK;
                request.MakeCallString = "88*1234#";
                request.OwnExtension = "201";
                request.GroupID = 3;
                request.GroupName = "Sales";
                initiator.SendMessage(request);

                Assert.True(PumpUntil(() => response != null));
                Assert.Equal(clsConferenceCommToken.CommunicationType.JoinResponse, response.MessageType);
                Assert.Equal(clsConferenceCommToken.ResultType.OK, response.Result);
                Assert.Equal("88*1234#", response.MakeCallString);
                Assert.Equal(3, response.GroupID);
                Assert.Equal("Sales", response.GroupName);
            }
            finally
            {
                member.StopService();
                member.Dispose();
                initiator.StopService();
                initiator.Dispose();
                CDataBuffer.strExt = ext;
                CDataBuffer.strIP = ip;
                CDataBuffer.iConfAckPort = port;
            }
        }

        // The controllers hand their events to this thread through its message loop.
        private static bool PumpUntil(Func<bool> condition)
        {
            for (int i = 0; i < 200; i++)
            {
                Application.DoEvents();
                if (condition())
                    return true;
                Thread.Sleep(25);
            }
            return false;
        }

        // A member's mobile phone is chosen, then the mobile phone is cleared: the choice no
        // longer fits the shorter list, and the first phone is read instead of an error.
        [Fact]
        public void SelectedPhoneClearedAfterwardsGivesTheFirstPhone()
        {
            CA.DataStructure.clsConferenceUser user = new CA.DataStructure.clsConferenceUser();
            user.OfficePhone = "101";
            user.MobilePhone = "0901";
            user.SetSelectedExt(1);
            user.MobilePhone = string.Empty;

            Assert.Equal("101", user.GetSelectedExt(false));
        }

        // The server grants the cancel of a pending join: no join is left in progress, so the
        // conference window's settings button is usable again.
        [Fact]
        public void GrantedJoinCancelLeavesTheSettingsButtonEnabled()
        {
            using (new TestDataBase())
            {
                TestDataBase.Start();
                using (ConferenceManagement window = new ConferenceManagement())
                {
                    window.Show();
                    CA.DataStructure.ConfManagementStruct3 cancel = new CA.DataStructure.ConfManagementStruct3();
                    cancel.GroupNo = 1;
                    cancel.Token.Result = clsConferenceCommToken.ResultType.OK;
                    window.UpdateConfManagementWindowOperation(CA.DataStructure.ConfManagementStruct3.EVENTTYPE.CANCELJOINREQ, cancel);

                    Assert.True(Forms.Field(window, "btnEditSetting").Enabled);
                    window.Close();
                }
            }
        }

        // Room 1's conference has started with its 7 places taken (all off line): an outside
        // number is not let in after the start, neither into a free place nor in an off-line
        // member's place.
        [Fact]
        public void OutsideNumberTakesNoPlaceInAFullStartedConference()
        {
            using (new TestDataBase())
            {
                TestDataBase.Start();
                CA.DataStructure.clsConferenceGroup group = new CA.DataStructure.clsConferenceGroup();
                group.ID = 1;
                for (int i = 0; i < 7; i++)
                {
                    CA.DataStructure.clsConferenceUser member = new CA.DataStructure.clsConferenceUser();
                    member.OfficePhone = (102 + i).ToString();
                    member.ExtensionStatus = ClientEngine.DataStructure.CDataStrucMain.LineStatus.OFFLINE;
                    group.Members.Add(member);
                }
                CDataBuffer.m_ConferenceData.ConferenceRoomData.SetCurrentConfGroup(group);
                CDataBuffer.m_ConferenceData.ConferenceStatus = CA.DataAccess.clsConferenceData.CONFSTATUS.STARTED;
                ConferenceRoom room = new ConferenceRoom(1, false);
                try
                {
                    room.Show();
                    CA.DataStructure.clsConferenceUser outside = new CA.DataStructure.clsConferenceUser();
                    outside.OfficePhone = "0312345678";
                    outside.ExtensionFlag = CA.DataStructure.clsUser.EXTFLAG.OTHER;
                    room.AddMembersToConference(outside);

                    Assert.False(CDataBuffer.m_ConferenceData.ConferenceRoomData.IsCurrentConfGroupMemberExist("0312345678"));
                    Assert.True(CDataBuffer.m_ConferenceData.ConferenceRoomData.IsCurrentConfGroupMemberExist("102"));
                }
                finally
                {
                    room.ForceClose();
                    room.Dispose();
                }
            }
        }
    }
}
