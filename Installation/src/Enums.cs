namespace Installation
{
    /// <summary>
    /// 诊断包类型
    /// </summary>
    public enum InstallType
    {
        /// <summary>
        /// 个人版
        /// </summary>
        PC,
        /// <summary>
        /// 商业版
        /// </summary>
        AIO
    }

    /// <summary>
    /// The explicit values let a stored integer map back to a mode; 0 means no auto-start.
    /// </summary>
    internal enum AutoStartType
    {
        /// <summary>
        /// 不使用自启动
        /// </summary>
        None = 0,
        /// <summary>
        /// 启动普通开机自启动
        /// </summary>
        Complate = 1,
        /// <summary>
        /// 启动互斥开机自启动
        /// </summary>
        Exclusive = 2
    }
}
