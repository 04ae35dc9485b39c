using System;
using System.IO;
using System.Text;

namespace CA.Chat
{
    /// <summary>
    /// Keeps the last chat with each party in a text file of the user's application data, so that
    /// the next chat window with that party shows it above the new conversation.
    /// </summary>
    class CChatHistoryHelper
    {
        private static readonly string m_HistoryFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                                                                      "Lorvolin", "Communication Assistant", "ChatHistory");

        /// <summary>
        /// The last chat with the party, or an empty string when there is none.
        /// </summary>
        public string ReadChatHistory(string extNumber, string serverIP)
        {
            try
            {
                string path = GetHistoryFilePath(extNumber, serverIP);
                if (File.Exists(path))
                {
                    return File.ReadAllText(path, Encoding.UTF8);
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CChatHistoryHelper][ReadChatHistory] " + ex.Message);
            }
            return string.Empty;
        }

        /// <summary>
        /// A window closed without any message leaves the last chat as it was.
        /// </summary>
        public bool IsSaveChatHistoryRequire(string chatContent)
        {
            return !string.IsNullOrEmpty(chatContent) && chatContent.Trim().Length > 0;
        }

        /// <summary>
        /// The chat replaces the party's last chat.
        /// </summary>
        public void SaveChatHistory(string extNumber, string serverIP, string chatContent)
        {
            try
            {
                Directory.CreateDirectory(m_HistoryFolder);
                File.WriteAllText(GetHistoryFilePath(extNumber, serverIP), chatContent, Encoding.UTF8);
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CChatHistoryHelper][SaveChatHistory] " + ex.Message);
            }
        }

        private string GetHistoryFilePath(string extNumber, string serverIP)
        {
            return Path.Combine(m_HistoryFolder, serverIP + "_" + extNumber.Trim() + ".txt");
        }
    }
}
