/*
 * Makes a diagnosis package by running a fixed list of package entities in order on a
 * BackgroundWorker, through one lazily created view model. Callers check CanExecute before
 * Execute. The worker's DoWork clears the temp directory, logs the package settings, then runs
 * each entity whose CanExecute is true. Entities report progress through the static
 * PackageEntity.ProgressValueChanged event, which raises PropertyChanged for ProgressValue, the
 * average of all entities' progress. Reset, Cancel, TryClearTemp and OpenBagDirectory work on the
 * shared PackageInfo and ProgressInfo singletons and on the packing flags.
 */
namespace NcConfig
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Threading;
    using GalaSoft.MvvmLight;
    using ICSharpCode.Core;
    using NcConfig.Tools;
    using Installation;

    /// <summary>
    /// A viewmodel of diagnosis package making tool.
    /// Not thread safe.
    /// </summary>
    public class DiagnosisPackViewModel : ViewModelBase
    {
        /// <summary>
        /// Static, so it is shared beyond this instance; Cancel sets it and each new DoWork run
        /// clears it.
        /// </summary>
        internal static bool IsCancel;
        internal bool IsPacking;
        internal bool IsFinished;

        /// <summary>
        /// Created on the first Execute and reused for every later run.
        /// </summary>
        private BackgroundWorker worker;
        private static DiagnosisPackViewModel instance;

        /// <summary>
        /// The order of entries, fixed by the constructor, is the order Worker_DoWork runs them in.
        /// </summary>
        public List<PackageEntity> PackEntities { get; private set; } = new List<PackageEntity>();

        /// <summary>
        /// A boolean that whether to open target directory after packaging it.
        /// </summary>
        public bool IsOpenTargetDir { get; set; } = true;

        /// <summary>
        /// Private, so the Instance property is the only way to create the view model.
        /// </summary>
        private DiagnosisPackViewModel()
        {
            this.PackageInfo = PackageInfo.Instance;
            this.UserInfo = UserInfo.Instance;
            this.ProgressInfo = ProgressInfo.Instance;

            // These five entries make the list's Count five, which GetProgressValue divides by.
            PackEntities.Add(new BackupSoftware());
            PackEntities.Add(new CollectSoftwareData());
            PackEntities.Add(new CollectSystemInfo());
            PackEntities.Add(new BackupDump());
            PackEntities.Add(new CreateInstallation());
            // The event is static, so any entity's progress change triggers a ProgressValue
            // notification here.
            PackageEntity.ProgressValueChanged += NotifyProgressChanged;
        }

        public static DiagnosisPackViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new DiagnosisPackViewModel();
                }
                return instance;
            }
        }

        public PackageInfo PackageInfo { get; set; }
        public ProgressInfo ProgressInfo { get; set; }
        /// <summary>
        /// Recomputed on every read from the entities; there is no stored value.
        /// </summary>
        public int ProgressValue { get { return GetProgressValue(); } }
        public UserInfo UserInfo { get; set; }

        /// <summary>
        /// Opens target directory.
        /// </summary>
        internal void OpenBagDirectory()
        {
            try
            {
                // Does nothing until IsFinished is set, and also when the expected package file is
                // absent.
                if (!this.IsFinished)
                {
                    return;
                }
                // The package is expected as PackageName plus ".exe" inside TargetPath.
                var filename = Path.Combine(PackageInfo.TargetPath, PackageInfo.PackageName + ".exe");
                if (!File.Exists(filename))
                {
                    return;
                }
                // The "/select," argument makes Explorer open the folder with the package file
                // highlighted.
                Process prc = Process.Start("explorer.exe", "/select," + filename);
                // The short pause gives Explorer time to start before its window handle is read.
                Thread.Sleep(200);
                if (!prc.HasExited)
                {
                    // Show command 1 shows the window normally before it is brought to the front.
                    NativeMethods.ShowWindowAsync(prc.MainWindowHandle, 1);
                    NativeMethods.SetForegroundWindow(prc.MainWindowHandle);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, not rethrown, so a failure to open the folder never reaches
                // the caller.
                ProgressInfo.WriteLog(ResourceService.GetString("NcConfig.Package.OpenPackageDirectoryError") + ex.Message + MessageHelper.GetExceptionMessage(ex));
            }
        }

        /// <summary>
        /// A boolean that whether to allow executing making diagnosis package tool.
        /// Not thread safe.
        /// Check software location and target directory whether is valid
        /// </summary>
        /// <param name="message">Current status</param>
        /// <returns></returns>
        internal bool CanExecute(out string message)
        {
            message = "";
            // The busy check comes first, so a running job reports busy rather than a path error.
            if ((this.worker != null) && (this.worker.IsBusy))
            {
                message = ResourceService.GetString("NcConfig.Package.DiagnosisPackageMakingToolBusy");
                return false;
            }
            if (!PackageInfo.IsSourceValid)
            {
                message = PackageInfo.SourceError;
                return false;
            }
            // CheckTargetPath fills message itself when the target is invalid.
            if (!PackageInfo.CheckTargetPath(out message))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Executes diagnosis package making tool.
        /// </summary>
        /// <param name="completed">Is invoked when completed executing.</param>
        internal void Execute(RunWorkerCompletedEventHandler completed)
        {
            // Handlers are attached only when the worker is created, so a completed handler passed
            // on a later call is not attached.
            if (this.worker == null)
            {
                this.worker = new BackgroundWorker();
                this.worker.DoWork -= this.Worker_DoWork;
                this.worker.DoWork += this.Worker_DoWork;
                this.worker.RunWorkerCompleted -= completed;
                this.worker.RunWorkerCompleted += completed;
                this.worker.WorkerReportsProgress = true;
                this.worker.WorkerSupportsCancellation = true;
            }
            // A second call during a run returns without starting anything or reporting it.
            if (worker.IsBusy)
            {
                return;
            }
            this.worker.RunWorkerAsync();

        }

        internal void NotifyProgressChanged()
        {
            // The expression form takes the property name from the lambda, so ProgressValue is
            // re-read by bound views.
            this.RaisePropertyChanged(() => ProgressValue);
        }

        /// <summary>
        /// Resets packaging status and progress information.
        /// </summary>
        internal void Reset()
        {
            // Clearing IsFinished keeps OpenBagDirectory from acting until a later run sets it
            // again.
            IsFinished = false;
            ProgressInfo.Reset();
            foreach (var item in PackEntities)
            {
                item.Reset();
            }
        }

        /// <summary>
        /// Cancels packaging
        /// </summary>
        internal void Cancel()
        {
            // The static flag is set before the worker check, so it is set even when no run has
            // started.
            IsCancel = true;
            if (this.worker == null)
            {
                return;
            }
            if (worker.WorkerSupportsCancellation)
            {
                this.worker.CancelAsync();
            }
        }

        /// <summary>
        /// Clears temp directory.
        /// </summary>
        internal void TryClearTemp()
        {
            try
            {
                ProgressInfo.WriteLog(ResourceService.GetString("NcConfig.Package.CleanTempDirectory") + this.PackageInfo.TempDir);
                FileHelper.ClearDirectory(this.PackageInfo.TempDir);
                ProgressInfo.WriteLog(ResourceService.GetString("NcConfig.Package.CleanTempDirectoryCompleted"));
            }
            catch (Exception ex)
            {
                // A failed cleanup is only logged; the caller gets no exception.
                ProgressInfo.WriteLog(this.PackageInfo.TempDir + ResourceService.GetString("NcConfig.Package.FailedToCleanTempFile") + ex.Message);
            }
        }

        /// <summary>
        /// Integer average of entity progress, truncated. For example, 100, 100, 100, 0 and 1 sum
        /// to 301, and 301 / 5 gives 60.
        /// </summary>
        private int GetProgressValue()
        {
            int total = 0;
            foreach (var item in PackEntities)
            {
                total += item.ProgressValue;
            }
            return total / PackEntities.Count;
        }

        /// <summary>
        /// Runs on the worker thread, so PackageInfo and ProgressInfo are touched off the UI
        /// thread.
        /// </summary>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            IsPacking = true;
            IsCancel = false;
            // An exception here ends DoWork, and BackgroundWorker hands it to the completed
            // handler as its Error.
            FileHelper.ClearDirectory(PackageInfo.TempDir);
            Thread.Sleep(1000);

            ProgressInfo.Message = ResourceService.GetString("NcConfig.Package.StartMakeDiagnosisPackage");
            ProgressInfo.WriteLog(ResourceService.GetString("NcConfig.Package.DiagnosisPackageName") + this.PackageInfo.PackageName);
            ProgressInfo.WriteLog(ResourceService.GetString("NcConfig.Package.DiagnosisPackagePath") + this.PackageInfo.TargetPath);
            ProgressInfo.WriteLog(ResourceService.GetString("NcConfig.Package.SoftwareSourcePath") + this.PackageInfo.SourcePath);
            ProgressInfo.WriteLog(ResourceService.GetString("NcConfig.Package.ToolPathFile") + this.PackageInfo.ToolPath);
            foreach (var entity in PackEntities)
            {
                // Cancellation is checked only between entities, so an entity already executing
                // runs to its end.
                if (worker.CancellationPending)
                {
                    // Setting e.Cancel lets the completed handler see the run as cancelled.
                    e.Cancel = true;
                    return;
                }
                // Entities that cannot execute are skipped, and the remaining ones still run.
                if (entity.CanExecute)
                {
                    entity.Execute();
                }
            }
        }
    }
}
