/*
 * Wraps conference-room events for handlers. ConfRoomUIEventArgs carries only a
 * ConfRoomStruct1.EVENTTYPE. ConfRoomEventArgs and ConfRoomMemberEventArgs each pair an event type
 * with a payload object of the matching struct class, so a handler reads EventType first to know
 * which parts of Info matter. All values are set once in the constructors and exposed through
 * getters only.
 */
namespace CA.DataStructure
{
    public delegate void ConfRoomUIEventHandler(object sender, ConfRoomUIEventArgs e);

    public class ConfRoomUIEventArgs : System.EventArgs
    {
        private ConfRoomStruct1.EVENTTYPE m_EventType;

        public ConfRoomUIEventArgs(ConfRoomStruct1.EVENTTYPE EventType)
        {
            m_EventType = EventType;
        }

        public ConfRoomStruct1.EVENTTYPE EventType
        {
            get { return m_EventType; }
        }
    }

    public delegate void ConfRoomEventHandler(object sender, ConfRoomEventArgs e);

    public class ConfRoomEventArgs : System.EventArgs
    {
        private ConfRoomStruct2.EVENTTYPE m_EventType;
        private ConfRoomStruct2 m_Info;

        public ConfRoomEventArgs(
            ConfRoomStruct2.EVENTTYPE EventType,
            ConfRoomStruct2 Info)
        {
            m_EventType = EventType;
            m_Info = Info;
        }

        public ConfRoomStruct2.EVENTTYPE EventType
        {
            get { return m_EventType; }
        }

        public ConfRoomStruct2 Info
        {
            get { return m_Info; }
        }
    }

    public class ConfRoomMemberEventArgs : System.EventArgs
    {
        private ConfRoomMemberStruct.EVENTTYPE m_EventType;
        /// <summary>
        /// Info is the caller's ConfRoomMemberStruct reference; when that struct was built with its
        /// two-argument constructor, its User is already a separate object from the user passed in.
        /// </summary>
        private ConfRoomMemberStruct m_Info;

        public ConfRoomMemberEventArgs(
            ConfRoomMemberStruct.EVENTTYPE EventType,
            ConfRoomMemberStruct Info)
        {
            m_EventType = EventType;
            m_Info = Info;
        }

        public ConfRoomMemberStruct.EVENTTYPE EventType
        {
            get { return m_EventType; }
        }

        public ConfRoomMemberStruct Info
        {
            get { return m_Info; }
        }
    }
}
