/*
 * Exception whose Message names a member the current version does not support; the text is built
 * once in the constructor and returned by the Message override rather than passed to the base
 * constructor.
 */
using System;

namespace Bravevia.Phoenix.NcCore
{
    /// <summary>
    /// 版本弃用（轴卡不兼容导致轴卡功能限制）:
    /// 记录：
    /// 例如：
    /// 3.x在NCV3.8.0中使用时，下载NCV4.0及以上，再连接此版本空间，会抛出这个异常。
    /// 意思是3.8.0的NCStudio不支持当前版本。
    /// </summary>
    internal class VersionNotSupportException:Exception
    {
        private readonly string message;

        internal VersionNotSupportException(string memberName)
        {
            this.message = "Exception: Current Version The Member:" + memberName + " does not support! ";
        }

        public override string Message
        {
            get { return message; }
        }
    }
}
