namespace LoggerIF
{
    /// <summary>
    /// Engine log switch: CMain sets it together with the debug log from DebugLog in config.ini.
    /// </summary>
    public static class CEngineLog
    {
        public static bool bIsEngineLogOn = false;
    }
}
