/*
 * Board version record for native interop: a BOARDINFO struct followed by two inline 256-byte text
 * buffers, first the self-test result and then a description.
 */
using System.Runtime.InteropServices;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// 主控卡版本信息
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct VERSION
    {
        public BOARDINFO BoardInfo;
        /// <summary>
        /// 自检结果信息，只有0:成功和1:失败两种结果
        /// </summary>
        public unsafe fixed sbyte szSelfTest[256];

        /// <summary>
        /// 不用
        /// </summary>
        public unsafe fixed sbyte szDescription[256];

    };
}
