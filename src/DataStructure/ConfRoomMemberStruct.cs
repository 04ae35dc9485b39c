/*
 * Pairs a list position with a conference user for member events.
 */
namespace CA.DataStructure
{
    public class ConfRoomMemberStruct
    {
        public enum EVENTTYPE { UNKNOWN = 0, NAMEREQ = 1, LENGTH = 2 }

        public int Index;
        public CA.DataStructure.clsConferenceUser User =
            new CA.DataStructure.clsConferenceUser();

        public ConfRoomMemberStruct() { }
        /// <summary>
        /// User is a fresh object filled by Copy, so later edits to the argument do not reach it; a
        /// null user leaves the default empty user in place.
        /// </summary>
        public ConfRoomMemberStruct(
            int index, CA.DataStructure.clsConferenceUser user)
        {
            Index = index;
            User.Copy(user);
        }
    }
}
