namespace NcConfig
{
    using GalaSoft.MvvmLight;
    using ICSharpCode.Core;
    using Installation;

    /// <summary>
    /// One step of the diagnosis package (backup, collect, dump, build the installer): its
    /// localized name, whether it runs (CanExecute), its status and its share of the progress
    /// (0 to 100), with the shared package and progress information.
    /// </summary>
    public abstract class PackageEntity : ObservableObject
    {
        protected readonly PackageInfo packageInfo = PackageInfo.Instance;
        protected readonly ProgressInfo progressInfo = ProgressInfo.Instance;

        /// <summary>Set by a sub-step that failed; the step then ends as Failed.</summary>
        protected bool hasError;

        protected ProgressInfo ProgressInfo { get { return progressInfo; } }

        private string localizeKey;
        private PackStatus status;
        private int progressValue;
        private bool canExecute = true;

        public string Name
        {
            get { return string.IsNullOrEmpty(localizeKey) ? GetType().Name : ResourceService.GetString(localizeKey); }
        }

        public bool CanExecute
        {
            get { return canExecute; }
            set { Set(ref canExecute, value); }
        }

        public PackStatus Status
        {
            get { return status; }
            protected set { Set(ref status, value); }
        }

        public int ProgressValue
        {
            get { return progressValue; }
            protected set
            {
                if (Set(ref progressValue, value > 100 ? 100 : value))
                {
                    ProgressValueChanged?.Invoke();
                }
            }
        }

        /// <summary>Raised when a step's progress changes (the view model's total follows it).</summary>
        internal static event System.Action ProgressValueChanged;

        protected void SetLocalizeKeyForName(string key)
        {
            localizeKey = key;
            RaisePropertyChanged(nameof(Name));
        }

        public abstract void Execute();

        /// <summary>Back to waiting with no progress, before the next run.</summary>
        public virtual void Reset()
        {
            hasError = false;
            Status = PackStatus.Waiting;
            ProgressValue = 0;
        }
    }
}
