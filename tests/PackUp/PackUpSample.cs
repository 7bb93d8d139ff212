/*
 * Builds, on disk, a minimal software folder and the PackUp.xml that points at it, then returns
 * the PackUp.xml path for PackConfig.Initialize. The parameters change only the App.cfg SetupName
 * and append raw XML to the PackUp root, so each test can vary one thing against an otherwise
 * valid setup.
 */
using System;
using System.IO;

namespace Bravevia.Tests.PackUp
{
    /// <summary>
    /// A software folder (Bin\App.cfg, Bin\Bootstrapper.cfg, a config folder, one language file)
    /// and a PackUp config pointing at it, under a fresh temp folder.
    /// </summary>
    internal static class PackUpSample
    {
        /// <summary>
        /// extraElements is inserted verbatim just before the closing PackUp tag, so it must be
        /// well-formed XML. setupName is pasted unescaped into App.cfg.
        /// </summary>
        internal static string Create(string setupName = "SetupNcStudio", string extraElements = "")
        {
            // The "N" format gives 32 hex digits with no hyphens, so every call gets its own
            // folder and tests cannot see each other's files.
            string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string bin = Path.Combine(root, "App", "Bin");
            // CreateDirectory also creates the missing parents, so this one call makes root, App,
            // Bin and Bin\Config.
            Directory.CreateDirectory(Path.Combine(bin, "Config"));
            File.WriteAllText(Path.Combine(bin, "App.cfg"),
                "<AppConfig><SetupName>" + setupName + "</SetupName><Name>NcStudio</Name><Version>1.2</Version><VersionLevel>Beta</VersionLevel></AppConfig>");
            // All three config directory entries point at the same Config folder, so one
            // Config.cfg satisfies each of them.
            File.WriteAllText(Path.Combine(bin, "Bootstrapper.cfg"),
                "<Bootstrapper><DefaultConfigDir>Config</DefaultConfigDir><OEMConfigDir>Config</OEMConfigDir><ActiveConfigDir>Config</ActiveConfigDir></Bootstrapper>");
            File.WriteAllText(Path.Combine(bin, "Config", "Config.cfg"), "<Config/>");
            File.WriteAllText(Path.Combine(bin, "StringResources.en-US.resx"), "<root/>");
            File.WriteAllText(Path.Combine(bin, "NcStudio.exe"), "main program");
            string config = Path.Combine(root, "PackUp.xml");
            // BackBagsPath is root\bags, which stays the output folder unless Initialize is given
            // its own. SourcePath is root\App, the folder that holds Bin.
            File.WriteAllText(config, "<PackUp><BackBagsPath>" + Path.Combine(root, "bags") + "</BackBagsPath><AppConfig>App.cfg</AppConfig>"
                + "<IsCustomPackUp>false</IsCustomPackUp><SourcePath>" + Path.Combine(root, "App") + "</SourcePath>" + extraElements + "</PackUp>");
            return config;
        }
    }
}
