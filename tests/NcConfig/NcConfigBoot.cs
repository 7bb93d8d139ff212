using System;
using System.IO;
using Xunit;

namespace Bravevia.Tests.Config
{
    /// <summary>
    /// One sample NcConfig install for the whole run (NcConfig.Phoenix is a process-wide
    /// singleton): Bin (boot folder), Config\Default, Config\OEM, Config\Machine, Tocs beside Bin.
    /// Each layer's Setting.lua sets the keys from its level up, so the later layer must win.
    /// </summary>
    public static class NcConfigBoot
    {
        private static readonly object sync = new object();
        private static string root;

        public static string Root
        {
            get
            {
                lock (sync)
                {
                    if (root == null) root = Create();
                    return root;
                }
            }
        }

        private static string Create()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ncconfig-" + Guid.NewGuid().ToString("N"));
            string bin = Path.Combine(dir, "Bin");
            Write(bin, "Bootstrapper.cfg",
                "<Bootstrapper><DefaultConfigDir>../Config/Default</DefaultConfigDir><OEMConfigDir>../Config/OEM</OEMConfigDir>" +
                "<ActiveConfigDir>../Config/Machine</ActiveConfigDir><TocsDir>../Tocs</TocsDir></Bootstrapper>");
            Write(bin, "App.cfg", "<App><Name>NcStudio</Name><Version>1.0.0</Version></App>");
            Write(bin, "Setting.lua", "local s = Phoenix.G.Setting\ns.Boot = 'boot'\ns.Default = 'boot'\ns.OEM = 'boot'\ns.Active = 'boot'\n");
            Write(Path.Combine(dir, "Config", "Default"), "Setting.lua", "__Setting.Default = 'default'\n__Setting.OEM = 'default'\n__Setting.Active = 'default'\n");
            Write(Path.Combine(dir, "Config", "OEM"), "Setting.lua", "__Setting.OEM = 'oem'\n__Setting.Active = 'oem'\n");
            Write(Path.Combine(dir, "Config", "Machine"), "Setting.lua", "__Setting.Active = 'active'\n");

            // Toc packages: A, B, C beside Bin; the OEM layer overrides A; Tocs.lua lists B then A.
            foreach (var name in new[] { "A", "B", "C" })
            {
                Write(Path.Combine(dir, "Tocs", name), name + ".toc", "Tocs." + name + " = {}\n");
            }
            Write(Path.Combine(dir, "Config", "OEM", "Tocs", "A"), "A.toc", "Tocs.A = {}\n");
            Write(bin, "Tocs.lua",
                "local tocsDir = Phoenix.G.Setting.TocsDir .. \"/\"\nTocs = Tocs or {}\nTocs.__TocFiles = {\n" +
                "\t{\"B\", tocsDir .. \"B/\"};\n\t{\"A\", tocsDir .. \"A/\"};\n}\n");

            global::NcConfig.ConfigHelper.ConfigManager.BaseDirectory = bin + Path.DirectorySeparatorChar;
            return dir;
        }

        private static void Write(string dir, string name, string text)
        {
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, name), text);
        }
    }

    // Run alone: the diagnosis package and 031's tests share %TEMP%\Bravevia (log, setup folder named by the second).
    [CollectionDefinition("NcConfig", DisableParallelization = true)]
    public class NcConfigCollection
    {
    }
}
