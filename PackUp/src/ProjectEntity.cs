/*
 * Models a packaging project and reads the directory being packaged. Project holds the settings,
 * and OnInitialize fills it in order. It finds the AppConfig file anywhere under Path and takes
 * setup name, versions, executable name and language path from it. It then deserializes
 * Bin\Bootstrapper.cfg to resolve ActiveConfigDir. Last, it builds LanguageList from
 * StringResources.*.resx files. CheckPath is a lighter check that only reparses AppConfig. The
 * other classes are small data holders for languages, transferred files, machine directories and
 * config folders.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace PackUp
{
    public enum AutoStartType
    {
        /// <summary>
        /// 未知
        /// </summary>
        None = 0,

        /// <summary>
        /// 开机自启动
        /// </summary>
        Complate = 1,

        /// <summary>
        /// 独立自启动
        /// </summary>
        Exclusive = 2
    }

    internal enum InstallType
    {
        PC = 0,
        AIO = 1
    }

    [Serializable]
    class Project
    {
        /// <summary>
        /// Filled by GenerateLanguageList, which appends and never clears the list.
        /// </summary>
        public List<LanguageInfo> LanguageList { get; internal set; } = new List<LanguageInfo>();
        /// <summary>
        /// This default and ExeName are overwritten by ParserAppConfig, which keeps ExeName equal
        /// to this value plus ".exe".
        /// </summary>
        internal string ExeNameWithoutExtension { get; set; } = "NcStudio";
        internal string ExeName { get; set; } = "NcStudio.exe";
        internal string InstallPath { get; set; } = @"C:\Program Files\Bravevia\NcStudio";
        internal Project()
        {
            // Typed as a list of object, so AppData, ConfigData and MachineData entries can sit in
            // it side by side.
            TransformDatas = new List<object>();
        }
        internal string MachineModel { get; set; } = String.Empty;
        /// <summary>
        /// 打包目录
        /// </summary>
        [XmlElement("Path")]
        internal string Path { get; set; } = String.Empty;

        /// <summary>
        /// 背包
        /// </summary>
        [XmlElement("BackBagsPath")]
        internal string BackBagsPath { get; set; } = String.Empty;

        /// <summary>
        /// 语言
        /// </summary>
        [XmlElement("LangPath")]
        internal string LangPath { get; set; } = String.Empty;

        /// <summary>
        /// 是否显示语言选择界面
        /// </summary>
        [XmlElement("IsShowLangDialog")]
        internal bool IsShowLangDialog { get; set; } = true;

        /// <summary>
        /// 默认语言
        /// </summary>
        [XmlElement("DefaultLanguage")]
        internal string DefaultLanguage { get; set; } = String.Empty;

        [XmlElement("IsTransformParameter")]
        internal bool IsTransformParameter { get; set; } = true;

        /// <summary>
        /// 是否保留机床配置
        /// </summary>
        [XmlElement("IsReservedMachine")]
        internal bool IsReservedMachine { get; set; } = true;

        /// <summary>
        /// 是否全新安装
        /// </summary>
        [XmlElement("IsFreshInstall")]
        internal bool IsFreshInstall { get; set; } = true;

        /// <summary>
        /// 是否创建快捷方式
        /// </summary>
        [XmlElement("IsCreateShortcut")]
        internal bool IsCreateShortcut { get; set; } = true;

        /// <summary>
        /// 是否安装Nc-Cloud
        /// </summary>
        [XmlElement("IsInstallNcCloud")]
        internal bool IsInstallNcCloud { get; set; } = true;

        /// <summary>
        /// 安装前操作
        /// </summary>
         [XmlElement("BeforeSetup")]
        internal string BeforeSetup { get; set; } = String.Empty;

        /// <summary>
        /// 安装后操作
        /// </summary>
        [XmlElement("AfterSetup")]
        internal string AfterSetup { get; set; } = String.Empty;

        /// <summary>
        /// 打包前操作
        /// </summary>
        [XmlElement("BeforePackup")]
        internal string BeforePackup { get; set; } = String.Empty;

        /// <summary>
        /// 打包后的操作
        /// </summary>
        [XmlElement("AfterPackup")]
        internal string AfterPackup { get; set; } = String.Empty;

        /// <summary>
        /// 安装前的后台任务
        /// </summary>
        [XmlElement("BackgroundProcesses")]
        internal string BackgroundProcesses { get; set; } = String.Empty;
        /// <summary>
        /// Stays null until ParserBootstrapper runs.
        /// </summary>
        internal Bootstrapper Bootstrapper { get; set; }
        /// <summary>
        /// After ParserBootstrapper this is always Path\Bin\Bootstrapper.cfg.
        /// </summary>
        internal string BootstrapperFilePath { get; set; }
        internal const string BOOTSTRAPPER_FILE_NAME = "Bootstrapper.cfg";

        /// <summary>
        /// 名称
        /// </summary>
        [XmlElement("Name")]
        internal string Name { get; set; }
        /// <summary>
        /// An empty AppConfig counts as valid without touching disk. A missing Path directory or no
        /// matching file returns false, and otherwise the files are parsed, which updates Name,
        /// Version and ExeName. Access denied is reported to the user as false. Any other failure
        /// becomes an exception that names AppConfig.
        /// </summary>
        internal bool CheckPath()
        {
            try
            {
                if (String.IsNullOrWhiteSpace(AppConfig))
                {
                    return true;
                }
                if (!Directory.Exists(Path))
                {
                    return false;
                }
                // AppConfig is used as a search pattern, so "App.cfg" matches every App.cfg in
                // every subfolder of Path.
                var files = Directory.GetFiles(Path, AppConfig, SearchOption.AllDirectories);
                if (files.Length == 0)
                {
                    return false;
                }
                ParserAppConfig(files);
                return true;
            }
            catch (UnauthorizedAccessException)
            {
                MessageBox.Show("打包路径没有访问权限", Properties.Resources.Msg_WarningTitle);
                return false;
            }
            catch (Exception ex)
            {
                // The inner exception's message is appended after the file name.
                throw new Exception(String.Format("软件配置文件{0}内容不合法!" + ex.Message, AppConfig));
            }
        }

        /// <summary>
        /// 配置文件
        /// </summary>
        [XmlElement("AppConfig")]
        internal string AppConfig { get; set; }

        /// <summary>
        /// Absolute directory set by ParserBootstrapper from Bootstrapper.ActiveConfigDir.
        /// </summary>
        internal string ActiveConfigDir { get; set; }

        internal string PackUpName { get; set; }

        /// <summary>
        /// 打包软件版本号
        /// </summary>
        [XmlElement("Version")]
        internal string Version { get; set; }

        /// <summary>
        /// 打包软件版本等级
        /// </summary>
        [XmlElement("VersionLevel")]
        internal string VersionLevel { get; set; }

        [XmlElement("Version")]
        internal string ToolVersion { get; set; }

        /// <summary>
        /// Every matching file overwrites the same properties, so with several files the last one
        /// returned by Directory.GetFiles wins. A missing SetupName, Version, VersionLevel or Name
        /// element fails on .Value, and like the prefix check it is replaced by one generic
        /// exception. LangPath is optional and keeps its previous value when absent.
        /// </summary>
        internal void ParserAppConfig(string[] files)
        {
            try
            {
                foreach (var item in files)
                {
                    XElement xNode = XElement.Load(item);
                    Name = xNode.Element("SetupName").Value;
                    // Case-sensitive prefix test: "SetupTool" passes, while "setupTool" or
                    // "MySetup" is rejected.
                    if (!Name.StartsWith("Setup"))
                    {
                        throw new Exception("SetupName 必须以Setup为首。");
                    }
                    Version = xNode.Element("Version").Value;
                    VersionLevel = xNode.Element("VersionLevel").Value;
                    ExeNameWithoutExtension = xNode.Element("Name").Value;
                    // For example, a Name element of "Tool" gives ExeName "Tool.exe".
                    ExeName = ExeNameWithoutExtension + ".exe";
                    XElement lang = xNode.Element("LangPath");
                    if (lang != null)
                    {
                        LangPath = lang.Value;
                    }
                }
            }
            catch
            {
                throw new Exception("App.cfg文件内容不合法");
            }
        }

        /// <summary>
        /// 自启动方式
        /// </summary>
        [XmlElement("AutoStartType")]
        internal AutoStartType AutoStartType { get; set; }

        [XmlElement("IsInstallSunloginClient")]
        internal bool IsInstallSunloginClient { get; set; }

        [XmlElement("IsStartup")]
        internal bool IsStartup { get; set; }

        /// <summary>
        /// 安装方式
        /// </summary>
        internal InstallType InstallType { get; set; }
        
        internal List<object> TransformDatas { get; set; }

        internal bool IsCustomPackUp { get; set; }

        internal bool IsCheckMachine { get; set; }

        /// <summary>
        /// 供应商
        /// </summary>
        internal string Vendor { get; set; }

        internal string VendorCryptograph { get; set; }

        /// <summary>
        /// 打包软件的LOGO
        /// </summary>
        internal Icon PackUpIcon { get; set; }

        internal string PackUpIconCryptograph { get; set; }

        /// <summary>
        /// 安装软件的LOGO
        /// </summary>
        internal Icon SetupIcon { get; set; }

        internal string SetupIconCryptograph { get; set; }

        internal Bitmap SetupBackgroundImage { get; set; }

        internal string SetupBackgroundImageCryptograph { get; set; }

        internal Bitmap SetupHeaderImage { get; set; }

        internal string SetupHeaderImageCryptograph { get; set; }

        /// <summary>
        /// Unlike CheckPath, an empty AppConfig is an error here. A missing Path directory returns
        /// quietly, leaving Bootstrapper null and LanguageList unchanged. Only AppConfig parsing
        /// errors are rewrapped; failures from ParserBootstrapper and GenerateLanguageList
        /// propagate as thrown, and the language list is built only after the bootstrapper file
        /// parsed.
        /// </summary>
        internal void OnInitialize()
        {
            if (String.IsNullOrWhiteSpace(AppConfig))
            {
                throw new Exception("打包软件配置（appconfig）为空");
            }
            if (!Directory.Exists(Path))
            {
                return;
            }
            var files = Directory.GetFiles(Path, AppConfig, SearchOption.AllDirectories);
            if (files.Length == 0)
            {
                throw new Exception(String.Format("打包软件配置{0}不存在", AppConfig));
            }
            try
            {
                ParserAppConfig(files);
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format("软件配置文件{0}内容不合法!"+ex.Message, AppConfig));
            }
            ParserBootstrapper();
            GenerateLanguageList();
        }

        /// <summary>
        /// Turns each StringResources.&lt;culture&gt;.resx under Path into a LanguageInfo. Files
        /// whose culture name .NET doesn't recognize are logged and collected. The user then sees
        /// their names and chooses Yes to continue without them or No to end the process.
        /// </summary>
        internal void GenerateLanguageList()
        {
            List<string> filenames = new List<string>();
            string[] resxFileNames = Directory.GetFiles(Path, "StringResources.*.resx", SearchOption.AllDirectories);

            foreach (var item in resxFileNames)
            {
                try
                {
                    // The dots in the pattern are unescaped and match any character, and group 1
                    // takes the non-whitespace run between them. For example,
                    // "StringResources.en-US.resx" yields "en-US".
                    System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(System.IO.Path.GetFileName(item), @"StringResources.(\S*).resx");
                    // An unrecognized culture name throws CultureNotFoundException, the only
                    // exception caught below. Any other exception leaves the method.
                    System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo(match.Groups[1].Value);
                    LanguageInfo language = new LanguageInfo()
                    {
                        Name = ci.TwoLetterISOLanguageName,
                        Culture = match.Groups[1].Value,
                        NativeName = ci.NativeName
                    };
                    // zh-CN and zh-CHS get the simplified label. Every other zh culture, such as
                    // zh-TW or zh-HK, gets the traditional label.
                    if (language.Name == "zh")
                    {
                        if (language.Culture == "zh-CN" || language.Culture == "zh-CHS")
                        {
                            language.NativeName = "中文(简体)";
                        }
                        else
                        {
                            language.NativeName = "中文(繁体)";
                        }
                    }
                    else
                    {
                        // A specific culture shows its neutral parent's native name, so "en-US" is
                        // listed as "English" rather than with the region. A neutral culture,
                        // whose parent is the invariant culture, keeps its own name.
                        if (ci.Parent != System.Globalization.CultureInfo.InvariantCulture)
                        {
                            ci = ci.Parent;
                            language.NativeName = ci.NativeName;
                        }
                        // Vietnamese always gets this fixed label, whatever CultureInfo reports.
                        if (language.Name == "vi")
                        {
                            language.NativeName = "Tiếng Việt";
                        }
                    }
                    LanguageList.Add(language);
                }
                catch (System.Globalization.CultureNotFoundException e)
                {
                    filenames.Add(item);
                    Log.Write(String.Format("读取语言资源文件: {0} 异常！异常信息: {1}", item, e.Message));
                }
            }

            if (filenames.Count > 0)
            {
                var message = Properties.Resources.Ex_LanguageFileEx + "\n"
                              + Properties.Resources.Ex_InvalidFile + "\n";
                foreach (var item in filenames)
                {
                    message += item + "\n";
                }
                if (MessageBox.Show(message, Properties.Resources.Msg_WarningTitle, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    // Kill ends the process at once, without closing forms or running pending
                    // finally blocks.
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                }
            }
        }

        /// <summary>
        /// Requires Path\Bin\Bootstrapper.cfg and throws if it is absent. After deserializing, a
        /// rooted ActiveConfigDir is only normalized, while a relative one is resolved against the
        /// Bin folder. For example, Path "D:\Pkg" with "..\Config" gives "D:\Pkg\Config".
        /// </summary>
        internal void ParserBootstrapper()
        {
            BootstrapperFilePath = System.IO.Path.Combine(this.Path, "Bin", BOOTSTRAPPER_FILE_NAME);
            if (!File.Exists(BootstrapperFilePath))
            {
                throw new Exception("没有找到Bootstrapper.cfg配置引导文件！");
            }
            var settings = new XmlReaderSettings { IgnoreWhitespace = true, IgnoreComments = true };
            using (var reader = XmlReader.Create(BootstrapperFilePath, settings))
            {
                var xs = new XmlSerializer(typeof(Bootstrapper));
                Bootstrapper = xs.Deserialize(reader) as Bootstrapper;
                if (System.IO.Path.IsPathRooted(Bootstrapper.ActiveConfigDir))
                {
                    ActiveConfigDir = System.IO.Path.GetFullPath(Bootstrapper.ActiveConfigDir);
                }
                else
                {
                    string dir = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(BootstrapperFilePath), Bootstrapper.ActiveConfigDir);
                    ActiveConfigDir = System.IO.Path.GetFullPath(dir);
                }
            }
        }
    }

    /// <summary>
    /// XmlSerializer maps elements of Bootstrapper.cfg onto these public properties by name. Of
    /// them, only ActiveConfigDir is read here.
    /// </summary>
    [Serializable]
    public class Bootstrapper
    {
        public String DefaultConfigDir { get; set; }
        public String OEMConfigDir { get; set; }
        public String ActiveConfigDir { get; set; }
        public String TocsDir { get; set; }
        public String UIDir { get; set; }
    }

    /// <summary>
    /// Name holds the two-letter ISO code, Culture the full name taken from the resx file name, and
    /// NativeName the label shown to the user.
    /// </summary>
    public class LanguageInfo 
    {
        internal string Name = String.Empty;
        internal string Culture = String.Empty;
        public string NativeName { get; internal set; } = String.Empty;
    }

    class TransformData
    {
        /// <summary>
        /// Derived classes hide this with new rather than override it. The string returned depends
        /// on the reference's static type, so an AppData seen through a TransformData variable
        /// returns "TransformData".
        /// </summary>
        internal String Name
        {
            get
            {
                return "TransformData";
            }
        }

        internal String File { get; set; }
    }

    class AppData : TransformData
    {
        internal new String Name
        {
            get
            {
                return "AppData";
            }
        }
    }

    class ConfigData : TransformData
    {
        internal new String Name
        {
            get
            {
                return "ConfigData";
            }
        }
    }

    /// <summary>
    /// Not derived from TransformData. It carries a directory in Dir instead of a File.
    /// </summary>
    class MachineData
    {
        internal String Name
        {
            get
            {
                return "MachineData";
            }
        }
        internal String Dir { get; set; }
    }

    /// <summary>
    /// Both values start as empty strings, so they are non-null unless set to null.
    /// </summary>
    class ConfigEntity
    {
        internal String DirectoryName{ get; set; }=String.Empty;

        internal String DisplayName { get; set; }=String.Empty;
    }
}
