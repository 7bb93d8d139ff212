/*
 * Exposes the native wireless handle library's entry points as static P/Invoke stubs, every one
 * declared stdcall with ANSI strings and no last-error capture. The library is loaded on the first
 * call, and if the loader cannot find it, the call throws DllNotFoundException. The pointer-based
 * calls take caller-owned buffers, which must stay pinned for the whole call, for example through
 * fixed or stackalloc.
 */
using System;
using System.Runtime.InteropServices;

namespace Bravevia.MotionControl
{
    public static class WirelessHandle
    {
        /// <summary>
        /// A bare file name, so the native loader's standard search path decides which copy is
        /// loaded.
        /// </summary>
        private const string DEVICE_WIRELESS_HANDLE_LIB_PATH = "WirelessHandle.dll";

        /// <summary>
        /// BestFitMapping is off so that characters outside ANSI are not converted lossily, and
        /// because SetLastError is false, Marshal.GetLastWin32Error means nothing after these
        /// calls.
        /// </summary>
        [DllImport(DEVICE_WIRELESS_HANDLE_LIB_PATH, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = false, BestFitMapping = false)]
        public static extern void Xinit();

        [DllImport(DEVICE_WIRELESS_HANDLE_LIB_PATH, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = false, BestFitMapping = false)]
        public static extern int XOpen(IntPtr handle);

        /// <summary>
        /// Both arguments are raw pointers passed through unchanged, and buffer sizes are not
        /// checked on the managed side.
        /// </summary>
        [DllImport(DEVICE_WIRELESS_HANDLE_LIB_PATH, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = false, BestFitMapping = false)]
        public static unsafe extern int XSendOutput(byte* pBuff, byte* pSize);

        [DllImport(DEVICE_WIRELESS_HANDLE_LIB_PATH, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = false, BestFitMapping = false)]
        public static unsafe extern int XGetInput(byte* pHeader, byte* pCount);

        [DllImport(DEVICE_WIRELESS_HANDLE_LIB_PATH, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = false, BestFitMapping = false)]
        public static unsafe extern int XGetDevRssi(byte* pHeader, byte* pCount);

        [DllImport(DEVICE_WIRELESS_HANDLE_LIB_PATH, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = false, BestFitMapping = false)]
        public static unsafe extern int XGetFrimwareVersion(byte* pHeader, byte* pCount);

        [DllImport(DEVICE_WIRELESS_HANDLE_LIB_PATH, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = false, BestFitMapping = false)]
        public static extern int XResetDevice();

        [DllImport(DEVICE_WIRELESS_HANDLE_LIB_PATH, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = false, BestFitMapping = false)]
        public static extern int XClose();

        [DllImport(DEVICE_WIRELESS_HANDLE_LIB_PATH, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = false, BestFitMapping = false)]
        public static extern int XGetVersion();
    }
}
