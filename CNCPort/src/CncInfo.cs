/*
 * Carries the adapter's registration type and remaining time as strings.
 */
namespace CNCPort
{
    /// <summary>
    /// 适配器在ADP_REQ_REGINF中告知的注册信息; ADP_REQ_INIT后以"CncInfo"加入Phoenix.
    /// </summary>
    public class CncInfo
    {
        public string registerType { get; set; }
        public string remainTime { get; set; }
    }
}
