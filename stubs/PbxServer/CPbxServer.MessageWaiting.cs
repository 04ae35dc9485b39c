// Stand-in for the phone system: message waiting, the messages that callers leave for an extension they could not reach, and the MessageWaiting event that lights its lamp.
using System.Collections.Generic;
using System.Linq;
using ClientEngine.DataStructure;
using C = ClientEngine.DataStructure.CDataStructCallControl;
using L = ClientEngine.DataStructure.CDataStructGetListMember;

namespace PbxServer
{
    partial class CPbxServer
    {
        private void AddMessageWaitingHandlers()
        {
            // The extension leaves a message for the other end of its call (the called party,
            // ringing or busy; the caller when it is the called one), if that is an extension.
            On("LeaveMessageWaiting", (s, r) =>
            {
                string ext = r.Arg<string>("ext");
                CCall call = FindCall(r.Arg<string>("callId"));
                string other = call == null ? null : call.Calling == ext ? call.Called : call.Calling;
                CExtension target = other == ext ? null : m_Data.FindExtension(other);
                C.LeaveMessageWaiting reply = target == null ? Failed<C.LeaveMessageWaiting>() : Ok<C.LeaveMessageWaiting>();
                reply.tergetCallNo = other ?? string.Empty;
                Reply(s, r, reply);
                if (target == null)
                    return;
                if (!target.MessageWaiting.Contains(ext))
                    target.MessageWaiting.Add(ext);
                m_Data.Save();
                MessageWaitingChanged(target);
            });

            On("GetMessageWaiting", (s, r) =>
            {
                CExtension ext = m_Data.FindExtension(r.Arg<string>("ext"));
                L.GetMessageWaiting reply = ext == null ? Failed<L.GetMessageWaiting>() : Ok<L.GetMessageWaiting>();
                if (ext != null)
                    reply.listMessageWaiting = MessageWaitingList(ext);
                Reply(s, r, reply);
            });

            // The message that dest left for the extension is cleared.
            On("DeleteMessageWaiting", (s, r) =>
            {
                CExtension ext = m_Data.FindExtension(r.Arg<string>("ext"));
                bool ok = ext != null && ext.MessageWaiting.Remove(r.Arg<string>("dest"));
                ReplyResult(s, r, ok);
                if (!ok)
                    return;
                m_Data.Save();
                MessageWaitingChanged(ext);
            });
        }

        private static List<L.MessageWaiting> MessageWaitingList(CExtension ext)
        {
            return ext.MessageWaiting.Select(number => new L.MessageWaiting { diallingNumber = number }).ToList();
        }

        /// <summary>
        /// Tells the extension's clients that its waiting messages changed.
        /// </summary>
        private void MessageWaitingChanged(CExtension ext)
        {
            CDataStrucPBXEvent.MessageWaitingEvent e = new CDataStrucPBXEvent.MessageWaitingEvent();
            e.targetCallNo = ext.Number;
            SendEvent(ext.Number, "MessageWaiting", e);
        }
    }
}
