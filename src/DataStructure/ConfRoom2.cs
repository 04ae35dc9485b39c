/*
 * Declares the event types for two conference-room channels: ConfRoomStruct1 lists UI actions and
 * carries no data, while ConfRoomStruct2 also carries a UIEnabled flag that starts true.
 */
namespace CA.DataStructure
{
    public class ConfRoomStruct1
    {
        public enum EVENTTYPE
        {
            UNKNOWN = 0,
            OPENCONFEDIT = 1,
            NORMALCLOSECONF = 2,
            DISABLECONFMAINMENU = 3,
            ENALBECONFMAINMENU = 4,
            /// <summary>
            /// In both enums LENGTH equals the count of the members before it.
            /// </summary>
            LENGTH = 5
        };

        public ConfRoomStruct1() { }
    }

    public class ConfRoomStruct2
    {
        public enum EVENTTYPE
        {
            UNKNOWN = 0,
            UICHANGED = 1,
            GETCONFGROUP = 2,
            EXECUTETIMER = 3,
            LENGTH = 4
        };

        public bool UIEnabled = true;

        public ConfRoomStruct2() { }
    }
}
