/*
 * Exposes the native entry points of PHBX.dll as static P/Invoke methods that use stdcall and ANSI
 * strings; each returns an int.
 */
namespace Handset
{
    using System;
    using System.Runtime.InteropServices;

    public static class PHBXHelper
    {
        private const string PHBXDLL = "PHBX.dll";

        /// <summary>
        /// The DLL is loaded on the first call, which throws DllNotFoundException if it cannot be
        /// found.
        /// </summary>
        [DllImport("PHBX.dll", BestFitMapping=false, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        public static extern int Xinit();
        [DllImport("PHBX.dll", BestFitMapping=false, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        public static extern int XOpen(int hwndwnd);
        /// <summary>
        /// Both arguments are raw pointers, so the caller must allocate the memory and keep it
        /// valid for the whole call.
        /// </summary>
        [DllImport("PHBX.dll", BestFitMapping=false, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        public static extern int XSendOutput(IntPtr pBuff, IntPtr pSize);
        [DllImport("PHBX.dll", BestFitMapping=false, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        public static extern int XGetInput(IntPtr pHeader, IntPtr pCount);
        [DllImport("PHBX.dll", BestFitMapping=false, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        public static extern int XClose();
        [DllImport("PHBX.dll", BestFitMapping=false, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        public static extern int XGetVersion();
    }
}
