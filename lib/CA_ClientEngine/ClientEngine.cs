namespace ClientEngine
{
    /// <summary>
    /// Names shared by the engine and the program.
    /// </summary>
    public class ClientEngine
    {
        /// <summary>
        /// Phone buttons that CClientEngineClientIF.ButtonPress can press on the extension's phone,
        /// by the key codes that the phone's ButtonPress event reports (CMain.Event_ButtonPressEvent).
        /// </summary>
        public enum BUTTON_PRESS
        {
            TRANSFER_BUTTON = 43,
            CONFERENCE_BUTTON = 38,
        }
    }
}
