// Stand-in for the phone system: the far end of calls, driven by commands typed on standard input.
using System;
using System.Linq;
using E = ClientEngine.DataStructure.CDataStrucCallStatusEvent;

namespace PbxServer
{
    partial class CPbxServer
    {
        public const string Help =
            "commands:\n" +
            "  ring <ext> [from]      an outside number (default 0311112222) or a door phone (its device number) calls extension ext\n" +
            "  answer <callId|number> the call is picked up where it rings (the far end, or the extension's phone)\n" +
            "  hangup <callId|number> the far end (that number, else the outside party) hangs up\n" +
            "  park <ext> <area>      the extension's phone parks its call at the park area\n" +
            "  alarm <text>           the phone system raises a local alarm to every client\n" +
            "  pbx down|up            the CA server loses its phone system / gets it back\n" +
            "  restart                the CA server restarts: clients are told, their links close\n" +
            "  outofservice <device>  an extension's phone or an outside line goes out of service\n" +
            "  inservice <device>     ... and comes back\n" +
            "  calendar <ext> <word>  a calendar entry with keyword word starts for extension ext\n" +
            "  calls | clients | help | quit";

        /// <summary>
        /// Runs one typed command; false for quit.
        /// </summary>
        public bool Command(string line)
        {
            string[] words = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return true;
            lock (m_Lock)
            {
                switch (words[0].ToLowerInvariant())
                {
                    case "ring":
                        if (words.Length < 2 || m_Data.FindExtension(words[1]) == null)
                            Console.WriteLine("no such extension");
                        else
                            Ring(words[1], words.Length > 2 ? words[2] : "0311112222");
                        break;
                    case "answer":
                    case "hangup":
                        FarEnd(words[0].ToLowerInvariant() == "answer", words.Length > 1 ? words[1] : string.Empty);
                        break;
                    case "park":
                        Park(words.Length > 1 ? words[1] : string.Empty, words.Length > 2 ? words[2] : string.Empty);
                        break;
                    case "alarm":
                        Alarm(line.Trim().Substring(words[0].Length).Trim());
                        break;
                    case "pbx":
                        if (words.Length > 1 && (words[1] == "down" || words[1] == "up"))
                            PbxLink(words[1] == "down");
                        else
                            Console.WriteLine(Help);
                        break;
                    case "restart":
                        Restart();
                        break;
                    case "outofservice":
                    case "inservice":
                        Service(words.Length > 1 ? words[1] : string.Empty, words[0].ToLowerInvariant() == "inservice");
                        break;
                    case "calendar":
                        if (words.Length < 3)
                            Console.WriteLine(Help);
                        else
                            Calendar(words[1], words[2]);
                        break;
                    case "calls":
                        foreach (CCall call in m_Calls)
                            Console.WriteLine("call {0}: {1}", call.Id, string.Join(", ", call.Parties.Select(p => p.Device + " " + p.State).ToArray()));
                        break;
                    case "clients":
                        foreach (CSession session in m_Sessions)
                            Console.WriteLine("client {0}", session);
                        break;
                    case "quit":
                        return false;
                    default:
                        Console.WriteLine(Help);
                        break;
                }
            }
            return true;
        }

        private void Ring(string ext, string from)
        {
            CCall call = new CCall();
            call.Id = (++m_LastCallId).ToString();
            call.Calling = from;
            call.Called = ext;
            CParty caller = new CParty();
            caller.Device = from;
            caller.Outside = true;
            caller.State = PartyState.Connected;
            CParty called = new CParty();
            called.Device = ext;
            called.State = PartyState.Alerting;
            call.Parties.Add(caller);
            call.Parties.Add(called);
            m_Calls.Add(call);
            Console.WriteLine("call {0}: {1} rings {2}", call.Id, from, ext);
            SendDelivered(call, called, E.EventCause.NewCall);
        }

        /// <summary>
        /// The far end of a call (found by call id or by number) answers or hangs up. answer picks
        /// up where the call rings; hangup drops the named number, else the outside party, else
        /// an extension that has no client logged in.
        /// </summary>
        private void FarEnd(bool answer, string key)
        {
            CCall call = m_Calls.FirstOrDefault(c => c.Id == key) ?? m_Calls.FirstOrDefault(c => c.Party(key) != null);
            if (call == null)
            {
                Console.WriteLine("no such call");
                return;
            }
            if (answer)
            {
                CParty ringing = call.Parties.FirstOrDefault(p => p.State == PartyState.Alerting);
                if (ringing == null)
                    Console.WriteLine("call {0} is not ringing", call.Id);
                else
                    Answer(call, ringing, E.EventCause.AnswerCall);
                return;
            }
            CParty party = call.Party(key)
                ?? call.Parties.FirstOrDefault(p => p.Outside && !IsPark(p))
                ?? call.Parties.FirstOrDefault(p => !IsLoggedIn(p.Device));
            if (party == null)
                Console.WriteLine("call {0} has no far end", call.Id);
            else
                Drop(call, party);
        }

        /// <summary>
        /// The extension's phone parks its talking call at a free park area (by its number): the
        /// other party waits held at the area's device and the extension is idle.
        /// </summary>
        private void Park(string ext, string areaNo)
        {
            CCall call = m_Calls.FirstOrDefault(c => c.Party(ext) != null && c.Party(ext).State == PartyState.Connected);
            CNamedNumber area = m_Data.ParkAreas.FirstOrDefault(a => a.No.ToString() == areaNo);
            if (call == null || area == null || m_Calls.Any(c => c.Party("P" + area.Number) != null))
            {
                Console.WriteLine("no talking call of {0} or no free park area {1}", ext, areaNo);
                return;
            }
            CParty park = new CParty();
            park.Device = "P" + area.Number;
            park.State = PartyState.Held;
            park.Outside = true;
            call.Parties.Add(park);
            Console.WriteLine("call {0}: parked at area {1}", call.Id, area.No);
            Drop(call, call.Party(ext));
        }
    }
}
