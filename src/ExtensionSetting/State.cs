namespace CA.ExtensionSetting
{
    /// <summary>
    /// State of the queue of change requests (SetExtensionSettingRequest): Idle with nothing
    /// queued, Start once requests are registered but none is sent, WaitingResponse while the
    /// sent request has no matching reply, InProgress after its OK reply, End when the queue is
    /// done, Fail when a request could not be sent or was refused.
    /// </summary>
    public enum State
    {
        Idle = 0,
        Start,
        WaitingResponse,
        InProgress,
        End,
        Fail
    }

    /// <summary>
    /// How a server reply relates to the request that is waiting for it: OK or NG for its own
    /// reply, Mismatch for a reply to another request.
    /// </summary>
    public enum ResultType
    {
        OK = 0,
        NG,
        Mismatch
    }
}
