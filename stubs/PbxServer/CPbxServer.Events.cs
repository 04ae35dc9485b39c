// Stand-in for the phone system and its CA server: the events that come from outside the calls (alarms, the phone system lost and back, a server restart, a phone out of service and back, calendar keywords), sent from commands typed on standard input.
using System.Linq;
using ClientEngine.DataStructure;

namespace PbxServer
{
    partial class CPbxServer
    {
        private void AddEventHandlers()
        {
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
    }
}
