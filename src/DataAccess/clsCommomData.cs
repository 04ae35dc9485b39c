/*
 * Keeps a set of flags that record whether each of several UI windows is open, and relays
 * garbage-collector requests to subscribers through an event. Each flag starts false and is
 * changed only through its property.
 */
namespace CA.DataAccess
{
    class clsCommomData
    {
        public event CA.DataStructure.GarbageCollectorEventHandler OnGarbageCollector;
        bool m_IsHistoryUIOpened = false;
        bool m_IsICDGroupUIOpened = false;
        bool m_IsICDGroupCompactUIOpened = false;
        bool m_IsSpeedDialUIOpened = false;
        bool m_IsFuncKeyUIOpened = false;
        /// <summary>
        /// Does nothing when no handler is subscribed. Handlers receive a null sender, so they must
        /// rely only on the event args for the collect type.
        /// </summary>
        public void TriggerOnGarbageCollector(CA.DataStructure.GarbageCollectorEventArgs.CollectType CollectorType)
        {
            if (OnGarbageCollector != null)
            {
                OnGarbageCollector(null, new CA.DataStructure.GarbageCollectorEventArgs(CollectorType));
            }
        }

        /// <summary>
        /// Each flag property only stores what callers set; nothing here opens, closes or watches
        /// the window.
        /// </summary>
        public bool IsHistoryUIOpened
        {
            get { return m_IsHistoryUIOpened; }
            set { m_IsHistoryUIOpened = value; }
        }
        public bool IsICDGroupUIOpened
        {
            get { return m_IsICDGroupUIOpened; }
            set { m_IsICDGroupUIOpened = value; }
        }
        public bool IsICDGroupCompactUIOpened
        {
            get { return m_IsICDGroupCompactUIOpened; }
            set { m_IsICDGroupCompactUIOpened = value; }
        }
        public bool IsSpeedDialUIOpened
        {
            get { return m_IsSpeedDialUIOpened; }
            set { m_IsSpeedDialUIOpened = value; }
        }
        public bool IsFuncKeyUIOpened
        {
            get { return m_IsFuncKeyUIOpened; }
            set { m_IsFuncKeyUIOpened = value; }
        }
    }

}
