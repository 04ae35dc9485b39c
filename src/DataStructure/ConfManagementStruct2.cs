/*
 * Payload for conference-management window events; MenuEnabled starts true.
 */
namespace CA.DataStructure
{
    public class ConfManagementStruct2
    {
        public enum EVENTTYPE
        {
            UNKNOWN = 0,
            MENUCHANGED = 1,
            UICHANGED = 2,
            CLOSEUI = 3,
            /// <summary>
            /// LENGTH is 4, the count of the members before it.
            /// </summary>
            LENGTH = 4
        };

        public bool MenuEnabled = true;

        public ConfManagementStruct2() { }
    }
}
