using System;

namespace Bravevia.Phoenix.NcCore
{
    /// <summary>
    /// 添加此属性的方法可以兼容RTPLC代码
    /// </summary>
    class RTPLCCompatibleAttribute:Attribute
    {
    }
}
