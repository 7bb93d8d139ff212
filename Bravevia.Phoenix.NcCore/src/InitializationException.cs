namespace Bravevia.Phoenix.NcCore
{
    /// <summary>
    /// 初始化异常
    /// </summary>
    class InitializationException : NcCoreException
    {
        /// <summary>初始化 Bravevia.Phoenix.NcCore.InitializationException 类的新实例。</summary>
        public InitializationException() { }

        /// <summary>初始化 Bravevia.Phoenix.NcCore.InitializationException 类的新实例。</summary>
        /// <param name="message">异常消息</param>
        public InitializationException(string message)
            : base(message)
        { }
    }
}
