namespace CNCPort
{
    /// <summary>
    /// Numeric codes that identify each packet type. The values are exchanged between both sides,
    /// so changing one breaks the other side. Requests and their replies take consecutive numbers.
    /// </summary>
    public enum PackageID
    {
        /// <summary>
        /// 未知数据标识
        /// </summary>
        REP_UNKNOWN = 0,

        /// <summary>
        /// 适配器初始化
        /// </summary>
        ADP_REQ_INIT = 1,

        /// <summary>
        /// 初始化回复
        /// </summary>
        CNC_REP_INIT = 2,

        /// <summary>
        /// 适配器读取请求
        /// </summary>
        ADP_REQ_READ = 3,

        /// <summary>
        /// 数控读取回复
        /// </summary>
        CNC_REP_READ = 4,

        /// <summary>
        /// 适配器写请求
        /// </summary>
        ADP_REQ_WRITE = 5,

        /// <summary>
        /// 数控写回复
        /// </summary>
        CNC_REP_WRITE = 6,

        /// <summary>
        /// 适配器开紧急更新请求
        /// </summary>
        ADP_REQ_OPENDATAVIEW = 7,

        /// <summary>
        /// 数控开紧急更新回复
        /// </summary>
        CNC_REP_OPENDATAVIEW = 8,

        /// <summary>
        /// 适配器关紧急更新请求
        /// </summary>
        ADP_REQ_CLOSEDATAVIEW = 9,

        /// <summary>
        /// 数控关紧急更新回复
        /// </summary>
        CNC_REP_CLOSEDATAVIEW = 10,

        /// <summary>
        /// 数控发送日志
        /// </summary>
        CNC_PUB_LOG = 11,

        /// <summary>
        /// 数控发送实时关键参数数据
        /// </summary>
        CNC_PUB_DATAVIEW = 12,

        /// <summary>
        ///必制数验证码请求 
        /// </summary> 
        CNC_REQ_DEVICEQRVERCODE = 13,

        /// <summary>
        ///必制数验证码回复 
        /// </summary> 
        ADP_REP_DEVICEQRVERCODE = 14,

        /// <summary>
        /// 执行脚本请求
        /// </summary>
        ADP_REQ_SCRIPT = 15,

        /// <summary>
        /// 脚本数据
        /// </summary>
        CNC_REP_SCRIPT = 16,

        //发起获取数控注册码
        CNC_REQ_REGISTERCODE=17,

        //传输数据
        ADP_REP_REGISTERCODE=18,

        /// <summary>
        /// Used by ADP_REQ_ADDREGINF_CLASS.
        /// </summary>
        ADP_REQ_REGINF = 19,

        /// <summary>
        /// Used by CNC_REP_ADDREGINF_CLASS.
        /// </summary>
        CNC_REP_REGINF = 20,

        //发起获取报警警告数据
        ADP_REQ_ACTIVEALARM=21,

        /// <summary>
        /// The reply to ADP_REQ_ACTIVEALARM. New codes should follow this one.
        /// </summary>
        CNC_REP_ACTIVEALARM = 22,
    }
}
