/*
 * Fixed Chinese message texts, returned as written with no lookup by culture.
 */
namespace Bravevia.MotionControl.Properties
{
    /// <summary>
    /// The messages of Device.dll.
    /// </summary>
    internal static class Resources
    {
        internal static string Msg_OpenHardwareFailed { get { return "打开硬件设备失败。"; } }

        internal static string Msg_NotFindDevice { get { return "找不到设备。"; } }
    }
}
