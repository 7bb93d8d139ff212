/*
 * Coordinates an installation run over the Installer, ConfigInfo and ProgressInfo singletons.
 * ExtractExe reads the running assembly's own bytes, finds marked sections and writes them to
 * SetupPath as Installer.config and Package.zip. Excute runs installer.Excute on a reused
 * BackgroundWorker and reports through the caller's completion handler. Cancel raises a static
 * flag that Worker_DoWork checks. After setup, App calls StartNcStudio, ClearTemp and
 * OpenDiagnosisInfo, which read the success flags collected here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows;

namespace Installation
{
    public class InstallerViewModel
    {
        internal bool IsSucceed;
        internal bool IsInstalling;
        internal static bool IsCancel;
        private Installer installer;
        private BackgroundWorker worker;
        private RunWorkerCompletedEventHandler workerCompleted;
        private static InstallerViewModel instance;

        public bool IsOpenDiagnosisInfo { get; set; } = true;

        private InstallerViewModel()
        {
            installer = Installer.Instance;
            this.ConfigInfo = Installation.ConfigInfo.Instance;
            this.ProgressInfo = Installation.ProgressInfo.Instance;
        }

        public static InstallerViewModel Instance
        {
            get
            {
                // Created without locking on first read; App reads it on the UI thread before the
                // extraction task starts.
                if(instance == null)
                {
                    instance = new InstallerViewModel();
                }

                return instance;
            }
        }

        public ProgressInfo ProgressInfo
        {
            get;
            set;
        }

        public ConfigInfo ConfigInfo
        {
            get;
            set;
        }

        internal bool IsDirverFailed
        {
            get { return installer.IsDirverFailed; }
        }

        internal bool IsFirstRunStarupFailed
        {
            get { return installer.IsFirstRunStarupFailed; }
        }

        internal bool IsInfoCopyFailed
        {
            get { return installer.IsInfoCopyFailed; }
        }

        /// <summary>
        /// Does nothing until SetupPath exists. With clearCurrent it empties TempPath; otherwise
        /// SetupPath is passed in the exception list given to FileHelper.TryClearDirectory.
        /// </summary>
        internal void ClearTemp(bool clearCurrent = false)
        {
            if(!Directory.Exists(this.ConfigInfo.SetupPath))
                return;
            if(clearCurrent)
            {
                FileHelper.ClearDirectory(this.ConfigInfo.TempPath);
            }
            else
            {
                var exceptionDirectory = new List<string>();
                exceptionDirectory.Add(this.ConfigInfo.SetupPath);
                FileHelper.TryClearDirectory(this.ConfigInfo.TempPath, exceptionDirectory);
            }
        }

        internal void Cancel()
        {
            // Set before the worker check so the flag is recorded even when no run has started,
            // letting Worker_DoWork return at once.
            IsCancel = true;

            if(worker == null || !worker.WorkerSupportsCancellation)
                return;
            worker.CancelAsync();
            worker.Dispose();
        }

        internal void ExtractExe()
        {
            FileStream fileStream = null;
            try
            {
                if(!Directory.Exists(this.ConfigInfo.SetupPath))
                {
                    Directory.CreateDirectory(this.ConfigInfo.SetupPath);
                }

                var filePath = Assembly.GetExecutingAssembly().Location;
                fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                // The whole assembly file is read into memory; sections are found by scanning
                // these bytes.
                var byes = new byte[fileStream.Length];
                fileStream.Read(byes, 0, (int)fileStream.Length);
                var seperator = 0x1B;

                int installerBeginPos = -1;
                int installerEndPos = -1;
                int packageBeginPos = -1;
                int packageEndPos = -1;
                for(var i = 0; i < byes.Length - 1; i++)
                {
                    if(App.AsynCancellationToken.IsCancellationRequested)
                    {
                        break;
                    }

                    var temp = byes[i];
                    // A section starts with 0x1B followed by a four-byte marker, and ends with a
                    // marker beginning 0x40 and closing with 0x1B; i += 4 skips the marker so its
                    // bytes are not scanned again.
                    if(temp == seperator)
                    {
                        if(byes[i + 1] == 0x63 && byes[i + 2] == 0x61 && byes[i + 3] == 0x62 && byes[i + 4] == 0x40)
                        {
                            // Begin positions point just past the five marker bytes, e.g. a start
                            // marker at offset 100 gives 105.
                            packageBeginPos = i + 5;
                            i += 4;
                        }
                        else if(byes[i + 1] == 0x63 && byes[i + 2] == 0x66 && byes[i + 3] == 0x67 && byes[i + 4] == 0x40)
                        {
                            installerBeginPos = i + 5;
                            i += 4;
                        }
                    }
                    else if(temp == 0x40)
                    {
                        if(byes[i + 1] == 0x63 && byes[i + 2] == 0x61 && byes[i + 3] == 0x62 && byes[i + 4] == seperator)
                        {
                            packageEndPos = i + 5;
                            i += 4;
                            CreateFile(fileStream, "Package.zip", packageBeginPos, packageEndPos);
                            // Scanning stops once Package.zip is written; a section found later is
                            // ignored.
                            break;
                        }
                        else if(byes[i + 1] == 0x63 && byes[i + 2] == 0x66 && byes[i + 3] == 0x67 && byes[i + 4] == seperator)
                        {
                            // The config ends at the marker's first byte, so with begin 105 and an
                            // end marker at 500, 395 bytes are written.
                            installerEndPos = i;
                            i += 4;
                            CreateFile(fileStream, "Installer.config", installerBeginPos, installerEndPos);
                            // Lets OnStartup continue with the config while scanning goes on.
                            App.WaitExtract.Set();
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // The new exception carries only the text of the original, and the finally block
                // still closes the stream.
                throw new Exception("从安装包中提取文件失败！" + ex.Message);
            }
            finally
            {
                if(fileStream != null)
                    fileStream.Close();
            }
        }

        /// <summary>
        /// Writes nothing for an empty or reversed range; otherwise rereads the range from the open
        /// stream and overwrites the target file.
        /// </summary>
        private void CreateFile(FileStream fileStream, string fileName, int beginPos, int endPos)
        {
            if(endPos <= beginPos)
                return;
            var buffer = new byte[endPos - beginPos];
            fileStream.Position = (long)beginPos;
            fileStream.Read(buffer, 0, buffer.Length);
            var fileToCreate = File.Create(Path.Combine(this.ConfigInfo.SetupPath, fileName));
            fileToCreate.Write(buffer, 0, buffer.Length);
            fileToCreate.Flush();
            fileToCreate.Close();
        }

        /// <summary>
        /// Reuses one worker across runs; removing before adding keeps exactly one DoWork
        /// subscription, and only the latest completion handler is attached, so calling with A then
        /// B runs only B.
        /// </summary>
        public void Excute(RunWorkerCompletedEventHandler completed)
        {
            this.ProgressInfo.ProgressValue = 0;
            if(worker == null)
            {
                worker = new BackgroundWorker()
                {
                    WorkerSupportsCancellation = true,
                    WorkerReportsProgress = true
                };
            }

            worker.DoWork -= Worker_DoWork;
            worker.DoWork += Worker_DoWork;
            worker.RunWorkerCompleted -= workerCompleted;
            workerCompleted = completed;
            worker.RunWorkerCompleted += completed;

            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Acts only after a successful install with the option on and an existing folder; any
        /// error is shown and logged rather than thrown.
        /// </summary>
        internal void OpenDiagnosisInfo()
        {
            try
            {
                if(!IsSucceed)
                    return;
                if(!IsOpenDiagnosisInfo)
                    return;
                if(!Directory.Exists(installer.DiagnosisPath))
                    return;
                var process = Process.Start("explorer.exe", installer.DiagnosisPath);
                Thread.Sleep(200);
                // Explorer may already have exited after 200 ms, leaving no window to bring
                // forward.
                if (process.HasExited)
                {
                    return;
                }

                NativeMethods.ShowWindowAsync(process.MainWindowHandle, 1);
                NativeMethods.SetForegroundWindow(process.MainWindowHandle);
            }
            catch(Exception ex)
            {
                var s = "打开诊断信息文件夹异常: " + ex.Message;
                MessageBox.Show(s, "警告");
                ProgressInfo.WriteLog(s + MessageHelper.GetExceptionMessage(ex));
            }
        }

        internal void StartNcStudio()
        {
            // The path is TargetPath\Bin\<AppName>.exe; nothing starts if that file is missing.
            var str = Path.Combine(this.ConfigInfo.TargetPath, "Bin", this.ConfigInfo.AppName + ".exe");
            var directoryName = Directory.GetParent(str).FullName;
            if(!File.Exists(str))
                return;

            // Any running process with ExeName minus ".exe" blocks a second launch.
            var processesByName = Process.GetProcessesByName(this.ConfigInfo.ExeName.Replace(".exe", ""));
            if(processesByName != null && processesByName.Length != 0)
                return;

            var process = new Process()
            {
                StartInfo =
                {
                    FileName = str,
                    WorkingDirectory = directoryName
                }
            };
            process.Start();
            // Waits at most one second; Close frees this handle while the started program keeps
            // running.
            process.WaitForExit(1000);
            process.Close();
        }

        /// <summary>
        /// Runs on the worker thread and calls installer.Excute synchronously; BackgroundWorker
        /// passes an exception from it to the completion handler.
        /// </summary>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            if(IsCancel)
                return;
            this.ProgressInfo.Message = "开始安装诊断包...";
            ProgressInfo.WriteLog("安装路径：" + this.ConfigInfo.TargetPath);
            IsInstalling = true;
            installer.Excute();
        }
    }
}
