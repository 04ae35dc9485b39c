/*
 * Payload naming a conference group and carrying a communication token; the token is created with
 * the object, so Token is non-null unless it is reassigned.
 */
namespace CA.DataStructure
{
    public class ConfManagementStruct3
    {
        public enum EVENTTYPE
        {
            JOINREQ = 0,
            JOINRSP = 1,
            REFRESH = 2,
            DELAYREFRESH = 3,
            STARTREQ = 4,
            STARTRSP = 5,
            CANCELJOINREQ = 6,
            /// <summary>
            /// LENGTH is 7, one past CANCELJOINREQ, matching the count of the event types before
            /// it.
            /// </summary>
            LENGTH = 7
        }

        public int GroupNo;
        public CA.Conference.clsConferenceCommToken Token =
            new CA.Conference.clsConferenceCommToken();

        public ConfManagementStruct3() { }
    }
}
