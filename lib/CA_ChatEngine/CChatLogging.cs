using System;

namespace TALVINIX.Shared.ChatEngine
{
    /// <summary>
    /// Writes the chat engine's log lines to the console, beside the program's own chat debug
    /// lines.
    /// </summary>
    public class CChatLogging : ILogging
    {
        public void WriteLog(string strMessage)
        {
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " [ChatEngine]" + strMessage);
        }
    }
}
