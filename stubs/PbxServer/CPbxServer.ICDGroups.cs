// Stand-in for the phone system: its incoming-call (ICD) groups, their agents and the agents' group login and logout.
using System.Linq;
using ClientEngine.DataStructure;
using CSTA_API;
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
