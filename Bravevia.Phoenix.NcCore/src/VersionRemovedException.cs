/*
 * Exception whose Message names a member removed in the current version; the text is built once in
 * the constructor and returned through the Message override.
 */
using System;

namespace Bravevia.Phoenix.NcCore
{
    /// <summary>
    /// 版本已弃用异常（异常在最大的版本已经被废弃的使用）:
    /// 记录：
    /// 例如：3.x在NCV3.8.0中被废弃,然后在NCV4.0中被删除，会抛出这个异常
    /// </summary>
    internal class VersionRemovedException:Exception
    {
        private readonly string message;

        internal VersionRemovedException(string memberName)
        {
            this.message = "Exception: Current Version The Member:" + memberName + " Has Been Removed! ";
        }

        public override string Message
        {
            get { return message; }
        }
    }
}
