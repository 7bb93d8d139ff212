using System;
using System.Runtime.InteropServices;

namespace NcTune.PInvoke
{
    /// <summary>user32 calls of CommonPopup (keeps its window above or below others).</summary>
    public static class NativeMethods
    {
        public static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);
        public static readonly IntPtr HWND_NOTOPMOST = new IntPtr(-2);
        public static readonly IntPtr HWND_TOP = IntPtr.Zero;
        public static readonly IntPtr HWND_BOTTOM = new IntPtr(1);

        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GetWindowRect(IntPtr hWnd, out RECT lpRect);

        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);
    }
}

namespace NcTune.PInvoke.Windows
{
    /// <summary>SetWindowPos flags.</summary>
    [Flags]
    public enum WindowPosFlags : uint
    {
        IgnoreResize = 0x0001,
        IgnoreMove = 0x0002,
        IgnoreZOrder = 0x0004,
        DoNotRedraw = 0x0008,
        DoNotActivate = 0x0010,
        DoNotChangeOwnerZOrder = 0x0200,
        DoNotSendChangingEvent = 0x0400
    }
}
