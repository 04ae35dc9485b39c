/*
 * Holds the client's conference groups in a clsConferenceGroups collection and serialises every
 * access to it behind one lock object. Most methods forward a single call to the collection's
 * method of the same name while holding the lock and return its result. As a result, lookups and
 * updates by group ID or initiator extension number never interleave with ClearAllGroups or
 * AddGroup on another thread. ClearGroupByID is the only method that walks the collection itself.
 * A separate IsStartingConference flag sits outside the lock.
 */
using CA.DataAccess;
using CA.DataStructure;

using ClientEngine;
using ClientEngine.DataStructure;

namespace CA.DataAccess
{
    public class clsConferenceManagementData
    {
        #region private data

        /// <summary>
        /// Guards m_Groups; each public method enters it with Monitor.Enter and releases it in
        /// finally, so an exception thrown by the collection still frees the lock.
        /// </summary>
        private object m_lockConferenceGroups = new object();
        private clsConferenceGroups m_Groups = new clsConferenceGroups();
      
        #endregion

        #region public method

        /// <summary>
        /// Returns true whenever Clear completes; a failure surfaces only as an exception.
        /// </summary>
        public bool ClearAllGroups()
        {
            System.Threading.Monitor.Enter(m_lockConferenceGroups);
            try
            {
                m_Groups.Clear();
                return true;
            }
            finally
            {
                System.Threading.Monitor.Exit(m_lockConferenceGroups);
            }
        }
     
        /// <summary>
        /// Passes info through to the collection's lookup under the lock and returns its result
        /// unchanged; how info is used is up to clsConferenceGroups.
        /// </summary>
        public bool GetGroupByID(int GroupID, clsConferenceGroup info)
        {
            System.Threading.Monitor.Enter(m_lockConferenceGroups);
            try
            {
                return m_Groups.GetGroupByID(GroupID, info);
            }
            finally
            {
                System.Threading.Monitor.Exit(m_lockConferenceGroups);
            }
        }

        public bool GetGroupByInitiatorExtensionNo(string ExtensionNo, clsConferenceGroup info)
        {
            System.Threading.Monitor.Enter(m_lockConferenceGroups);
            try
            {
                return m_Groups.GetGroupByInitiatorExtensionNo(ExtensionNo, info);
            }
            finally
            {
                System.Threading.Monitor.Exit(m_lockConferenceGroups);
            }
        }

        /// <summary>
        /// Scans by index and calls Clear on the first group whose ID matches, leaving that group
        /// in the collection; any later group with the same ID is untouched. Returns false when
        /// nothing matches, including on an empty collection.
        /// </summary>
        public bool ClearGroupByID(int GroupID)
        {
            System.Threading.Monitor.Enter(m_lockConferenceGroups);
            try
            {
                bool IsFound = false;

                for (int i = 0; i < m_Groups.Count; i++)
                {
                    if (GroupID == m_Groups[i].ID)
                    {
                        m_Groups[i].Clear();
                        IsFound = true;
                        break;
                    }
                }

                return IsFound;
            }
            finally
            {
                System.Threading.Monitor.Exit(m_lockConferenceGroups);
            }
        }

        /// <summary>
        /// Appends without checking for an existing group with the same ID, and returns true once
        /// Add completes.
        /// </summary>
        public bool AddGroup(clsConferenceGroup info)
        {
            System.Threading.Monitor.Enter(m_lockConferenceGroups);
            try
            {
                m_Groups.Add(info);
                return true;
            }
            finally
            {
                System.Threading.Monitor.Exit(m_lockConferenceGroups);
            }
        }

        /// <summary>
        /// Forwards to the collection under the lock; a false result comes straight from
        /// clsConferenceGroups.
        /// </summary>
        public bool UpdateGroupByID(int GroupID, clsConferenceGroup info)
        {
            System.Threading.Monitor.Enter(m_lockConferenceGroups);
            try
            {
                return m_Groups.UpdateGroupByID(GroupID, info);
            }
            finally
            {
                System.Threading.Monitor.Exit(m_lockConferenceGroups);
            }
        }

        public bool UpdateGroupStatusByID(int GroupID, CDataStrucMain.ConfGroupStatus Status)
        {
            System.Threading.Monitor.Enter(m_lockConferenceGroups);
            try
            {
                return m_Groups.UpdateGroupStatusByID(GroupID, Status);
            }
            finally
            {
                System.Threading.Monitor.Exit(m_lockConferenceGroups);
            }
        }

        public bool UpdateGroupCallConnectedByID(int GroupID, bool IsCallConnected)
        {
            System.Threading.Monitor.Enter(m_lockConferenceGroups);
            try
            {
                return m_Groups.UpdateGroupCallConnectedByID(GroupID, IsCallConnected);
            }
            finally
            {
                System.Threading.Monitor.Exit(m_lockConferenceGroups);
            }
        }
        #endregion

        /// <summary>
        /// Plain flag read and written without taking m_lockConferenceGroups; this class never
        /// changes it itself.
        /// </summary>
        public bool IsStartingConference
        {
            get
            {
                return m_IsStartingConference;
            }
            set
            {
                m_IsStartingConference = value;
            }
        }
        private bool m_IsStartingConference = false;
    }
}
