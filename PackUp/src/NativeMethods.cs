using System;
using System.Runtime.InteropServices;

namespace PackUp
{
    /// <summary>
    /// user32 calls that bring an earlier PackUp window (or Explorer) to the front. Where user32 is
    /// absent (Mono on Linux) the calls do nothing and return false.
    /// </summary>
    internal static class NativeMethods
    {
        internal enum WindowShowStyle
        {
            Hide = 0,
            ShowNormal = 1,
            ShowMinimized = 2,
            ShowMaximized = 3,
            Restore = 9
        }

        [DllImport("user32.dll", EntryPoint = "ShowWindowAsync")]
        private static extern bool ShowWindowAsyncNative(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern bool SetForegroundWindowNative(IntPtr hWnd);

        internal static bool ShowWindowAsync(IntPtr hWnd, int nCmdShow)
        {
            try
            {
                return ShowWindowAsyncNative(hWnd, nCmdShow);
            }
            catch (DllNotFoundException)
            {
                return false;
            }
        }

        internal static bool SetForegroundWindow(IntPtr hWnd)
        {
            try
            {
                return SetForegroundWindowNative(hWnd);
            }
            catch (DllNotFoundException)
            {
                return false;
            }
        }
    }
}
