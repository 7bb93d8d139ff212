namespace NcEditor
{
    /// <summary>
    /// 线路类型的定义
    /// </summary>
    public enum TrackType
    {
        /// <summary>
        /// 回退
        /// </summary>
        TT_FEEDBACK = 1,
        /// <summary>
        /// 加工
        /// </summary>
        TT_MACHING = 0,
    }

}
