/*
 * Builds one process-wide object that loads startup configuration and shares it with C# callers
 * and an embedded Lua engine. The constructor sets up the Lua globals, reads an embedded key
 * resource, deserializes Bootstrapper.cfg, resolves the configured directories against the boot
 * directory and runs layered Setting.lua scripts. It then copies the resulting __Setting table
 * into a read-only dictionary, reads names and versions from App.cfg and reads a decrypted vendor
 * name from PackUp.cfg. Every directory property reads the bootstrapper, so the constructor's call
 * order matters. After construction, the public Lua helpers run scripts against the same engine
 * that holds the settings.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Project;
using ICSharpCode.SharpDevelop.Workbench;

namespace NcConfig
{
    using LuaNet;
    using NcConfig.ConfigHelper;
    using Bootstrapper = Bravevia.Phoenix.Framework.BootSetting.Bootstrapper;

    /// <summary>
    /// The constructor is private, so the only instance is the one created on first access to
    /// Instance.
    /// </summary>
    public class Phoenix : DynamicObject, IDisposable
    {
        #region 默认配置内容

        /// <summary>
        /// Configuration file and folder names. PRE_SETTING and NAME_SETTING are the Lua settings
        /// table name with and without a trailing dot, used to build paths such as
        /// "__Setting.BootDir".
        /// </summary>
        public const string TOPOLOGY_DESC_CONFIG = "TopologyDesc.cfg";
        public const string THREE_LEVEL_CONFIG = "ThreeLevel.cfg";
        public const string MOD_DLL_FILE_NAME = "Mods.dll";
        public const string MODZ_DLL_FILE_NAME = "ModsZ.dll";
        public const string IOMAP_FILE_NAME = "IOMap.cfg";
        public const string IO_DESC_FILE_NAME = "IODesc.cfg";
        public const string IOMAP_DLL_FILE_NAME = "IOMap.cfg.dll";
        public const string BOOTSTRAPPER_FILE_NAME = "Bootstrapper.cfg";
        public const string CONFIG_FILE_NAME = "Config.cfg";
        public const string SETTING_FILE_NAME = "Setting.lua";
        public const string PRE_SETTING = "__Setting.";
        public const string NAME_SETTING = "__Setting";
        public const string TOCS_FILE_NAME = "Tocs.lua";
        public const string APP_CFG_FILE_NAME = "App.cfg";
        public const string PACK_UP_CFG_FILE_NAME = "PackUp.cfg";
        public const string PACK_UP_FOLDER = "PackUp";
        public const string TOOLS_FOLDER = "Tools";

        #endregion

        #region 文件路径字段

        /// <summary>
        /// Set by LoadBootstrapper, either deserialized from file or a default instance. Every
        /// directory property dereferences it, so it must be loaded before any of them is read.
        /// </summary>
        private Bootstrapper bootstrapper;

        /// <summary>
        /// 基础加载脚本
        /// </summary>
        public string AppCfgFilePath
        {
            // Always BootDir\App.cfg; LoadAppConfig checks that it exists before loading it.
            get { return Path.Combine(BootDir, APP_CFG_FILE_NAME); }
        }

        private string packUpCfgFilePath = string.Empty;

        /// <summary>
        /// 打包文件（卖点信息）
        /// </summary>
        public string PackUpCfgFilePath
        {
            get
            {
                // Prefers BootDir\PackUp\PackUp.cfg and falls back to
                // BootDir\Tools\PackUp\PackUp.cfg. The fallback path is returned even when that
                // file is missing too, so callers must still test File.Exists.
                packUpCfgFilePath = Path.Combine(BootDir, PACK_UP_FOLDER, PACK_UP_CFG_FILE_NAME);
                if(!File.Exists(packUpCfgFilePath)) packUpCfgFilePath = Path.Combine(BootDir, TOOLS_FOLDER, PACK_UP_FOLDER, PACK_UP_CFG_FILE_NAME);
                return packUpCfgFilePath;
            }
        }
        #endregion

        #region 配置窗口信息字段
        /// <summary>
        /// Stays empty until ProcessName is first read, which fills it from ConfigManager.
        /// </summary>
        private string processName = string.Empty;
        private string appName = "NcStudio";
        private string vendor = "Bravevia";
        #endregion

        #region 缓存

        /// <summary>
        /// 缓存文件中的Setting节点
        /// 能在Lua控制端直接返回结果值，应设这些值为只读
        /// </summary>
        private readonly ConcurrentDictionary<string, object> settingItems = new ConcurrentDictionary<string, object>();

        /// <summary>
        /// 与Lua引擎交互的桥梁
        /// 获取或设置变量
        /// 运行字符串脚本
        /// </summary>
        private readonly NLua lua;
        #endregion

        #region 构造

        private Phoenix()
        {
            // Creates the Lua tables before anything else, because LoadSetting writes fields into
            // __Setting and would fail if the table did not exist.
            lua = new NLua();
            lua.DoString("Phoenix={}");
            lua.DoString("__G={}");
            lua.DoString("__Setting={}");
            // Phoenix.G and __G name the same table, and Phoenix.G.Setting and __Setting name the
            // same table, so a script's write through either name is visible through the other.
            lua.DoString("Phoenix.G=__G");
            lua.DoString("Phoenix.G.Setting=__Setting");
            // Defines Load_Assembly as a function that does nothing. luanet.import_type is then
            // replaced so that any call to it returns that function, and calling the returned
            // value has no effect.
            lua.DoString("function Load_Assembly(aby) end");
            lua.DoString("luanet.import_type = function() return Load_Assembly end");

            // Runs before LoadPackUpConfig, which calls Decrypt and needs privateKey to be filled.
            ReadPrivateKey();

            // Must run before LoadSetting, because the directory properties it reads dereference
            // bootstrapper.
            LoadBootstrapper();

            LoadSetting();

            // Runs after LoadSetting. TryAdd never overwrites, so entries copied by LoadSetting
            // win, and this pass only adds keys LoadSetting skipped, such as when no script
            // succeeded.
            LoadCache();
            LoadAppConfig();

            // Any exception from loading or decrypting PackUp.cfg is not caught here, so it
            // escapes the constructor and the first Instance access.
            LoadPackUpConfig();
        }
        #endregion

        #region 属性
        /// <summary>
        /// Manifest resource name of the embedded key text, read once by ReadPrivateKey.
        /// </summary>
        private static readonly string privateKeyFile = "NcConfig.ConfigHelper.Resources.PrivateKey";
        private static string privateKey = string.Empty;

        private static Phoenix instance = null;
        public static Phoenix Instance
        {
            get
            {
                // Creates the instance on the first read; later reads return the same object.
                return instance ?? (instance = new Phoenix());
            }
        }

        /// <summary>
        /// 基本目录
        /// </summary>
        public string BootDir
        {
            // All relative directory settings below are resolved against this directory.
            get { return ConfigManager.BaseDirectory; }
        }

        /// <summary>
        /// 出厂配置目录
        /// </summary>
        private string _defaultConfigDir;
        public string DefaultConfigDir
        {
            get
            {
                // Like the other directory properties, this returns null when unset (callers test
                // for null), and nothing is cached then.
                if (_defaultConfigDir == null)
                {
                    // A relative value is combined with BootDir and normalized; a rooted value is
                    // only normalized. The result is cached once it is non-null.
                    if (bootstrapper.DefaultConfigDir == null) return null;
                    if (Path.IsPathRooted(bootstrapper.DefaultConfigDir))
                    {
                        _defaultConfigDir = Path.GetFullPath(bootstrapper.DefaultConfigDir);
                    }
                    else
                    {
                        _defaultConfigDir = Path.GetFullPath(Path.Combine(BootDir, bootstrapper.DefaultConfigDir));
                    }
                }
                return _defaultConfigDir;
            }
        }

        /// <summary>
        /// OEM配置目录
        /// </summary>
        private string _oemConfigDir;
        public string OEMConfigDir
        {
            get
            {
                if (_oemConfigDir == null)
                {
                    // Same resolution and caching rule as DefaultConfigDir.
                    if (bootstrapper.OEMConfigDir == null) return null;
                    if (Path.IsPathRooted(bootstrapper.OEMConfigDir))
                    {
                        _oemConfigDir = Path.GetFullPath(bootstrapper.OEMConfigDir);
                    }
                    else
                    {
                        _oemConfigDir = Path.GetFullPath(Path.Combine(BootDir, bootstrapper.OEMConfigDir));
                    }
                }
                return _oemConfigDir;
            }
        }

        /// <summary>
        /// 当前机床配置文件夹
        /// </summary>
        private string _activeConfigDir;
        public string ActiveConfigDir
        {
            get
            {
                if (_activeConfigDir == null)
                {
                    // Example: with BootDir "C:\App" and a setting of "..\Cfg", Path.Combine gives
                    // "C:\App\..\Cfg" and GetFullPath collapses it to "C:\Cfg".
                    string t = bootstrapper.ActiveConfigDir;
                    if (t == null) return null;
                    if (Path.IsPathRooted(t))
                    {
                        _activeConfigDir = Path.GetFullPath(t);
                    }
                    else
                    {
                        _activeConfigDir = Path.GetFullPath(Path.Combine(BootDir, t));
                    }
                }
                return _activeConfigDir;
            }
        }

        private string _addInsDir;
        public string AddInsDir
        {
            get
            {
                if (_addInsDir == null)
                {
                    // Same resolution and caching rule as DefaultConfigDir.
                    if (bootstrapper.AddInsDir == null) return null;
                    if (Path.IsPathRooted(bootstrapper.AddInsDir))
                    {
                        _addInsDir = Path.GetFullPath(bootstrapper.AddInsDir);
                    }
                    else
                    {
                        _addInsDir = Path.GetFullPath(Path.Combine(BootDir, bootstrapper.AddInsDir));
                    }
                }
                return _addInsDir;
            }
        }

        private string _tocsDir;
        public string TocsDir
        {
            get
            {
                if (_tocsDir == null)
                {
                    // Same resolution and caching rule as DefaultConfigDir.
                    if (bootstrapper.TocsDir == null) return null;
                    if (Path.IsPathRooted(bootstrapper.TocsDir))
                    {
                        _tocsDir = Path.GetFullPath(bootstrapper.TocsDir);
                    }
                    else
                    {
                        _tocsDir = Path.GetFullPath(Path.Combine(BootDir, bootstrapper.TocsDir));
                    }
                }
                return _tocsDir;
            }
        }

        private string _uiDir;
        public string UIDir
        {
            get
            {
                if (_uiDir == null)
                {
                    // Same resolution and caching rule as DefaultConfigDir.
                    if (bootstrapper.UIDir == null) return null;
                    if (Path.IsPathRooted(bootstrapper.UIDir))
                    {
                        _uiDir = Path.GetFullPath(bootstrapper.UIDir);
                    }
                    else
                    {
                        _uiDir = Path.GetFullPath(Path.Combine(BootDir, bootstrapper.UIDir));
                    }
                }
                return _uiDir;
            }
        }

        private string _machineDir;
        public string MachineDir
        {
            get
            {
                if (_machineDir == null)
                {
                    // An explicit MachineDir setting takes precedence; otherwise the folder is
                    // "Machine" under ActiveConfigDir, and with neither the result stays null.
                    if (bootstrapper.MachineDir != null)
                    {
                        if (Path.IsPathRooted(bootstrapper.MachineDir))
                        {
                            _machineDir = Path.GetFullPath(bootstrapper.MachineDir);
                        }
                        else
                        {
                            _machineDir = Path.GetFullPath(Path.Combine(BootDir, bootstrapper.MachineDir));
                        }
                    }
                    else if (ActiveConfigDir != null)
                    {
                        _machineDir = Path.GetFullPath(Path.Combine(ActiveConfigDir, "Machine/"));
                    }
                    
                    // Reading this property creates the folder on disk when it is missing, which
                    // happens during construction because LoadSetting reads it.
                    if(!string.IsNullOrEmpty(_machineDir) && !Directory.Exists(_machineDir)) Directory.CreateDirectory(_machineDir);
                }
                return _machineDir;
            }
        }

        private string _dacDir;
        public string DAC
        {
            get
            {
                // Unlike the cached properties, this one is recomputed on every read and creates
                // the _DAC folder if it is missing. When ActiveConfigDir is null, it returns
                // whatever was stored before, which is null initially.
                if (ActiveConfigDir != null)
                {
                    _dacDir = Path.GetFullPath(Path.Combine(ActiveConfigDir, "_DAC/"));
                }
                if(!string.IsNullOrEmpty(_dacDir) && !Directory.Exists(_dacDir)) Directory.CreateDirectory(_dacDir);
                return _dacDir;
            }
        }

        private string _pmtsDir;
        public string PmtDir
        {
            get
            {
                // Same pattern as DAC, using the Pmts folder under ActiveConfigDir.
                if (ActiveConfigDir != null)
                {
                    _pmtsDir = Path.GetFullPath(Path.Combine(ActiveConfigDir, "Pmts/"));
                }
                if(!string.IsNullOrEmpty(_pmtsDir) && !Directory.Exists(_pmtsDir)) Directory.CreateDirectory(_pmtsDir);
                return _pmtsDir;
            }
        }

        /// <summary>
        /// 进程名。主配置窗体的标题。
        /// </summary>
        public string ProcessName
        {
            get
            {
                // A blank value is treated as unset and is refilled from ConfigManager on each
                // read until it is non-blank.
                if (string.IsNullOrWhiteSpace(processName))
                {
                    processName = ConfigManager.ProcessName;
                }
                return processName;
            }
        }

        /// <summary>
        /// 应用的名称
        /// </summary>
        public string AppName
        {
            get
            {
                // appName becomes null when App.cfg exists but has no Name element; in that case
                // this falls back to the processName field.
                if (string.IsNullOrWhiteSpace(appName))
                {
                    return processName;
                }
                return appName;
            }
        }

        private string setupName;

        /// <summary>
        /// 安装客户端程序时对话框的标题
        /// 属于客户端程序的一部分，但又是静态的
        /// </summary>
        public string SetupName
        {
            get { return setupName; }
            set
            {
                // These setters only store the value; the equality check skips redundant
                // assignments.
                if (setupName == value) return;
                setupName = value;
            }
        }

        private string version;

        /// <summary>
        /// 版本号。
        /// 属于客户端程序的一部分，但又是静态的
        /// </summary>
        public string Version
        {
            get { return version; }
            set
            {
                if (version == value) return;
                version = value;
            }
        }

        private string versionLevel;

        /// <summary>
        /// 版本级别，显示在主配置窗体的titleBar中。
        /// </summary>
        public string VersionLevel
        {
            get { return versionLevel; }
            set
            {
                if (versionLevel == value) return;
                versionLevel = value;
            }
        }

        /// <summary>
        /// 公司名称
        /// </summary>
        public string Vendor
        {
            get { return vendor; }
            set
            {
                if (vendor == value) return;
                vendor = value;
            }
        }

        /// <summary>
        /// 全局变量G的前缀
        /// 前缀直接跟G变量名，不需要另外添加符号
        /// </summary>
        public static string Prefix_G
        {
            // A G variable name is appended directly, e.g. "Phoenix.G." + "Speed" gives
            // "Phoenix.G.Speed".
            get { return "Phoenix.G."; }
        }

        /// <summary>
        /// G变量的简写
        /// </summary>
        public static string Brief_Prefix_G
        {
            // Short form of Prefix_G, e.g. "G.Speed".
            get { return "G."; }
        }

        /// <summary>
        /// 通知变量的前缀
        /// </summary>
        public static string Prefix_Sharp
        {
            // Marks notification variables, e.g. "#" + name.
            get { return "#"; }
        }
        #endregion

        private static void ReadPrivateKey()
        {
            // Loads the key text from this assembly's resources. Decrypt Base64-decodes it later,
            // so it is kept as a string here.
            Assembly myAssembly = Assembly.GetAssembly(typeof(Phoenix));
            using (Stream myStream = myAssembly.GetManifestResourceStream(privateKeyFile))
            {
                byte[] byRead = new byte[myStream.Length];
                myStream.Read(byRead, 0, byRead.Length);
                privateKey = Encoding.Default.GetString(byRead);
            }
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string Decrypt(string str)
        {
            if (String.IsNullOrWhiteSpace(str)) return null;
            // The stored key string is Base64 text. It is decoded to get the XML key passed to
            // RSADecrypt, while str is the Base64 ciphertext. Blank input returns null without
            // attempting decryption.
            return RSADecrypt(Encoding.Default.GetString(Convert.FromBase64String(privateKey)), str);
        }

        private static string RSADecrypt(string xmlPublicKey, string content)
        {
            string decryptStr = string.Empty;
            using (RSACryptoServiceProvider rsaCsp = new RSACryptoServiceProvider())
            {
                // Loads the key parameters from XML; decryption needs the private part of the key
                // to be present.
                rsaCsp.FromXmlString(xmlPublicKey);
                // Passing false selects PKCS#1 v1.5 padding rather than OAEP. Malformed Base64 or
                // a ciphertext that does not match the key throws, and nothing here catches it.
                byte[] plainbytes = rsaCsp.Decrypt(Convert.FromBase64String(content), false);
                decryptStr = Encoding.Default.GetString(plainbytes);
            }

            return decryptStr;
        }

        public Dictionary<string, List<string>> TocsDict
        {
            get
            {
                Dictionary<string, List<string>> tocsDict = new Dictionary<string, List<string>>();

                // Rebuilt on each read from the solution open in SharpDevelop; with no solution
                // open, the result is empty.
                if (SD.ProjectService.CurrentSolution == null) return tocsDict;

                foreach (var item in SD.ProjectService.CurrentSolution?.Items)
                {
                    // Expects a two-level layout: each top-level item and each child is cast to
                    // ISolutionFolder. Any other item kind throws InvalidCastException.
                    foreach (var folder in ((ISolutionFolder)item)?.Items)
                    {
                        ISolutionFolder f = (ISolutionFolder)folder;
                        // Keys are the second-level folder names and values are their files'
                        // names. Two folders with the same name make Dictionary.Add throw.
                        tocsDict.Add(f.Name, new List<string>());
                        
                        foreach (var fileItem in f.Items)
                        {
                            ISolutionFileItem file = (ISolutionFileItem)fileItem;
                            tocsDict[f.Name].Add(file.FileName.ToString());
                        }
                    }
                }

                return tocsDict;
            }
        }

        /// <summary>
        /// string索引
        /// 仅用于Setting表的启动参数序列化查询
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public object this[string key]
        {
            get
            {
                try
                {
                    object t;
                    // A missing key yields null rather than an exception. A null key makes
                    // TryGetValue throw, and that error is rewrapped with the localized message.
                    settingItems.TryGetValue(key, out t);
                    return t;
                }
                catch (Exception ex)
                {
                    throw new Exception(string.Format(ResourceService.GetString("NcConfig.ConfigHelper.FailedToFindSetting"), key, ex.Message));
                }
            }
            set
            {
                // Settings are read-only through this indexer, so any assignment throws.
                throw new Exception(ResourceService.GetString("NcConfig.ConfigHelper.SettingIsReadOnly"));
            }
        }

        /// <summary>
        /// 加载启动信息
        /// </summary>
        private void LoadBootstrapper()
        {
            string fileName = Path.Combine(BootDir,BOOTSTRAPPER_FILE_NAME);
            // Without Bootstrapper.cfg, a default Bootstrapper is used, and directory settings it
            // leaves null make the matching properties return null.
            if (!File.Exists(fileName))
            {
                bootstrapper = new Bootstrapper();
                return;
            }

            XmlReaderSettings xrSettings = new XmlReaderSettings()
            {
                IgnoreWhitespace = true,
                IgnoreComments = true,
            };

            using (XmlReader rd = XmlReader.Create(fileName, xrSettings))
            {
                XmlSerializer ser = new XmlSerializer(typeof(Bootstrapper));
                // Comments and whitespace are skipped by the reader settings before the XML is
                // mapped onto Bootstrapper.
                bootstrapper = ser.Deserialize(rd) as Bootstrapper;
            }
        }

        /// <summary>
        /// 将路径转换为可放入Lua单引号字符串的形式
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private static string ToLuaPath(string path)
        {
            // Backslashes are replaced first, so the backslash added to escape a quote is not
            // turned into a slash. Example: C:\It's becomes C:/It\'s.
            return path.Replace("\\", "/").Replace("'", "\\'");
        }

        /// <summary>
        /// 加载Setting.lua文件
        /// </summary>
        private void LoadSetting()
        {
            bool isSuccess = false;

            // The resolved directories are written into __Setting before any Setting.lua runs, so
            // those scripts can read and build on them.
            if (BootDir != null)
            {
                lua.DoString(string.Format("__Setting.BootDir='{0}'", ToLuaPath(BootDir)));
            }

            if (ActiveConfigDir != null)
            {
                lua.DoString(string.Format("__Setting.ActiveConfigDir='{0}'", ToLuaPath(ActiveConfigDir)));
            }

            if (OEMConfigDir != null)
            {
                lua.DoString(string.Format("__Setting.OEMConfigDir='{0}'", ToLuaPath(OEMConfigDir)));
            }

            if (DefaultConfigDir != null)
            {
                lua.DoString(string.Format("__Setting.DefaultConfigDir='{0}'", ToLuaPath(DefaultConfigDir)));
            }

            if (AddInsDir != null)
            {
                lua.DoString(string.Format("__Setting.AddInsDir='{0}'", ToLuaPath(AddInsDir)));
            }

            if (TocsDir != null)
            {
                lua.DoString(string.Format("__Setting.TocsDir='{0}'", ToLuaPath(TocsDir)));
            }

            if (UIDir != null)
            {
                lua.DoString(string.Format("__Setting.UIDir='{0}'", ToLuaPath(UIDir)));
            }

            if (MachineDir != null)
            {
                lua.DoString(string.Format("__Setting.MachineDir='{0}'", ToLuaPath(MachineDir)));
            }

            if (PmtDir != null)
            {
                lua.DoString(string.Format("__Setting.PmtDir='{0}'", ToLuaPath(PmtDir)));
            }

            if (DAC != null)
            {
                lua.DoString(string.Format("__Setting.DAC='{0}'", ToLuaPath(DAC)));
            }

            // The scripts run in the order boot, default, OEM, then active configuration
            // directory. A later script can overwrite values set by an earlier one, so the active
            // machine configuration has the last word.
            string bootFilePath = Path.Combine(BootDir, SETTING_FILE_NAME);
            if (File.Exists(bootFilePath))
            {
                try
                {
                    lua.DoFile(bootFilePath);
                    isSuccess = true;
                }
                catch
                {
                    isSuccess = false;
                    // A failing script is reported in the build message view and loading continues
                    // with the next layer.
                    TaskService.BuildMessageViewCategory.AppendLine(ResourceService.GetString("NcConfig.FileDamage") + bootFilePath);
                }
            }

            if (DefaultConfigDir != null)
            {
                string defaultFilePath = Path.Combine(DefaultConfigDir, SETTING_FILE_NAME);
                if (File.Exists(defaultFilePath))
                {
                    try
                    {
                        lua.DoFile(defaultFilePath);
                        isSuccess = true;
                    }
                    catch
                    {
                        isSuccess= false;
                        TaskService.BuildMessageViewCategory.AppendLine(ResourceService.GetString("NcConfig.FileDamage") + defaultFilePath);
                    }
                }
            }

            if (OEMConfigDir != null)
            {
                string OEMFilePath = Path.Combine(OEMConfigDir, SETTING_FILE_NAME);
                if (File.Exists(OEMFilePath))
                {
                    try
                    {
                        lua.DoFile(OEMFilePath);
                        isSuccess = true;
                    }
                    catch
                    {
                        isSuccess = false;
                        TaskService.BuildMessageViewCategory.AppendLine(ResourceService.GetString("NcConfig.FileDamage") + OEMFilePath);
                    }
                }
            }

            if (ActiveConfigDir != null)
            {
                string machineFilePath = Path.Combine(ActiveConfigDir, SETTING_FILE_NAME);
                if (File.Exists(machineFilePath))
                {
                    try
                    {
                        lua.DoFile(machineFilePath);
                        isSuccess = true;
                    }
                    catch
                    {
                        isSuccess = false;
                        TaskService.BuildMessageViewCategory.AppendLine(ResourceService.GetString("NcConfig.FileDamage") + machineFilePath);
                    }
                }
            }

            // isSuccess reflects only the last script that existed. If none existed, or the last
            // one threw, nothing is copied here and LoadCache does the copying instead.
            if (!isSuccess) return;

            object obj = lua[NAME_SETTING];
            foreach (var item in lua.GetTableItems(obj))
            {
                // Each value is read back by its dotted path, e.g. "__Setting.BootDir". Null
                // values are skipped, and TryAdd keeps the first value stored for a key.
                object o = lua[Phoenix.PRE_SETTING + item.Key.ToString()];
                if (o != null)
                {
                    settingItems.TryAdd(item.Key.ToString(), o);
                }
            }
        }

        /// <summary>
        /// 加载临时目录的缓存信息
        /// </summary>
        private void LoadCache()
        {
            // A null result ends the method without adding anything.
            Dictionary<object, object> table = lua.GetTableItemsByPath(Phoenix.NAME_SETTING);
            if (table == null) return;

            foreach (var item in table)
            {
                // Lua keys or values that come back null are skipped, since the dictionary cannot
                // hold a null key.
                if (item.Key == null || item.Value == null) continue;
                settingItems.TryAdd(item.Key.ToString(), item.Value);
            }
        }

        /// <summary>
        /// 加载NC客户端程序的配置信息
        /// </summary>
        private void LoadAppConfig()
        {
            if (File.Exists(AppCfgFilePath))
            {
                XElement doc = XElement.Load(AppCfgFilePath);
                // A missing element yields null through ?., so an App.cfg without Name clears the
                // built-in application name and AppName then falls back to the process name.
                appName = doc.Element("Name")?.Value;
                setupName = doc.Element("SetupName")?.Value;
                version = doc.Element("Version")?.Value;
                versionLevel = doc.Element("VersionLevel")?.Value;
            }
        }

        /// <summary>
        /// 加载打包文档的配置信息
        /// </summary>
        private void LoadPackUpConfig()
        {
            if (File.Exists(PackUpCfgFilePath))
            {
                // The Vendor element holds Base64 ciphertext. A missing or blank element gives
                // null from Decrypt, and the default vendor is kept.
                string t = Decrypt(XElement.Load(PackUpCfgFilePath).Element("Vendor")?.Value);
                if (!string.IsNullOrWhiteSpace(t))
                {
                    this.Vendor = t;
                }
            }
        }

        #region Lua引擎公开的API
        /// <summary>
        /// 执行一个脚本文件。
        /// </summary>
        /// <param name="path"></param>
        public void DoFile(string path)
        {
            // Scripts run in the same engine as the settings, so they can read and change Phoenix,
            // __G and __Setting. Changes are not copied back into the setting dictionary.
            lua.DoFile(path);
        }

        /// <summary>
        /// 执行一个lua脚本。
        /// </summary>
        /// <param name="text">lua脚本</param>
        public object[] DoString(string text)
        {
            // Returns whatever values the chunk returns, as given by the engine.
            return lua.DoString(text);
        }

        /// <summary>
        /// 表操作
        /// 返回一个以(键，值)为元素的字典。
        /// 有两个重载，一个以表对象为参数，另一个以表的变量名为参数。
        /// </summary>
        /// <param name="luaTable"></param>
        /// <returns></returns>
        public Dictionary<object, object> GetTableItems(object luaTable)
        {
            // Accepts a table object obtained from the engine, such as the value of
            // lua[NAME_SETTING].
            return lua.GetTableItems(luaTable);
        }

        /// <summary>
        /// 表操作
        /// 返回一个以(键，值)为元素的字典。
        /// 有两个重载，一个以表对象为参数，另一个以表的变量名为参数。
        /// </summary>
        /// <param name="luaTableName"></param>
        /// <returns></returns>
        public Dictionary<object, object> GetTableItemsByPath(string luaTableName)
        {
            // Looks the table up by name or dotted path, e.g. "__Setting".
            return lua.GetTableItemsByPath(luaTableName);
        }

        public void Dispose()
        {
            // Releases the Lua engine; the static instance field still points to this object
            // afterwards.
            lua.Dispose();
        }
        #endregion
    }
}
