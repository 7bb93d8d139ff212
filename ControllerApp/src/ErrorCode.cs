namespace ControllerApp
{
    /// <summary>
    /// Result of the servo data monitor's calls (MonitorEx).
    /// </summary>
    public enum ErrorCode
    {
        None = 0,
        InvalidController,
        InvalidSlot,
        Busy,
        InvalidArgument,
        OperationFailed,
        InvalidOption,
        NoOption,
    }

    /// <summary>
    /// What a monitor slot samples: slot 0 the feedback, slot 1 the command sent; MON_INVALID
    /// turns a slot off.
    /// </summary>
    public enum MonitorOption : byte
    {
        MON_FEED = 0,
        MON_SEND = 1,
        MON_INVALID = 0xFF,
    }
}
