namespace Bravevia.Phoenix.NcCore
{
    /// <summary>
    /// 状态量
    /// </summary>
    internal enum Scope
    {
        /// <summary>
        /// 重用
        /// </summary>
        Reusable,
        /// <summary>
        /// 多模式
        /// </summary>
        MultiMode,
        /// <summary>
        /// 移除
        /// </summary>
        Removed,
        /// <summary>
        /// 新建
        /// </summary>
        New
    }
}
