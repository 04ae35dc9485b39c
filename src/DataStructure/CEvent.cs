/*
 * Declares event payloads for garbage-collection notices: a GarbageCollectorEventHandler receives
 * a GarbageCollectorEventArgs whose CollectType is set once in the constructor and read back
 * through a getter-only property. CommonEventArgs carries no data.
 */
namespace CA.DataStructure
{
    public class CommonEventArgs
    {
        public CommonEventArgs() { }
    }

    public delegate void GarbageCollectorEventHandler(object sender, GarbageCollectorEventArgs e);

    public class GarbageCollectorEventArgs : System.EventArgs
    {
        public enum CollectType
        {
            Unknown,
            ConferenceManagement,
            ConferenceSetting,
            ConferenceWindow,
            History,
            ICDGroup,
            ICDGroupCompact,
            SpeedDial,
            FuncKey
        }

        private CollectType m_CollectorType;

        public GarbageCollectorEventArgs(CollectType collectorType)
        {
            m_CollectorType = collectorType;
        }

        public CollectType CollectorType
        {
            get { return m_CollectorType; }
        }
    }
}
