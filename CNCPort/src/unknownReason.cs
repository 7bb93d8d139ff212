namespace CNCPort
{
    /// <summary>
    /// Reasons given for an unknown packet. Zero is the default, UNKNOWN.
    /// </summary>
    public enum unknownReason
    {
        /// <summary>
        /// 未知
        /// </summary>
        UNKNOWN=0,

        /// <summary>
        /// 异常
        /// </summary>
        EXCEPTION = 1
    }
}
