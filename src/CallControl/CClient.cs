namespace CA.Main
{
    /// <summary>
    /// Call states as the active call table stores them (dcCallState), for
    /// CClsCallControl.FindSpecificCallType.
    /// </summary>
    public class CClient
    {
        public const string CALLTYPE_TALKING = "Talking";
        public const string CALLTYPE_HOLD = "Hold";
    }
}
