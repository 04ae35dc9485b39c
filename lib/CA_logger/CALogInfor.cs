using System;
using System.IO;

namespace LoggerIF
{
    /// <summary>
    /// Where the logs live: the LOG folder of the program's data folder under the user's
    /// application data (~/.config under Mono).
    /// </summary>
    public static class CALogInfor
    {
        /// <summary>
        /// Ends with a separator, so callers append a bare file name to it.
        /// </summary>
        public static string LogFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
            "Lorvolin", "Communication Assistant", "LOG") + Path.DirectorySeparatorChar;

        private static readonly object m_LockWrite = new object();

        /// <summary>
        /// Appends one time-stamped line to the named file in the log folder; the folder is
        /// created on first use.
        /// </summary>
        internal static void WriteLine(string strFileName, string strType, string strMessage)
        {
            // One lock for all logs: callers write from the UI thread and from engine threads.
            lock (m_LockWrite)
            {
                try
                {
                    Directory.CreateDirectory(LogFolder);
                    File.AppendAllText(LogFolder + strFileName,
                        DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff") + " [" + strType + "] " + strMessage + Environment.NewLine);
                }
                catch (Exception)
                {
                    // Callers log from their own catch blocks; a log that cannot be written must
                    // not raise a second fault there.
                }
            }
        }
    }
}
