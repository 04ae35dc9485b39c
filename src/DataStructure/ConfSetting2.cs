/*
 * Holds join/invite details and the payload for adding a conference member. JoinInviteInfo can be
 * built empty or from another instance through Copy; ConfSettingStruct copies a user into its own
 * pre-created User object.
 */
namespace CA.DataStructure
{
    public class JoinInviteInfo
    {
        public bool IsLogin;
        public int GroupNo;
        public int ServerType =
            ClientEngine.DataStructure.CDataStrucServerInfor.serverType.ownServer;
        public string Extension = string.Empty;
        public string PBXAccessCode = string.Empty;

        public JoinInviteInfo() { }

        public JoinInviteInfo(JoinInviteInfo Clone)
        {
            Copy(Clone);
        }

        public void Copy(JoinInviteInfo Clone)
        {
            // A null source leaves every field at its current value, so the copy constructor then
            // yields an object with default values.
            if (Clone == null)
                return;

            IsLogin = Clone.IsLogin;
            GroupNo = Clone.GroupNo;
            ServerType = Clone.ServerType;
            Extension = Clone.Extension;
            PBXAccessCode = Clone.PBXAccessCode;
        }
    }

    public class ConfSettingStruct
    {
        public enum EVENTTYPE
        {
            ADDMEMBER = 0,
            LENGTH = 1
        }

        public CA.DataStructure.clsConferenceUser User =
            new CA.DataStructure.clsConferenceUser();

        public ConfSettingStruct() { }
        /// <summary>
        /// A null user leaves User as the empty default, because Copy returns early on null.
        /// </summary>
        public ConfSettingStruct(CA.DataStructure.clsConferenceUser user)
        {
            User.Copy(user);
        }
    }
}
