/*
 * Drives one packing run from a WinForms window: a configuration is loaded into a PackConfig, its
 * paths are checked, and BuildBag runs on a BackgroundWorker while progress messages from the
 * static Log come back to the UI thread. packConfig is the state shared by the button handler, the
 * worker and the close handler, and it must be loaded before StartPack runs. Completion re-enables
 * the button, opens the output folder and, in the automatic mode, closes the window.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PackUp
{
    /// <summary>
    /// 打包主界面
    /// Started with a configuration ("-c") it reads it at once, so a bad file fails construction,
    /// packs when shown and closes after a successful build.
    /// </summary>
    public partial class MainWindow : Form
    {
        /// <summary>
        /// Null until a configuration has loaded; it is replaced only after Initialize succeeds, so
        /// a failed reload keeps the earlier one.
        /// </summary>
        private PackConfig packConfig;
        private readonly bool isAutoStart;
        private readonly BackgroundWorker worker = new BackgroundWorker();

        public MainWindow()
        {
            InitializeComponent();
            worker.DoWork += Worker_DoWork;
            worker.RunWorkerCompleted += Worker_RunWorkerCompleted;
            // Log's event is static, so this handler stays subscribed until the window is closing.
            Log.NotifyProgressChanged += Log_NotifyProgressChanged;
        }

        public MainWindow(string cfg, string path) : this()
        {
            txtConfig.Text = cfg;
            LoadConfig(cfg, path);
            isAutoStart = true;
            // Packing waits until the window is shown, so the progress bar and log box are visible
            // while it runs.
            Shown += (sender, e) => StartPack();
        }

        private void LoadConfig(string cfg, string path)
        {
            PackConfig config = new PackConfig();
            config.Initialize(cfg, path);
            packConfig = config;
            txtPath.Text = config.CurrentProject.BackBagsPath;
            if (config.CurrentProject.PackUpIcon != null)
            {
                Icon = config.CurrentProject.PackUpIcon;
            }
        }

        private void BtnStart_Click(object sender, EventArgs e)
        {
            try
            {
                // The text boxes are read on every click, so edits made since the last build take
                // effect; a load error only goes to the log box.
                LoadConfig(txtConfig.Text.Trim(), txtPath.Text.Trim());
            }
            catch (Exception ex)
            {
                AppendLog(ex.Message);
                return;
            }
            StartPack();
        }

        private void StartPack()
        {
            string msg = string.Empty;
            // When the check fails, msg holds the reason; the button stays enabled and no build
            // starts.
            if (!packConfig.CheckPathInvaild(ref msg))
            {
                AppendLog(msg);
                return;
            }
            btnStart.Enabled = false;
            progressBar.Value = 0;
            worker.RunWorkerAsync();
        }

        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs off the UI thread; any exception it throws reaches the completion handler as
            // e.Error.
            packConfig.BuildBag();
        }

        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Re-enabled on success and on failure alike, so a failed build can be retried.
            btnStart.Enabled = true;
            if (e.Error != null)
            {
                Log.Write(e.Error.ToString());
                AppendLog(e.Error.Message);
                return;
            }
            packConfig.IsFinish = true;
            packConfig.OpenBagDirectory();
            if (isAutoStart)
            {
                Close();
            }
        }

        private void Log_NotifyProgressChanged(object sender, LogEventArgs e)
        {
            // Progress can be reported from the worker thread, so the update is posted to the UI
            // thread.
            BeginInvoke((Action)(() =>
            {
                // Clamped to the bar's 0..100 range, e.g. 120 shows as 100 and -5 as 0.
                progressBar.Value = Math.Max(0, Math.Min(100, e.Percentage));
                AppendLog(e.Message);
            }));
        }

        private void AppendLog(string message)
        {
            txtLog.AppendText(message + Environment.NewLine);
        }

        private void MainWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A running build cannot be stopped half-way.
            if (worker.IsBusy)
            {
                e.Cancel = true;
                return;
            }
            // Unsubscribing keeps the static event from holding a reference to this closed window.
            Log.NotifyProgressChanged -= Log_NotifyProgressChanged;
            // packConfig is null when no configuration ever loaded.
            packConfig?.Finish();
        }
    }
}
