// Stand-in for the phone system and its CA server: the events that come from outside the calls (an alarm, the phone system lost and back, a server restart, a phone or outside line out of service and back, a calendar entry with a keyword), typed on standard input, and the events its own calls and data give rise to (a pressed phone button, a feature it cannot complete, the originator of a transferred call, changed user data, an unknown request).
using System.Collections.Generic;
using System.Linq;
using ClientEngine.DataStructure;
using CSTA_API;
using S = ClientEngine.DataStructure.CDataStrucServerInfor;

namespace PbxServer
{
    partial class CPbxServer
    {
        private bool m_PbxLost;
        private readonly HashSet<string> m_OutOfService = new HashSet<string>();

        private void AddEventHandlers()
        {
            // The phone presses the button (its key code) and tells its extension's clients.
            On("ButtonPress", (s, r) =>
            {
                string ext = r.Arg<string>("ext");
                bool ok = m_Data.FindExtension(ext) != null;
                ReplyResult(s, r, ok);
                if (!ok)
                    return;
                CDataStrucPBXEvent.ButtonPressEvent e = new CDataStrucPBXEvent.ButtonPressEvent();
                e.extensionNo = ext;
                e.button = r.Arg<int>("button");
                SendEvent(ext, "ButtonPress", e);
            });
        }

        /// <summary>
        /// alarm text: the phone system raises a local alarm; every logged-in client hears of it.
        /// </summary>
        private void Alarm(string text)
        {
            CDataStrucPBXEvent.LocalAlarmEvent e = new CDataStrucPBXEvent.LocalAlarmEvent();
            e.message = text;
            foreach (CSession other in m_Sessions.Where(x => x.Extension != null))
                SendEvent(other, "LocalAlarm", e);
        }

        /// <summary>
        /// pbx down / pbx up: the CA server loses its phone system and gets it back while it keeps
        /// running; every logged-in client (and network server) hears of it.
        /// </summary>
        private void PbxLink(bool lost)
        {
            if (m_PbxLost == lost)
            {
                System.Console.WriteLine(lost ? "the phone system is lost already" : "the phone system is there");
                return;
            }
            m_PbxLost = lost;
            foreach (CSession other in m_Sessions.Where(x => x.LoggedIn).ToList())
                SendEvent(other, lost ? "PBXDisconnected" : "PBXConnected", new CDataStrucPBXEvent.CAServerPBXConnectEvent());
        }

        /// <summary>
        /// restart: the CA server restarts. Its clients hear of it, their links close, and it
        /// takes logins again at once.
        /// </summary>
        private void Restart()
        {
            foreach (CSession other in m_Sessions.ToList())
            {
                if (other.LoggedIn)
                    SendEvent(other, "CAServerRestart", new CDataStrucPBXEvent.CAServerRestartEvent());
                other.Tcp.Close();
            }
        }

        /// <summary>
        /// outofservice device / inservice device: an extension's phone or an outside line (by its
        /// device number) goes out of service or comes back; every logged-in client hears of it.
        /// A location whose outside lines are all out of service is cut off (status 1), and
        /// back (0) when one of them is back.
        /// </summary>
        private void Service(string device, bool back)
        {
            CExtension ext = m_Data.FindExtension(device);
            CNamedNumber line = m_Data.Trunks.FirstOrDefault(t => t.Number == device);
            if (ext == null && line == null)
            {
                System.Console.WriteLine("no such extension or outside line");
                return;
            }
            if (m_OutOfService.Contains(device) != back)
            {
                System.Console.WriteLine(back ? "{0} is in service" : "{0} is out of service already", device);
                return;
            }
            bool cutOff = LocationCutOff();
            if (back)
                m_OutOfService.Remove(device);
            else
                m_OutOfService.Add(device);
            CDataStrucMain.DeviceIDType type = ext != null ? CDataStrucMain.DeviceIDType.Extension : CDataStrucMain.DeviceIDType.OutsideLine;
            int number;
            int.TryParse(device, out number);
            object changed;
            if (back)
            {
                CDataStrucPBXEvent.BackInServiceEvent e = new CDataStrucPBXEvent.BackInServiceEvent();
                e.deviceIDType = type;
                e.deviceNumber = number;
                e.dialingNumber = device;
                changed = e;
            }
            else
            {
                CDataStrucPBXEvent.OutOfServiceEvent e = new CDataStrucPBXEvent.OutOfServiceEvent();
                e.deviceIDType = type;
                e.deviceNumber = number;
                e.dialingNumber = device;
                changed = e;
            }
            CDataStrucPBXEvent.DeviceServiceStatusEvent status = new CDataStrucPBXEvent.DeviceServiceStatusEvent();
            status.deviceIDType = type;
            status.deviceNumber = number;
            status.dialingNumber = device;
            status.status = back ? CDataStrucMain.DeviceServiceStatus.InService : CDataStrucMain.DeviceServiceStatus.OutServiceTypeA;
            foreach (CSession other in m_Sessions.Where(x => x.LoggedIn))
            {
                SendEvent(other, back ? "BackInService" : "OutOfService", changed);
                SendEvent(other, "DeviceServiceStatus", status);
            }
            if (LocationCutOff() == cutOff)
                return;
            CDataStrucPBXEvent.LocationStatusEvent location = new CDataStrucPBXEvent.LocationStatusEvent();
            location.locationID = SiteLocation;
            location.status = cutOff ? 0 : 1;
            foreach (CSession other in m_Sessions.Where(x => x.LoggedIn))
                SendEvent(other, "LocationStatus", location);
        }

        /// <summary>
        /// Whether every outside line of the site is out of service.
        /// </summary>
        private bool LocationCutOff()
        {
            return m_Data.Trunks.Count > 0 && m_Data.Trunks.All(t => m_OutOfService.Contains(t.Number));
        }

        /// <summary>
        /// calendar ext keyword: a calendar entry with the keyword starts for the extension. The
        /// function that its keyword list maps the keyword to is switched on as the client does
        /// it (the function's absent message is set), and every client hears of the changed
        /// function.
        /// </summary>
        private void Calendar(string extNumber, string keyword)
        {
            CExtension ext = m_Data.FindExtension(extNumber);
            S.SetExchangeScheduleKeyword mapped = (Stored<List<S.SetExchangeScheduleKeyword>>("ScheduleKeyword:" + extNumber) ?? new List<S.SetExchangeScheduleKeyword>())
                .Where(k => k.scheduleKeyword != null && string.Equals(k.scheduleKeyword.Keyword, keyword, System.StringComparison.OrdinalIgnoreCase))
                .OrderBy(k => k.priority).FirstOrDefault();
            List<S.CAFunction> functions = Stored<List<S.CAFunction>>("FunctionList:" + extNumber);
            S.CAFunction function = mapped == null || functions == null ? null : functions.FirstOrDefault(f => f.locationNo == mapped.locationNo);
            if (ext == null || function == null)
            {
                System.Console.WriteLine("no function for keyword {0} of {1}", keyword, extNumber);
                return;
            }
            S.ServerFunctionName active = new S.ServerFunctionName();
            active.Location = function.locationNo;
            m_Data.Lists["FunctionName:" + extNumber] = new List<S.ServerFunctionName> { active };
            // Absent message type: 0 the function's name, 1 its message, 2 the message kept, 3 none.
            if (function.absentMsgType != 2)
                ext.AbsentMessage = function.absentMsgType == 0 ? function.functionName : function.absentMsgType == 1 ? function.absentMessage ?? string.Empty : string.Empty;
            if (function.blUMMode)
                ext.UMPresenceNo = function.umPresenceNo;
            m_Data.Save();
            CDataStrucPBXEvent.AbsentMessageEvent message = new CDataStrucPBXEvent.AbsentMessageEvent();
            message.ExtensionNumber = ext.Number;
            message.AbsentMessage = ext.AbsentMessage;
            message.UMPresenceNo = ext.UMPresenceNo;
            foreach (CSession other in m_Sessions.Where(x => x.Extension != null))
                SendEvent(other, "AbsentMessage", message);
            TellAvailability(extNumber);
            TellDataChanged(null, extNumber, S.CAServerDataChanged_UserDataType.ExtensionFunction);
        }

        /// <summary>
        /// Tells every client but the one that made the change (from) that the extension's user
        /// profile or function list changed on the server.
        /// </summary>
        private void TellDataChanged(CSession from, string extNumber, S.CAServerDataChanged_UserDataType type)
        {
            S.CAServerDataChangedEvent e = new S.CAServerDataChangedEvent();
            e.diallingNumber = extNumber;
            e.userDataType = type;
            foreach (CSession other in m_Sessions.Where(x => x.Extension != null && x != from))
                SendEvent(other, "CAServerDataChanged", e);
        }

        /// <summary>
        /// A dialled number that begins with a feature code of the data and rings nowhere is a
        /// feature the phone system cannot complete for the extension: it is told so, and its
        /// call ends. False for any other number.
        /// </summary>
        private bool FeatureNotAvailable(CCall call, string ext, string dest)
        {
            if (m_Data.FindExtension(dest) != null || !m_Data.Features.Any(f => f.Number.Length > 0 && dest.StartsWith(f.Number)))
                return false;
            CDataStrucPBXEvent.ServiceCompletionFailureEvent e = new CDataStrucPBXEvent.ServiceCompletionFailureEvent();
            e.connectionDialingNumber = ext;
            SendEvent(ext, "ServiceCompletionFailure", e);
            Drop(call, call.Party(ext));
            return true;
        }

        /// <summary>
        /// After a transfer to an extension that still rings, that extension is told who the
        /// call comes from now (feature 7, the transfer): the originator, the other party of the
        /// held call.
        /// </summary>
        private void TellOriginator(CCall call, List<string> heldParties)
        {
            string originator = heldParties.FirstOrDefault();
            if (originator == null)
                return;
            CExtension named = m_Data.FindExtension(originator);
            foreach (CParty ringing in call.Parties.Where(p => !p.Outside && p.State == PartyState.Alerting))
            {
                CDataStrucPBXEvent.CallInformationEvent e = new CDataStrucPBXEvent.CallInformationEvent();
                e.connectionCallID = call.Id;
                e.featureNumber = 7;
                e.originatorCallingNumber = originator;
                e.originatorCallingName = named == null ? string.Empty : named.Name;
                SendEvent(ringing.Device, "CallInformation", e);
            }
        }

        /// <summary>
        /// A request that the server does not know at all: the client gets an API error for it.
        /// </summary>
        private void SendAPIError(CSession session, CstaMessage request)
        {
            CDataStrucPBXEvent.APIError e = new CDataStrucPBXEvent.APIError();
            e.reqID = request.ReqId;
            SendEvent(session, "APIError", e);
        }
    }
}
