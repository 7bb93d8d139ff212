using System;
using System.Runtime.InteropServices;

namespace Installation
{
    internal static class NativeMethods
    {
        /// <summary>
        /// 文件关联已改变，刷新桌面图标
        /// </summary>
        internal const int SHCNE_ASSOCCHANGED = 0x08000000;
        /// <summary>
        /// This flag is zero, so passing it adds no bits to uFlags.
        /// </summary>
        internal const int SHCNF_IDLIST = 0x0000;

        /// <summary>
        /// Both return false on failure, and the caller here ignores the result.
        /// </summary>
        [DllImport("user32.dll")]
        internal static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        internal static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("shell32.dll")]
        internal static extern void SHChangeNotify(int wEventId, int uFlags, IntPtr dwItem1, IntPtr dwItem2);
    }
}
