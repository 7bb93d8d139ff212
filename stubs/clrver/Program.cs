// Stands in for clrver.exe, the .NET SDK tool that lists the CLR versions installed on the
// computer. The installer (031) embeds it and reads each "v<version>" word of its output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace ClrVer
{
    internal static class Program
    {
        private static void Main()
        {
            var versions = new SortedSet<string>(StringComparer.OrdinalIgnoreCase) { RuntimeEnvironment.GetSystemVersion() };
            // The runtime folders (v2.0.50727, v4.0.30319) sit side by side under Framework.
            string frameworkDir = Path.GetDirectoryName(RuntimeEnvironment.GetRuntimeDirectory().TrimEnd('\\', '/'));
            foreach (string dir in Directory.GetDirectories(frameworkDir, "v*"))
            {
                if (File.Exists(Path.Combine(dir, "clr.dll")) || File.Exists(Path.Combine(dir, "mscorwks.dll")))
                {
                    versions.Add(Path.GetFileName(dir));
                }
            }
            foreach (string version in versions)
            {
                Console.WriteLine(version);
            }
        }
    }
}
