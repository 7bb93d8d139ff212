/*
 * Hosts the installer window: it binds to the shared InstallerViewModel, starts the installation
 * when the window loads and receives the result through RunWorkerCompleted, which swaps the
 * in-progress panel for a success or failure panel. Closing consults IsInstalling, so
 * RunWorkerCompleted clears that flag first. While the flag is set, closing asks for confirmation,
 * cancels App.AsynCancellationToken and launches firstrun.exe from ConfigInfo.Instance.FirstRunDir
 * if the file exists. Every close path that is not refused ends the application with exit code -1.
 */
using System;
using System.ComponentModel;
using System.Windows;

namespace Installation
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        private InstallerViewModel viewModel = InstallerViewModel.Instance;

        public MainWindow()
        {
            // DataContext is set before InitializeComponent, so the view model is already in place
            // when the markup's bindings are created.
            this.DataContext = viewModel;
            InitializeComponent();
            this.Loaded += MainWindow_Loaded;
            this.Closing += MainWindow_Closing;
        }

        void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Excute receives RunWorkerCompleted as its completion callback, and the work starts
            // only once the window has loaded.
            viewModel.Excute(RunWorkerCompleted);
        }
        void MainWindow_Closing(object sender, CancelEventArgs e)
        {
            // 诊断完成
            if (!viewModel.IsInstalling)
            {
                Application.Current.Shutdown(-1);
                return;
            }

            // 诊断中止
            var result = MessageBox.Show(Application.Current.MainWindow, "现在关闭软件会导致软件安装不完整，是否关闭？", "警告", MessageBoxButton.YesNo);
            if (result == MessageBoxResult.No)
            {
                // Cancelling the event keeps the window open and lets the installation keep
                // running.
                e.Cancel = true;
                return;
            }

            // 打开诊断后台
            App.AsynCancellationToken.Cancel();
            var path = System.IO.Path.Combine(ConfigInfo.Instance.FirstRunDir, @"firstrun.exe");
            if (System.IO.File.Exists(path))
            {
                System.Diagnostics.Process.Start(path);
            }

            Application.Current.Shutdown(-1);
        }
        /// <summary>
        /// Calling Close raises Closing, so this handler goes through the same confirmation as any
        /// other close.
        /// </summary>
        void Close(object sender, RoutedEventArgs e)
        {
            Close();
        }
        private void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs ex)
        {
            try
            {
                // 一旦完成或异常，立即停止诊断状态
                viewModel.IsInstalling = false;

                // A cancelled run returns here and leaves every panel unchanged.
                if (InstallerViewModel.IsCancel)
                    return;

                // 诊断出现异常，界面变换至诊断失败
                if(ex.Error != null)
                {
                    var message = MessageHelper.GetExceptionMessage(ex.Error);
                    ProgressInfo.WriteLog("诊断包安装失败！" +  message);
                    this.tbError.Text = message;

                    this.gdDuring.Visibility = System.Windows.Visibility.Hidden;
                    this.gdFaild.Visibility = System.Windows.Visibility.Visible;

                    this.Width = 500;
                    this.Height = 350;

                    return;
                }

                // 诊断完成，界面变换至诊断完成
                var errorList = "";
                // The three partial failures add up to one message. The first uses = because
                // errorList is still empty at that point. Even with these failures, the install is
                // still marked as succeeded below.
                if(viewModel.IsDirverFailed)
                {
                    errorList = "驱动更新失败，请手动更新驱动！\n";
                }
                if(viewModel.IsFirstRunStarupFailed)
                {
                    var fileName = System.IO.Path.Combine(viewModel.ConfigInfo.FirstRunDir,  "firstrun.exe");
                    errorList += string.Format("守护进程 {0} 启动失败！\n", fileName);
                }
                if(viewModel.IsInfoCopyFailed)
                {
                    errorList += string.Format("诊断信息拷贝失败！可能是因为 {0} 文件夹中文件被占用。", Installer.Instance.DiagnosisPath);
                }

                this.tbkError.Text = errorList;
                viewModel.IsSucceed = true;

                this.gdDuring.Visibility = System.Windows.Visibility.Hidden;
                this.gdFinish.Visibility = System.Windows.Visibility.Visible;
            }
            catch (Exception e)
            {
                var message = "安装工具异常！\n" + MessageHelper.GetExceptionMessage(e) ;
                MessageBox.Show(message, "警告");
                ProgressInfo.WriteLog(message);
            }
        }
    }
}
