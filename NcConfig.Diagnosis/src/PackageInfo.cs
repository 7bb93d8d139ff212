/*
 * Holds one shared PackageInfo with the settings for building a diagnosis package, and writes them
 * to Installer.config. The constructor picks a default target folder and derives the source folder
 * from ConfigManager.BaseDirectory. Setting SourcePath validates it. On success it reads
 * PackUp.cfg, then Bin\Bootstrapper.cfg, then the app config named in PackUp.cfg, and fills the
 * private fields that UpdatePackageName and WriteInstallXmlFile use. The Check methods return a
 * bool and a localized message rather than throwing. WriteInstallXmlFile dereferences
 * Bootstrapper, so a source check that reached ParseBootstrapper must have run first.
 */
using GalaSoft.MvvmLight;
using ICSharpCode.Core;
using System;
using System.IO;
using System.Linq.Expressions;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using NcConfig.ConfigHelper;
using Bootstrapper = Bravevia.Phoenix.Framework.BootSetting.Bootstrapper;

namespace NcConfig
{
    /// <summary>
    /// 安装包信息
    /// </summary>
    public class PackageInfo : ObservableObject
    {
        /// <summary>
        /// File name that WriteInstallXmlFile saves under TempDir.
        /// </summary>
        internal const string INSTALLER_CONFIG = "Installer.config";
        /// <summary>
        /// 工具限制大小100M
        /// </summary>
        private const long TOOL_LIMIT = 100 * 1024 * 1024;
        /// <summary>
        /// 打包工具
        /// </summary>
        private const string PACKUP = "PackUp.exe";
        /// <summary>
        /// BootStrapper文件名，
        /// </summary>
        private const string BOOTSTRAPPER_FILE_NAME = "Bootstrapper.cfg";

        /// <summary>
        /// Searched for recursively under the source folder by UpdateConfig; the first match
        /// supplies the packing options.
        /// </summary>
        private const string PACKUP_CFG = "PackUp.cfg";

        /// <summary>
        /// 是否为打包工具
        /// </summary>
        internal bool IsPackTool = true;

        /// <summary>
        /// Filled by ParseBootstrapper and read by WriteInstallXmlFile; null until a source check
        /// gets that far.
        /// </summary>
        private Bootstrapper Bootstrapper;

        /// <summary>
        /// 当前单例
        /// </summary>
        private static PackageInfo instance;

        /// <summary>
        /// Defaults that stay in place unless ParseAppConfig reads a Name element or PackUp.cfg
        /// yields a non-blank decrypted Vendor.
        /// </summary>
        internal string AppName { get; set; } = "NcStudio";
        internal string Vendor { get; set; } = "Bravevia";

        /// <summary>
        /// NcStudio打包目录
        /// </summary>
        internal readonly string NcStudioDir = string.Empty;
        /// <summary>
        /// 采集工具诊断信息目录
        /// </summary>
        internal readonly string DiagnosisInfoDir = string.Empty;

        /// <summary>
        /// Working folder under the user temp path; NcStudioDir, DiagnosisInfoDir and
        /// Installer.config all sit below it.
        /// </summary>
        internal readonly string TempDir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Bravevia", "DP");

        /// <summary>
        /// AddIn插件存放路径
        /// </summary>
        internal readonly string AddInPackagePath = string.Empty;

        /// <summary>
        /// Set by every exit of CheckSourePath; UpdatePackageName and ResetPath branch on it.
        /// </summary>
        internal bool IsSourceValid = true;

        /// <summary>
        /// Localized reason for the last source failure, or empty after a successful check.
        /// </summary>
        internal string SourceError = "";

        /// <summary>
        /// File name pattern read from PackUp.cfg; ParseAppConfig searches the source tree for it,
        /// and an empty value skips that parse.
        /// </summary>
        private string appConfig = string.Empty;

        private string installType = string.Empty;

        private string exeName = string.Empty;
        /// <summary>
        /// 自动启动方式
        /// </summary>
        private string autoStartType = string.Empty;
        /// <summary>
        /// 创建桌面快捷方式
        /// </summary>
        private string isCreateShortcut = string.Empty;
        /// <summary>
        /// 安装向日葵远程连接工具
        /// </summary>
        private string isInstallSunloginClient = string.Empty;

        /// <summary>
        /// 启动时自动启动
        /// </summary>
        private string isStartup = string.Empty;
        /// <summary>
        /// 同时启动后台进程
        /// </summary>
        private string backgroundProcesses = string.Empty;
        /// <summary>
        /// Bootstrraper文件路径
        /// </summary>
        private string bootstrapperFilePath = string.Empty;

        /// <summary>
        /// Set together with version and versionLevel by ParseAppConfig; they keep their earlier
        /// values when appConfig is blank.
        /// </summary>
        private string name = string.Empty;

        private string version = string.Empty;

        private string versionLevel = string.Empty;

        /// <summary>
        /// Shared by all three path checks, which reject a path containing any of these characters.
        /// </summary>
        private readonly char[] invalidPathChars = Path.GetInvalidPathChars();

        /// <summary>
        /// Initial value, replaced in the constructor once BaseDirectory is resolved.
        /// </summary>
        private string sourcePath = @"C:\Program Files\Bravevia\NcStudio";

        private string targetPath = string.Empty;

        private string toolPath = string.Empty;

        /// <summary>
        /// 源文件路径
        /// </summary>
        public string SourcePath
        {
            // Holds the full path once CheckSourePath succeeds, or the raw input when it fails.
            get => sourcePath;
            set
            {
                sourcePath = value;
                // The check runs before UpdatePackageName so the name uses the values just parsed
                // from the new source; it may also replace sourcePath with its full form.
                CheckSourePath();
                UpdatePackageName();
                RaisePropertyChanged(() => SourcePath);
                // PackageName is a plain auto-property, so its change is raised here by hand.
                RaisePropertyChanged(() => PackageName);
            }
        }

        /// <summary>
        /// 目标安装路径
        /// </summary>
        public string TargetPath
        {
            get => targetPath;
            set
            {
                // No validation here; CheckTargetPath must be called to check and normalize the
                // value.
                targetPath = value;
                RaisePropertyChanged(() => TargetPath);
            }
        }

        /// <summary>
        /// 诊断工具路径
        /// </summary>
        public string ToolPath
        {
            get => toolPath;
            set
            {
                // Stored as given; CheckToolPath and CheckToolSize check it later.
                toolPath = value;
                RaisePropertyChanged(() => ToolPath);
            }
        }

        /// <summary>
        /// 包名称
        /// </summary>
        public string PackageName { get; set; }

        /// <summary>
        /// Absolute form of the Bootstrapper.cfg value, resolved by ParseBootstrapper.
        /// </summary>
        internal string DefaultConfigDir
        {
            get; set;
        }

        internal string ActiveConfigDir
        {
            get; set;
        }

        internal string OEMConfigDir
        {
            get; set;
        }

        internal string OSFullName
        {
            get; set;
        }

        internal string OSVersion
        {
            get; set;
        }

        internal string OSArchitecture
        {
            get; set;
        }

        internal string FrameworkVersion
        {
            get; set;
        }

        /// <summary>
        /// 构造单例
        /// </summary>
        private PackageInfo()
        {
            // Both folders sit under TempDir\Package.
            DiagnosisInfoDir = Path.Combine(TempDir, "Package", "Info");
            NcStudioDir = Path.Combine(TempDir, "Package", "NcStudio");
            string chipAddInFileName = Assembly.GetAssembly(typeof(CreateInstallation)).Location;
            // Folder of the assembly containing CreateInstallation.
            AddInPackagePath = Path.GetDirectoryName(chipAddInFileName.ToString());

            DriveInfo[] drivers = DriveInfo.GetDrives();
            if (drivers == null || drivers.Length == 0)
            {
                throw new Exception(ResourceService.GetString("NcConfig.Package.CurrentComputorDiskUnavaliable"));//Package.CurrentComputorDiskUnavaliable
            }
            // Prefers the second drive when it is fixed, e.g. "D:\" gives "D:\bags"; otherwise the
            // first drive is used. The field is set directly, so no change notification is raised.
            if (drivers.Length > 1 && drivers[1].DriveType == DriveType.Fixed)
            {
                targetPath = System.IO.Path.Combine(drivers[1].Name, "bags");
            }
            else
            {
                targetPath = System.IO.Path.Combine(drivers[0].Name, "bags");
            }
            // Both branches give the parent of the base directory. GetParent on "C:\App\Bin\" only
            // trims the trailing separator to "C:\App\Bin", so a second call is needed to reach
            // "C:\App". Without the separator, one call on "C:\App\Bin" already gives "C:\App".
            if (ConfigManager.BaseDirectory.EndsWith("\\"))
            {
                // Assigning through the property runs CheckSourePath and UpdatePackageName during
                // construction.
                SourcePath = System.IO.Path.GetFullPath(Directory.GetParent(Directory.GetParent(ConfigManager.BaseDirectory).FullName).FullName);
            }
            else
            {
                SourcePath = System.IO.Path.GetFullPath(Directory.GetParent(ConfigManager.BaseDirectory).FullName);
            }
        }

        public static PackageInfo Instance
        {
            get
            {
                // Created lazily on first read. If the constructor throws, for example when no
                // drives are found, instance stays null and the next read tries again.
                if (instance == null)
                {
                    instance = new PackageInfo();
                }
                return instance;
            }
        }

        /// <summary>
        /// 重置
        /// </summary>
        internal void Reset()
        {
            // Only IsPackTool and the paths are restored; options parsed from the source stay as
            // they are.
            IsPackTool = true;
    
            ResetPath();
        }

        /// <summary>
        /// 重置路径：若路径不存在则使用默认路径
        /// </summary>
        private void ResetPath()
        {
            // A blank source falls back to the default path through the setter, which re-runs the
            // whole check and config parse.
            if (string.IsNullOrWhiteSpace(sourcePath))
            {
                SourcePath = @"C:\Program Files\Bravevia\NcStudio";
            }
            else
            {
                CheckSourePath();
            }

            // Clearing through the setter runs CheckSourePath again, so SourceError ends up as the
            // empty-path message rather than the original cause.
            if (!IsSourceValid)
            {
                SourcePath = "";
            }

            // Called again so the name gets a fresh timestamp, or is cleared when the source is
            // invalid.
            UpdatePackageName();

            if (!CheckTargetPath(out string errorMessage))
            {
                // On success CheckTargetPath has already rewritten targetPath to its full form.
                TargetPath = "";
            }
        }

        /// <summary>
        /// 检查目标安装路径
        /// </summary>
        /// <param name="errorMessage"></param>
        /// <returns></returns>
        internal bool CheckTargetPath(out string errorMessage)
        {
            try
            {
                errorMessage = "";
                string fullPath = TargetPath;
                if (string.IsNullOrWhiteSpace(fullPath))
                {
                    errorMessage = ResourceService.GetString("NcConfig.Package.DiagnosisPackagePathIsEmpty");
                    return false;
                }
                foreach (char c in invalidPathChars)
                {
                    if (fullPath.Contains(c.ToString()))
                    {
                        errorMessage = string.Format(ResourceService.GetString("NcConfig.Package.ExistInvalidChar"), fullPath, c);
                        return false;
                    }
                }
                // Only the drive root is checked for existence, not the folder itself. Relative
                // input such as "bags" is resolved under the application base directory, and the
                // field is updated without a change notification.
                targetPath = GetFullPath(fullPath);
                return true;
            }
            catch (Exception ex)
            {
                // Also catches the root-not-found exception thrown by GetFullPath.
                errorMessage = string.Format(ResourceService.GetString("NcConfig.Package.PackagePathInvalid"), TargetPath,
                    ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 检查源路径文件
        /// </summary>
        private void CheckSourePath()
        {
            try
            {
                // Cleared first so a passing check leaves no old message behind.
                SourceError = "";
                if (string.IsNullOrWhiteSpace(SourcePath))
                {
                    SourceError = string.Format(ResourceService.GetString("NcConfig.Package.SoftwarePathIsEmpty"));
                    IsSourceValid = false;
                    return;
                }
                foreach (char c in invalidPathChars)
                {
                    if (SourcePath.Contains(c.ToString()))
                    {
                        SourceError = string.Format(ResourceService.GetString("NcConfig.Package.SoftwarePathExistInvalidChar"), SourcePath, c);
                        IsSourceValid = false;
                        return;
                    }
                }
                // Throws when the drive root does not exist; the catch below turns that into
                // SourceError.
                string fullPath = GetFullPath(SourcePath);
                if (!Directory.Exists(fullPath))
                {
                    SourceError = string.Format(ResourceService.GetString("NcConfig.Package.SoftwarePathNotExist"), fullPath);
                    IsSourceValid = false;
                    return;
                }
                sourcePath = fullPath;
                // Exceptions from parsing the config files also land in the catch below, so a
                // malformed PackUp.cfg marks the source invalid. Fields already read before the
                // failure keep their new values.
                UpdateConfig(fullPath);
                IsSourceValid = true;
            }
            catch (Exception ex)
            {
                SourceError = string.Format(ResourceService.GetString("NcConfig.Package.SoftwarePathInvalid"), SourcePath,
                    ex.Message);
                IsSourceValid = false;
            }
        }

        /// <summary>
        /// 检查工具路径文件
        /// </summary>
        /// <param name="errorMessage"></param>
        /// <returns></returns>
        internal bool CheckToolPath(out string errorMessage)
        {
            try
            {
                errorMessage = "";
                // The tool is optional, so an empty path passes.
                if (string.IsNullOrWhiteSpace(ToolPath))
                {
                    errorMessage = "";
                    return true;
                }
                foreach (char c in invalidPathChars)
                {
                    if (ToolPath.Contains(c.ToString()))
                    {
                        errorMessage = string.Format(ResourceService.GetString("NcConfig.Package.ToolPathFileExistInvalidChar"), ToolPath, c);
                        return false;
                    }
                }
                string fullPath = GetFullPath(ToolPath);
                if (!File.Exists(fullPath))
                {
                    errorMessage = string.Format(ResourceService.GetString("NcConfig.Package.ToolPathFileNotExist"), fullPath);
                    return false;
                }
                // Stored as the full path without raising ToolPath's change.
                toolPath = fullPath;
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = string.Format(ResourceService.GetString("NcConfig.Package.ToolPathFilePathInvalid"), ToolPath,
                    ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 检查工具大小
        /// </summary>
        /// <param name="errorMessage"></param>
        /// <returns></returns>
        internal bool CheckToolSize(out string errorMessage)
        {
            try
            {
                errorMessage = "";
                if (string.IsNullOrWhiteSpace(ToolPath))
                {
                    return true;
                }
                FileInfo fileInfo = new FileInfo(GetFullPath(ToolPath));
                // The limit is 104,857,600 bytes, and a file of exactly that size passes. An
                // oversized file returns false but leaves errorMessage empty.
                if (fileInfo.Length > TOOL_LIMIT)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ResourceService.GetString("NcConfig.Package.FailedToCheckToolPathFile") + ex.Message;
                return false;
            }
        }

        private string GetFullPath(string path)
        {
            // Blank input is returned unchanged, whether null, empty or spaces.
            if (string.IsNullOrWhiteSpace(path)) return path;
            string rootPath = Path.GetPathRoot(path);
            // A missing root or a bare "\" root counts as relative. For example, "Tools\a.exe"
            // becomes a full path under the application base directory.
            if (string.IsNullOrWhiteSpace(rootPath) || rootPath == "\\")
            {
                //包含相对路径
                return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path));
            }
            else
            {
                // Rooted paths are returned exactly as given, but their root must exist, e.g.
                // "Z:\bags" throws when drive Z: is absent.
                if (!Directory.Exists(rootPath))
                {
                    throw new Exception(string.Format(ResourceService.GetString("NcConfig.Package.RootDirectoryNotExist"), rootPath));
                }
                return path;
            }
        }

        private void UpdatePackageName()
        {
            if (IsSourceValid)
            {
                // Gives "Diagnosis-" + name + "-" + version + "_" + versionLevel + "-", followed
                // by a 14-digit local timestamp. For example, SetupX, 1.2 and Alpha give
                // "Diagnosis-SetupX-1.2_Alpha-" and then the digits.
                PackageName = "Diagnosis-" + name + "-" + version + "_" + versionLevel + "-" + DateTime.Now.ToString("yyyyMMddHHmmss");
            }
            else
            {
                PackageName = "";
            }
        }

        /// <summary>
        /// 更新配置文件
        /// </summary>
        /// <param name="sourcePath"></param>
        private void UpdateConfig(string sourcePath)
        {
            try
            {
                // Searches all subfolders; only files[0] is used when several match.
                string[] files = Directory.GetFiles(sourcePath, PACKUP_CFG, SearchOption.AllDirectories);
                if (files == null || files.Length == 0)
                {
                    throw new Exception(ResourceService.GetString("NcConfig.Package.PackupConfigurationFileNotExist"));//Package.PackupConfigurationFileNotExist
                }
                XElement xmlEle = XElement.Load(GetFullPath(files[0]));
                appConfig = FileHelper.GetXmlValue(xmlEle, "AppConfig");
                isCreateShortcut = FileHelper.GetXmlValue(xmlEle, "IsCreateShortcut");
                isInstallSunloginClient = FileHelper.GetXmlValue(xmlEle, "IsInstallSunloginClient");
                isStartup = FileHelper.GetXmlValue(xmlEle, "IsStartup");

                autoStartType = FileHelper.GetXmlValue(xmlEle, "AutoStartType");
                backgroundProcesses = FileHelper.GetXmlValue(xmlEle, "BackgroundProcesses");
                installType = FileHelper.GetXmlValue(xmlEle, "InstallType");
                // The decrypted Vendor replaces the default only when it is not blank.
                string vendor = Phoenix.Decrypt(FileHelper.GetXmlValue(xmlEle, "Vendor"));
                if (!string.IsNullOrWhiteSpace(vendor))
                {
                    Vendor = vendor;
                }
                //配置isCreateShortcut默认为true
                if (string.IsNullOrWhiteSpace(isCreateShortcut))
                {
                    // Missing shortcut option defaults to "True"; the two options below default to
                    // "False". AutoStartType, BackgroundProcesses and InstallType get no default.
                    isCreateShortcut = "True";
                }
                //配置isInstallSunloginClient默认为Fasle
                if (string.IsNullOrWhiteSpace(isInstallSunloginClient))
                {
                    isInstallSunloginClient = "False";
                }
                //配置isStartup默认为Fasle
                if (string.IsNullOrWhiteSpace(isStartup))
                {
                    isStartup = "False";
                }
                // Bootstrapper.cfg is parsed before the app config; a failure in either aborts the
                // rest.
                ParseBootstrapper();
                ParseAppConfig();
            }
            catch (Exception ex)
            {
                // Every failure is rewrapped with a common prefix; CheckSourePath catches it.
                throw new Exception(ResourceService.GetString("NcConfig.Package.ConfigFileInitializeError") + ex.Message);
            }
        }

        /// <summary>
        /// 解析应用程序配置文件
        /// </summary>
        private void ParseAppConfig()
        {
            if (string.IsNullOrWhiteSpace(appConfig))
            {
                return;
            }
            // appConfig is used as a search pattern over the whole source tree.
            String[] files = Directory.GetFiles(sourcePath, appConfig, SearchOption.AllDirectories);
            if (files.Length == 0)
            {
                throw new Exception(string.Format(ResourceService.GetString("NcConfig.Package.PackupConfigNotExist"), appConfig));
            }
            try
            {
                // Every match is read in turn, so the last file returned sets name, version,
                // versionLevel and AppName. A missing element makes Element return null, and the
                // resulting exception is rewrapped below.
                foreach (string file in files)
                {
                    XElement xmlEle = XElement.Load(file);
                    name = xmlEle.Element("SetupName").Value;
                    // A SetupName not starting with "Setup" rejects the source.
                    if (!name.StartsWith("Setup"))
                    {
                        throw new Exception(ResourceService.GetString("NcConfig.Package.SetupNameMustStartWithSetup"));
                    }
                    version = xmlEle.Element("Version").Value;
                    versionLevel = xmlEle.Element("VersionLevel").Value;
                    AppName = xmlEle.Element("Name").Value;
                    exeName = AppName + ".exe";
                }
                // An empty VersionLevel becomes "Alpha" for the package name.
                if (string.IsNullOrWhiteSpace(versionLevel))
                {
                    versionLevel = "Alpha";
                }

            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(ResourceService.GetString("NcConfig.Package.SoftwareConfigFileInvalid"), appConfig, ex.Message));//Package.SoftwareConfigFileInvalid
            }
        }

        /// <summary>
        /// 解析Bootstrrapper.cfg文件
        /// </summary>
        private void ParseBootstrapper()
        {
            // Unlike the recursive searches, this file is only looked for at the fixed path
            // sourcePath\Bin.
            bootstrapperFilePath = Path.Combine(sourcePath, "Bin", BOOTSTRAPPER_FILE_NAME);
            if (!File.Exists(bootstrapperFilePath))
            {
                throw new Exception(ResourceService.GetString("NcConfig.Package.BootConfigFileNotFound"));
            }

            XmlReaderSettings readerSettings = new XmlReaderSettings()
            {
                IgnoreWhitespace = true,
                IgnoreComments = true,
            };
            using (XmlReader reader = XmlReader.Create(bootstrapperFilePath, readerSettings))
            {
                XmlSerializer ser = new XmlSerializer(typeof(Bootstrapper));
                Bootstrapper = ser.Deserialize(reader) as Bootstrapper;
                // Relative directories are resolved against the Bin folder, not the working
                // directory. For example, "..\Config" becomes sourcePath\Config.
                if (Path.IsPathRooted(Bootstrapper.DefaultConfigDir))
                {
                    DefaultConfigDir = Path.GetFullPath(Bootstrapper.DefaultConfigDir);
                }
                else
                {
                    DefaultConfigDir = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(bootstrapperFilePath), Bootstrapper.DefaultConfigDir));
                }
                if (Path.IsPathRooted(Bootstrapper.ActiveConfigDir))
                {
                    ActiveConfigDir = Path.GetFullPath(Bootstrapper.ActiveConfigDir);
                }
                else
                {
                    ActiveConfigDir = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(bootstrapperFilePath), Bootstrapper.ActiveConfigDir));
                }
                if (Path.IsPathRooted(Bootstrapper.OEMConfigDir))
                {
                    OEMConfigDir = Path.GetFullPath(Bootstrapper.OEMConfigDir);
                }
                else
                {
                    OEMConfigDir = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(bootstrapperFilePath), Bootstrapper.OEMConfigDir));
                }
            }
        }

        /// <summary>
        /// 写入Installer.config
        /// </summary>
        internal void WriteInstallXmlFile()
        {
            // Returns without writing anything once the pack has been cancelled.
            if (DiagnosisPackViewModel.IsCancel) return;
            XElement root = new XElement("Configuration");
            // The OS and framework properties are written with whatever values they hold now.
            FileHelper.AddXml(root, "OSFullName", OSFullName);
            FileHelper.AddXml(root, "OSVersion", OSVersion);
            FileHelper.AddXml(root, "OSArchitecture", OSArchitecture);
            FileHelper.AddXml(root, "FrameworkVersion", FrameworkVersion);

            FileHelper.AddXml(root, "AppConfig", appConfig);
            FileHelper.AddXml(root, "AppName", AppName);
            FileHelper.AddXml(root, "ExeName", exeName);
            FileHelper.AddXml(root, "AutoStartType", autoStartType);
            FileHelper.AddXml(root, "IsCreateShortcut", isCreateShortcut);
            FileHelper.AddXml(root, "IsInstallSunloginClient", isInstallSunloginClient);
            FileHelper.AddXml(root, "IsStartup", isStartup);
            FileHelper.AddXml(root, "BackgroundProcesses", backgroundProcesses);


            // These are the raw values from Bootstrapper.cfg, possibly relative, not the resolved
            // DefaultConfigDir, OEMConfigDir and ActiveConfigDir properties.
            FileHelper.AddXml(root, "DefaultConfigDir", Bootstrapper.DefaultConfigDir);
            FileHelper.AddXml(root, "OEMConfigDir", Bootstrapper.OEMConfigDir);
            FileHelper.AddXml(root, "ActiveConfigDir", Bootstrapper.ActiveConfigDir);

            FileHelper.AddXml(root, "InstallType", installType);
            FileHelper.AddXml(root, "Vendor", Vendor);

            String file = Path.Combine(TempDir, INSTALLER_CONFIG);
            // Replaces any Installer.config already in TempDir.
            root.Save(file);
        }
    }
}
