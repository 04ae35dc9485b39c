namespace ClientEngine
{
    /// <summary>
    /// Names shared by the engine and the program.
    /// </summary>
    public class ClientEngine
    {
        /// <summary>
        /// Phone buttons that CClientEngineClientIF.ButtonPress can press on the extension's phone.
        /// </summary>
        public enum BUTTON_PRESS
        {
            TRANSFER_BUTTON = 1,
            CONFERENCE_BUTTON = 2,
        }
    }
}
