/*
 * Writes Error, Info and Fatal lines to CAErrorLog.txt through CALogInfor.WriteLine, with no
 * switch to check, unlike CDebugLog.
 */
namespace LoggerIF
{
    /// <summary>
    /// Error log: always written.
    /// </summary>
    public static class CErrorLog
    {
        /// <summary>
        /// Shares the log folder and the write lock with the other logs.
        /// </summary>
        private const string FILE_NAME = "CAErrorLog.txt";

        public static void writeError(string strMessage)
        {
            CALogInfor.WriteLine(FILE_NAME, "Error", strMessage);
        }

        public static void writeInfo(string strMessage)
        {
            CALogInfor.WriteLine(FILE_NAME, "Info", strMessage);
        }

        public static void writeFatal(string strMessage)
        {
            CALogInfor.WriteLine(FILE_NAME, "Fatal", strMessage);
        }
    }
}
