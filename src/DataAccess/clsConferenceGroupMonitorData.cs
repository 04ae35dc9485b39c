/*
 * Tracks which sources currently want conference-group monitoring, as a lock-guarded list of
 * caller IDs. Callers use the results of AddMonitor and RemoveMonitor to learn when the first
 * source joins an empty list and when the last one leaves. IsMonitorStarted and
 * IsConfereneManagementMonitoring only read that list. The management and conference sources share
 * fixed sentinel IDs, while call-control windows register under their own call ID. A separate
 * IsPBXMonitoring flag is kept beside the list and is reset when the list empties.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using ClientEngine;
using ClientEngine.DataStructure;
using CA.DataStructure;

namespace CA.DataAccess
{
    public class clsConferenceGroupMonitorData
    {
         #region constant

        /// <summary>
        /// Sentinel IDs used in place of the caller's CallID for the two single-instance sources,
        /// so each of those sources holds at most one entry however often it registers.
        /// </summary>
        private const string ConferenceManagementCallID = "-1";
        private const string ConferenceWindowCallID = "-2";

        #endregion

        #region private data
        /// <summary>
        /// One entry per distinct trimmed CallID; a count of zero means no source is registered.
        /// Every read or write of this list happens inside m_lockConfGroupMonitor.
        /// </summary>
        private List<ConfGroupMonitorInfo> m_ConfGroupMonitorInfo = new List<ConfGroupMonitorInfo>();
        private object m_lockConfGroupMonitor = new object();

        /// <summary>
        /// Set from outside through IsPBXMonitoring; this class only resets it, when RemoveMonitor
        /// empties the list or ClearMonitor runs.
        /// </summary>
        private bool m_IsPBXMonitoring = false;
        #endregion

        public enum MonitorFrom
        { 
            ConferenceManagement,  //管理会议
            ConferenceWindow,      //会议界面
            CallControlWindow,    
        }

        /// <summary>
        /// Registers a source and returns true only if the list was empty before the call, meaning
        /// this caller is the first. Example: on an empty list, AddMonitor(ConferenceWindow, x)
        /// stores "-2" and returns true; a later AddMonitor(CallControlWindow, "12") stores "12"
        /// and returns false.
        /// </summary>
        public bool AddMonitor(MonitorFrom From, string CallID)
        {
            bool IsStartMonitor = false;

            System.Threading.Monitor.Enter(m_lockConfGroupMonitor);

            try
            {
                IsStartMonitor = false;

                if (m_ConfGroupMonitorInfo.Count == 0)
                {
                    IsStartMonitor = true;
                }

                // CallControlWindow keeps the CallID it was given; the other two sources discard
                // it.
                switch (From)
                {
                    case MonitorFrom.ConferenceManagement:
                        CallID = ConferenceManagementCallID;
                        break;
                    case MonitorFrom.ConferenceWindow:
                        CallID = ConferenceWindowCallID;
                        break;
                }
                
                int index = m_ConfGroupMonitorInfo.FindIndex(delegate(ConfGroupMonitorInfo e)
                {
                    // Both sides are trimmed, so " 12" and "12" count as the same caller.
                    return e.CallID.Trim().Equals(CallID.Trim());
                }
                );

                // A duplicate is not stored again; because the list already holds that entry, the
                // result here is false.
                if (index != -1)
                {
                    return IsStartMonitor;
                }
        
                ConfGroupMonitorInfo info = new ConfGroupMonitorInfo(CallID);
                m_ConfGroupMonitorInfo.Add(info);

                return IsStartMonitor;
            }
            finally
            {
                System.Threading.Monitor.Exit(m_lockConfGroupMonitor);
            }

        }

        /// <summary>
        /// Unregisters a source and returns true only when this call leaves the list empty; an
        /// unknown ID or an already empty list gives false. Example: with {"-1","12"}, removing
        /// "12" leaves {"-1"} and returns false, then removing the management entry returns true.
        /// </summary>
        public bool RemoveMonitor(MonitorFrom From, string CallID)
        {
            System.Threading.Monitor.Enter(m_lockConfGroupMonitor);

            try
            {
                if (m_ConfGroupMonitorInfo.Count == 0)
                {
                    return false;
                }

                switch (From)
                {
                    case MonitorFrom.ConferenceManagement:
                        CallID = ConferenceManagementCallID;
                        break;
                    case MonitorFrom.ConferenceWindow:
                        CallID = ConferenceWindowCallID;
                        break;
                }

                int index = m_ConfGroupMonitorInfo.FindIndex(delegate(ConfGroupMonitorInfo e)
                {
                    return e.CallID.Trim().Equals(CallID.Trim());
                }
                );

                if (index != -1)
                {
                    m_ConfGroupMonitorInfo.RemoveAt(index);
                }

                if (m_ConfGroupMonitorInfo.Count == 0)
                {
                    m_IsPBXMonitoring = false; 
                    return true;
                }

                return false;
            }
            finally
            {
                System.Threading.Monitor.Exit(m_lockConfGroupMonitor);
            }  
        }

        /// <summary>
        /// True whenever the ConferenceManagement sentinel entry is present, whatever other entries
        /// exist.
        /// </summary>
        public bool IsConfereneManagementMonitoring()
        {
            System.Threading.Monitor.Enter(m_lockConfGroupMonitor);
     
            try
            {
                int index =
                    m_ConfGroupMonitorInfo.FindIndex(delegate(ConfGroupMonitorInfo e)
                    {
                        return e.CallID.Trim().Equals(ConferenceManagementCallID.Trim());
                    }
                    );

                if (index != -1)
                {
                    return true;
                }

                return false;
            }
            finally
            {
                System.Threading.Monitor.Exit(m_lockConfGroupMonitor);
            }

        }

        /// <summary>
        /// True while at least one source is registered.
        /// </summary>
        public bool IsMonitorStarted
        {
            get
            {
                System.Threading.Monitor.Enter(m_lockConfGroupMonitor);

                try
                {
                    if (m_ConfGroupMonitorInfo.Count == 0)
                    {
                        return false;
                    }

                    return true;
                }
                finally
                {
                    System.Threading.Monitor.Exit(m_lockConfGroupMonitor);
                }
            }
        }

        public void ClearMonitor()
        {

            m_IsPBXMonitoring = false;

            System.Threading.Monitor.Enter(m_lockConfGroupMonitor);

            try
            {
                m_ConfGroupMonitorInfo.Clear();
            }
            finally
            {
                System.Threading.Monitor.Exit(m_lockConfGroupMonitor);
            }
        }

        public bool IsPBXMonitoring
        {
            get
            {
                return m_IsPBXMonitoring;
            }
            set
            {
                m_IsPBXMonitoring = value;
            }
        }

        /// <summary>
        /// List entry that holds only the caller's ID.
        /// </summary>
        private struct ConfGroupMonitorInfo
        {
            public string CallID;

            public ConfGroupMonitorInfo(string callID)
            {
                CallID = callID;
            }
        }
    }
}
