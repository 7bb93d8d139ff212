using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace PackUp
{
    /// <summary>
    /// 生成安装包
    /// Output layout, as 057's CreateInstallation writes it and 031's InstallerViewModel reads it:
    /// setup tool, 1b "cfg@", Setup.config, "@cfg" 1b, 1b "cab@", Package.zip, "@cab" 1b.
    /// </summary>
    internal class BuildBag
    {
        private readonly string setupToolName = "Installation.exe";
        private readonly string packageName = "Package.zip";
        private readonly PackConfig config;
        private readonly string tempDir = Path.Combine(Path.GetTempPath(), "Bravevia", "PackUp");

        internal BuildBag(PackConfig config)
        {
            this.config = config;
        }

        /// <summary>
        /// The software folder is staged as Package\NcStudio, the folder name the installer copies
        /// from, and zipped together with nothing else.
        /// </summary>
        internal void Start()
        {
            Project p = config.CurrentProject;
            string setupTool = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, setupToolName);
            if (!File.Exists(setupTool))
            {
                throw new Exception(string.Format(Properties.Resources.Ex_SetupToolNotExist, setupTool));
            }
            Log.WriteNotifyProgress("清理缓存目录: " + tempDir, 5);
            FinishDelete();
            string packageDir = Path.Combine(tempDir, "Package");
            Directory.CreateDirectory(packageDir);

            Log.WriteNotifyProgress("拷贝软件: " + p.Path, 10);
            PathHelper.MergeDirectory(p.Path, Path.Combine(packageDir, "NcStudio"));

            Log.WriteNotifyProgress("生成安装配置文件: " + config.XmlConfigName, 40);
            config.WriteInstallFile(tempDir);

            Log.WriteNotifyProgress("生成压缩包: " + packageName, 50);
            string zipFile = Path.Combine(tempDir, packageName);
            new FastZip().CreateZip(zipFile, packageDir, true, "");

            string bagPath = Path.Combine(p.BackBagsPath, p.PackUpName) + ".exe";
            Log.WriteNotifyProgress("生成安装包: " + bagPath, 80);
            CreateExe(setupTool, Path.Combine(tempDir, config.XmlConfigName), zipFile, bagPath);
            Log.WriteNotifyProgress("打包完成: " + bagPath, 100);
        }

        private void CreateExe(string setupTool, string configFile, string zipFile, string bagPath)
        {
            byte[] packageByte = File.ReadAllBytes(zipFile);
            // The last two bytes are the zip comment length; 5 makes the closing marker that
            // follows the zip count as its comment, so the extracted zip stays valid.
            byte[] sizeByte = BitConverter.GetBytes(5);
            packageByte[packageByte.Length - 2] = sizeByte[0];
            packageByte[packageByte.Length - 1] = sizeByte[1];
            byte[] head1 = { 0x1b, 0x63, 0x66, 0x67, 0x40 };
            byte[] tail1 = { 0x40, 0x63, 0x66, 0x67, 0x1b };
            byte[] head2 = { 0x1b, 0x63, 0x61, 0x62, 0x40 };
            byte[] tail2 = { 0x40, 0x63, 0x61, 0x62, 0x1b };
            if (File.Exists(bagPath))
            {
                File.Delete(bagPath);
            }
            using (FileStream final = File.Create(bagPath))
            {
                byte[] setupByte = File.ReadAllBytes(setupTool);
                byte[] configByte = File.ReadAllBytes(configFile);
                final.Write(setupByte, 0, setupByte.Length);
                final.Write(head1, 0, head1.Length);
                final.Write(configByte, 0, configByte.Length);
                final.Write(tail1, 0, tail1.Length);
                final.Write(head2, 0, head2.Length);
                final.Write(packageByte, 0, packageByte.Length);
                final.Write(tail2, 0, tail2.Length);
            }
        }

        /// <summary>
        /// 删除缓存文件
        /// </summary>
        internal void FinishDelete()
        {
            try
            {
                if (Directory.Exists(tempDir))
                {
                    Directory.Delete(tempDir, true);
                }
            }
            catch (Exception ex)
            {
                Log.Write("删除缓存文件失败: " + ex.Message);
            }
        }
    }
}
