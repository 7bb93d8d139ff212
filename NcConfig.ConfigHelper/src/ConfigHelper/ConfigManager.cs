using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace NcConfig.ConfigHelper
{
    /// <summary>
    /// Where NcConfig runs from: BaseDirectory is the boot folder (the program's own folder, ending
    /// in a separator, as AppDomain gives it), ProcessName the program's name, used as the caption
    /// of its windows and message boxes.
    /// </summary>
    public static class ConfigManager
    {
        private static string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;

        public static string BaseDirectory
        {
            get { return baseDirectory; }
            set { baseDirectory = value; }
        }

        public static string ProcessName
        {
            get
            {
                Assembly entry = Assembly.GetEntryAssembly();
                return entry != null ? Path.GetFileNameWithoutExtension(entry.Location) : Process.GetCurrentProcess().ProcessName;
            }
        }
    }
}
