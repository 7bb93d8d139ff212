namespace Bravevia.MotionControl
{
    /// <summary>
    /// 系统状态定义
    /// </summary>
    public enum STATE
    {
        /// <summary>
        /// 运行状态
        /// </summary>
        RUN = 0x01,
        /// <summary>
        /// 暂停状态
        /// </summary>
        PAUSE = 0x02,
        /// <summary>
        /// 停止状态
        /// </summary>
        STOP = 0x03,
        /// <summary>
        /// 终止状态
        /// </summary>
        ABORT = 0x04,

    };
}
