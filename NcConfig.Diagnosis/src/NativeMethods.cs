/*
 * Declares the Win32 entry points and types used to write a process minidump and to bring a window
 * to the front. The Option flags are OR-ed together and passed as the uint dumpType argument.
 * MiniDumpWriteDump has two overloads: one passes a MiniDumpExceptionInformation by reference, and
 * the other takes an IntPtr so that IntPtr.Zero can stand for no exception record.
 */
namespace NcConfig
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>dbghelp (MiniDumpWriteDump), kernel32 and user32 calls of the diagnosis package.</summary>
    internal static class NativeMethods
    {
        /// <summary>MINIDUMP_TYPE flags.</summary>
        [Flags]
        internal enum Option : uint
        {
            /// <summary>
            /// The flags combine with bitwise OR, and Normal (zero) adds nothing: WithDataSegs |
            /// WithHandleData gives 0x5.
            /// </summary>
            Normal = 0x00000000,
            WithDataSegs = 0x00000001,
            /// <summary>
            /// WithFullMemory writes all readable memory of the process, so the dump can be much
            /// larger than with the other flags.
            /// </summary>
            WithFullMemory = 0x00000002,
            WithHandleData = 0x00000004,
            FilterMemory = 0x00000008,
            ScanMemory = 0x00000010,
            WithUnloadedModules = 0x00000020,
            WithIndirectlyReferencedMemory = 0x00000040,
            FilterModulePaths = 0x00000080,
            WithProcessThreadData = 0x00000100,
            WithPrivateReadWriteMemory = 0x00000200,
            WithoutOptionalData = 0x00000400,
            WithFullMemoryInfo = 0x00000800,
            WithThreadInfo = 0x00001000,
            WithCodeSegs = 0x00002000,
        }

        /// <summary>Whether the dump carries the exception being handled.</summary>
        internal enum ExceptionInfo
        {
            None,
            Present
        }

        /// <summary>MINIDUMP_EXCEPTION_INFORMATION.</summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        internal struct MiniDumpExceptionInformation
        {
            /// <summary>
            /// This is the native id of the thread whose exception is recorded, which is what
            /// GetCurrentThreadId returns.
            /// </summary>
            public uint ThreadId;
            /// <summary>
            /// Address of the native EXCEPTION_POINTERS record for the exception being handled.
            /// </summary>
            public IntPtr ExceptionPointers;
            /// <summary>
            /// Marshalled as a 4-byte Win32 BOOL so that the struct keeps its native size.
            /// </summary>
            [MarshalAs(UnmanagedType.Bool)]
            public bool ClientPointers;
        }

        /// <summary>
        /// Passes the struct's address. Because SetLastError is set, the failure code can be read
        /// with Marshal.GetLastWin32Error after a false return.
        /// </summary>
        [DllImport("dbghelp.dll", EntryPoint = "MiniDumpWriteDump", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
        internal static extern bool MiniDumpWriteDump(IntPtr hProcess, uint processId, SafeHandle hFile, uint dumpType, ref MiniDumpExceptionInformation expParam, IntPtr userStreamParam, IntPtr callbackParam);

        /// <summary>
        /// This overload takes IntPtr.Zero as expParam when the dump carries no exception.
        /// </summary>
        [DllImport("dbghelp.dll", EntryPoint = "MiniDumpWriteDump", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
        internal static extern bool MiniDumpWriteDump(IntPtr hProcess, uint processId, SafeHandle hFile, uint dumpType, IntPtr expParam, IntPtr userStreamParam, IntPtr callbackParam);

        /// <summary>
        /// Returns the native thread id, which is not the same number as a managed thread id.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetCurrentThreadId", ExactSpelling = true)]
        internal static extern uint GetCurrentThreadId();

        [DllImport("user32.dll")]
        internal static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        internal static extern bool SetForegroundWindow(IntPtr hWnd);
    }
}

namespace NcConfig.Tools
{
}
