/*
 * Event signature for conference-setting changes: the args pair a ConfSettingStruct.EVENTTYPE,
 * whose only value besides LENGTH is ADDMEMBER, with the ConfSettingStruct describing the member;
 * both are fixed at construction and read through getters.
 */
namespace CA.DataStructure
{
    public delegate void ConfSettingEventHandler(object sender, ConfSettingEventArgs e);

    public class ConfSettingEventArgs : System.EventArgs
    {
        private ConfSettingStruct.EVENTTYPE m_EventType;
        private ConfSettingStruct m_Info;

        public ConfSettingEventArgs(
            ConfSettingStruct.EVENTTYPE EventType,
            ConfSettingStruct Info)
        {
            m_EventType = EventType;
            m_Info = Info;
        }

        public ConfSettingStruct.EVENTTYPE EventType
        {
            get { return m_EventType; }
        }

        public ConfSettingStruct Info
        {
            get { return m_Info; }
        }
    }
}
