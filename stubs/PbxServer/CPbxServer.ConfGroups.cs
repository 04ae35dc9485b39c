// Stand-in for the phone system: its conference groups, the conferences they run (one call from the initiator to each member), the members' voice flow and the group status events.
using System.Collections.Generic;
using System.Linq;
using ClientEngine.DataStructure;
using CSTA_API;
using E = ClientEngine.DataStructure.CDataStrucCallStatusEvent;
using F = ClientEngine.DataStructure.CDataStrucMain.ConfGroupFunction;
using L = ClientEngine.DataStructure.CDataStructGetListMember;

namespace PbxServer
{
    partial class CPbxServer
    {
        private void AddConfGroupHandlers()
        {
            // One group, or every group for -1: free, or busy with the extension that started it.
            On("GetConfGroupList", (s, r) =>
            {
                int no = r.Arg<int>("group");
                L.GetConfGroupListResult reply = Ok<L.GetConfGroupListResult>();
                foreach (CConfGroup g in m_Data.ConfGroups.Where(x => no == -1 || x.No == no))
                {
                    L.ConfGroup one = new L.ConfGroup();
                    one.GroupNo = g.No;
                    one.GroupName = g.Name;
                    one.GroupMode = g.Mode;
                    one.Status = g.Initiator == null ? CDataStrucMain.ConfGroupStatus.Free : CDataStrucMain.ConfGroupStatus.Busy;
                    one.DialingNumber = g.Initiator ?? string.Empty;
                    one.Originator = g.Initiator != null;
                    reply.ConfGroupList.Add(one);
                }
                SetResult(reply, reply.ConfGroupList.Count > 0);
                Reply(s, r, reply);
            });

            On("GetConfGroupMemberList", (s, r) =>
            {
                CConfGroup group = FindConfGroup(r.Arg<int>("group"));
                L.GetConfGroupMemberListResult reply = Ok<L.GetConfGroupMemberListResult>();
                foreach (string member in group == null ? new List<string>() : ConfMembers(group))
                {
                    L.ConfGroupMemberList one = new L.ConfGroupMemberList();
                    one.DialingNumber = member;
                    reply.ConfGroupMemberList.Add(one);
                }
                SetResult(reply, group != null);
                Reply(s, r, reply);
            });

            // The members now in the group's conference: one per call, with its voice flow.
            On("GetConfGroupAttendeeList", (s, r) =>
            {
                int no = r.Arg<int>("group");
                L.GetConfGroupAttendeeListResult reply = Ok<L.GetConfGroupAttendeeListResult>();
                foreach (CCall leg in m_Calls.Where(c => c.ConfGroupNo == no))
                {
                    L.ConfGroupAttendee one = new L.ConfGroupAttendee();
                    one.CallID = leg.Id;
                    one.DialingNumber = ConfMember(leg);
                    one.GroupNo = no;
                    one.confFlowStatus = leg.Flow;
                    reply.ConfGroupAttendeeList.Add(one);
                }
                SetResult(reply, FindConfGroup(no) != null);
                Reply(s, r, reply);
            });

            // Dynamic entries (the initiator at location -1, then the members by location) are the
            // members the group calls at its next start; a fixed-group entry gives the group back
            // the members of the data file. Refused for a group that another extension has started.
            On("SetConfGroupFunctionList", (s, r) =>
            {
                List<F> functions = r.Arg<List<F>>("functions") ?? new List<F>();
                List<CConfGroup> groups = functions.Select(f => FindConfGroup(f.GroupNo)).Distinct().ToList();
                bool ok = groups.Count > 0 && groups.All(g => g != null && (g.Initiator == null || g.Initiator == s.Extension));
                if (ok)
                {
                    foreach (CConfGroup g in groups)
                    {
                        List<F> own = functions.Where(f => f.GroupNo == g.No).ToList();
                        if (own.Any(f => f.GroupType == CDataStrucMain.CONFGROUPTYPE.FIXGROUP))
                            m_Data.Lists.Remove(ConfMembersKey(g));
                        else
                            m_Data.Lists[ConfMembersKey(g)] = own;
                    }
                    m_Data.Save();
                }
                ReplyConfGroup(s, r, ok);
            });

            // A member of a running conference talks, listens only (mute) or waits (hold). The
            // program names the member by the call id of its leg (the member panel's call).
            On("SetConfGroupFlowStatus", (s, r) =>
            {
                int no = r.Arg<int>("group");
                string member = r.Arg<string>("member");
                CCall leg = m_Calls.FirstOrDefault(c => c.ConfGroupNo == no && c.Id == member);
                ReplyConfGroup(s, r, leg != null);
                if (leg == null)
                    return;
                leg.Flow = r.Arg<CDataStrucMain.ConfFlowStatus>("status");
                CDataStrucPBXEvent.ConfGroupFlowStatusEvent e = new CDataStrucPBXEvent.ConfGroupFlowStatusEvent();
                e.callID = leg.Id;
                e.deviceNumber = ConfMember(leg);
                e.flowStatus = leg.Flow;
                e.groupNo = no;
                foreach (CSession other in m_Sessions.Where(x => x.Extension != null))
                    SendEvent(other, "ConfGroupFlowStatus", e);
            });
        }

        private CConfGroup FindConfGroup(int no)
        {
            return m_Data.ConfGroups.FirstOrDefault(g => g.No == no);
        }

        /// <summary>
        /// The member on a call of a group's conference: the party that is not the initiator.
        /// </summary>
        private string ConfMember(CCall leg)
        {
            string initiator = FindConfGroup(leg.ConfGroupNo).Initiator;
            CParty member = leg.Parties.FirstOrDefault(p => p.Device != initiator);
            return member == null ? string.Empty : member.Device;
        }

        private static string ConfMembersKey(CConfGroup group)
        {
            return "ConfGroupFunction:" + group.No;
        }

        /// <summary>
        /// The members a group calls: those last set by SetConfGroupFunctionList, else those of
        /// the data file.
        /// </summary>
        private List<string> ConfMembers(CConfGroup group)
        {
            List<F> set = Stored<List<F>>(ConfMembersKey(group));
            if (set == null)
                return group.Members;
            return set.Where(f => f.LocationNo >= 0 && !string.IsNullOrEmpty(f.DialingNumber)).OrderBy(f => f.LocationNo).Select(f => f.DialingNumber).ToList();
        }

        private bool IsConferenceCode(string dest)
        {
            CNamedNumber code = m_Data.Features.FirstOrDefault(f => f.No == 74);
            return code != null && code.Number.Length > 0 && dest != null && dest.StartsWith(code.Number) && dest.EndsWith("#");
        }

        /// <summary>
        /// The conference code (feature 74) followed by the group number, the PIN (* when no one
        /// may join) and #: the dialling call ends, the group turns busy, and each member is
        /// called from the extension on a call of its own that carries the group number; a member
        /// that cannot be reached is dropped. The code followed by #, the group number, its PIN
        /// and # joins a running conference: the initiator's conference takes the call at once, and
        /// the joiner hears of its call without the group number, as of a call to the initiator.
        /// False when the group is unknown, busy (or free, for a join), has no members, or the
        /// PIN does not let the caller join.
        /// </summary>
        private bool DialConference(CCall call, string ext, string dest)
        {
            string rest = dest.Substring(m_Data.Features.First(f => f.No == 74).Number.Length);
            bool join = rest.StartsWith("#");
            if (join)
                rest = rest.Substring(1);
            CConfGroup group = rest.Length < 2 ? null : m_Data.ConfGroups.FirstOrDefault(g => g.No.ToString() == rest.Substring(0, 1));
            if (group == null)
                return false;
            string pin = rest.Substring(1, rest.Length - 2);
            if (join)
            {
                if (group.Initiator == null || group.Initiator == ext || group.Pin == "*" || group.Pin != pin)
                    return false;
                call.ConfGroupNo = group.No;
                call.Joiner = ext;
                Dial(call, ext, group.Initiator);
                if (call.Party(group.Initiator) != null)
                    Answer(call, call.Party(group.Initiator), E.EventCause.AnswerCall);
                return true;
            }
            List<string> members = ConfMembers(group).Where(m => m != ext).ToList();
            if (group.Initiator != null || members.Count == 0)
                return false;
            Drop(call, call.Party(ext));
            group.Initiator = ext;
            group.Pin = pin;
            SendConfGroupStatus(group.No, CDataStrucMain.ConfGroupStatus.Busy);
            List<CCall> legs = new List<CCall>();
            foreach (string member in members)
            {
                CCall leg = NewCall(ext);
                leg.ConfGroupNo = group.No;
                legs.Add(leg);
                SendServiceInitiated(leg, ext);
                Dial(leg, ext, member);
            }
            foreach (CCall failed in legs.Where(l => l.Parties.Count == 1).ToList())
                Drop(failed, failed.Parties[0]);
            return true;
        }

        /// <summary>
        /// The last call of a group's conference has ended: the group stops and is free again.
        /// </summary>
        private void EndConference(int no)
        {
            CConfGroup group = FindConfGroup(no);
            group.Initiator = null;
            group.Pin = null;
            SendConfGroupStatus(no, CDataStrucMain.ConfGroupStatus.Stop);
        }

        /// <summary>
        /// Tells every logged-in client the new status of a conference group.
        /// </summary>
        private void SendConfGroupStatus(int no, CDataStrucMain.ConfGroupStatus status)
        {
            CDataStrucPBXEvent.ConfGroupStatusEvent e = new CDataStrucPBXEvent.ConfGroupStatusEvent();
            e.GroupNo = no;
            e.Status = status;
            foreach (CSession other in m_Sessions.Where(x => x.Extension != null))
                SendEvent(other, "ConfGroupStatus", e);
        }
    }
}
