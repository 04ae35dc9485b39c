namespace TALVINIX.Shared.ChatEngine
{
    /// <summary>
    /// Chat data shared by the chat windows and the chat engine: the own user and the parties of
    /// the open sessions.
    /// </summary>
    public class CCAChatDataManager
    {
        /// <summary>
        /// One chat party: chatSessionID is the window slot (0 to 3) the session uses.
        /// </summary>
        public struct StrucChatPartyInfor
        {
            public int chatSessionID;
            public string strExtNumber;
            public string serverIP;
            public int serverPort;
            public bool bIsOwnServer;
        }

        private static CCAChatDataManager m_Instance = new CCAChatDataManager();

        public static CCAChatDataManager GetInstance
        {
            get { return m_Instance; }
        }

        /// <summary>
        /// The name parties see beside the own extension; set by the program once it knows it.
        /// </summary>
        public string CurrentUserName { get; set; } = string.Empty;

        /// <summary>
        /// Whether the client is logged in through a CA server; set by the program at login.
        /// </summary>
        public bool IsCAServerSupported { get; set; }
    }
}
