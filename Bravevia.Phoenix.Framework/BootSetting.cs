/*
 * Resolves the program's folders from the boot folder's Bootstrapper.cfg and reads App.cfg into
 * AppInfo, both once at construction. Folder properties are computed on each access. A blank
 * entry, or no boot folder at all, gives null. The Machine, Pmts and _DAC folders fall back to, or
 * hang off, the active configuration folder. LayerDirs returns the four layer folders, and some of
 * them may be null.
 */
using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// The boot folder's Bootstrapper.cfg and App.cfg. Each folder entry of Bootstrapper.cfg may be
    /// absolute or relative to BootDir; an entry that is absent gives null.
    /// </summary>
    public class BootSetting
    {
        public const string BOOTSTRAPPER_FILE_NAME = "Bootstrapper.cfg";
        public const string SETTING_FILE_NAME = "Setting.lua";
        public const string APP_CFG_FILE_NAME = "App.cfg";

        private readonly Bootstrapper bootstrapper;

        internal BootSetting(string bootDir)
        {
            AppInfo = new AppInfo();
            // Without a boot folder, every folder property is null and AppInfo keeps its defaults.
            if (bootDir == null)
            {
                bootstrapper = new Bootstrapper();
                return;
            }
            // Stored as a full path, so relative entries resolve against it rather than against
            // the current directory at access time.
            BootDir = Path.GetFullPath(bootDir);
            bootstrapper = ReadBootstrapper(Path.Combine(BootDir, BOOTSTRAPPER_FILE_NAME));
            string appCfg = Path.Combine(BootDir, APP_CFG_FILE_NAME);
            if (File.Exists(appCfg))
            {
                XElement doc = XElement.Load(appCfg);
                // Name keeps its default when absent; the other three become null.
                AppInfo.Name = doc.Element("Name")?.Value ?? AppInfo.Name;
                AppInfo.SetupName = doc.Element("SetupName")?.Value;
                AppInfo.Version = doc.Element("Version")?.Value;
                AppInfo.VersionLevel = doc.Element("VersionLevel")?.Value;
            }
        }

        /// <summary>
        /// Element names of Bootstrapper.cfg.
        /// </summary>
        public class Bootstrapper
        {
            public string DefaultConfigDir { get; set; }
            public string OEMConfigDir { get; set; }
            public string ActiveConfigDir { get; set; }
            public string AddInsDir { get; set; }
            public string TocsDir { get; set; }
            public string UIDir { get; set; }
            public string MachineDir { get; set; }
        }

        private static Bootstrapper ReadBootstrapper(string fileName)
        {
            // A missing Bootstrapper.cfg means every entry is absent; a malformed one throws from
            // the constructor.
            if (!File.Exists(fileName)) return new Bootstrapper();
            var settings = new XmlReaderSettings { IgnoreWhitespace = true, IgnoreComments = true };
            using (XmlReader rd = XmlReader.Create(fileName, settings))
            {
                // XmlSerializer expects a Bootstrapper root whose child elements carry the
                // property names.
                return (Bootstrapper)new System.Xml.Serialization.XmlSerializer(typeof(Bootstrapper)).Deserialize(rd);
            }
        }

        private string Resolve(string dir)
        {
            if (string.IsNullOrWhiteSpace(dir) || BootDir == null) return null;
            // For example, BootDir C:\Nc\Boot with entry ..\Config gives C:\Nc\Config; a rooted
            // entry is only normalized.
            return Path.GetFullPath(Path.IsPathRooted(dir) ? dir : Path.Combine(BootDir, dir));
        }

        public AppInfo AppInfo { get; private set; }

        public string BootDir { get; private set; }

        public string DefaultConfigDir { get { return Resolve(bootstrapper.DefaultConfigDir); } }

        public string OEMConfigDir { get { return Resolve(bootstrapper.OEMConfigDir); } }

        public string ActiveConfigDir { get { return Resolve(bootstrapper.ActiveConfigDir); } }

        public string AddInsDir { get { return Resolve(bootstrapper.AddInsDir); } }

        public string TocsDir { get { return Resolve(bootstrapper.TocsDir); } }

        public string UIDir { get { return Resolve(bootstrapper.UIDir); } }

        /// <summary>
        /// MachineDir of Bootstrapper.cfg, else the active folder's Machine subfolder.
        /// </summary>
        public string MachineDir
        {
            // Null only when the entry is blank and there is no active folder.
            get { return Resolve(bootstrapper.MachineDir) ?? SubOfActive("Machine"); }
        }

        public string PmtDir { get { return SubOfActive("Pmts"); } }

        public string DAC { get { return SubOfActive("_DAC"); } }

        private string SubOfActive(string name)
        {
            // Null propagates, so PmtDir and DAC are null whenever ActiveConfigDir is.
            return ActiveConfigDir == null ? null : Path.Combine(ActiveConfigDir, name);
        }

        /// <summary>
        /// Folders whose Setting.lua runs, in this order: boot, default, OEM, active.
        /// </summary>
        internal string[] LayerDirs
        {
            get
            {
                // Entries can be null, for example when OEMConfigDir is absent, so each one may
                // need a null check.
                return new[] { BootDir, DefaultConfigDir, OEMConfigDir, ActiveConfigDir };
            }
        }
    }

    /// <summary>
    /// App.cfg: the program's name, setup name and version (Phoenix.G.AppInfo).
    /// </summary>
    public class AppInfo
    {
        public AppInfo()
        {
            // This default is kept when App.cfg is missing or has no Name element.
            Name = "NcStudio";
        }

        public string Name { get; set; }
        public string SetupName { get; set; }
        public string Version { get; set; }
        public string VersionLevel { get; set; }
    }
}
