namespace Bravevia.Phoenix.NcCore
{
    /// <summary>
    /// MotionControl异常
    /// </summary>
    class MotionControlException : NcCoreException
    {
        /// <summary>初始化 Bravevia.Phoenix.NcCore.MotionControlException 类的新实例。</summary>
        public MotionControlException() { }
    }
}
