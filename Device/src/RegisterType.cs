namespace Bravevia.MotionControl
{
    /// <summary>
    /// Values start at 129, so the byte underlying type holds them; a signed byte would overflow.
    /// </summary>
    public enum RegisterType : byte
    {
        /// <summary>
        /// 剩余时间
        /// </summary>
        REGTYPE_TIME = 129,

        /// <summary>
        /// 剩余日期
        /// </summary>
        REGTYPE_DATE = 130,
    }
}
