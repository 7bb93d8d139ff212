using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace LuaNet
{
    /// <summary>
    /// Loads KeraLua's native liblua54.so from the program's folder before the first Lua state is
    /// made, on Linux. Mono looks for "lua54" only beside the loaded KeraLua.dll, which is a
    /// shadow copy when a host (a test runner, an add-in loader) shadow-copies assemblies; once the
    /// library is loaded by its full path, Mono's lookup by its name "liblua54.so" finds it.
    /// The copy in the x64 or ARM64 subfolder (KeraLua's build targets put both there) wins over
    /// the one beside the program, which is for the machine that built it.
    /// </summary>
    internal static class NativeLua
    {
        private const int RTLD_NOW = 2;
        private const int RTLD_GLOBAL = 0x100;

        [DllImport("libdl.so.2")]
        private static extern IntPtr dlopen(string file, int mode);

        /// <summary>Does its work once, in the static constructor, which the runtime runs on one thread only.</summary>
        public static void Load()
        {
        }

        static NativeLua()
        {
            if (Environment.OSVersion.Platform != PlatformID.Unix)
            {
                return;
            }
            string arch = RuntimeInformation.ProcessArchitecture == Architecture.Arm64 ? "ARM64" : "x64";
            string codeBase = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath);
            foreach (var dir in new[] { codeBase, AppDomain.CurrentDomain.BaseDirectory })
            {
                foreach (var file in new[] { Path.Combine(dir, arch, "liblua54.so"), Path.Combine(dir, "liblua54.so") })
                {
                    if (File.Exists(file) && dlopen(file, RTLD_NOW | RTLD_GLOBAL) != IntPtr.Zero)
                    {
                        return;
                    }
                }
            }
        }
    }
}
