namespace TALVINIX.Shared.ChatEngine
{
    /// <summary>
    /// Where the chat engine writes its log lines; the program hands one in through
    /// ChatController.LoggingInstance.
    /// </summary>
    public interface ILogging
    {
        void WriteLog(string strMessage);
    }
}
