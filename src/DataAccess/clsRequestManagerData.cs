namespace CA.DataAccess
{
    using ClientEngine;
    using Controller = ClientEngine.Controller;

    using System.Collections.Generic;


    /// <summary>
    /// class to hold request data of clsLdapCommunicationsHelper
    /// </summary>
    public class clsRequestManagerData
    {
        // object's used for thread synchronisation
        private object m_LockConfGroup = new object();
        /// <summary>
        /// Kept apart from m_LockConfGroup so member requests are serialised on their own.
        /// </summary>
        private object m_LockConfGroupMember = new object();
        private object m_LockConfGroupAttendee = new object();

        /// <summary>
        /// queue's for requests
        /// </summary>
        private List<int> m_ConfGroupRequest = new List<int>();
        /// <summary>
        /// Index 0 is always the request sent to the engine; the rest are waiting.
        /// </summary>
        private List<int> m_ConfGroupMemberRequest = new List<int>();
        private List<int> m_ConfGroupAttendeeRequest = new List<int>();

        /// <summary>
        /// add a conference group request
        /// </summary>
        /// <param name="GroupNo">number of requested conference group</param>
        /// <returns>success; false = already in queue</returns>
        public bool AddConfGroupRequest(int GroupNo)
        {
            // Each queue has its own lock, so the three request kinds never wait on each other;
            // the engine call happens while the lock is held.
            lock (this.m_LockConfGroup)
            {
                // Accepted group numbers are -1 and 1 to 8; 0 and everything below -1 or above 8
                // are refused before the duplicate check.
                if ((GroupNo == 0) || (GroupNo < -1) || (GroupNo > 8))
                    // no conference group requests for standard and public conferences
                    return false;
                // A group may be queued only once, so a repeated request while one is pending
                // returns false without touching the queue.
                if (this.m_ConfGroupRequest.Contains(GroupNo))
                    return false;
                this.m_ConfGroupRequest.Add(GroupNo);
                // Only a request that lands at the head of an empty queue is sent at once; later
                // ones wait until the head is removed and ProcessNextConfGroupRequest runs. If the
                // engine refuses the send, the group is taken back out so it cannot block the
                // queue.
                if ((this.m_ConfGroupRequest.Count == 1) && (!Controller.CClientEngineClientIF.GetConfGroupList(GroupNo)))
                {
                    this.m_ConfGroupRequest.RemoveAt(0);
                    return false;
                }
                return true;
            }
        }


        /// <summary>
        ///  remove a request from the queue
        /// </summary>
        /// <returns>success</returns>
        public bool RemoveConfGroupRequest()
        {
            lock (this.m_LockConfGroup)
            {
                if (this.m_ConfGroupRequest.Count == 0)
                    return false;
                // The head is the request currently in flight, so this is called once its answer
                // arrives, before ProcessNextConfGroupRequest sends the next one.
                this.m_ConfGroupRequest.RemoveAt(0);
                return true;
            }
        }


        /// <summary>
        /// process next pending request in queue
        /// </summary>
        /// <returns>success (false: no more pending requests found in queue)</returns>
        public bool ProcessNextConfGroupRequest()
        {
            lock (this.m_LockConfGroup)
            {
                while (this.m_ConfGroupRequest.Count != 0)
                {
                    // The head stays queued while its request is in flight; a head the engine
                    // refuses is dropped and the next one tried, so one call may discard several
                    // entries before one is sent.
                    if (!Controller.CClientEngineClientIF.GetConfGroupList(this.m_ConfGroupRequest[0]))
                        this.m_ConfGroupRequest.RemoveAt(0);
                    else
                        return true;
                }
                // Reached when the queue is empty or every remaining request failed to send.
                return false;
            }
        }


        /// <summary>
        /// clear all pending request in the queue
        /// </summary>
        public void ClearConfGroupRequest()
        {
            lock (this.m_LockConfGroup)
            {
                this.m_ConfGroupRequest.Clear();
            }
        }

        /// <summary>
        /// add a conference group member request
        /// </summary>
        /// <param name="GroupNo">number of requested conference group member</param>
        /// <returns>success; false = already in queue</returns>
        public bool AddConfGroupMemberRequest(int GroupNo)
        {
            lock (this.m_LockConfGroupMember)
            {
                if ((GroupNo == 0) || (GroupNo < -1) || (GroupNo > 8))
                    // no conference group member requests for standard and public conferences
                    return false;
                if (this.m_ConfGroupMemberRequest.Contains(GroupNo))
                    return false;
                this.m_ConfGroupMemberRequest.Add(GroupNo);
                // Same rule as for group requests: only the first entry of an empty queue is sent
                // straight away, and a refused send is rolled back.
                if ((this.m_ConfGroupMemberRequest.Count == 1) && (!Controller.CClientEngineClientIF.GetConfGroupMemberList(GroupNo)))
                {
                    this.m_ConfGroupMemberRequest.RemoveAt(0);
                    return false;
                }
                return true;
            }
        }


        /// <summary>
        ///  remove a request from the queue
        /// </summary>
        /// <returns>success</returns>
        public bool RemoveConfGroupMemberRequest()
        {
            lock (this.m_LockConfGroupMember)
            {
                if (this.m_ConfGroupMemberRequest.Count == 0)
                    return false;
                // Removes the head, which is the member list request just answered.
                this.m_ConfGroupMemberRequest.RemoveAt(0);
                return true;
            }
        }


        /// <summary>
        /// process next pending request in queue
        /// </summary>
        /// <returns>success (false: no more pending requests found in queue)</returns>
        public bool ProcessNextConfGroupMemberRequest()
        {
            lock (this.m_LockConfGroupMember)
            {
                while (this.m_ConfGroupMemberRequest.Count != 0)
                {
                    // A refused head is dropped and the loop moves on to the next queued group.
                    if (!Controller.CClientEngineClientIF.GetConfGroupMemberList(this.m_ConfGroupMemberRequest[0]))
                        this.m_ConfGroupMemberRequest.RemoveAt(0);
                    else
                        return true;
                }
                return false;
            }
        }


        /// <summary>
        /// clear all pending request in the queue
        /// </summary>
        public void ClearConfGroupMemberRequest()
        {
            lock (this.m_LockConfGroupMember)
            {
                this.m_ConfGroupMemberRequest.Clear();
            }
        }

        /// <summary>
        /// add a conference group attendee request
        /// </summary>
        /// <param name="GroupNo">number of requested conference group attendee</param>
        /// <returns>success; false = already in queue</returns>
        public bool AddConfGroupAttendeeRequest(int GroupNo)
        {
            lock (this.m_LockConfGroupAttendee)
            {
                if ((GroupNo == 0) || (GroupNo < -1) || (GroupNo > 8))
                    // no conference group attendee requests for standard and public conferences
                    return false;
                if (this.m_ConfGroupAttendeeRequest.Contains(GroupNo))
                    return false;
                this.m_ConfGroupAttendeeRequest.Add(GroupNo);
                // Same rule as for group requests: only the first entry of an empty queue is sent
                // straight away, and a refused send is rolled back.
                if ((this.m_ConfGroupAttendeeRequest.Count == 1) && (!Controller.CClientEngineClientIF.GetConfGroupAttendeeList(GroupNo)))
                {
                    this.m_ConfGroupAttendeeRequest.RemoveAt(0);
                    return false;
                }
                return true;
            }
        }


        /// <summary>
        ///  remove a request from the queue
        /// </summary>
        /// <returns>success</returns>
        public bool RemoveConfGroupAttendeeRequest()
        {
            lock (this.m_LockConfGroupAttendee)
            {
                if (this.m_ConfGroupAttendeeRequest.Count == 0)
                    return false;
                // Removes the head, which is the attendee list request just answered.
                this.m_ConfGroupAttendeeRequest.RemoveAt(0);
                return true;
            }
        }


        /// <summary>
        /// process next pending request in queue
        /// </summary>
        /// <returns>success (false: no more pending requests found in queue)</returns>
        public bool ProcessNextConfGroupAttendeeRequest()
        {
            lock (this.m_LockConfGroupAttendee)
            {
                while (this.m_ConfGroupAttendeeRequest.Count != 0)
                {
                    // A refused head is dropped and the loop moves on to the next queued group.
                    if (!Controller.CClientEngineClientIF.GetConfGroupAttendeeList(this.m_ConfGroupAttendeeRequest[0]))
                        this.m_ConfGroupAttendeeRequest.RemoveAt(0);
                    else
                        return true;
                }
                return false;
            }
        }


        /// <summary>
        /// clear all pending request in the queue
        /// </summary>
        public void ClearConfGroupAttendeeRequest()
        {
            lock (this.m_LockConfGroupAttendee)
            {
                this.m_ConfGroupAttendeeRequest.Clear();
            }
        }

        /// <summary>
        /// LAN disconnected - clear pending requests
        /// </summary>
        public void LANDisconnected()
        {
            // Each queue is cleared under its own lock, one after another, so the three clears are
            // not one atomic step; nothing is sent again afterwards until a new request is added.
            this.ClearConfGroupRequest();
            this.ClearConfGroupMemberRequest();
            this.ClearConfGroupAttendeeRequest();
        }
    }
}
