using System;

namespace Bravevia.Phoenix.NcCore
{
    /// <summary>
    /// NcCore异常
    /// </summary>
    abstract class NcCoreException : Exception
    {
        /// <summary>初始化 Bravevia.Phoenix.NcCore.NcCoreException 类的新实例。</summary>
        public NcCoreException() { }

        /// <summary>初始化 Bravevia.Phoenix.NcCore.NcCoreException 类的新实例。</summary>
        /// <param name="message">异常消息</param>
        public NcCoreException(string message)
            : base(message)
        { }
    }
}
