using System;
using System.Collections.Generic;
using ClientEngine.DataStructure;

namespace CA.DataAccess
{
    // clsConferenceCallData:
    // This class keeps the calls of the conference that are still in progress: the call IDs the
    // server initiated for the group, the clear-connection requests sent by the conference logic,
    // and the sequence of call events while a conference call is being started.
    public class clsConferenceCallData
    {
        /// <summary>
        /// One call event of the start sequence, stored under the call ID it belongs to.
        /// </summary>
        public class SequenceInfo
        {
            public CDataStrucCallStatusEvent.CallStatusEvent EventType;
            public string CallID = string.Empty;
        }

        /// <summary>
        /// Guards the three lists below and the hang-up marker; events arrive on the engine's
        /// threads.
        /// </summary>
        private object m_lockConfCall = new object();

        private List<string> m_CallIDs = new List<string>();
        private List<int> m_ClearConnectionReqIDs = new List<int>();
        private List<SequenceInfo> m_SequenceInfos = new List<SequenceInfo>();
        private string m_HangupCallIDWithNoMemberAnswer = string.Empty;

        /// <summary>
        /// Call ID of a conference call that ended busy before any member answered; its history
        /// entry is not recorded.
        /// </summary>
        public string HangupCallIDWithNoMemberAnswer
        {
            get { lock (m_lockConfCall) { return m_HangupCallIDWithNoMemberAnswer; } }
            set { lock (m_lockConfCall) { m_HangupCallIDWithNoMemberAnswer = value; } }
        }

        /// <summary>
        /// A call ID already in the list is not added twice.
        /// </summary>
        public void AddCallID(string CallID)
        {
            lock (m_lockConfCall)
            {
                if (!m_CallIDs.Contains(CallID))
                    m_CallIDs.Add(CallID);
            }
        }

        /// <summary>
        /// Returns true when the call ID was in the list and is now removed.
        /// </summary>
        public bool RemoveCallID(string CallID)
        {
            lock (m_lockConfCall)
            {
                return m_CallIDs.Remove(CallID);
            }
        }

        public void AddClearConnectionReqID(int ReqID)
        {
            lock (m_lockConfCall)
            {
                m_ClearConnectionReqIDs.Add(ReqID);
            }
        }

        /// <summary>
        /// Returns true when the request was sent by the conference logic; its reply then belongs
        /// to the conference only.
        /// </summary>
        public bool RemoveClearConnectionReqID(int ReqID)
        {
            lock (m_lockConfCall)
            {
                return m_ClearConnectionReqIDs.Remove(ReqID);
            }
        }

        /// <summary>
        /// Records one event of the start sequence. The entries are kept in arrival order.
        /// </summary>
        public void AddSequenceInfo(CDataStrucCallStatusEvent.CallStatusEvent EventType, string CallID)
        {
            lock (m_lockConfCall)
            {
                SequenceInfo Info = new SequenceInfo();
                Info.EventType = EventType;
                Info.CallID = CallID.Trim();
                m_SequenceInfos.Add(Info);
            }
        }

        /// <summary>
        /// Takes the first entry of the call out of the sequence and hands it back in Info.
        /// Returns false, leaving Info as it is, when the call has no entry.
        /// </summary>
        public bool RemoveSequenceInfo(string CallID, ref SequenceInfo Info)
        {
            lock (m_lockConfCall)
            {
                SequenceInfo Found = m_SequenceInfos.Find(x => x.CallID.Equals(CallID.Trim()));
                if (Found == null)
                    return false;

                m_SequenceInfos.Remove(Found);
                Info = Found;
                return true;
            }
        }

        public bool IsSequenceInfoEmpty()
        {
            lock (m_lockConfCall)
            {
                return (m_SequenceInfos.Count == 0);
            }
        }

        /// <summary>
        /// True while an Originated event of the sequence waits for its next event.
        /// </summary>
        public bool IsSequenceInfoForOriginatedEventQueuing()
        {
            lock (m_lockConfCall)
            {
                return m_SequenceInfos.Exists(x => x.EventType == CDataStrucCallStatusEvent.CallStatusEvent.CallStatus_Originated);
            }
        }

        /// <summary>
        /// LAN disconnected - nothing that is pending survives it.
        /// </summary>
        public void LANDisconnected()
        {
            lock (m_lockConfCall)
            {
                m_CallIDs.Clear();
                m_ClearConnectionReqIDs.Clear();
                m_SequenceInfos.Clear();
                m_HangupCallIDWithNoMemberAnswer = string.Empty;
            }
        }
    }
}
