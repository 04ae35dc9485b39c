namespace CA.ExtensionSetting
{
    /// <summary>
    /// Columns of the extension setting grid, in the order they are added, so each value is also
    /// the column's index. The first ten, up to Blank, are the shown columns whose order and width
    /// are saved; the ones after Blank hold the raw values the shown ones are made from and are
    /// hidden. UMPresenceNo must stay last: InitGridColumns adds columns up to it.
    /// </summary>
    public enum ExtensionSettingColumnList
    {
        Number = 0,
        name,
        IntFwd,
        ExtFwd,
        DisplayLock,
        DialLock,
        WakeUp,
        AbsentMessage,
        MessageWaiting,
        Blank,
        IntFwdStatus,
        ExtFwdStatus,
        IntFwdType,
        ExtFwdType,
        IntDialNo,
        ExtDialNo,
        Hour,
        Minute,
        Schedule,
        CheckBox,
        StandardMessageWaiting,
        StandardDisplayLock,
        StandardDialLock,
        UMPresenceNo
    }
}
