/*
 * Runs the installer as a single instance: unpacks its payload, checks the environment and running
 * processes, and only then shows MainWindow. OnStartup holds a named mutex and runs
 * InstallerViewModel.ExtractExe on a task. It blocks on WaitExtract until Installer.config exists,
 * copies an embedded tool out, then reads and checks the config. Embedded DLLs are loaded through
 * an AssemblyResolve handler. OnExit may launch the installed program, clears temporary files,
 * opens the diagnosis folder, closes the log and disposes the shared synchronisation objects.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace Installation
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application, IDisposable
    {
        /// <summary>
        /// Signalled by ExtractExe once Installer.config is written and again when extraction
        /// returns; as an AutoResetEvent, the first Set releases the single WaitOne in OnStartup.
        /// </summary>
        internal static AutoResetEvent WaitExtract;

        /// <summary>
        /// Its token is given to the extraction task and polled for every byte ExtractExe scans, so
        /// cancelling it ends the scan early.
        /// </summary>
        internal static CancellationTokenSource AsynCancellationToken;

        /// <summary>
        /// Created already owned and kept until Dispose, so a second copy started meanwhile finds
        /// the name taken.
        /// </summary>
        private Mutex setupMutex;

        private InstallerViewModel viewModel;

        /// <summary>
        /// True only for a duplicate instance; OnExit then skips all cleanup because viewModel was
        /// never assigned.
        /// </summary>
        private bool hasSameProcess;

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            // Registered first so that assemblies needed by the code below can already come from
            // the embedded resources.
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
            try
            {
                bool createdNew;
                setupMutex = new Mutex(true, "Installation.exe", out createdNew);
                // createdNew is false when another process holds this name; that run warns and
                // exits with code -1.
                if(!createdNew)
                {
                    hasSameProcess = true;
                    MessageBox.Show("当前有程序正在安装，无法继续安装。", "警告");
                    Shutdown(-1);
                    return;
                }

                AsynCancellationToken = new CancellationTokenSource();
                WaitExtract = new AutoResetEvent(false);

                viewModel = InstallerViewModel.Instance;

                // The wait returns as soon as Installer.config is written, which ReadConfig needs,
                // while the package may still be being scanned.
                Extract();

                WaitExtract.WaitOne();

                // Must follow the wait, because ExtractExe creates the SetupPath directory that
                // DownloadTool writes into.
                DownloadTool();

                viewModel.ConfigInfo.ReadConfig();

                if(!viewModel.ConfigInfo.CheckEnvironment())
                {
                    // Explicit shutdown keeps the app alive when this dialog, the only window so
                    // far, closes; only an explicit false result ends setup, and a null result
                    // continues.
                    this.ShutdownMode = ShutdownMode.OnExplicitShutdown;

                    var warning = new EnvironmentWarning()
                    {
                        WindowStartupLocation = WindowStartupLocation.CenterScreen
                    };
                    var result = warning.ShowDialog();
                    if(result != null && !(bool)result)
                    {
                        Shutdown(-1);
                        return;
                    }

                    this.ShutdownMode = ShutdownMode.OnLastWindowClose;
                }

                var progress = new CheckPrograss();
                if(!progress.CheckProcess())
                {
                    progress.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    this.ShutdownMode = ShutdownMode.OnExplicitShutdown;
                    var result = progress.ShowDialog();
                    if(result != null && !(bool)result)
                    {
                        Shutdown(-1);
                        return;
                    }
                }

                this.ShutdownMode = ShutdownMode.OnLastWindowClose;

                this.MainWindow = new MainWindow();
                this.MainWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                this.MainWindow.Show();
            }
            catch(Exception ex)
            {
                // Any failure above, including the wrapped DownloadTool error, ends setup with
                // code -1; exceptions inside the extraction task do not reach here.
                MessageBox.Show("安装程序初始化异常！" + ex.Message, "警告", MessageBoxButton.OK,
                    MessageBoxImage.Exclamation, MessageBoxResult.OK);
                Shutdown(-1);
            }
        }

        private void Extract()
        {
            Task.Factory.StartNew(() =>
            {
                try
                {
                    viewModel.ExtractExe();
                    // Released early so OnStartup continues; ClearTemp then runs on this task
                    // alongside the UI thread.
                    WaitExtract.Set();

                    viewModel.ClearTemp();
                }
                finally
                {
                    // Also reached when ExtractExe throws, so the wait in OnStartup cannot block
                    // forever.
                    WaitExtract.Set();
                }
            }, AsynCancellationToken.Token);
        }

        /// <summary>
        /// Copies the embedded clrver.exe into SetupPath, overwriting any earlier copy; failures
        /// are rethrown with the original as inner exception.
        /// </summary>
        private void DownloadTool()
        {
            try
            {
                var assembly = Assembly.GetAssembly(typeof(App));
                var path = Path.Combine(viewModel.ConfigInfo.SetupPath, "clrver.exe");
                using(var stream = assembly.GetManifestResourceStream("Installation.Resources.clrver.exe"))
                {
                    using(var fileStream = new FileStream(path, FileMode.Create, FileAccess.Write))
                    {
                        stream.CopyTo(fileStream);
                    }
                }
            }
            catch(Exception e)
            {
                throw new Exception("提取 clrver.exe 失败！" + e.Message, e);
            }
        }

        /// <summary>
        /// 用于解析当前应用程序域加载的程序集
        /// </summary>
        /// <param name="sender">应用程序域</param>
        /// <param name="args">程序集名称 + 文化 + 公钥凭据</param>
        /// <returns></returns>
        [SuppressMessage("ReSharper", "ReturnValueOfPureMethodIsNotUsed")]
        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            using(var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Installation.Resources." + new AssemblyName(args.Name).Name + ".dll"))
            {
                if(stream == null)
                    return null;
                var assemblyData = new Byte[(int)stream.Length];
                stream.Read(assemblyData, 0, assemblyData.Length);
                return Assembly.Load(assemblyData);
            }
        }

        protected override void OnExit(ExitEventArgs e)
        {
            try
            {
                if(hasSameProcess)
                {
                    base.OnExit(e);
                    return;
                }

                var configInfo = viewModel.ConfigInfo;
                if(configInfo.InstallType == InstallType.AIO)
                {
                    // AIO installs start the program after success or when IsStartup is set, never
                    // after a driver failure; other types need success, IsStartup and no driver
                    // failure together.
                    if(!viewModel.IsDirverFailed && (viewModel.IsSucceed || configInfo.IsStartup))
                    {
                        viewModel.StartNcStudio();
                    }
                }
                else
                {
                    if(viewModel.IsSucceed && configInfo.IsStartup && !viewModel.IsDirverFailed)
                    {
                        viewModel.StartNcStudio();
                    }
                }

                try
                {
                    // Empties all of TempPath; a failure is only logged so exit goes on.
                    viewModel.ClearTemp(true);
                }
                catch(Exception ex)
                {
                    ProgressInfo.WriteLog("清理临时文件夹失败！" + ex.Message);
                }

                viewModel.OpenDiagnosisInfo();

                // Closed after the last steps that may log, since WriteLog drops text once the
                // stream is gone.
                ProgressInfo.CloseLogStream();

                this.Dispose();

                base.OnExit(e);
            }
            catch(Exception ex)
            {
                MessageBox.Show("安装工具退出异常！\n" + MessageHelper.GetExceptionMessage(ex), "警告");
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if(disposing)
            {
                // Each field is nulled after disposal, so a repeated Dispose does nothing.
                if(setupMutex != null)
                {
                    setupMutex.Dispose();
                    setupMutex = null;
                }

                if(WaitExtract != null)
                {
                    WaitExtract.Dispose();
                    WaitExtract = null;
                }

                if(AsynCancellationToken != null)
                {
                    AsynCancellationToken.Dispose();
                    AsynCancellationToken = null;
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
