namespace CA.Function_Key
{
    /// <summary>
    /// Calls the function keys make on the main window: dial an extension on a server, dial a
    /// number, hang up, put a number in the dial box, dial an ICD group, answer.
    /// </summary>
    public delegate void ExtCall_Event(string strExtNum, int ascId);
    public delegate void MakeCall_Event(string strCallID);
    public delegate void HangUpCall_Event();
    public delegate void UpdateDialBox_Event(string strCallID);
    public delegate void ICD_Group_Call_Event(string strICDGroupExtNumber);
    public delegate void AnswerCall_Event();
}
