namespace CA
{
    /// <summary>
    /// The option SELECTED_LANG: 0 uses the predefined language of PRE_LANG, 1 the added language
    /// of ADD_LANG.
    /// </summary>
    public enum SELECT_LANGUAGE
    {
        PREDEFINE = 0,
        ADDITIONAL
    }
}

namespace CA.Outlook
{
    /// <summary>
    /// The languages the add-in is told about, as Windows culture identifiers (LCID), so that
    /// CultureInfo.GetCultureInfo turns each into the culture name the add-in expects.
    /// </summary>
    public enum CALanguage
    {
        UK = 2057,
        USEnglish = 1033,
        Spanish = 3082,
        French = 1036,
        Portuguese = 2070,
        German = 1031,
        Italian = 1040,
        Ukrainian = 1058,
        Russian = 1049,
        ChineseSimplified = 2052,
        Dutch = 1043,
        Polish = 1045,
        Croatian = 1050,
        Hungarian = 1038,
        Czech = 1029
    }

    /// <summary>
    /// The option UM_TimerIndex: the index of the time after which the playback window closes by
    /// itself (NEVER is "Limitless").
    /// </summary>
    public enum UM_TIMERINDEX
    {
        THIRDTY_SECONDS = 0,
        ONE_MINUTES,
        THREE_MINUTES,
        FIVE_MINUTES,
        TEN_MINUTES,
        THIRTY_MINUTES,
        NEVER
    }
}
