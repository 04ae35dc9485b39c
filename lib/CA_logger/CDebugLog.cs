namespace LoggerIF
{
    /// <summary>
    /// Debug log: written only while bIsDebugLogOn is set (CMain sets it from DebugLog in config.ini).
    /// </summary>
    public static class CDebugLog
    {
        private const string FILE_NAME = "CADebugLog.txt";

        public static bool bIsDebugLogOn = false;

        public static void writeInfo(string strMessage)
        {
            if (bIsDebugLogOn)
            {
                CALogInfor.WriteLine(FILE_NAME, "Info", strMessage);
            }
        }

        public static void writeError(string strMessage)
        {
            if (bIsDebugLogOn)
            {
                CALogInfor.WriteLine(FILE_NAME, "Error", strMessage);
            }
        }
    }
}
