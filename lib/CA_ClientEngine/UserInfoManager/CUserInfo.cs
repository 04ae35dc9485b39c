using System.Collections.Generic;
using KXCstaAPI;

namespace ClientEngine.UserInfoManager
{
    /// <summary>
    /// The user's login on one server (one association): where the link goes, who logged in,
    /// and the link itself.
    /// </summary>
    internal class CUserInfo
    {
        public int AscId;
        public string IPAddress;
        public int PortNo;
        public string Extension;
        public CstaClient Link;

        /// <summary>
        /// Set while a logout or a new login closes the link on purpose, so that its end is not
        /// reported as a LAN disconnection.
        /// </summary>
        public bool Closing;
    }

    /// <summary>
    /// The logins of this client, one per association id.
    /// </summary>
    internal static class CUserInfoManager
    {
        private static readonly Dictionary<int, CUserInfo> s_Users = new Dictionary<int, CUserInfo>();

        public static CUserInfo Get(int ascId)
        {
            lock (s_Users)
            {
                CUserInfo user;
                return s_Users.TryGetValue(ascId, out user) ? user : null;
            }
        }

        public static void Set(CUserInfo user)
        {
            lock (s_Users)
                s_Users[user.AscId] = user;
        }

        public static void Remove(CUserInfo user)
        {
            lock (s_Users)
            {
                CUserInfo current;
                if (s_Users.TryGetValue(user.AscId, out current) && current == user)
                    s_Users.Remove(user.AscId);
            }
        }
    }
}
