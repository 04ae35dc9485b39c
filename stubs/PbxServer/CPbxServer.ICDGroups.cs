// Stand-in for the phone system: its incoming-call (ICD) groups, their agents, the agents' group login and logout and wrap-up, and the supervisor's watch of a group and joining an agent's call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ClientEngine.DataStructure;
using CSTA_API;
using E = ClientEngine.DataStructure.CDataStrucCallStatusEvent;
using L = ClientEngine.DataStructure.CDataStructGetListMember;

namespace PbxServer
{
    partial class CPbxServer
    {
        private void AddICDGroupHandlers()
        {
            // A group is named by its dialling number, both as its number and as its device.
            On("GetIncomingGroupList", (s, r) =>
            {
                L.GetIncomingGroupList reply = Ok<L.GetIncomingGroupList>();
                foreach (CNamedNumber g in m_Data.ICDGroups)
                {
                    L.IncomingGroupList one = new L.IncomingGroupList();
                    one.incomingGroupNo = g.No;
                    one.extNumber = g.Number;
                    one.groupDeviceNumber = g.Number;
                    one.incomingGroupName = g.Name;
                    reply.listIncomingGroupList.Add(one);
                }
                Reply(s, r, reply);
            });

            On("GetIncomingGroupMember", (s, r) =>
            {
                string group = r.Arg<string>("group");
                L.GetIncomingGroupMember reply = Ok<L.GetIncomingGroupMember>();
                foreach (CAgent agent in m_Data.Agents.Where(x => x.Group == group))
                {
                    L.IncomingGroupMember one = new L.IncomingGroupMember();
                    one.extNumber = agent.Extension;
                    one.groupDeviceNumber = group;
                    reply.listIncomingGroupMember.Add(one);
                }
                Reply(s, r, reply);
            });

            // Whether the extension is logged in to each group it is an agent of.
            On("GetAgentLoginStatus", (s, r) =>
            {
                string ext = r.Arg<string>("ext");
                CDataStrucICDGroup.GetAgentLoginStatus reply = Ok<CDataStrucICDGroup.GetAgentLoginStatus>();
                foreach (CAgent agent in m_Data.Agents.Where(x => x.Extension == ext))
                {
                    CDataStrucICDGroup.AgentLoginStatus one = new CDataStrucICDGroup.AgentLoginStatus();
                    one.icdGroupDialNumber = agent.Group;
                    one.loggedInState = agent.LoggedIn;
                    reply.listAgentLoginStatus.Add(one);
                }
                Reply(s, r, reply);
            });

            On("ICDGroupLogin", (s, r) => AgentLogin(s, r, true));
            On("ICDGroupLogout", (s, r) => AgentLogin(s, r, false));
            On("SetWrapUp", (s, r) => WrapUp(s, r, true));
            On("CancelWrapUp", (s, r) => WrapUp(s, r, false));

            // A supervisor may watch every group; the list carries their dialling numbers and
            // answers None, as the phone system does.
            On("GetCAEnabledICDGroupList", (s, r) =>
            {
                CDataStrucICDGroup.GetCAEnabledICDGroupList reply = Ok<CDataStrucICDGroup.GetCAEnabledICDGroupList>();
                reply.enableICDGroupList = new ArrayList(m_Data.ICDGroups.Select(g => g.Number).ToList());
                reply.reqResult = CDataStrucMain.RequestCommonResult.None;
                Reply(s, r, reply);
            });

            On("StartMonitorICDGroup", (s, r) => ReplyResult(s, r, IsICDGroup(r.Arg<string>("group"))));

            On("StopMonitorICDGroup", (s, r) =>
            {
                CDataStrucICDGroup.StopMonitorICDGroup reply = IsICDGroup(r.Arg<string>("group")) ? Ok<CDataStrucICDGroup.StopMonitorICDGroup>() : Failed<CDataStrucICDGroup.StopMonitorICDGroup>();
                if (reply.reqResult == CDataStrucMain.RequestCommonResult.SUCCESS)
                    reply.reqResult = CDataStrucMain.RequestCommonResult.None;
                Reply(s, r, reply);
            });

            // Whether each agent of the group is logged in to it.
            On("GetICDGroupLoginLogoutState", (s, r) =>
            {
                string group = r.Arg<string>("group");
                L.GetICDGroupLoginLogoutState reply = IsICDGroup(group) ? Ok<L.GetICDGroupLoginLogoutState>() : Failed<L.GetICDGroupLoginLogoutState>();
                foreach (CAgent agent in m_Data.Agents.Where(x => x.Group == group))
                {
                    L.ICDGroupLoginLogoutState one = new L.ICDGroupLoginLogoutState();
                    one.extNumber = agent.Extension;
                    one.loginState = agent.LoggedIn;
                    reply.listICDGroupLoginLogoutState.Add(one);
                }
                Reply(s, r, reply);
            });

            On("ListenIn", (s, r) => JoinCall(s, r, E.EventCause.ListenIn, false));
            On("BusyOverride", (s, r) => JoinCall(s, r, E.EventCause.ConferenceCall, false));
            On("TakeOver", (s, r) => JoinCall(s, r, E.EventCause.ConferenceCall, true));
        }

        private bool IsICDGroup(string group)
        {
            return m_Data.ICDGroups.Any(g => g.Number == group);
        }

        /// <summary>
        /// The supervisor's phone (ext) goes off hook and joins the talk of dest (or the call
        /// callId): listen-in and busy override add it to the call, take-over then drops dest.
        /// Fails when there is no such talk or the supervisor is in it already.
        /// </summary>
        private void JoinCall(CSession s, CstaMessage r, E.EventCause cause, bool takeOver)
        {
            string ext = r.Arg<string>("ext");
            string dest = r.Arg<string>("dest");
            CCall call = r.Arg<bool>("byCallId") ? FindCall(r.Arg<string>("callId"))
                : m_Calls.FirstOrDefault(c => c.Party(dest) != null && c.Party(dest).State == PartyState.Connected);
            bool ok = call != null && call.Party(ext) == null && m_Data.FindExtension(ext) != null
                && call.Parties.Count(p => p.State == PartyState.Connected) >= 2 && (!takeOver || call.Party(dest) != null);
            ReplyResult(s, r, ok);
            if (!ok)
                return;
            CCall own = NewCall(ext);
            SendServiceInitiated(own, ext);
            m_Calls.Remove(own);
            own.Parties[0].State = PartyState.Connected;
            call.Parties.Add(own.Parties[0]);
            List<string> all = call.Parties.Where(p => p.Device != ext).Select(p => p.Device).ToList();
            foreach (string device in Devices(call).Distinct())
            {
                // The supervisor hears of it under the call id of its own phone.
                E.ConferencedEvent e = Blank<E.ConferencedEvent>();
                e.ConferenceCallID = call.Id;
                e.callStatus = E.CallStatus.Conferenced;
                e.eventCause = cause;
                e.primaryOldCallID = device == ext ? own.Id : call.Id;
                e.secondaryOldCallID = call.Id;
                e.conferencingDevice = ext;
                e.conferenceConnections.newConnectionDiallingNo1 = all[0];
                e.conferenceConnections.newConnectionDiallingNo2 = all.Count > 1 ? all[1] : string.Empty;
                e.conferenceConnections.newConnectionDiallingNo3 = ext;
                SendEvent(device, "CallStatusConferenced", e);
            }
            LineStatusChanged(Devices(call));
            if (takeOver)
                Drop(call, call.Party(dest));
        }

        /// <summary>
        /// A logged-in agent of the group starts or ends its wrap-up (working after call); every
        /// client hears of the agent's new state.
        /// </summary>
        private void WrapUp(CSession s, CstaMessage r, bool start)
        {
            string ext = r.Arg<string>("ext");
            CAgent agent = m_Data.Agents.FirstOrDefault(x => x.Extension == ext && x.Group == r.Arg<string>("group"));
            bool ok = agent != null && agent.LoggedIn;
            ReplyResult(s, r, ok);
            if (!ok)
                return;
            agent.WrapUp = start;
            // The agent states as the client counts them: 0 ready, 1 not ready, 2 busy, 3 working after call.
            CDataStrucPBXEvent.AllAgentLoginStatusEvent e = new CDataStrucPBXEvent.AllAgentLoginStatusEvent();
            e.htAgentState = new Hashtable();
            e.htAgentState[ext] = start ? 3 : m_Calls.Any(c => c.Party(ext) != null) ? 2 : 0;
            foreach (CSession other in m_Sessions.Where(x => x.Extension != null))
                SendEvent(other, "AllAgentLoginStatus", e);
        }

        /// <summary>
        /// Logs the extension in to or out of the group it is an agent of, and tells every client.
        /// </summary>
        private void AgentLogin(CSession s, CstaMessage r, bool login)
        {
            string ext = r.Arg<string>("ext");
            string group = r.Arg<string>("group");
            CAgent agent = m_Data.Agents.FirstOrDefault(x => x.Extension == ext && x.Group == group);
            ReplyResult(s, r, agent != null);
            if (agent == null)
                return;
            agent.LoggedIn = login;
            CDataStrucPBXEvent.AgentLoginStatusEvent e = new CDataStrucPBXEvent.AgentLoginStatusEvent();
            e.extensionNo = ext;
            e.icdGroupDialNumber = group;
            e.status = login ? CDataStrucMain.AgentLoginStatus.Login : CDataStrucMain.AgentLoginStatus.Logout;
            foreach (CSession other in m_Sessions.Where(x => x.Extension != null))
                SendEvent(other, "AgentLoginStatus", e);
        }
    }
}
