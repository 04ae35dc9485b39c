// Stand-in for the phone system: the calls between extensions and outside numbers, their call-status events, and the far end typed on standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using ClientEngine.DataStructure;
using CSTA_API;
using C = ClientEngine.DataStructure.CDataStructCallControl;
using E = ClientEngine.DataStructure.CDataStrucCallStatusEvent;

namespace PbxServer
{
    enum PartyState
    {
        Initiated,
        Alerting,
        Connected,
        Held,
    }

    /// <summary>
    /// One device in a call: an extension, or an outside number (Outside).
    /// </summary>
    class CParty
    {
        public string Device;
        public PartyState State;
        public bool Outside;
    }

    /// <summary>
    /// A call between its parties. A call that a conference group made to one of its members
    /// carries the group's number, and how that member takes part (Flow). A call that joined a
    /// running conference (Joiner, the extension that dialled the join code) carries the number
    /// to the initiator only: for the joiner it is a plain call to the initiator. A call that
    /// failed (Failed: busy, do not disturb ...) keeps its caller until the caller hangs up.
    /// </summary>
    class CCall
    {
        public string Id;
        public string Calling;
        public string Called;
        public int ConfGroupNo;
        public string Joiner;
        public CDataStrucMain.ConfFlowStatus Flow = CDataStrucMain.ConfFlowStatus.NORMAL;
        public List<CParty> Parties = new List<CParty>();
        public E.CallStatus Failed;
        public DateTime Started = DateTime.Now;

        public CParty Party(string device)
        {
            return Parties.FirstOrDefault(p => p.Device == device);
        }
    }

    partial class CPbxServer
    {
        private readonly List<CCall> m_Calls = new List<CCall>();
        private int m_LastCallId = 1000;

        private void AddCallHandlers()
        {
            On("MakeCall", (s, r) =>
            {
                string ext = r.Arg<string>("ext");
                CCall call = FindCall(r.Arg<string>("callId"));
                C.MakeCall reply = Ok<C.MakeCall>();
                if (m_Data.FindExtension(ext) == null)
                {
                    SetResult(reply, false);
                    Reply(s, r, reply);
                    return;
                }
                bool dialTone = call != null && call.Party(ext) != null && call.Party(ext).State == PartyState.Initiated;
                if (!dialTone)
                    call = NewCall(ext);
                reply.CallID = call.Id;
                Reply(s, r, reply);
                if (!dialTone)
                    SendServiceInitiated(call, ext);
                Dial(call, ext, r.Arg<string>("dest"));
            });

            On("DialDigits", (s, r) =>
            {
                CCall call = FindCall(r.Arg<string>("callId"));
                ReplyResult(s, r, call != null);
                if (call != null && call.Parties.Count == 1 && call.Parties[0].State == PartyState.Initiated)
                    Dial(call, r.Arg<string>("ext"), r.Arg<string>("digits"));
            });

            On("AnswerCall", (s, r) =>
            {
                CCall call = FindCall(r.Arg<string>("callId"));
                CParty party = call == null ? null : call.Party(r.Arg<string>("ext"));
                C.AnswerCall reply = party != null && party.State == PartyState.Alerting ? Ok<C.AnswerCall>() : Failed<C.AnswerCall>();
                reply.CallID = r.Arg<string>("callId");
                Reply(s, r, reply);
                if (party != null && party.State == PartyState.Alerting)
                    Answer(call, party, E.EventCause.AnswerCall);
            });

            On("ClearConnection", (s, r) =>
            {
                CCall call = FindCall(r.Arg<string>("callId"));
                CParty party = call == null ? null : call.Party(r.Arg<string>("ext"));
                C.ClearConnection reply = party != null ? Ok<C.ClearConnection>() : Failed<C.ClearConnection>();
                reply.CallID = r.Arg<string>("callId");
                reply.RequestID = r.ReqId;
                Reply(s, r, reply);
                if (party != null)
                    Drop(call, party);
            });

            On("HoldCall", (s, r) =>
            {
                CCall call = FindCall(r.Arg<string>("callId"));
                CParty party = call == null ? null : call.Party(r.Arg<string>("ext"));
                bool ok = party != null && party.State == PartyState.Connected;
                C.HoldCall reply = ok ? Ok<C.HoldCall>() : Failed<C.HoldCall>();
                reply.CallID = r.Arg<string>("callId");
                Reply(s, r, reply);
                if (ok)
                {
                    Hold(call, party, E.HoldType.Normal);
                    SendServiceInitiated(NewCall(party.Device), party.Device);
                }
            });

            On("RetrieveCall", (s, r) =>
            {
                CCall call = FindCall(r.Arg<string>("callId"));
                CParty party = call == null ? null : call.Party(r.Arg<string>("ext"));
                bool ok = party != null && party.State == PartyState.Held;
                ReplyResult(s, r, ok);
                if (ok)
                    Retrieve(call, party);
            });

            // Consultation: the call is held and a new call goes to dest.
            On("PrepareTransfer", (s, r) => Consult(s, r, Ok<C.PrepareTransfer>()));
            On("PrepareConference", (s, r) => Consult(s, r, Ok<C.PrepareConference>()));

            // The other parties of the held call join the consultation call; the extension leaves.
            On("TransferCall", (s, r) =>
            {
                string ext = r.Arg<string>("ext");
                CCall held = FindCall(r.Arg<string>("heldCallId"));
                CCall active = FindCall(r.Arg<string>("callId"));
                bool ok = held != null && active != null && held != active && held.Party(ext) != null && active.Party(ext) != null;
                ReplyResult(s, r, ok);
                if (ok)
                    Transfer(ext, held, active);
            });

            // The held call and the consultation call become one conference.
            On("ConferenceCall", (s, r) =>
            {
                string ext = r.Arg<string>("ext");
                CCall held = FindCall(r.Arg<string>("heldCallId"));
                CCall active = FindCall(r.Arg<string>("callId"));
                bool ok = held != null && active != null && held != active && held.Party(ext) != null && active.Party(ext) != null;
                C.ConferenceCall reply = ok ? Ok<C.ConferenceCall>() : Failed<C.ConferenceCall>();
                reply.conferenceCallID = active == null ? string.Empty : active.Id;
                reply.orgCallNumber = ext;
                Reply(s, r, reply);
                if (!ok)
                    return;
                foreach (CParty p in held.Parties.Where(p => p.Device != ext))
                {
                    p.State = PartyState.Connected;
                    active.Parties.Add(p);
                }
                active.Party(ext).State = PartyState.Connected;
                m_Calls.Remove(held);
                List<string> heldParties = held.Parties.Select(p => p.Device).ToList();
                foreach (CParty p in active.Parties.Where(p => !p.Outside))
                {
                    // Each party hears of the conference under the call id it knew.
                    bool wasHeld = heldParties.Contains(p.Device) && p.Device != ext;
                    E.ConferencedEvent e = Blank<E.ConferencedEvent>();
                    e.ConferenceCallID = active.Id;
                    e.callStatus = E.CallStatus.Conferenced;
                    e.primaryOldCallID = wasHeld ? held.Id : p.Device == ext ? held.Id : active.Id;
                    e.secondaryOldCallID = wasHeld || p.Device == ext ? active.Id : held.Id;
                    e.conferencingDevice = ext;
                    List<string> all = active.Parties.Select(x => x.Device).ToList();
                    e.conferenceConnections.newConnectionDiallingNo1 = all.Count > 0 ? all[0] : string.Empty;
                    e.conferenceConnections.newConnectionDiallingNo2 = all.Count > 1 ? all[1] : string.Empty;
                    e.conferenceConnections.newConnectionDiallingNo3 = all.Count > 2 ? all[2] : string.Empty;
                    SendEvent(p.Device, "CallStatusConferenced", e);
                }
                LineStatusChanged(Devices(active));
            });

            // Talks to callId alone and holds otherCallId.
            On("SplitCall", (s, r) =>
            {
                string ext = r.Arg<string>("ext");
                CCall talk = FindCall(r.Arg<string>("callId"));
                CCall other = FindCall(r.Arg<string>("otherCallId"));
                bool ok = talk != null && talk.Party(ext) != null;
                ReplyResult(s, r, ok);
                if (!ok)
                    return;
                if (other != null && other.Party(ext) != null && other.Party(ext).State == PartyState.Connected)
                    Hold(other, other.Party(ext), E.HoldType.Consultation);
                if (talk.Party(ext).State == PartyState.Held)
                    Retrieve(talk, talk.Party(ext));
            });

            // The extension leaves the call; the other party waits held at the park area's number.
            On("ParkCall", (s, r) =>
            {
                CCall call = FindCall(r.Arg<string>("callId"));
                CParty party = call == null ? null : call.Party(r.Arg<string>("ext"));
                // A number that is no park area's (the automatic park) takes the first free area.
                CNamedNumber area = m_Data.ParkAreas.FirstOrDefault(a => a.Number == r.Arg<int>("parkNo").ToString())
                    ?? m_Data.ParkAreas.FirstOrDefault(a => !m_Calls.Any(c => c.Party("P" + a.Number) != null));
                // A park area holds one call.
                if (area != null && m_Calls.Any(c => c.Party("P" + area.Number) != null))
                    area = null;
                ReplyResult(s, r, party != null && area != null);
                if (party == null || area == null)
                    return;
                CParty park = new CParty();
                park.Device = "P" + area.Number;
                park.State = PartyState.Held;
                park.Outside = true;
                call.Parties.Add(park);
                Drop(call, party);
            });

            // The call parked at the park area's device is taken by the extension.
            On("ParkRetrieve", (s, r) =>
            {
                string ext = r.Arg<string>("ext");
                CNamedNumber area = m_Data.ParkAreas.FirstOrDefault(a => a.No == r.Arg<int>("parkArea"));
                CCall call = area == null ? null : m_Calls.FirstOrDefault(c => c.Party("P" + area.Number) != null && c.Party(ext) == null);
                ReplyResult(s, r, call != null && m_Data.FindExtension(ext) != null);
                if (call == null || m_Data.FindExtension(ext) == null)
                    return;
                Divert(call, call.Party("P" + area.Number), ext);
                Answer(call, call.Party(ext), E.EventCause.EC_CallPickup);
            });

            // The toll restriction level (1-8) of the extension's call changes.
            On("TollChange", (s, r) =>
            {
                CCall call = FindCall(r.Arg<string>("callId"));
                int level = r.Arg<int>("trsLevel");
                ReplyResult(s, r, call != null && call.Party(r.Arg<string>("ext")) != null && level >= 1 && level <= 8);
            });

            // An arriving call goes on to dest.
            On("RedirectCall", (s, r) =>
            {
                string ext = r.Arg<string>("ext");
                string dest = r.Arg<string>("dest");
                CCall call = r.Arg<bool>("byCallId") ? FindCall(r.Arg<string>("callId")) : m_Calls.FirstOrDefault(c => c.Party(ext) != null && c.Party(ext).State == PartyState.Alerting);
                CParty party = call == null ? null : call.Party(ext);
                bool ok = party != null && party.State == PartyState.Alerting && !string.IsNullOrEmpty(dest);
                ReplyResult(s, r, ok);
                if (ok)
                    Divert(call, party, dest);
            });

            // The call that rings at device is taken by the extension.
            On("CallPickup", (s, r) =>
            {
                string ext = r.Arg<string>("ext");
                CCall call = FindCall(r.Arg<string>("callId"));
                CParty ringing = call == null ? null : call.Party(r.Arg<string>("device"));
                bool ok = ringing != null && ringing.State == PartyState.Alerting && call.Party(ext) == null;
                ReplyResult(s, r, ok);
                if (!ok)
                    return;
                Divert(call, ringing, ext);
                Answer(call, call.Party(ext), E.EventCause.EC_CallPickup);
            });

            On("GetCallInfo", (s, r) =>
            {
                string ext = r.Arg<string>("ext");
                C.GetCallInfo reply = Ok<C.GetCallInfo>();
                List<C.CallInfo> list = new List<C.CallInfo>();
                foreach (CCall call in m_Calls.Where(c => c.Party(ext) != null))
                {
                    C.CallInfo info = new C.CallInfo();
                    info.CallID = call.Id;
                    info.deviceCallNo = ext;
                    info.localCallState = LocalState(call.Party(ext).State);
                    list.Add(info);
                }
                reply.listCallInfo = list;
                Reply(s, r, reply);
            });
        }

        #region call steps

        /// <summary>
        /// The state of the extension's own end of a call, as GetCallInfo reports it.
        /// </summary>
        private static CDataStrucMain.LocalConnectionState LocalState(PartyState state)
        {
            switch (state)
            {
                case PartyState.Initiated:
                    return CDataStrucMain.LocalConnectionState.Connected;
                case PartyState.Alerting:
                    return CDataStrucMain.LocalConnectionState.Ringing;
                case PartyState.Held:
                    return CDataStrucMain.LocalConnectionState.Held;
                default:
                    return CDataStrucMain.LocalConnectionState.Established;
            }
        }

        private CCall FindCall(string callId)
        {
            return string.IsNullOrEmpty(callId) ? null : m_Calls.FirstOrDefault(c => c.Id == callId);
        }

        private static List<string> Devices(CCall call)
        {
            return call.Parties.Where(p => !p.Outside).Select(p => p.Device).ToList();
        }

        /// <summary>
        /// The extension goes off hook: a call with one party (dial tone).
        /// </summary>
        private CCall NewCall(string ext)
        {
            CCall call = new CCall();
            call.Id = (++m_LastCallId).ToString();
            call.Calling = ext;
            CParty party = new CParty();
            party.Device = ext;
            party.State = PartyState.Initiated;
            call.Parties.Add(party);
            m_Calls.Add(call);
            return call;
        }

        private void SendServiceInitiated(CCall call, string ext)
        {
            E.ServiceInitiatedEvent e = Blank<E.ServiceInitiatedEvent>();
            e.initiatedConnectCallID = call.Id;
            e.callStatus = E.CallStatus.OffHook;
            e.confGroupNo = call.ConfGroupNo;
            SendEvent(ext, "CallStatusServiceInitiated", e);
            LineStatusChanged(new List<string> { ext });
        }

        /// <summary>
        /// The extension dials dest: originated, then delivered at dest (an extension or an
        /// outside number), or failed when dest is empty, itself or busy. The system speed dial
        /// code (feature 6) followed by a 3-digit speed dial number dials that speed dial's
        /// number; an unknown speed dial fails. A UT phone (UnifiedTel port) is released at once from
        /// a call to an invalid number. The conference code starts a conference instead
        /// (DialConference), or fails. A call to an extension in do not disturb fails as DND; the
        /// paging code dials a paging group (PagingNumber), which answers at once unless it pages
        /// already (busy).
        /// </summary>
        private void Dial(CCall call, string ext, string dest)
        {
            if (IsConferenceCode(dest))
            {
                if (DialConference(call, ext, dest))
                    return;
                dest = string.Empty;
            }
            CNamedNumber speedDialCode = m_Data.Features.FirstOrDefault(f => f.No == 6);
            if (speedDialCode != null && speedDialCode.Number.Length > 0 && dest != null && dest.Length == speedDialCode.Number.Length + 3 && dest.StartsWith(speedDialCode.Number))
            {
                CNamedNumber speedDial = m_Data.SpeedDials.FirstOrDefault(x => x.No.ToString("000") == dest.Substring(speedDialCode.Number.Length));
                dest = speedDial == null ? string.Empty : speedDial.Number;
            }
            dest = PagingNumber(dest);
            bool paging = m_Data.PagingGroups.Any(g => g.Number == dest);
            call.Called = dest;
            call.Party(ext).State = PartyState.Connected;
            E.OriginatedEvent o = Blank<E.OriginatedEvent>();
            o.originConCallID = call.Id;
            o.callStatus = E.CallStatus.Ringing;
            o.calledDevice = dest;
            o.confGroupNo = ConfGroupNo(call, ext);
            SendEvent(ext, "CallStatusOriginated", o);
            CExtension target = m_Data.FindExtension(dest);
            bool busy = (target != null || paging) && m_Calls.Any(c => c != call && (c.ConfGroupNo == 0 || c.ConfGroupNo != call.ConfGroupNo) && c.Party(dest) != null && c.Party(dest).State != PartyState.Held);
            bool dnd = !busy && target != null && target.IntFwdStatus && target.IntFwdType == (int)CDataStrucMain.IntFwdDNDType.DND;
            if (string.IsNullOrEmpty(dest) || dest == ext || busy || dnd)
            {
                E.FailedEvent f = Blank<E.FailedEvent>();
                f.failedConnectCallID = call.Id;
                f.callStatus = busy ? E.CallStatus.Busy : dnd ? E.CallStatus.DND : E.CallStatus.InvalidAddress;
                f.calledDevice = dest;
                f.callingDeive = ext;
                f.faillingDevice = dest;
                f.eventCause = busy ? E.EventCause.BUSY : dnd ? E.EventCause.NotAccepted : E.EventCause.DestinationNotObtainable;
                call.Failed = f.callStatus;
                SendEvent(ext, "CallStatusFailed", f);
                CExtension caller = m_Data.FindExtension(ext);
                if (!busy && !dnd && caller != null && (caller.PortType == CDataStrucMain.PortType.UnifiedTel_MLT3B_P || caller.PortType == CDataStrucMain.PortType.UnifiedTel_MLT5B_P))
                    Drop(call, call.Party(ext));
                LineStatusChanged(new List<string> { ext });
                return;
            }
            if (FeatureNotAvailable(call, ext, dest))
                return;
            CParty called = new CParty();
            called.Device = dest;
            called.Outside = target == null;
            called.State = PartyState.Alerting;
            call.Parties.Add(called);
            SendDelivered(call, called, E.EventCause.NewCall);
            if (paging)
                Answer(call, called, E.EventCause.AnswerCall);
        }

        private void SendDelivered(CCall call, CParty alerting, E.EventCause cause)
        {
            E.DeliveredEvent d = Blank<E.DeliveredEvent>();
            d.connectionCallID = call.Id;
            d.callStatus = E.CallStatus.Ringing;
            d.alertingDevice = alerting.Device;
            d.callingDevice = call.Calling;
            d.callingDeviceNumber = DoorphoneDevice(call.Calling);
            d.calledDevice = call.Called;
            d.eventCause = cause;
            foreach (string device in Devices(call).Distinct())
            {
                d.confGroupNo = ConfGroupNo(call, device);
                SendEvent(device, "CallStatusDelivered", d);
            }
            LineStatusChanged(Devices(call));
            // A phone that only rings now (no other call) plays its ring.
            if (!alerting.Outside && LineState(alerting.Device) == CDataStrucMain.LineStatus.Ringing)
            {
                CDataStrucPBXEvent.RingStatusEvent ring = new CDataStrucPBXEvent.RingStatusEvent();
                ring.callID = call.Id;
                SendEvent(alerting.Device, "RingStatus", ring);
            }
        }

        private void Answer(CCall call, CParty party, E.EventCause cause)
        {
            foreach (CParty p in call.Parties.Where(p => p.State != PartyState.Held))
                p.State = PartyState.Connected;
            E.EstablishedEvent e = Blank<E.EstablishedEvent>();
            e.establishConnectCallID = call.Id;
            e.callStatus = E.CallStatus.Talking;
            e.answeringDevice = party.Device;
            e.callingDevice = call.Calling;
            e.callingDeviceNumber = DoorphoneDevice(call.Calling);
            e.calledDevice = call.Called;
            e.eventCause = cause;
            foreach (string device in Devices(call).Distinct())
            {
                e.confGroupNo = ConfGroupNo(call, device);
                SendEvent(device, "CallStatusEstablished", e);
            }
            LineStatusChanged(Devices(call));
        }

        /// <summary>
        /// A party leaves. A call left with one party ends for that party too, unless the call
        /// waits at a park number. The conference of a group ends with its last call.
        /// </summary>
        private void Drop(CCall call, CParty party)
        {
            List<string> devices = Devices(call);
            SendCleared(call, party);
            call.Parties.Remove(party);
            bool parked = call.Parties.Any(IsPark);
            int talking = call.Parties.Count(p => !IsPark(p));
            if (talking == 0 || (talking == 1 && !parked))
            {
                foreach (CParty rest in call.Parties.ToList())
                {
                    SendCleared(call, rest);
                    call.Parties.Remove(rest);
                }
                m_Calls.Remove(call);
                if (call.ConfGroupNo != 0 && !m_Calls.Any(c => c.ConfGroupNo == call.ConfGroupNo))
                    EndConference(call.ConfGroupNo);
            }
            LineStatusChanged(devices);
        }

        /// <summary>
        /// The conference group number that device hears with the call's events.
        /// </summary>
        private static int ConfGroupNo(CCall call, string device)
        {
            return device == call.Joiner ? 0 : call.ConfGroupNo;
        }

        private static bool IsPark(CParty party)
        {
            return party.Outside && party.Device.StartsWith("P");
        }

        private void SendCleared(CCall call, CParty party)
        {
            KeepMissedCall(call, party);
            E.ConnectionClearedEvent e = Blank<E.ConnectionClearedEvent>();
            e.dropCallID = call.Id;
            e.dropDeviceNumber = party.Device;
            e.dropDiallingNumber = party.Device;
            e.releasingDevice = party.Device;
            // For the extension that leaves, the call is over (idle).
            foreach (string device in Devices(call).Distinct())
            {
                e.callStatus = device == party.Device ? E.CallStatus.Idle : E.CallStatus.Cleared;
                SendEvent(device, "CallStatusConnectionCleared", e);
            }
        }

        private void Hold(CCall call, CParty party, E.HoldType holdType)
        {
            party.State = PartyState.Held;
            E.HeldEvent e = Blank<E.HeldEvent>();
            e.heldConnectionCallID = call.Id;
            e.heldConnectionDiallingNumber = party.Device;
            e.heldConnectionDeviceNumber = party.Device;
            e.holdType = holdType;
            e.enumHoldType = holdType;
            SendToParties(call, "CallStatusHeld", e);
            LineStatusChanged(Devices(call));
        }

        /// <summary>
        /// Takes a held call back; a dial tone that the hold left is dropped first.
        /// </summary>
        private void Retrieve(CCall call, CParty party)
        {
            foreach (CCall dialTone in m_Calls.Where(c => c.Parties.Count == 1 && c.Parties[0].Device == party.Device && c.Parties[0].State == PartyState.Initiated).ToList())
                Drop(dialTone, dialTone.Parties[0]);
            party.State = PartyState.Connected;
            E.RetrievedEvent e = Blank<E.RetrievedEvent>();
            e.retrieveConCallID = call.Id;
            e.callStatus = E.CallStatus.Talking;
            e.retrieveConDeviceNumber = party.Device;
            e.retrieveConDiallingNumber = party.Device;
            e.retrievingDevice = party.Device;
            SendToParties(call, "CallStatusRetrieved", e);
            LineStatusChanged(Devices(call));
        }

        /// <summary>
        /// The call stops ringing at party and rings at dest instead.
        /// </summary>
        private void Divert(CCall call, CParty party, string dest)
        {
            E.DivertedEvent e = Blank<E.DivertedEvent>();
            e.connectCallID = call.Id;
            e.divertingDevice = party.Device;
            e.newDestination = dest;
            e.callingDevice = call.Calling;
            e.calledDevice = call.Called;
            // For the diverting extension the call is over (idle); for the others it rings on.
            foreach (string device in Devices(call).Distinct())
            {
                e.callStatus = device == party.Device ? E.CallStatus.Idle : E.CallStatus.Ringing;
                SendEvent(device, "CallStatusDiverted", e);
            }
            List<string> devices = Devices(call);
            call.Parties.Remove(party);
            CParty next = new CParty();
            next.Device = dest;
            next.Outside = m_Data.FindExtension(dest) == null;
            next.State = PartyState.Alerting;
            call.Parties.Add(next);
            LineStatusChanged(devices);
            SendDelivered(call, next, E.EventCause.EC_Redirected);
        }

        /// <summary>
        /// Holds the extension's call and calls dest for a consultation (or leaves the new call at
        /// dial tone when dest is empty); the reply carries the consultation call's id in its CallID.
        /// </summary>
        private void Consult<T>(CSession s, CstaMessage r, T reply) where T : CDataStrucMain.CommonReturn
        {
            string ext = r.Arg<string>("ext");
            CCall call = FindCall(r.Arg<string>("callId"));
            CParty party = call == null ? null : call.Party(ext);
            if (party == null || party.State == PartyState.Alerting || m_Data.FindExtension(ext) == null)
            {
                SetResult(reply, false);
                Reply(s, r, reply);
                return;
            }
            CCall consult = NewCall(ext);
            typeof(T).GetField("CallID").SetValue(reply, consult.Id);
            Reply(s, r, reply);
            if (party.State == PartyState.Connected)
                Hold(call, party, E.HoldType.Consultation);
            SendServiceInitiated(consult, ext);
            // Without dest the consultation call waits at dial tone for the number the user dials.
            if (!string.IsNullOrEmpty(r.Arg<string>("dest")))
                Dial(consult, ext, r.Arg<string>("dest"));
        }

        /// <summary>
        /// The other parties of the held call join the consultation call (active); the extension
        /// leaves both.
        /// </summary>
        private void Transfer(string ext, CCall held, CCall active)
        {
            List<string> before = Devices(held).Union(Devices(active)).ToList();
            List<string> heldParties = held.Parties.Where(p => p.Device != ext).Select(p => p.Device).ToList();
            List<string> consulted = active.Parties.Where(p => p.Device != ext).Select(p => p.Device).ToList();
            held.Parties.RemoveAll(p => p.Device == ext);
            active.Parties.RemoveAll(p => p.Device == ext);
            foreach (CParty p in held.Parties)
            {
                p.State = p.State == PartyState.Held ? PartyState.Connected : p.State;
                active.Parties.Add(p);
            }
            m_Calls.Remove(held);
            // Each party hears of the transfer under the call id it knew, with its new partner.
            SendEvent(ext, "CallStatusTransferred", Transferred(ext, consulted, held.Id, active.Id, active.Id, consulted));
            foreach (string device in consulted.Where(d => m_Data.FindExtension(d) != null))
                SendEvent(device, "CallStatusTransferred", Transferred(ext, consulted, active.Id, held.Id, active.Id, heldParties));
            foreach (string device in heldParties.Where(d => m_Data.FindExtension(d) != null))
                SendEvent(device, "CallStatusTransferred", Transferred(ext, consulted, held.Id, active.Id, active.Id, consulted));
            LineStatusChanged(before);
            TellOriginator(active, heldParties);
        }

        private static E.TransferredEvent Transferred(string ext, List<string> consulted, string primary, string secondary, string newCallId, List<string> partners)
        {
            E.TransferredEvent e = Blank<E.TransferredEvent>();
            e.transferingDevice = ext;
            e.callStatus = E.CallStatus.Talking;
            e.transferToDevice = consulted.FirstOrDefault() ?? string.Empty;
            e.primaryOldCallID = primary;
            e.secondaryOldCallID = secondary;
            e.transferConnections.newConnectCallID1 = newCallId;
            e.transferConnections.newConnectCallID2 = newCallId;
            e.transferConnections.newConnectNumber1 = partners.FirstOrDefault() ?? string.Empty;
            e.transferConnections.newConnectNumber2 = e.transferConnections.newConnectNumber1;
            return e;
        }

        /// <summary>
        /// Sends a call-status event to every extension in the call.
        /// </summary>
        private void SendToParties(CCall call, string name, object data)
        {
            foreach (string device in Devices(call).Distinct())
                SendEvent(device, name, data);
        }

        /// <summary>
        /// A new event with empty strings in place of nulls.
        /// </summary>
        private static T Blank<T>() where T : new()
        {
            T data = new T();
            foreach (System.Reflection.FieldInfo field in typeof(T).GetFields())
            {
                if (field.FieldType == typeof(string))
                    field.SetValue(data, string.Empty);
            }
            return data;
        }

        /// <summary>
        /// Sends the line status of these extensions to every client that asked for them.
        /// </summary>
        private void LineStatusChanged(IEnumerable<string> devices)
        {
            foreach (string device in devices.Distinct().ToList())
            {
                foreach (CSession session in m_Sessions.Where(x => x.Devices.Contains(device)))
                    SendLineStatus(session, device);
            }
            CallBacksDue();
        }

        /// <summary>
        /// Idle without a call, Ringing while each of its calls only rings at it, else Busy.
        /// </summary>
        private CDataStrucMain.LineStatus LineState(string device)
        {
            List<CParty> parties = m_Calls.Select(c => c.Party(device)).Where(p => p != null).ToList();
            if (parties.Count == 0)
                return CDataStrucMain.LineStatus.EXT_IDLE;
            return parties.All(p => p.State == PartyState.Alerting) ? CDataStrucMain.LineStatus.Ringing : CDataStrucMain.LineStatus.BUSY;
        }

        private void SendLineStatus(CSession session, string device)
        {
            CDataStrucPBXEvent.LineStatusEventMember member = new CDataStrucPBXEvent.LineStatusEventMember();
            member.extNumber = device;
            member.deviceID = m_Data.Extensions.FindIndex(x => x.Number == device) + 1;
            member.lineStatusInfo = LineState(device);
            CDataStrucPBXEvent.DeviceLineStatusEvent e = new CDataStrucPBXEvent.DeviceLineStatusEvent();
            e.listLineStatusEvent = new List<CDataStrucPBXEvent.LineStatusEventMember> { member };
            SendEvent(session, "DeviceLineStatus", e);
        }

        #endregion
    }
}
