// Stand-in for the phone system: the call features (call back and call waiting on a busy extension, do-not-disturb override, transfer to voice mail, two-way recording, door phones and group paging).
using System;
using System.Collections.Generic;
using System.Linq;
using ClientEngine.DataStructure;
using C = ClientEngine.DataStructure.CDataStructCallControl;
using E = ClientEngine.DataStructure.CDataStrucCallStatusEvent;
using L = ClientEngine.DataStructure.CDataStructGetListMember;

namespace PbxServer
{
    /// <summary>
    /// A call back that Caller booked on the busy extension Dest; Notified once the caller was
    /// told that Dest is free.
    /// </summary>
    class CCallBack
    {
        public int Id;
        public string Caller;
        public string Dest;
        public bool Notified;
    }

    partial class CPbxServer
    {
        private readonly List<CCallBack> m_CallBacks = new List<CCallBack>();
        private int m_LastCallBackId;

        private void AddFeatureHandlers()
        {
            // These too answer None when accepted.
            foreach (string name in new[] { "CallBack", "CallBackInvoke", "CallWaiting", "DNDOverride", "DoorOpen" })
                s_AcceptedIsNone.Add(name);

            // The caller of a call that failed busy books a call back; the phone system then
            // releases the caller's call.
            On("CallBack", (s, r) =>
            {
                string ext = r.Arg<string>("ext");
                CCall call = FindCall(r.Arg<string>("callId"));
                bool ok = call != null && call.Failed == E.CallStatus.Busy && call.Party(ext) != null;
                Reply(s, r, ok ? Ok<C.CallBack>() : Failed<C.CallBack>());
                if (!ok)
                    return;
                CCallBack booking = new CCallBack();
                booking.Id = ++m_LastCallBackId;
                booking.Caller = ext;
                booking.Dest = call.Called;
                m_CallBacks.Add(booking);
                Console.WriteLine("call back {0}: {1} on {2}", booking.Id, booking.Caller, booking.Dest);
                Drop(call, call.Party(ext));
            });

            // The caller takes the call back it was told of: its phone calls the extension.
            On("CallBackInvoke", (s, r) =>
            {
                string ext = r.Arg<string>("ext");
                CCallBack booking = m_CallBacks.FirstOrDefault(b => b.Id == r.Arg<int>("callBackId") && b.Caller == ext && b.Notified);
                Reply(s, r, booking != null ? Ok<C.CallBackInvoke>() : Failed<C.CallBackInvoke>());
                if (booking == null)
                    return;
                m_CallBacks.Remove(booking);
                CCall call = NewCall(ext);
                SendServiceInitiated(call, ext);
                Dial(call, ext, booking.Dest);
            });

            // The call that failed busy waits at the busy extension: it is delivered there beside
            // the extension's talk (it rings at the caller's end).
            On("CallWaiting", (s, r) => RingAnyway(s, r, E.CallStatus.Busy, Ok<C.CallWaiting>(), Failed<C.CallWaiting>()));

            // The call that failed on do not disturb rings the extension all the same.
            On("DNDOverride", (s, r) => RingAnyway(s, r, E.CallStatus.DND, Ok<C.DNDOverride>(), Failed<C.DNDOverride>()));

            // The call goes on to the voice mail group (argument callerId) for the mailbox dest:
            // the extension's phone holds it, calls the voice mail, which answers, and transfers
            // the call there; the reply carries the voice mail call's id. The extension's line
            // stays off hook (a new dial tone).
            On("TransferToVM", (s, r) =>
            {
                string ext = r.Arg<string>("ext");
                string group = r.Arg<string>("callerId");
                CCall call = FindCall(r.Arg<string>("callId"));
                CParty party = call == null ? null : call.Party(ext);
                bool ok = party != null && party.State != PartyState.Alerting && m_Data.VMGroups.Any(g => g.Number == group) && !string.IsNullOrEmpty(r.Arg<string>("dest"));
                C.TransferToVM reply = ok ? Ok<C.TransferToVM>() : Failed<C.TransferToVM>();
                if (!ok)
                {
                    reply.CallID = r.Arg<string>("callId");
                    Reply(s, r, reply);
                    return;
                }
                CCall vm = NewCall(ext);
                reply.CallID = vm.Id;
                Reply(s, r, reply);
                if (party.State == PartyState.Connected)
                    Hold(call, party, E.HoldType.Consultation);
                SendServiceInitiated(vm, ext);
                Dial(vm, ext, group);
                Answer(vm, vm.Party(group), E.EventCause.AnswerCall);
                Console.WriteLine("voice mail {0} takes call {1} for mailbox {2}", group, call.Id, r.Arg<string>("dest"));
                Transfer(ext, call, vm);
                SendServiceInitiated(NewCall(ext), ext);
            });

            // A port of the voice mail group joins the extension's talk and records it; asked
            // again, the port leaves.
            On("TwoWayRec", (s, r) =>
            {
                string ext = r.Arg<string>("ext");
                CCall call = FindCall(r.Arg<string>("callId"));
                CParty party = call == null ? null : call.Party(ext);
                string port = m_Data.VMGroupMembers.Where(m => m.Name == r.Arg<string>("vmGroup")).Select(m => m.Number).FirstOrDefault();
                bool ok = party != null && party.State == PartyState.Connected && port != null;
                Reply(s, r, ok ? Ok<C.TwoWayRec>() : Failed<C.TwoWayRec>());
                if (!ok)
                    return;
                if (call.Party(port) != null)
                {
                    Drop(call, call.Party(port));
                    return;
                }
                List<string> others = call.Parties.Where(p => p.Device != ext).Select(p => p.Device).ToList();
                CParty recorder = new CParty();
                recorder.Device = port;
                recorder.Outside = true;
                recorder.State = PartyState.Connected;
                call.Parties.Add(recorder);
                Console.WriteLine("voice mail {0} records call {1}", port, call.Id);
                E.ConferencedEvent e = Blank<E.ConferencedEvent>();
                e.ConferenceCallID = call.Id;
                e.callStatus = E.CallStatus.Conferenced;
                e.primaryOldCallID = call.Id;
                e.secondaryOldCallID = call.Id;
                e.conferencingDevice = ext;
                e.conferenceConnections.newConnectionDiallingNo1 = ext;
                e.conferenceConnections.newConnectionDiallingNo2 = others.FirstOrDefault() ?? string.Empty;
                e.conferenceConnections.newConnectionDiallingNo3 = port;
                SendToParties(call, "CallStatusConferenced", e);
                LineStatusChanged(Devices(call));
            });

            // The extension talking to a door phone opens its door.
            On("DoorOpen", (s, r) =>
            {
                string ext = r.Arg<string>("ext");
                CCall call = FindCall(r.Arg<string>("callId"));
                CNamedNumber door = call == null ? null : m_Data.Doorphones.FirstOrDefault(d => call.Party(d.Number) != null && call.Party(d.Number).State == PartyState.Connected);
                bool ok = door != null && call.Party(ext) != null && call.Party(ext).State == PartyState.Connected;
                Reply(s, r, ok ? Ok<C.DoorOpen>() : Failed<C.DoorOpen>());
                if (ok)
                    Console.WriteLine("door phone {0} ({1}): door opened by {2}", door.No, door.Name, ext);
            });

            On("GetDoorphoneList", (s, r) =>
            {
                L.GetDoorphoneList reply = Ok<L.GetDoorphoneList>();
                foreach (CNamedNumber door in m_Data.Doorphones)
                {
                    L.DoorphoneList one = new L.DoorphoneList();
                    one.deviceNumber = DoorphoneDevice(door.Number);
                    one.doorPhoneNo = door.No.ToString();
                    one.memberName = door.Name;
                    reply.listDoorphoneList.Add(one);
                }
                Reply(s, r, reply);
            });

            // Every paging group of the data is in service (status).
            On("GetPagingGroup", (s, r) =>
            {
                L.GetPagingGroup reply = Ok<L.GetPagingGroup>();
                foreach (CNamedNumber group in m_Data.PagingGroups)
                {
                    L.PagingGroup one = new L.PagingGroup();
                    int.TryParse(group.Number, out one.deviceNumber);
                    one.status = true;
                    reply.listPagingGroup.Add(one);
                }
                Reply(s, r, reply);
            });
        }

        /// <summary>
        /// The caller's call that failed as failedAs rings the extension it called all the same.
        /// </summary>
        private void RingAnyway<T>(CSession s, CSTA_API.CstaMessage r, E.CallStatus failedAs, T ok, T failed) where T : CDataStrucMain.CommonReturn
        {
            CCall call = FindCall(r.Arg<string>("callId"));
            bool accepted = call != null && call.Failed == failedAs && call.Party(r.Arg<string>("ext")) != null;
            Reply(s, r, accepted ? ok : failed);
            if (!accepted)
                return;
            call.Failed = E.CallStatus.CallStatus_Unknown;
            CParty called = new CParty();
            called.Device = call.Called;
            called.State = PartyState.Alerting;
            call.Parties.Add(called);
            SendDelivered(call, called, E.EventCause.NewCall);
        }

        /// <summary>
        /// Tells the caller of each call back whose extension has become free (no call) of it.
        /// </summary>
        private void CallBacksDue()
        {
            foreach (CCallBack booking in m_CallBacks.Where(b => !b.Notified && !m_Calls.Any(c => c.Party(b.Dest) != null)).ToList())
            {
                booking.Notified = true;
                CDataStrucServerInfor.CallBackNotificationEvent e = new CDataStrucServerInfor.CallBackNotificationEvent();
                e.ID = booking.Id;
                e.prompted = true;
                // 0: an extension (the program's CallbackID.PHONE).
                e.deviceIDType = 0;
                e.dialingNumber = booking.Dest;
                SendEvent(booking.Caller, "CallBackNotification", e);
            }
        }

        /// <summary>
        /// The device number of the door phone with this number (its device), else 0.
        /// </summary>
        private int DoorphoneDevice(string number)
        {
            int device;
            return m_Data.Doorphones.Any(d => d.Number == number) && int.TryParse(number, out device) ? device : 0;
        }

        /// <summary>
        /// The number a paging code dials: the paging feature (9) followed by a 2-digit paging
        /// group number gives that group's device number, an unknown group an empty number;
        /// any other number stays as it is.
        /// </summary>
        private string PagingNumber(string dest)
        {
            CNamedNumber code = m_Data.Features.FirstOrDefault(f => f.No == 9);
            if (code == null || code.Number.Length == 0 || dest == null || dest.Length != code.Number.Length + 2 || !dest.StartsWith(code.Number))
                return dest;
            CNamedNumber group = m_Data.PagingGroups.FirstOrDefault(g => g.No.ToString("00") == dest.Substring(code.Number.Length));
            return group == null ? string.Empty : group.Number;
        }
    }
}
