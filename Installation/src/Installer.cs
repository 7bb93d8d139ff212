/*
 * Performs the installation as a single ordered run, using the shared ConfigInfo and ProgressInfo
 * instances. Excute first computes the start-menu and diagnosis paths, refuses to continue while
 * the main executable is running, stops the listed background processes, and checks that no file
 * under TargetPath is locked. It then unpacks Package.zip, replaces the install folder, and copies
 * the configuration and diagnosis data. After that it installs the driver, changes power settings,
 * optionally installs a bundled client, and deploys the watchdog firstrun.exe. Finally it creates
 * shortcuts and writes the auto-start registry values. Some optional steps only log failures or
 * set the Is*Failed flags; other steps abort the whole run by throwing.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using System.Diagnostics;
using Microsoft.Win32;
using System.Threading;

namespace Installation
{
    /// <summary>
    /// Singleton driven by Excute. Its paths depend on ConfigInfo having been read before Excute
    /// runs.
    /// </summary>
    public class Installer
    {
        /// <summary>
        /// File name of the watchdog. It is copied to ConfigInfo.FirstRunDir, the parent folder of
        /// TargetPath.
        /// </summary>
        internal const string FIRSTRUN = "firstrun.exe";
        /// <summary>
        /// Set when the driver installer exits with a non-zero code; the install continues.
        /// </summary>
        internal bool IsDirverFailed = false;
        /// <summary>
        /// Set when starting the watchdog throws. Once set, StartFirstRun does nothing for the rest
        /// of this instance's life.
        /// </summary>
        internal bool IsFirstRunStarupFailed = false;
        /// <summary>
        /// Set when copying the diagnosis data fails; the install continues.
        /// </summary>
        internal bool IsInfoCopyFailed = false;
        /// <summary>
        /// 软件包文件夹名称
        /// </summary>
        internal const string NCSTUDIO = "NcStudio";
        /// <summary>
        /// 压缩包
        /// </summary>
        private const string PACKAGE = "Package.zip";
        /// <summary>
        /// 驱动ini文件
        /// </summary>
        private const string DRIVER_INI = "DriverPath.ini";
        /// <summary>
        /// Shared progress object. Message and ProgressValue are updated as each step begins.
        /// </summary>
        private ProgressInfo progressInfo;
        private ConfigInfo config;
        string startMenuNcStudioDir = "";
        string startMenuDir = "";
        /// <summary>
        /// Filled by Initialize. Excute must call Initialize before CopyDiagnosisInfo uses this
        /// path.
        /// </summary>
        internal string DiagnosisPath = "";
        /// <summary>
        /// Folder Package\Info inside SetupPath. It is the source for both the configuration copy
        /// and the diagnosis copy.
        /// </summary>
        string diaTempPath = "";

        private static Installer instance;
        /// <summary>
        /// Captures both singletons at construction, so later reads all share the same
        /// configuration state.
        /// </summary>
        private Installer()
        {
            progressInfo = ProgressInfo.Instance;
            config = ConfigInfo.Instance;
        }


        /// <summary>
        /// Builds the paths that later steps depend on; Excute calls it first.
        /// </summary>
        private void Initialize()
        {
            // Valid only after the package has been unpacked into SetupPath\Package.
            diaTempPath = Path.Combine(config.SetupPath, @"Package", "Info");
            startMenuDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.StartMenu), config.Vendor);
            startMenuNcStudioDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.StartMenu), NCSTUDIO);
            // Drive order is as GetDrives returns it. The second drive is used only when it is a
            // fixed disk; otherwise the first drive is used. For example, with C:\ and a fixed
            // D:\, the result is D:\<Vendor>\DiagnosisInfo.
            DriveInfo[] drives = DriveInfo.GetDrives();
            if (drives == null || drives.Length == 0)
            {
                // Aborts the whole install.
                throw new Exception("当前计算机无可用磁盘！");
            }
            else if (drives.Length > 1 && drives[1].DriveType == DriveType.Fixed)
            {
                DiagnosisPath = Path.Combine(drives[1].Name, config.Vendor, "DiagnosisInfo");
            }
            else
            {
                DiagnosisPath = Path.Combine(drives[0].Name, config.Vendor, "DiagnosisInfo"); ;
            }
        }
        /// <summary>
        /// Lazily created on first access, without locking.
        /// </summary>
        public static Installer Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Installer();
                }
                return instance;
            }
        }


        /// <summary>
        /// Step order matters. CopyRelease replaces TargetPath before CopyConfig writes the
        /// configuration directories, which usually resolve under TargetPath\Bin. The Clear* calls
        /// reset both auto-start values before CreateAutoRestart writes the chosen one.
        /// FirstRunAutoStart runs last so that, in Exclusive mode, it overwrites the Shell value
        /// with the combined watchdog form.
        /// </summary>
        internal void Excute()
        {
            Initialize();
            // Installing over a running main executable is refused before anything is changed.
            if (CheckExeProcess())
            {
                throw new Exception(config.ExeName + "进程正在启动状态，不允许安装软件。");
            }
            progressInfo.Message = "关闭后台进程...";
            CloseBackgroundProcesses();
            CloseBackgroundProcesses();
            // Throws if any file under TargetPath cannot be opened exclusively, before any files
            // are touched.
            CheckInstallEnvironment();
            // Progress runs 5, then +10 for extraction, +5 in CopyConfig, +5 in CopyDiagnosisInfo,
            // +5 after DisableSleep and +2 before auto-start, which makes 32, and then jumps to
            // 100.
            progressInfo.ProgressValue = 5;
            progressInfo.Message = "准备安装...";

            string packagePath = Path.Combine(config.SetupPath, PACKAGE);
            if (!File.Exists(packagePath))
            {
                // If the archive is not there yet, blocks until App.WaitExtract is signalled, then
                // proceeds to extract.
                App.WaitExtract.WaitOne();
            }

            try
            {
                progressInfo.Message = "解压软件包...";
                FastZip zip = new FastZip();
                // An empty filter extracts every entry into SetupPath\Package.
                zip.ExtractZip(packagePath, Path.Combine(config.SetupPath, "Package"), "");
                progressInfo.ProgressValue += 10;
            }
            catch (InvalidDataException ex)
            {
                // The message names the drive letter of SetupPath; for example, C:\...\Temp gives
                // "C".
                throw new Exception(string.Format("{0}盘存储空间不足或安装包已损坏。", Directory.GetDirectoryRoot(config.SetupPath).Substring(0, 1)), ex);
            }

            // Replaces the install folder with the packaged files. It throws on failure, which
            // ends the run.
            CopyRelease();

            CopyConfig();

            // Non-fatal: failures only set IsInfoCopyFailed.
            CopyDiagnosisInfo();

            // Non-fatal when the driver installer returns non-zero, but exceptions from
            // CreateProcess still propagate.
            InstallDirver();

            DisableSleep();

            progressInfo.ProgressValue += 5;

            // Does nothing unless IsInstallSunloginClient is true.
            InstallSunloginClient();

            InstallFirstRun();

            CreateShortCut();

            progressInfo.Message = "设置开机自启动方式...";
            progressInfo.ProgressValue += 2;
            // Both clear steps write empty values so that a previous install's auto-start choice
            // does not survive a mode change.
            ClearStartMachineStart();
            ClearStartMachineStartNoDesktop();
            CreateAutoRestart();
            FirstRunAutoStart();

            progressInfo.Message = "安装完成！";

            // Reached only if no step threw.
            progressInfo.ProgressValue = 100;
        }

        /// <summary>
        /// Process names are passed without the extension. Replace removes ".exe" wherever it
        /// appears in ExeName.
        /// </summary>
        private bool CheckExeProcess()
        {
            try
            {
                Process[] processes = System.Diagnostics.Process.GetProcessesByName(config.ExeName.Replace(".exe", ""));
                if (processes == null || processes.Length == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                // A lookup error is logged and treated as "not running", so the install proceeds.
                ProgressInfo.WriteLog("检查NcStudio是否启动失败！" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Fails early on an empty TargetPath or on locked files, before CopyRelease moves
        /// anything.
        /// </summary>
        private void CheckInstallEnvironment()
        {
            progressInfo.Message = "检查安装环境...";
            if (string.IsNullOrWhiteSpace(config.TargetPath))
            {
                throw new Exception("配置文件异常: 安装路径为空！");
            }
            // A first install with no existing folder skips the lock probe.
            if (Directory.Exists(config.TargetPath))
            {
                try
                {
                    //为了验证
                    foreach (string filePath in Directory.GetFiles(config.TargetPath, "*.*", SearchOption.AllDirectories))
                    {
                        // Each file's attributes are reset to Normal, which clears read-only, and
                        // then the file is opened ReadWrite with FileShare.None. The open throws
                        // if any other handle is open on the file.
                        FileStream fs = null;
                        try
                        {
                            File.SetAttributes(filePath, FileAttributes.Normal);
                            fs = new FileStream(filePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
                        }
                        finally
                        {
                            // The probe stream is closed right away; only the success of the open
                            // matters.
                            if (fs != null)
                            {
                                fs.Close();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure during the probe, including from setting attributes, becomes one
                    // error that asks the user to close what holds the folder.
                    throw new Exception(string.Format("删除{0}文件夹失败！可能原因: 此文件夹中有文本或目录被占用，请关闭再安装！", config.TargetPath), ex);
                }
            }
        }

        /// <summary>
        /// targetDrive is actually the parent directory of TargetPath. A process is killed only if
        /// its main module path contains that text as a substring, so processes with the same name
        /// running from elsewhere are left alone.
        /// </summary>
        private void CloseBackgroundProcesses()
        {
            string targetDrive = Directory.GetParent(config.TargetPath).FullName;
            string procName = Path.GetFileNameWithoutExtension(FIRSTRUN);
            // The watchdog is handled first, and only if "firstrun" appears in
            // BackgroundProcesses; the check lowercases each entry before comparing.
            if (config.BackgroundProcesses.FindIndex(delegate (string p) { return p.ToLower().Equals(procName); }) != -1)
            {
                foreach (Process proc in Process.GetProcessesByName(procName))
                {
                    try
                    {
                        // MainModule can throw when the process cannot be inspected. The catch
                        // logs it and moves on to the next process.
                        if (proc.MainModule.FileName.Contains(targetDrive))
                        {
                            proc?.Kill();
                            // Waits at most 200 ms per process and does not check that the process
                            // has exited.
                            proc.WaitForExit(200);
                        }
                    }
                    catch (Exception ex)
                    {
                        ProgressInfo.WriteLog(proc.ProcessName + "进程关闭失败！" + ex.Message);
                    }
                }
            }

            // Each configured entry is treated as a process name without extension. An empty entry
            // from a trailing ";" is passed to GetProcessesByName as it is.
            foreach (var item in config.BackgroundProcesses)
            {
                ///proc值返回的进程名  item值是进程名
                foreach (Process proc in Process.GetProcessesByName(item))
                {
                    try
                    {
                        // Same path filter as above, applied to every listed process.
                        if (proc.MainModule.FileName.Contains(targetDrive))
                        {
                            proc?.Kill();
                            proc.WaitForExit(200);
                        }
                    }
                    catch (Exception ex)
                    {
                        ProgressInfo.WriteLog(proc.ProcessName + "进程关闭失败！" + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// 移动主程序文件夹
        /// </summary>
        internal void CopyRelease()
        {
            // An existing install is moved out to the temp folder and removed before the new files
            // are copied.
            if (Directory.Exists(config.TargetPath))
            {
                try
                {
                    MoveFileToTempPath(config.TargetPath);
                }
                catch (UnauthorizedAccessException)
                {
                    // Permission errors surface as their own message, without trying to restore
                    // anything.
                    throw new Exception(string.Format("您没有操作 {0} 文件夹的权限！", config.TargetPath));
                }
                catch (Exception)
                {
                    // For other failures, moves whatever already reached the temp folder back into
                    // TargetPath, then aborts the install.
                    MoveFileToNcStudio(config.TargetPath);
                    throw new Exception(string.Format("删除 {0} 文件夹失败！可能原因: 此文件夹处于打开状态，请关闭文件夹再安装！", config.TargetPath));
                }
            }
            else
            {
                // A first install only needs an empty target folder.
                Directory.CreateDirectory(config.TargetPath);
            }

            progressInfo.Message = "拷贝文件至安装目录...";

            //安装包中的软件目录
            string sourcePath = Path.Combine(config.SetupPath, "Package", Installer.NCSTUDIO);
            // Package\<NCSTUDIO> is the required application folder inside the archive.
            if (Directory.Exists(sourcePath))
            {
                //验证是否存在NcStudio.exe文件
                string[] existFiles = Directory.GetFiles(sourcePath, config.ExeName, SearchOption.AllDirectories);
                // The package must contain ExeName somewhere in its tree, or nothing is copied.
                if (existFiles == null || existFiles.Length == 0)
                {
                    throw new Exception(string.Format("软件中不包含exe文件（{0}）", config.ExeName));
                }

                // Copies the whole application tree into TargetPath.
                FileHelper.CopyDirectory(sourcePath, config.TargetPath);
            }
            else
            {
                throw new Exception("安装包内容错误，软件包不存在！");
            }
        }

        /// <summary>
        /// 拷贝配置文件
        /// </summary>
        private void CopyConfig()
        {
            progressInfo.Message = "更新配置文件...";
            // Only the last folder name of each configured directory is used to find its source
            // under Package\Info. For example, ActiveConfigDir "..\Cfg" reads from
            // Package\Info\Cfg.
            string dirName = new DirectoryInfo(config.DefaultConfigDir).Name;//一般文件夹的名字实际文件夹输入的时候没有使用全路径，而仅仅是文件夹的名称
            // Uses the raw OEMConfigDir text, whereas the destination is the resolved
            // OEMConfigPath.
            string oemDirName = new DirectoryInfo(config.OEMConfigDir).Name;
            string activeDirName = new DirectoryInfo(config.ActiveConfigDir).Name;
            // The destinations are cleared before copying, so files that are not in the package do
            // not survive.
            FileHelper.ClearDirectory(config.DefaultConfigDir);
            FileHelper.ClearDirectory(config.OEMConfigPath);
            FileHelper.ClearDirectory(config.ActiveConfigPath);
            //写文件失败问题
            Thread.Sleep(1000);
            // DefaultConfigDir already holds the resolved path and serves as both the name source
            // and the destination.
            FileHelper.CopyDirectory(Path.Combine(diaTempPath, dirName), config.DefaultConfigDir);
            FileHelper.CopyDirectory(Path.Combine(diaTempPath, oemDirName), config.OEMConfigPath);
            FileHelper.CopyDirectory(Path.Combine(diaTempPath, activeDirName), config.ActiveConfigPath);

            // Runs only if all three copies succeed; otherwise the exception ends the run.
            progressInfo.ProgressValue += 5;
        }

        /// <summary>
        /// 拷贝诊断信息
        /// </summary>
        private void CopyDiagnosisInfo()
        {
            // Every failure here is swallowed, logged and flagged, so the install continues.
            try
            {
                progressInfo.Message = "拷贝诊断信息...";
                // The old data is cleared first, so DiagnosisPath ends up as a copy of
                // Package\Info only.
                FileHelper.ClearDirectory(DiagnosisPath);
                //写文件失败问题
                Thread.Sleep(1000);
                // Copies all of Package\Info, including the configuration folders used by
                // CopyConfig.
                FileHelper.CopyDirectory(diaTempPath, DiagnosisPath);
                progressInfo.ProgressValue += 5;
            }
            catch (Exception ex)
            {
                ProgressInfo.WriteLog("拷贝诊断信息文件失败！" + ex.Message);
                // Exposed so the caller can report a partial success.
                IsInfoCopyFailed = true;
            }
        }

        /// <summary>
        /// 查找驱动ini所在目录并安装驱动
        /// </summary>
        internal void InstallDirver()
        {
            // Takes the first DriverPath.ini found anywhere under SetupPath; its folder holds the
            // installer executables.
            progressInfo.Message = "安装驱动...";
            string iniPath = Directory.GetFiles(config.SetupPath, DRIVER_INI, SearchOption.AllDirectories)[0];
            string driverDir = Directory.GetParent(iniPath).FullName;

            // The _64 variant replaces the default on a 64-bit OS.
            string driverExePath = Path.Combine(driverDir, @"InstallDriver.exe");
            if (Environment.Is64BitOperatingSystem)
            {
                driverExePath = Path.Combine(driverDir, @"InstallDriver_64.exe");
            }
            // A missing installer skips the step silently and leaves IsDirverFailed false.
            if (!File.Exists(driverExePath))
            {
                return;
            }
            // Blocks until the driver installer exits.
            bool result = CreateProcess(driverExePath, driverDir, null);
            if (result == false)
            {
                // Only a non-zero exit code lands here; start errors throw from CreateProcess
                // instead.
                IsDirverFailed = true;
            }
        }

        /// <summary>
        /// 关机自动休眠禁止
        /// </summary>
        internal void DisableSleep()
        {
            // Because of &&, reg add runs only if powercfg /h off succeeds. AwayModeEnabled is set
            // to 1 under the HKLM Power key.
            string arguments = string.Format(@"/c powercfg /h off && reg add {0} /v AwayModeEnabled /t REG_DWORD /d 1 /f", @"""HKLM\SYSTEM\CurrentControlSet\Control\Session Manager\Power""");
            // The exit code is ignored; an empty working directory leaves the process in the
            // current directory.
            CreateProcess("cmd.exe", "", arguments);
        }

        /// <summary>
        /// exeName doubles as the shortcut name and, when no exePath is given, as the file name
        /// under TargetPath\Bin.
        /// </summary>
        private void CreateExeShortcut(string shortcutDir, string exeName, string exePath = null, bool isModifyIco = true)
        {
            if (!Directory.Exists(shortcutDir))
            {
                Directory.CreateDirectory(shortcutDir);
            }
            // Default target: TargetPath\Bin\<exeName>.exe.
            if (string.IsNullOrWhiteSpace(exePath))
            {
                exePath = Path.Combine(config.TargetPath, @"Bin", exeName + ".exe");
            }
            string linkPath = Path.Combine(shortcutDir, exeName + ".lnk");
            // An existing link of the same name is replaced.
            if (File.Exists(linkPath))
            {
                File.Delete(linkPath);
            }
            IWshRuntimeLibrary.WshShell shell = new IWshRuntimeLibrary.WshShell();
            IWshRuntimeLibrary.IWshShortcut sc = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(linkPath);
            //出错没有捕捉
            sc.TargetPath = exePath;
            // 1 is the WSH value for a normal window.
            sc.WindowStyle = 1;
            string iconPath = string.Empty;
            // The icon is looked for only when the target path contains ExeName, by swapping that
            // name for ncstudio.ico in the same path. For example, ...\Bin\X.exe with ExeName
            // X.exe gives ...\Bin\ncstudio.ico.
            if (exePath.Contains(config.ExeName))
            {
                iconPath = exePath.Replace(config.ExeName, "ncstudio.ico");
            }
            // The non-short-circuit & evaluates both operands. The icon is set only if the file
            // exists and isModifyIco is true.
            if (File.Exists(iconPath) & isModifyIco)
            {
                sc.IconLocation = string.Format(@"{0}", iconPath);
            }
            sc.Arguments = "";
            // Writes the .lnk file to disk.
            sc.Save();
        }

        /// <summary>
        /// 创建NcStudio软件快捷方式
        /// </summary>
        private void CreateNcStudioShortCut()
        {
            // CreateExeShortcut names its link AppName + ".lnk", which is the same name removed
            // here, and its target is Bin\<AppName>.exe rather than ExeName.
            string linkName = config.AppName + ".lnk";
            ///获得系统桌面
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            ///获得公用桌面
            string commonDesktop = Environment.GetFolderPath(Environment.SpecialFolder.CommonDesktopDirectory);
            ///将系统桌面快捷方式添加至当前用户的菜单中
            string shortcutDir = Path.Combine(desktop, linkName);
            ///删除系统桌面快捷方式
            if (File.Exists(shortcutDir))
            {
                // The user's desktop link is removed before it is recreated.
                File.Delete(shortcutDir);
            }
            ///删除公用桌面快捷方式
            string commonShortcutDir = Path.Combine(commonDesktop, linkName);
            if (File.Exists(commonShortcutDir))
            {
                // The common desktop copy is only removed; no new link is written there.
                File.Delete(commonShortcutDir);
            }
            // Writes the new link to the current user's desktop.
            CreateExeShortcut(desktop, config.AppName);
            ///存入开始菜单
            string startNcStudioDir = Path.Combine(startMenuDir, linkName);
            if (!Directory.Exists(startMenuDir))
            {
                // The start-menu folder is created when missing; otherwise any old link is deleted
                // before the copy.
                Directory.CreateDirectory(startMenuDir);
            }
            else
            {
                if (File.Exists(startNcStudioDir))
                {
                    File.Delete(startNcStudioDir);
                }
            }
            // The start-menu entry is a copy of the desktop link just created.
            FileHelper.CopyFile(shortcutDir, startNcStudioDir);
        }

        /// <summary>
        /// 创建软件快捷方式
        /// </summary>
        private void CreateShortCut()
        {
            // With shortcuts disabled, neither the desktop nor the start menu is touched.
            if (!config.IsCreateShortcut)
            {
                return;
            }
            progressInfo.Message = "创建快捷方式...";
            // Both start-menu folders are deleted recursively, so old entries do not remain.
            if (Directory.Exists(startMenuNcStudioDir))
            {
                Directory.Delete(startMenuNcStudioDir, true);
            }

            if (Directory.Exists(startMenuDir))
            {
                Directory.Delete(startMenuDir, true);
            }
            // Also recreates startMenuDir, which the two calls below then reuse.
            CreateNcStudioShortCut();
            // Each of these targets TargetPath\Bin\<name>.exe.
            CreateExeShortcut(startMenuDir, "NcTune");
            CreateExeShortcut(startMenuDir, "NcConfig");
            if (config.IsInstallSunloginClient)
            {
                // Only added when the client is installed. Its icon is never changed, because
                // isModifyIco is false.
                CreateExeShortcut(startMenuDir, "远程协助", config.FirstRunDir + @"\SunloginClient\SunloginClient.exe", false);
            }
            //刷新桌面
            NativeMethods.SHChangeNotify(NativeMethods.SHCNE_ASSOCCHANGED, NativeMethods.SHCNF_IDLIST, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// 创建自启动
        /// </summary>
        private void CreateAutoRestart()
        {
            // Runs after the Clear* steps, so at most one of the two values written below holds a
            // path.
            progressInfo.Message = "设置自启动方式...";
            // Only Exclusive and Complate write an entry. None keeps the cleared values from the
            // earlier steps.
            if (config.AutoStartType == AutoStartType.None)
            {
                return;
            }
            // Exclusive writes the HKCU Shell policy value; FirstRunAutoStart may later overwrite
            // it.
            if (config.AutoStartType == AutoStartType.Exclusive)
            {
                StartMachineStartNoDesktop();
            }

            // Complate writes the HKLM Run entry.
            if (config.AutoStartType == AutoStartType.Complate)
            {
                StartMachineStart();
            }

        }

        /// <summary>
        /// Uses the first ExeName match anywhere under TargetPath; with no match, nothing is
        /// written.
        /// </summary>
        private void StartMachineStart()
        {
            string[] files = Directory.GetFiles(config.TargetPath, config.ExeName, SearchOption.AllDirectories);
            if (files.Length == 0)
            {
                return;
            }
            string exePath = files[0];

            // The HKLM Run value named NCSTUDIO starts the executable at logon.
            WriteRegistryKey(Registry.LocalMachine,
                @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run",
                NCSTUDIO, exePath);
        }

        /// <summary>
        /// Same search as StartMachineStart, but writes the per-user Shell policy value.
        /// </summary>
        private void StartMachineStartNoDesktop()
        {
            string[] files = Directory.GetFiles(config.TargetPath, config.ExeName, SearchOption.AllDirectories);
            if (files.Length == 0)
            {
                return;
            }
            string exePath = files[0];

            // Sets the current user's Shell to the application executable.
            WriteRegistryKey(Registry.CurrentUser,
                @"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\System",
                "Shell", exePath);
        }

        /// <summary>
        /// Skipped when the executable is absent. Otherwise the Run value is overwritten with an
        /// empty string; it is not deleted.
        /// </summary>
        private void ClearStartMachineStart()
        {
            if (Directory.GetFiles(config.TargetPath, config.ExeName, SearchOption.AllDirectories).Length == 0)
            {
                return;
            }

            WriteRegistryKey(Registry.LocalMachine,
                @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run",
                NCSTUDIO, "");
        }

        /// <summary>
        /// Same rule applied to the per-user Shell value.
        /// </summary>
        private void ClearStartMachineStartNoDesktop()
        {
            if (Directory.GetFiles(config.TargetPath, config.ExeName, SearchOption.AllDirectories).Length == 0)
            {
                return;
            }

            WriteRegistryKey(Registry.CurrentUser,
                @"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\System",
                "Shell", "");
        }

        /// <summary>
        /// CreateSubKey opens the key, or creates it if missing, with write access. Both the subkey
        /// and the root passed in are closed after the write.
        /// </summary>
        private static void WriteRegistryKey(RegistryKey node, string address, string key, string value)
        {
            RegistryKey parent = node;
            RegistryKey registryKey = node.CreateSubKey(address);
            registryKey.SetValue(key, value);
            registryKey.Close();
            parent.Close();
        }

        /// <summary>
        /// 安装守护进程文件
        /// </summary>
        private void InstallFirstRun()
        {
            // Source: the watchdog in TargetPath\Bin. Target: FirstRunDir, the parent of
            // TargetPath.
            string dirPath = Path.Combine(config.TargetPath, @"Bin", FIRSTRUN);
            // Nothing happens unless CopyRelease has placed the source file there.
            FileStream srcMD5Str = null;
            FileStream destMD5Str = null;
            string filePath = Path.Combine(config.FirstRunDir, FIRSTRUN);
            // The copy is skipped only when both files exist and their MD5 strings match.
            if (File.Exists(dirPath))
            {
                try
                {
                    if (File.Exists(filePath))
                    {
                        progressInfo.Message = "安装守护进程...";
                        string srcText = "";
                        using (srcMD5Str = File.Open(dirPath, FileMode.Open, FileAccess.Read))
                        {
                            // The source file is hashed and closed before the target is opened.
                            srcText = GetMd5Hash(srcMD5Str);
                        }
                        using (destMD5Str = File.Open(filePath, FileMode.Open, FileAccess.Read))
                        {
                            string destText = GetMd5Hash(destMD5Str);
                            // Case-insensitive comparison of the hyphenated hex strings. A match
                            // leaves the installed copy in place and returns.
                            if (!string.IsNullOrWhiteSpace(destText) && !string.IsNullOrWhiteSpace(srcText) && string.Compare(srcText, destText, true) == 0)
                            {
                                return;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A hash failure is logged, and the file is then replaced anyway.
                    ProgressInfo.WriteLog("MD5 校验异常！" + ex.Message);
                }
                ///删除文件
                if (File.Exists(filePath))
                {
                    //可能文件正在运行中不能取消只读属性
                    File.SetAttributes(filePath, FileAttributes.Normal);
                    // The read-only attribute is cleared first so the delete can succeed.
                    File.Delete(filePath);
                }
                // Copies the new watchdog into FirstRunDir.
                FileHelper.CopyFile(dirPath, filePath);
            }
        }

        /// <summary>
        /// Does nothing if the watchdog is not present in FirstRunDir.
        /// </summary>
        private void FirstRunAutoStart()
        {
            string filePath = Path.Combine(config.FirstRunDir, FIRSTRUN);
            if (!File.Exists(filePath))
            {
                return;
            }

            progressInfo.Message = "启动守护进程...";
            // The HKLM Run value starts the watchdog at logon as "\"<path>\" -p <AppName>".
            WriteRegistryKey(Registry.LocalMachine,
                @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run",
                "FirstRun", "\"" + filePath + "\" -p " + config.AppName);

            // In Exclusive mode the Shell value written by CreateAutoRestart is replaced with
            // "<exe>,<watchdog> -p <AppName>".
            if (config.AutoStartType == AutoStartType.Exclusive)
            {
                ///firstrun键值(HKEY_CURRENT_USER)用于专用模式关闭桌面、任务栏。
                string[] files = Directory.GetFiles(config.TargetPath, config.ExeName, SearchOption.AllDirectories);
                // With no executable found, the method returns before starting the watchdog.
                if (files.Length == 0)
                {
                    return;
                }
                string exePath = files[0];
                WriteRegistryKey(Registry.CurrentUser,
                    @"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\System",
                    "Shell", exePath + "," + filePath + " -p " + config.AppName);
            }

            // Also skipped if the Exclusive branch returned early.
            StartFirstRun();
        }

        /// <summary>
        /// 启动守护进程
        /// </summary>
        private void StartFirstRun()
        {
            // A previous failed start blocks any retry on this instance.
            if (IsFirstRunStarupFailed)
            {
                return;
            }
            string exePath = Path.Combine(config.FirstRunDir, Installer.FIRSTRUN);
            if (!File.Exists(exePath))
            {
                return;
            }
            try
            {
                // Launches the watchdog with the same "-p <AppName>" argument used in the
                // registry.
                Process.Start(exePath, "-p " + config.AppName);
            }
            catch (Exception ex)
            {
                // The failure is flagged and logged, not thrown.
                IsFirstRunStarupFailed = true;
                ProgressInfo.WriteLog("FirstRun启动失败！" + ex.Message);
            }
        }

        /// <summary>
        /// Returns uppercase hex byte pairs joined by hyphens, for example "0A-1B-…", as
        /// BitConverter formats them.
        /// </summary>
        private string GetMd5Hash(Stream inputStream)
        {
            System.Security.Cryptography.MD5 md5Hasher = new System.Security.Cryptography.MD5CryptoServiceProvider();
            return BitConverter.ToString(md5Hasher.ComputeHash(inputStream)); ;
        }

        /// <summary>
        /// 安装向日葵
        /// </summary>
        private void InstallSunloginClient()
        {
            // An optional step controlled by IsInstallSunloginClient.
            if (!config.IsInstallSunloginClient)
            {
                return;
            }
            progressInfo.Message = "安装向日葵...";
            // The installer is looked for under SetupPath\Release\Bin; a missing file skips the
            // step.
            string dirPath = Path.Combine(config.SetupPath, @"Release", "Bin", @"NcAdapter");
            string filePath = Path.Combine(dirPath, "SunloginClient.exe");
            if (!File.Exists(filePath))
            {
                return;
            }
            //只有服务,安装路径,安装后自动运行(0：不启动,1：启动)
            string argments = "--mod=install --cmd=silent --serviceonly=1 --path=\"" + config.FirstRunDir + "\" --autorun=0";
            // Blocks until the installer exits; the result is ignored.
            CreateProcess(filePath, dirPath, argments);
        }

        /// <summary>
        /// Runs hidden without a shell and waits with no timeout. Returns true only for exit code
        /// 0.
        /// </summary>
        private bool CreateProcess(string processName, string processWorkingPath, string argments)
        {
            try
            {
                Process newProcess = new Process();
                newProcess.StartInfo.FileName = processName;
                newProcess.StartInfo.Arguments = argments;
                newProcess.StartInfo.WorkingDirectory = processWorkingPath;
                newProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                newProcess.StartInfo.UseShellExecute = false;
                newProcess.StartInfo.CreateNoWindow = true;
                newProcess.Start();
                newProcess.WaitForExit();
                if (newProcess.ExitCode != 0)
                {
                    newProcess.Close();
                    return false;
                }
                else
                {
                    newProcess.Close();
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Start or wait failures are rethrown with the process name, without the inner
                // exception.
                throw new Exception(string.Format("执行进程{0}异常,详情: {1}", processName, ex.Message));
            }
        }

        /// <summary>
        /// 移动文件到临时文件夹防止C盘文件增多
        /// </summary>
        /// <param name="path"></param>
        private void MoveFileToTempPath(string path)
        {
            // Moves the old tree out of the install location and deletes it from the temp folder.
            if (!Directory.Exists(path))
            {
                return;
            }
            // The staging folder is %TEMP%\<AppName>; any earlier content is cleared first.
            string tempDir = Path.Combine(Path.GetTempPath(), config.AppName);
            if (Directory.Exists(tempDir))
            {
                FileHelper.ClearDirectory(tempDir);
                Thread.Sleep(1000);
            }
            Directory.CreateDirectory(tempDir);
            // After this move, the staging folder is deleted, so the previous install is
            // discarded.
            FileHelper.MoveDirectory(path, tempDir);
            Directory.Delete(tempDir, true);
        }
        /// <summary>
        /// 移动文件
        /// </summary>
        /// <param name="path"></param>
        private void MoveFileToNcStudio(string path)
        {
            // Used by CopyRelease to move whatever reached the staging folder back into the
            // install path.
            try
            {
                string tempDir = Path.Combine(Path.GetTempPath(), config.AppName);
                // With nothing staged, there is nothing to restore.
                if (!Directory.Exists(tempDir))
                {
                    return;
                }
                FileHelper.MoveDirectory(tempDir, path);
                Directory.Delete(tempDir, true);
            }
            catch
            {
                // Any failure in the restore is replaced by the generic "folder in use" error.
                throw new Exception(string.Format("删除 {0} 文件夹失败！可能原因: 此文件夹处于打开状态，请关闭文件夹再安装！", path));
            }
        }
    }
}
