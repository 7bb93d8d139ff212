/*
 * Loads a packing project from an XML file into a Project, prepares output paths and names, and
 * writes the Setup.config that the produced installer reads. Initialize must run first: it fills
 * CurrentProject, turning embedded base64 images back into Icon or Bitmap objects through a
 * type-restricted binary deserializer and decrypting the vendor text with an RSA key kept as an
 * embedded resource. CheckPathInvaild then checks the folders, BuildBag starts the build,
 * WriteInstallXmlFile writes the settings with ConfigList, and Finish closes the log before
 * cleaning up. Loading errors are rethrown with a prefix; later steps log and return or swallow
 * them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace PackUp
{
    /// <summary>
    /// 打包配置
    /// </summary>
    internal class PackConfig
    {
        /// <summary>
        /// Kept after BuildBag runs so Finish can delete its temporary files; stays null if
        /// BuildBag was never called.
        /// </summary>
        private BuildBag buildBag;
        private readonly string privateKeyFile = "PackUp.Resources.PrivateKey";
        /// <summary>
        /// Filled once by the constructor with the resource text; Decrypt base64-decodes it to get
        /// the RSA key in XML form.
        /// </summary>
        private readonly string privateKey = string.Empty;

        internal string XmlConfigName
        {
            get { return "Setup.config"; }
        }

        internal bool IsFinish { get; set; }

        /// <summary>
        /// Entries written as Config elements under ConfigList in Setup.config; this class only
        /// reads the list.
        /// </summary>
        internal List<ConfigEntity> ConfigList { get; } = new List<ConfigEntity>();

        public Project CurrentProject { get; internal set; }

        /// <summary>
        /// 构造
        /// </summary>
        internal PackConfig()
        {
            // The resource is read whole into bytes and turned into text with the system default
            // encoding.
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(privateKeyFile))
            {
                byte[] temppb = new byte[stream.Length];
                stream.Read(temppb, 0, temppb.Length);
                privateKey = System.Text.Encoding.Default.GetString(temppb);
            }
        }

        /// <summary>
        /// Returns null for blank input; otherwise base64-decodes the text and deserializes it
        /// through DrawingTypeBinder, so any type other than the three allowed ones throws
        /// SerializationException instead of being created.
        /// </summary>
        internal object DeserializeObject(string str)
        {
            if (string.IsNullOrWhiteSpace(str))
            {
                return null;
            }
            object objResult = null;
            using (MemoryStream memStream = new MemoryStream(Convert.FromBase64String(str), 0, Convert.FromBase64String(str).Length))
            {
                //在C#里有一个专用的类BinaryFormatter可以做此功能。用于二进制的序列化和反序列化
                BinaryFormatter binFormatter = new BinaryFormatter();
                binFormatter.Binder = new DrawingTypeBinder();
                objResult = binFormatter.Deserialize(memStream);
            }
            return objResult;
        }

        /// <summary>
        /// 只允许反序列化图标与图片类型
        /// </summary>
        private sealed class DrawingTypeBinder : SerializationBinder
        {
            private static readonly string[] allowedTypes = { "System.Drawing.Icon", "System.Drawing.Bitmap", "System.Drawing.Size" };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // The type name must match one of the listed names exactly and the assembly name
                // must start with System.Drawing; a name that passes but cannot be loaded still
                // throws because throwOnError is true.
                if (allowedTypes.Contains(typeName) && assemblyName != null && assemblyName.StartsWith("System.Drawing", StringComparison.Ordinal))
                {
                    return Type.GetType(typeName + ", " + assemblyName, true);
                }
                throw new SerializationException("不允许反序列化的类型: " + typeName);
            }
        }

        /// <summary>
        /// Returns null for blank input, so Vendor stays null when the Vendor element is absent;
        /// otherwise decrypts the base64 ciphertext with the embedded private key.
        /// </summary>
        internal string Decrypt(string str)
        {
            if (string.IsNullOrWhiteSpace(str))
            {
                return null;
            }

            return RSADecrypt(Encoding.Default.GetString(Convert.FromBase64String(privateKey)), str);
        }
        
        /// <summary>
        /// RSA解密
        /// </summary>
        /// <param name="xmlPublicKey">私钥</param>
        /// <param name="content">待解密的密文</param>
        /// <returns>明文</returns>
        private string RSADecrypt(string xmlPublicKey, string content)
        {
            string resultStr = string.Empty;
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                //加载私钥
                rsa.FromXmlString(xmlPublicKey);
                // The false argument selects PKCS#1 v1.5 padding rather than OAEP; the plaintext
                // bytes are read back with the system default encoding.
                byte[] tempbyte = rsa.Decrypt(Convert.FromBase64String(content), false);
                resultStr = Encoding.Default.GetString(tempbyte);
            }
            return resultStr;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="path">配置文件</param>
        internal bool Initialize(string path, string backBagsPath = null)
        {
            // Never returns false: any failure, including a missing required element, bad bool or
            // enum text, or a refused image type, is logged and rethrown as a new Exception with a
            // prefixed message.
            try
            {
                Log.Write("config.initailize : " + path);

                CurrentProject = new Project();

                XElement xe = XElement.Load(GetFullPath(path));
                // BackBagsPath, AppConfig, IsCustomPackUp and SourcePath are required; a missing
                // one makes Element return null and the Value access throws, which the catch turns
                // into the init error.
                CurrentProject.BackBagsPath = GetFullPath(xe.Element("BackBagsPath").Value);
                CurrentProject.AppConfig = xe.Element("AppConfig").Value;
                CurrentProject.IsCustomPackUp = bool.Parse(xe.Element("IsCustomPackUp").Value);
                CurrentProject.Path = GetFullPath(xe.Element("SourcePath").Value);
                // Optional flags fall back to the defaults given here when absent, but a present
                // element must hold text bool.Parse accepts, such as True or false.
                CurrentProject.IsShowLangDialog = BoolParser(xe.Element("IsShowLangDialog"), true);
                CurrentProject.IsTransformParameter = BoolParser(xe.Element("IsTransformParameter"), true);
                CurrentProject.IsReservedMachine = BoolParser(xe.Element("IsReservedMachine"), false);
                CurrentProject.IsFreshInstall = BoolParser(xe.Element("IsFreshInstall"), false);
                CurrentProject.IsCreateShortcut = BoolParser(xe.Element("IsCreateShortcut"), true);
                CurrentProject.IsInstallNcCloud = BoolParser(xe.Element("IsInstallNcCloud"), true);
                CurrentProject.IsInstallSunloginClient = BoolParser(xe.Element("IsInstallSunloginClient"), false);
                CurrentProject.IsStartup = BoolParser(xe.Element("IsStartup"), false);
                CurrentProject.IsCheckMachine = BoolParser(xe.Element("IsCheckMachine"), false);
                // Each image keeps both its stored base64 text, which WriteInstallXmlFile copies
                // out unchanged, and the object; the as casts leave the object null when the data
                // holds a different allowed type, such as a Size.
                CurrentProject.PackUpIconCryptograph = xe.Element("PackUpIcon")?.Value;
                CurrentProject.PackUpIcon = DeserializeObject(CurrentProject.PackUpIconCryptograph) as Icon;
                CurrentProject.SetupIconCryptograph = xe.Element("SetupIcon")?.Value;
                CurrentProject.SetupIcon = DeserializeObject(CurrentProject.SetupIconCryptograph) as Icon;
                CurrentProject.SetupBackgroundImageCryptograph = xe.Element("SetupBackgroundImage")?.Value;
                CurrentProject.SetupBackgroundImage = DeserializeObject(CurrentProject.SetupBackgroundImageCryptograph) as Bitmap;
                CurrentProject.SetupHeaderImageCryptograph = xe.Element("SetupHeaderImage")?.Value;
                CurrentProject.SetupHeaderImage = DeserializeObject(CurrentProject.SetupHeaderImageCryptograph) as Bitmap;
                CurrentProject.VendorCryptograph = xe.Element("Vendor")?.Value;
                CurrentProject.Vendor = Decrypt(CurrentProject.VendorCryptograph);
                XElement versionEle = xe.Element("Version");
                if (versionEle != null)
                {
                    CurrentProject.ToolVersion = versionEle.Value;
                }
                XElement defaultLanguageEle = xe.Element("DefaultLanguage");
                if (defaultLanguageEle != null)
                {
                    CurrentProject.DefaultLanguage = defaultLanguageEle.Value;
                }
                XElement startType = xe.Element("AutoStartType");
                if (startType != null)
                {
                    // Enum.Parse is case-sensitive here, so the text must match a member name
                    // exactly or initialization fails.
                    CurrentProject.AutoStartType = (AutoStartType)Enum.Parse(typeof(AutoStartType), startType.Value);
                }
                CurrentProject.BeforeSetup = xe.Element("BeforeSetup") == null ? string.Empty : xe.Element("BeforeSetup").Value;
                CurrentProject.AfterSetup = xe.Element("AfterSetup") == null ? string.Empty : xe.Element("AfterSetup").Value;
                CurrentProject.BeforePackup = xe.Element("BeforePackup") == null ? string.Empty : xe.Element("BeforePackup").Value;
                CurrentProject.AfterPackup = xe.Element("AfterPackup") == null ? string.Empty : xe.Element("AfterPackup").Value;
                CurrentProject.BackgroundProcesses = xe.Element("BackgroundProcesses") == null ? string.Empty : xe.Element("BackgroundProcesses").Value;
                XElement xInstallType = xe.Element("InstallType");
                CurrentProject.InstallType = xInstallType == null ? InstallType.PC : (InstallType)Enum.Parse(typeof(InstallType), xInstallType.Value.ToString());
                // A missing InstallType means PC; only an AIO project takes the caller's
                // backBagsPath, and it replaces the configured one as given, without GetFullPath.
                if (CurrentProject.InstallType == InstallType.AIO && !string.IsNullOrEmpty(backBagsPath))
                {
                    CurrentProject.BackBagsPath = backBagsPath;
                }
                if (CurrentProject.AppConfig != null)
                {
                    CurrentProject.OnInitialize();
                }
                string vendor = CurrentProject.Vendor;
                // Both parts are needed; for example Vendor V and exe name App give C:\Program
                // Files\V\App. Otherwise InstallPath is left as it is.
                if (!string.IsNullOrWhiteSpace(vendor) && !string.IsNullOrWhiteSpace(CurrentProject.ExeNameWithoutExtension))
                {
                    CurrentProject.InstallPath = Path.Combine(@"C:\Program Files", vendor, CurrentProject.ExeNameWithoutExtension);
                }

                // Runs once the project has been filled, so the package name can be built from it.
                SetPackUpName(CurrentProject);

                if (CurrentProject.IsCustomPackUp)
                {
                    // MachineModel is only read for custom packs, and only then written to
                    // Setup.config.
                    ReadMachineModel();
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Write(ex.Message);
                throw new Exception("配置文件初始化错误！" + ex.Message);
            }
        }

        /// <summary>
        /// 读取机器型号
        /// </summary>
        private void ReadMachineModel()
        {
            // OEMConfigDir comes from the project's bootstrapper, and GetFullPath resolves a
            // relative value against the current directory. A missing file or MachineModel element
            // leaves MachineModel unchanged.
            string cfg = Path.GetFullPath(Path.Combine(CurrentProject.Bootstrapper.OEMConfigDir, "Config.cfg"));
            if (File.Exists(cfg))
            {
                XElement xe = XElement.Load(cfg);
                XElement xeTempValue = xe.Element("MachineModel");
                if (xeTempValue != null)
                {
                    CurrentProject.MachineModel = xeTempValue.Value;
                }
            }
        }

        /// <summary>
        /// Bool值解析
        /// </summary>
        /// <param name="xElement">Xml元素</param>
        /// <param name="defaultValue">默认值</param>
        /// <returns>Bool值</returns>
        private bool BoolParser(XElement xElement, bool defaultValue)
        {
            // Absent means the default; present text other than a true or false value throws
            // FormatException.
            if (xElement != null)
            {
                return bool.Parse(xElement.Value);
            }
            return defaultValue;
        }

        /// <summary>
        /// 获取完整路径
        /// </summary>
        /// <param name="path">路径</param>
        /// <returns>完整路径</returns>
        private string GetFullPath(string path)
        {
            // A path with no root, such as Bags, is joined to the program's base folder, so Bags
            // with base D:\Tool\ gives D:\Tool\Bags. A root of \ also takes this branch, but
            // Path.Combine keeps a rooted second part, so \Bags resolves against the current
            // drive. Drive and UNC paths return unchanged.
            string pathRoot = Path.GetPathRoot(path);
            if (string.IsNullOrWhiteSpace(pathRoot) || pathRoot == "\\")
            {
                return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path));
            }
            return path;
        }

        /// <summary>
        /// 检查打包路径与源路径是否为空
        /// </summary>
        /// <param name="msg">消息</param>
        /// <returns>是否成功</returns>
        internal bool CheckPathInvaild(ref string msg)
        {
            // Returns true when both folders are usable; on failure it logs, puts the message in
            // msg and returns false instead of throwing.
            try
            {
                msg = string.Empty;

                if (!Directory.Exists(CurrentProject.BackBagsPath))
                {
                    try
                    {
                        Directory.CreateDirectory(CurrentProject.BackBagsPath);
                    }
                    catch
                    {
                        // Any creation failure is reported with the resource message rather than
                        // the system one.
                        throw new Exception(Properties.Resources.Ex_PackDirIllogicality);
                    }
                }
                string baseDir = AppDomain.CurrentDomain.BaseDirectory;
                string path = Path.GetPathRoot(CurrentProject.Path);
                // A relative source path is rewritten in place against the base folder, so
                // CurrentProject.Path is absolute after a successful check.
                if (string.IsNullOrWhiteSpace(path) || path == "\\")
                {
                    CurrentProject.Path = baseDir + "\\" + CurrentProject.Path;
                }
                if (!Directory.Exists(CurrentProject.Path))
                {
                    throw new Exception(string.Format(Properties.Resources.Ex_SoftDirNotExist, CurrentProject.Path));
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Write(ex.Message);
                msg = ex.Message;
                return false;
            }
        }

        internal void BuildBag()
        {
            // Publishes the output folder through Log before the build starts; the instance is
            // kept for Finish.
            Log.BuildDirectory = CurrentProject.BackBagsPath;
            buildBag = new BuildBag(this);
            buildBag.Start();
        }

        internal void SetPackUpName(Project p)
        {
            // This first write logs the name still held before this call.
            Log.Write("setpackupname:" + p.PackUpName);
            if (string.IsNullOrWhiteSpace(p.VersionLevel))
            {
                // The default level is applied even when Name is blank and the method returns
                // early.
                p.VersionLevel = "Alpha";
            }
            if (string.IsNullOrWhiteSpace(p.Name))
            {
                return;
            }
            // For example Name App, Version 1.2 and no level give App-1.2_Alpha; a custom pack
            // also appends a dash and the local time formatted as yyyy_MM_dd_HH_mm_ss.
            p.PackUpName = p.Name + "-" + p.Version + "_" + p.VersionLevel;
            if (p.IsCustomPackUp)
            {
                p.PackUpName = p.Name + "-" + p.Version + "_" + p.VersionLevel + "-" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss");
            }
            Log.Write("setpackupname:" + p.PackUpName);
        }

        /// <summary>
        /// 写子节点
        /// </summary>
        /// <param name="writer">XmlWriter</param>
        /// <param name="name">节点名称</param>
        /// <param name="value">节点值</param>
        private void WriteSubElement(XmlWriter writer, string name, string value)
        {
            writer.WriteStartElement(name);
            writer.WriteValue(value);
            writer.WriteEndElement();
        }

        /// <summary>
        /// 写配置安装文件
        /// </summary>
        /// <param name="fileDir">文件目录</param>
        internal void WriteInstallFile(string fileDir)
        {
            WriteInstallXmlFile(fileDir);
        }

        /// <summary>
        /// 写配置安装xml文件
        /// </summary>
        /// <param name="fileDir">文件目录</param>
        internal void WriteInstallXmlFile(string fileDir)
        {
            // Creates or overwrites Setup.config in fileDir with indented XML under a
            // Configuration root.
            string xmlFile = Path.Combine(fileDir, XmlConfigName);
            Project p = CurrentProject;

            XmlWriterSettings settings = new XmlWriterSettings { Indent = true };
            XmlWriter writer = XmlWriter.Create(xmlFile, settings);

            writer.WriteStartElement("Configuration");

            WriteSubElement(writer, "Name", p.Name);//安装包的名称
            WriteSubElement(writer, "ToolVersion", p.ToolVersion);
            WriteSubElement(writer, "Version", p.Version);
            WriteSubElement(writer, "VersionLevel", p.VersionLevel);
            WriteSubElement(writer, "Path", p.InstallPath);//安装路径
            WriteSubElement(writer, "AppConfig", p.AppConfig);//全局配置
            // Vendor goes out twice: as decrypted text and as the original ciphertext.
            WriteSubElement(writer, "Vendor", p.Vendor);
            WriteSubElement(writer, "VendorCryptograph", p.VendorCryptograph);//公司
            WriteSubElement(writer, "ExeName", p.ExeName);
            WriteSubElement(writer, "IsCustomPackUp", p.IsCustomPackUp.ToString());
            WriteSubElement(writer, "InstallType", p.InstallType.ToString());
            WriteSubElement(writer, "IsShowLangDialog", p.IsShowLangDialog.ToString());
            WriteSubElement(writer, "DefaultLanguage", p.DefaultLanguage);
            WriteSubElement(writer, "IsTransformParameter", p.IsTransformParameter.ToString());
            WriteSubElement(writer, "IsReservedMachine", p.IsReservedMachine.ToString());
            WriteSubElement(writer, "IsFreshInstall", p.IsFreshInstall.ToString());
            WriteSubElement(writer, "AutoStartType", p.AutoStartType.ToString());
            WriteSubElement(writer, "IsCreateShortcut", p.IsCreateShortcut.ToString());
            WriteSubElement(writer, "IsInstallNcCloud", p.IsInstallNcCloud.ToString());
            WriteSubElement(writer, "IsInstallSunloginClient", p.IsInstallSunloginClient.ToString());
            WriteSubElement(writer, "IsCheckMachine", p.IsCheckMachine.ToString());
            WriteSubElement(writer, "IsStartup", p.IsStartup.ToString());
            WriteSubElement(writer, "BeforeSetup", p.BeforeSetup);
            WriteSubElement(writer, "AfterSetup", p.AfterSetup);
            WriteSubElement(writer, "BackgroundProcesses", p.BackgroundProcesses);

            WriteSubElement(writer, "DefaultConfigDir", p.Bootstrapper.DefaultConfigDir);
            WriteSubElement(writer, "OEMConfigDir", p.Bootstrapper.OEMConfigDir);
            WriteSubElement(writer, "ActiveConfigDir", p.Bootstrapper.ActiveConfigDir);
            // Images are written only when they deserialized to an object, and as their stored
            // base64 text rather than re-serialized.
            if (p.PackUpIcon != null)
            {
                WriteSubElement(writer, "PackUpIcon", p.PackUpIconCryptograph);
            }
            if (p.SetupIcon != null)
            {
                WriteSubElement(writer, "SetupIcon", p.SetupIconCryptograph);
            }
            if (p.SetupBackgroundImage != null)
            {
                WriteSubElement(writer, "SetupBackgroundImage", p.SetupBackgroundImageCryptograph);
            }
            if (p.SetupHeaderImage != null)
            {
                WriteSubElement(writer, "SetupHeaderImage", p.SetupHeaderImageCryptograph);
            }
            // MachineModel appears only for custom packs, matching where Initialize reads it.
            if (p.IsCustomPackUp)
            {
                WriteSubElement(writer, "MachineModel", p.MachineModel);
            }
            if (!string.IsNullOrWhiteSpace(p.LangPath))
            {
                WriteSubElement(writer, "LangPath", p.LangPath);
            }
            //写配置列表
            writer.WriteStartElement("ConfigList");
            // ConfigList comes from this instance while the language list comes from the project;
            // each entry becomes an empty element carrying only attributes.
            foreach (var item in ConfigList)
            {
                writer.WriteStartElement("Config");
                writer.WriteAttributeString("DisplayName", item.DisplayName);
                writer.WriteAttributeString("DirectoryName", item.DirectoryName);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            //写语言列表
            writer.WriteStartElement("LanguageList");
            foreach (var item in p.LanguageList)
            {
                writer.WriteStartElement("Language");
                writer.WriteAttributeString("Name", item.Name);
                writer.WriteAttributeString("Culture", item.Culture);
                writer.WriteAttributeString("NativeName", item.NativeName);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            writer.WriteEndElement();

            // Close flushes the buffered XML to the file.
            writer.Close();
        }

        /// <summary>
        /// 打开安装包生成路径
        /// </summary>
        internal void OpenBagDirectory()
        {
            try
            {
                // Where the built package is expected: BackBagsPath joined with PackUpName plus
                // .exe.
                string bagPath = Path.Combine(CurrentProject.BackBagsPath, CurrentProject.PackUpName) + ".exe";
                // Explorer's /select, switch opens the folder with that file highlighted.
                var pro = Process.Start("explorer.exe", @"/select," + bagPath);
                // After a short wait, a still-running explorer process has its main window shown
                // and brought to the front; failures here are only logged.
                System.Threading.Thread.Sleep(200);
                if (!pro.HasExited)
                {
                    NativeMethods.ShowWindowAsync(pro.MainWindowHandle, 1);
                    NativeMethods.SetForegroundWindow(pro.MainWindowHandle);
                }
            }
            catch (Exception ex)
            {
                Log.Write("打开本地安装包生成路径异常: " + ex.Message);
            }
        }

        /// <summary>
        /// 打包结束
        /// </summary>
        internal void Finish()
        {
            // The log is closed first, so any Log.Write made during FinishDelete is dropped.
            Log.CloseLogStream();
            //删除缓存文件
            if (buildBag != null)
            {
                buildBag.FinishDelete();
            }
        }
    }
}
