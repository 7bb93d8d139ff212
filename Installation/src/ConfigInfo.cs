/*
 * Holds the installer's settings as one shared instance: the requested environment, the
 * application and vendor names, the install and configuration paths, and the process and
 * auto-start options. ReadConfig loads the XML file Installer.config from the timestamped
 * SetupPath, fills these properties, and then resolves the configuration directories against
 * TargetPath. CheckEnvironment queries WMI and, if clrver.exe is present in SetupPath, runs it,
 * then compares the results with the values that were read. ReadConfig must therefore run first,
 * or the comparison is made against empty defaults. Other code, such as Installer, reads the same
 * instance through Instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Xml.Linq;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace Installation
{
    /// <summary>
    /// 安装配置文件信息
    /// </summary>
    public class ConfigInfo
    {
        /// <summary>
        /// File name looked up directly inside SetupPath by ReadConfig, and quoted in the error
        /// raised when parsing fails.
        /// </summary>
        internal const string INSTALLER_CONFIG = "Installer.config";
        /// <summary>
        /// 临时解压路径
        /// </summary>
        internal readonly string TempPath = Path.Combine(Path.GetTempPath(), "Bravevia", "DI");
        /// <summary>
        /// 拷贝过来的安装文件目录
        /// </summary>
        internal readonly string SetupPath = "";
        /// <summary>
        /// APP配置文件
        /// </summary>
        private string appConfig;
        /// <summary>
        /// 配置文件分割符
        /// </summary>
        private const char SEPARATOR = ',';
        /// <summary>
        /// 单例
        /// </summary>
        private static ConfigInfo instance;

        /// <summary>
        /// 安装路径
        /// </summary>
        internal string TargetPath { get; set; } = @"C:\Program Files\Bravevia\NcStudio";
        /// <summary>
        /// 操作系统名称
        /// </summary>
		public string OSFullName { get; set; } = string.Empty;
        /// <summary>
        /// 操作系统版本
        /// </summary>
		public string OSVersion { get; set; } = string.Empty;
        /// <summary>
        /// .NET版本
        /// </summary>
        public string FrameworkVersion { get; set; } = string.Empty;
        /// <summary>
        /// 操作系统架构
        /// </summary>
        public string OSArchitecture { get; set; } = string.Empty;
        /// <summary>
        /// 当前操作系统名称
        /// </summary>
        public string CurrentOSFullName { get; set; } = string.Empty;
        /// <summary>
        /// 当前操作系统版本
        /// </summary>
		public string CurrentOSVersion { get; set; } = string.Empty;
		/// <summary>
		/// 当前.NET版本
		/// </summary>
		public string CurrentFrameworkVersion { get; set; } = string.Empty;
		/// <summary>
		/// 当前操作系统架构
		/// </summary>
		public string CurrentOSArchitecture { get; set; } = string.Empty;
        /// <summary>
        /// 厂商名称
        /// </summary>
        internal string Vendor { get; set; } = "Bravevia";
        /// <summary>
        /// 软件名称 
        /// </summary>
        internal string AppName { get; set; } = "NcStudio";
        /// <summary>
        /// exe名称 
        /// </summary>
        internal string ExeName { get; set; } = "NcStudio.exe";
        /// <summary>
        /// 是否创建快捷方式
        /// </summary>
        internal bool IsCreateShortcut { get; set; } = true;
        /// <summary>
        /// 是否安装向日葵
        /// </summary>
        internal bool IsInstallSunloginClient { get; set; } = true;
        /// <summary>
        /// 运行参数配置文件保存目录
        /// </summary>
        internal string ActiveConfigDir { get; set; } = string.Empty;
        /// <summary>
        /// 出厂配置文件保存目录
        /// </summary>
        internal string OEMConfigDir { get; set; } = string.Empty;
        /// <summary>
        /// 默认配置文件保存目录
        /// </summary>
        internal string DefaultConfigDir { get; set; } = string.Empty;
        /// <summary>
        /// 运行参数解压路径
        /// </summary>
        internal string ActiveConfigPath { get; set; } = string.Empty;
        /// <summary>
        /// 出厂配置文件解压路径
        /// </summary>
        internal string OEMConfigPath { get; set; } = string.Empty;
        /// <summary>
        /// 后台进程
        /// </summary>
        internal List<string> BackgroundProcesses { get; set; } = new List<string>();
        /// <summary>
        /// FirstRun.exe所在目录
        /// </summary>
        internal string FirstRunDir = string.Empty;
        /// <summary>
        /// c#静态函数无参构造函数
        /// </summary>
        static ConfigInfo() { }
        /// <summary>
        /// 私有构造函数
        /// </summary>
        private ConfigInfo()
        {
            // Fixed once, when the single instance is built. Every later access to Instance sees
            // the same folder: TempPath joined with a yyyyMMddHHmmss timestamp of that moment.
            SetupPath = Path.Combine(TempPath, DateTime.Now.ToString("yyyyMMddHHmmss"));
        }
        /// <summary>
        /// 安装单例模式
        /// </summary>
        public static ConfigInfo Instance
        {
            // Created lazily on first access, with no locking; every call after that returns the
            // same object.
            get
            {
                if (instance == null)
                {
                    instance = new ConfigInfo();
                }
                return instance;
            }
        }
        /// <summary>
        /// 安装类型
        /// </summary>
        internal InstallType InstallType { get; set; }
        /// <summary>
        /// 是否需要自启动
        /// </summary>
        internal bool IsStartup { get; set; }
        /// <summary>
        /// 自启动方式
        /// </summary>
        internal AutoStartType AutoStartType { get; set; }
        /// <summary>
        /// 环境检查
        /// </summary>
        internal bool CheckEnvironment()
        {
            // Refreshes the Current* properties before comparing, so each call reflects the
            // machine as it is now.
            GetCurrentEnvironment();

			// Version and architecture must match exactly as strings; OSFullName is read but never
			// compared.
			if ((CurrentOSVersion != OSVersion) || (CurrentOSArchitecture != OSArchitecture))
			{
				return false;
			}

			// Framework versions are compared as comma-separated sets, so order does not matter
			// but the number of entries does. For example, current "1.0,2.5" against requested
			// "2.5,1.0" passes, while "1.0" against "1.0,2.5" fails on the length check.
			string[] currentVersions = CurrentFrameworkVersion.Split(new char[] { SEPARATOR }, StringSplitOptions.RemoveEmptyEntries);
			string[] requestVersions = FrameworkVersion.Split(new char[] { SEPARATOR }, StringSplitOptions.RemoveEmptyEntries);
			if (currentVersions.Length != requestVersions.Length)
			{
				return false;
			}

			// Matches must be exact. Because the lengths are already equal, a duplicate in one
			// list can still pass if the other list holds each of its values.
			foreach (var item in currentVersions)
			{
				if (!requestVersions.Contains(item))
				{
					return false;
				}
			}

			// Only reached when the OS values and the framework sets all agree.
			return true;
        }
        /// <summary>
        /// 得到当前操作系统环境
        /// </summary>
        private void GetCurrentEnvironment()
        {
            // 操作系统平台
            string osArchitecture = "";
            // 操作系统版本
            string osVersion = "";
            // 操作系统名称
            string osFullName = "";
            // Win32_OperatingSystem normally yields one instance. If there are several, the last
            // one wins; if there are none, the three strings stay empty, and the check then fails
            // unless the configuration is empty too.
            ManagementClass wmiClass = new ManagementClass("Win32_OperatingSystem");
            foreach (ManagementObject wmiObj in wmiClass.GetInstances())
            {
                // Value.ToString() throws if WMI returns a null for any of these properties.
                osArchitecture = wmiObj.Properties["OSArchitecture"].Value.ToString();
                osVersion = wmiObj.Properties["Version"].Value.ToString();
                osFullName = wmiObj.Properties["Caption"].Value.ToString();
            }
            // All four Current* values are stored together, so CheckEnvironment never compares
            // against a mix of old and new readings.
            this.CurrentOSArchitecture = osArchitecture;
            this.CurrentOSFullName = osFullName;
            this.CurrentOSVersion = osVersion;
            // The framework string comes from the external tool rather than from WMI; see
            // GetFrameworkVersion.
            this.CurrentFrameworkVersion = GetFrameworkVersion();
		}
        /// <summary>
        /// 获取当前操作系统所安装的.NET FrameWork版本
        /// </summary>
        /// <returns></returns>
        private string GetFrameworkVersion()
        {
            // Any failure, including a process start error, is rethrown carrying only the original
            // message text.
            try
            {
                // The tool is expected beside the extracted setup files. If it is absent, the
                // output stays empty and the method returns an empty string.
                string clrver = System.IO.Path.Combine(SetupPath, "clrver.exe");
                string resultPutput = "";
                if (File.Exists(clrver))
                {
                    // Output is redirected so it can be parsed; no window is shown.
                    Process proc = new Process();
                    ProcessStartInfo startInfo = new ProcessStartInfo(clrver);
                    startInfo.UseShellExecute = false;
                    startInfo.RedirectStandardOutput = true;
                    startInfo.CreateNoWindow = true;


                    proc.StartInfo = startInfo;
                    proc.Start();
                    // Waits at most 2000 ms. ReadToEnd then blocks until the process closes its
                    // output stream.
                    proc.WaitForExit(2000);
                    resultPutput = proc.StandardOutput.ReadToEnd();
                    proc.Close();
                }
                // Matches tokens that start with "v" at a word boundary and run to the next
                // whitespace.
                string pattern = @"\bv\S*";
                MatchCollection mc = Regex.Matches(resultPutput, pattern);
                string frameworkVersion = "";
                foreach (var item in mc)
                {
                    // Every "v" in the token is removed, not only the leading one, and each result
                    // gets a trailing comma. For example, "v1.0 v2.5" gives "1.0,2.5,".
                    frameworkVersion += item.ToString().Replace("v", "").Trim() + ",";
                }
                // Drops the final comma so the result splits cleanly in CheckEnvironment, leaving
                // "1.0,2.5" in the example above.
                if (!string.IsNullOrWhiteSpace(frameworkVersion) && (frameworkVersion[frameworkVersion.Length - 1] == ','))
                {
                    frameworkVersion = frameworkVersion.Remove(frameworkVersion.Length - 1);
                }
                return frameworkVersion;
			}
			catch (Exception ex)
            {
                throw new Exception("当前计算机 .NET Framework 版本号获取失败！" + ex.Message);
			}
        }
        /// <summary>
        /// 读取配置文件
        /// </summary>
        internal void ReadConfig()
        {
            // SetupPath must already hold the unpacked setup files; a missing file is reported
            // with its full path.
            string installerConfig = Path.Combine(SetupPath, INSTALLER_CONFIG);  //安装配置文件
            if (File.Exists(installerConfig))
            {
                ReadXmlConfig(installerConfig);
            }
            else
            {
                throw new Exception(string.Format("{0} 配置文件不存在！ ", installerConfig));
            }
		}
        /// <summary>
        /// 读取Xml文件
        /// </summary>
        private void ReadXmlConfig(string configPath)
        {
            try
            {
                // Every element read with .Value below, except InstallType and Vendor, is
                // required. A missing one raises a NullReferenceException, which is wrapped in the
                // catch further down.
                XElement xdoc = XElement.Load(configPath);
                OSFullName = xdoc.Element("OSFullName").Value;
                OSVersion = xdoc.Element("OSVersion").Value;
                FrameworkVersion = xdoc.Element("FrameworkVersion").Value;
                OSArchitecture = xdoc.Element("OSArchitecture").Value;
                AppName = xdoc.Element("AppName").Value;
                ExeName= xdoc.Element("ExeName").Value;
                appConfig = xdoc.Element("AppConfig").Value;
                // bool.Parse accepts "true" or "false" in any letter case; any other text throws.
                IsStartup = bool.Parse(xdoc.Element("IsStartup").Value); ;
                // Split keeps empty entries, so a trailing ";" adds an empty name. Entries are
                // used as process names without an extension.
                BackgroundProcesses = xdoc.Element("BackgroundProcesses").Value.Split(';').ToList();
                IsCreateShortcut = bool.Parse(xdoc.Element("IsCreateShortcut").Value);
                IsInstallSunloginClient = bool.Parse(xdoc.Element("IsInstallSunloginClient").Value);
                ActiveConfigDir = xdoc.Element("ActiveConfigDir").Value;
                OEMConfigDir = xdoc.Element("OEMConfigDir").Value;
                DefaultConfigDir = xdoc.Element("DefaultConfigDir").Value;
                // Enum.Parse is case-sensitive here, so the text must match an AutoStartType
                // member name exactly.
                this.AutoStartType = (AutoStartType)Enum.Parse(typeof(AutoStartType), xdoc.Element("AutoStartType").Value);
                // InstallType is optional; when the element is absent it defaults to PC.
                object installTypeobj = (object)xdoc.Element("InstallType")?.Value;
                if (installTypeobj != null)
                {
                    // A present but unknown value still throws and aborts loading.
                    this.InstallType = (InstallType)Enum.Parse(typeof(InstallType), installTypeobj.ToString());
                }
                else
                {
                    // Used only when the InstallType element does not exist.
                    this.InstallType = InstallType.PC;
                }
                // An absent Vendor element sets Vendor to null, replacing the default value.
                Vendor = xdoc.Element("Vendor")?.Value;//可空
                // TargetPath is rebuilt only when both names have text; otherwise the default or
                // previous path is kept.
                if (!string.IsNullOrWhiteSpace(Vendor) && !string.IsNullOrWhiteSpace(AppName))
                {
                    // For example, Vendor "V" and AppName "A" give C:\Program Files\V\A.
                    TargetPath = Path.Combine(@"C:\Program Files", Vendor, AppName);
                }
                ///用于拷贝
                FirstRunDir = System.IO.Directory.GetParent(TargetPath).FullName;
                // Must come after TargetPath is final, because relative directories are resolved
                // against it.
                ParseConfigPath();
            }
            catch (Exception ex)
            {
                // The original exception is kept as the inner exception.
                throw new Exception(string.Format("配置文件 {0} 内容异常！{1}", INSTALLER_CONFIG, ex.Message), ex);
            }
        }
        /// <summary>
        /// 解析配置文件路径
        /// </summary>
        private void ParseConfigPath()
        {
            // DefaultConfigDir is overwritten with its resolved form, whereas the active and OEM
            // directories keep their raw text and store the result in separate *Path properties.
            // CopyConfig relies on those raw values.
            if (Path.IsPathRooted(DefaultConfigDir))
            {
                DefaultConfigDir = Path.GetFullPath(DefaultConfigDir);
            }
            else
            {
                // Relative paths are taken from TargetPath\Bin. For example, "..\Cfg" under
                // C:\Program Files\V\A gives C:\Program Files\V\A\Cfg.
                DefaultConfigDir = Path.GetFullPath(Path.Combine(TargetPath, @"Bin", DefaultConfigDir));
            }

            // Rooted values are only normalized by GetFullPath.
            if (Path.IsPathRooted(ActiveConfigDir))
            {
                ActiveConfigPath = Path.GetFullPath(ActiveConfigDir);
            }
            else
            {
                // Resolved the same way as DefaultConfigDir, but written to ActiveConfigPath.
                ActiveConfigPath = Path.GetFullPath(Path.Combine(TargetPath, @"Bin", ActiveConfigDir));
            }

            // Same rule applied to the OEM directory.
            if (Path.IsPathRooted(OEMConfigDir))
            {
                OEMConfigPath = Path.GetFullPath(OEMConfigDir);
            }
            else
            {
                // Relative OEM directory, resolved under TargetPath\Bin.
                OEMConfigPath = Path.GetFullPath(Path.Combine(TargetPath, @"Bin", OEMConfigDir));
            }
        }
    }
}
