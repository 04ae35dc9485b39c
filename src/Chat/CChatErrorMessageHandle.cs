using Components.CDialog;
using CA.Main;

namespace CA.Chat
{
    /// <summary>
    /// Why a chat could not be opened or went on no longer.
    /// </summary>
    public enum ErrorMessageType
    {
        /// <summary>
        /// This client already has its four chat windows open.
        /// </summary>
        OwnExist4ChatSession,
        /// <summary>
        /// The party already has four chat sessions.
        /// </summary>
        PartyExist4ChatSession,
        PartyLogout,
        FailToConnectParty,
        PartyNotLogon,
        ChatWithOwnExtension
    }

    /// <summary>
    /// Shows the chat error messages in the current language.
    /// </summary>
    public static class CChatErrorMessageHandle
    {
        public static void DisplayChatErrorMessage(ErrorMessageType errorType)
        {
            CMessageBox.GetInstances().showMsg(GetChatErrorMessage(errorType), CMessageBox.buttontype.OK,
                CConstant.GetInstance.CHAT_LBL_CHAT, CMessageBox.iconType.Warning);
        }

        /// <summary>
        /// The text of an error; the chat window shows the same texts for its own party.
        /// </summary>
        internal static string GetChatErrorMessage(ErrorMessageType errorType)
        {
            switch (errorType)
            {
                case ErrorMessageType.OwnExist4ChatSession:
                    return CConstant.GetInstance.MBX_CHAT_OWNREACH4CHATSESSION;
                case ErrorMessageType.PartyExist4ChatSession:
                    return CConstant.GetInstance.MBX_CHAT_PARTYREACH4CHATSESSION;
                case ErrorMessageType.PartyLogout:
                    return CConstant.GetInstance.MBX_CHAT_PARTYLOGOFF;
                case ErrorMessageType.FailToConnectParty:
                    return CConstant.GetInstance.MBX_CHAT_FAILESTABLISHCHAT;
                case ErrorMessageType.PartyNotLogon:
                    return CConstant.GetInstance.MBX_CHAT_PARTYNOTLOGIN;
                case ErrorMessageType.ChatWithOwnExtension:
                    return CConstant.GetInstance.MBX_CHAT_UNABLEESTABLISHCHATWITHOWN;
                default:
                    return CConstant.GetInstance.MBX_CHAT_UNKNOWERROR;
            }
        }
    }
}
