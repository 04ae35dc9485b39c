namespace LoggerIF
{
    /// <summary>
    /// Version log: start, end and the versions in use; always written.
    /// </summary>
    public static class CVersionLog
    {
        private const string FILE_NAME = "CAVersionLog.txt";

        public static void writeInfo(string strMessage)
        {
            CALogInfor.WriteLine(FILE_NAME, "Info", strMessage);
        }
    }
}
