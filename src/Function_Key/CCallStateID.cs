namespace CA.Function_Key
{
    /// <summary>
    /// Call states as CDataBuffer.strCallState and the active call table hold them.
    /// </summary>
    public class CCallStateID
    {
        public const string Idle = "Idle";
        public const string Talking = "Talking";
        public const string Hold = "Hold";
    }
}
