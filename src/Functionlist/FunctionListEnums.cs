namespace CA.Functionlist
{
    /// <summary>
    /// AM_Mode of a function list row: 2 keeps the current absent message (and icon) unchanged.
    /// </summary>
    public enum AbsentMsgMode
    {
        AMM_NO_CHANGE = 2
    }

    /// <summary>
    /// The function list holds at most 20 functions.
    /// </summary>
    public enum FunctionListStatus
    {
        FL_Full = 20
    }
}
