/*
 * Writes a dump of the current process to a file. Write creates or truncates the file at path,
 * takes this process's handle and id, and passes both with the chosen option to the native
 * MiniDumpWriteDump. It returns that call's success flag.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

namespace Bravevia.Phoenix.LogService
{
    /// <summary>
    /// Writes a dump of this process through dbghelp's MiniDumpWriteDump (Windows only: elsewhere
    /// the call throws DllNotFoundException).
    /// </summary>
    public static class MiniDumpHelper
    {
        [Flags]
        public enum Option : uint
        {
            Normal = 0x0,
            WithFullMemory = 0x2,
        }

        public static bool Write(string path, Option option)
        {
            using (var file = new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.Write))
            using (var process = Process.GetCurrentProcess())
            {
                // The three zero pointers pass no exception information, user streams or callback.
                // A false return still leaves the created file at path.
                return MiniDumpWriteDump(process.Handle, (uint)process.Id, file.SafeFileHandle, (uint)option, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
            }
        }

        [DllImport("dbghelp.dll", SetLastError = true)]
        private static extern bool MiniDumpWriteDump(IntPtr hProcess, uint processId, SafeHandle hFile, uint dumpType, IntPtr exceptionParam, IntPtr userStreamParam, IntPtr callbackParam);
    }
}
