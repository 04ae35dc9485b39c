/*
 * Holds one conference entry's call details as six public string fields, with no logic or
 * validation.
 */
#pragma warning disable 1591


namespace CA.CallControl
{
    public class ConferenceList
    {
        public string diallingNo;
        public string deviceNo;
        public string ddiName;
        public string callDirection;
        public string callFor;
        public string networkName;
    }

}
