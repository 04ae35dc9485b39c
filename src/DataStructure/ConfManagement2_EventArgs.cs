/*
 * Defines two event signatures: one reports a conference group by its number, the other pairs a
 * ConfManagementStruct2.EVENTTYPE with a ConfManagementStruct2 payload. Each args object stores
 * its constructor values in private fields that only getters expose, so the values cannot be
 * reassigned after the event is raised.
 */
namespace CA.DataStructure
{
    public delegate void ConfGroupStatusChangedEventHandler(object sender, ConfGroupStatusChangedEventArgs e);

    public class ConfGroupStatusChangedEventArgs : System.EventArgs
    {
        private int m_GroupNo;
        
        public ConfGroupStatusChangedEventArgs(int GroupNo)
        {
            m_GroupNo = GroupNo;
        }

        public int GroupNo
        {
            get { return m_GroupNo; }
        }
    }

    public delegate void ConfManagementWindowEventHandler(object sender, ConfManagementWindowEventArgs e);

    public class ConfManagementWindowEventArgs : System.EventArgs
    {
        private ConfManagementStruct2.EVENTTYPE m_EventType;
        /// <summary>
        /// Holds the reference that was passed in, not a copy, so later changes the sender makes to
        /// that ConfManagementStruct2 are visible to handlers.
        /// </summary>
        private ConfManagementStruct2 m_Info;

        public ConfManagementWindowEventArgs(
            ConfManagementStruct2.EVENTTYPE EventType,
            ConfManagementStruct2 Info)
        {
            m_EventType = EventType;
            m_Info = Info;
        }

        public ConfManagementStruct2.EVENTTYPE EventType
        {
            get { return m_EventType; }
        }

        public ConfManagementStruct2 Info
        {
            get { return m_Info; }
        }
    }
}
