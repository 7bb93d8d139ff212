/*
 * Drives the resource-import dialog: the user picks a folder, its resource files are loaded in the
 * background into a corpus, and the languages found are offered as a check list.
 * PreloadResourceAsync builds the corpus, reports loading progress through ProgressValue, and
 * keeps the dialog disabled until the load ends. After the load, the result is stored on
 * LocalizerManager as OriginCorpus, and BuildLanguageCheckList rebuilds the language items from
 * it. Import uses those check marks to filter the origin corpus, then matches it against the local
 * corpus and resolves any conflicts through a dialog. Afterwards it marks the main view model
 * dirty and raises LocalCorpusChanged.
 */
using ClosedXML.Excel;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using ICSharpCode.Core;
using Localizer.Model;
using Localizer.View;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace Localizer.ViewModel
{
    public class ImportFileWindowViewModel : ObservableObject
    {
        /// <summary>
        /// Backing field for the lazily created shared instance returned by Instance.
        /// </summary>
        private static ImportFileWindowViewModel instance = null;

        private bool dialogEnabled = true;
        private string resourceFolder;
        private double importProgressValue;
        private Visibility progressBarVisibility;
        private ICommand importCommand;
        private ICommand browseFolderCommand;
        private ObservableCollection<LanguageItem> languageItems = new ObservableCollection<LanguageItem>();
        /// <summary>
        /// Last computed tri-state of the "check all" box: true means all are checked, false means
        /// none are, and null means a mix; it starts as null.
        /// </summary>
        private bool? isCheckAll;
        public ImportFileWindowViewModel()
        {
            this.Initialize();
        }

        /// <summary>
        /// Creates the shared instance on first access and returns that same object afterwards; the
        /// public constructor still allows separate instances.
        /// </summary>
        public static ImportFileWindowViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ImportFileWindowViewModel();
                }
                return instance;
            }
        }

        #region Function

        /// <summary>
        /// Resets the progress field directly, so no change notification is sent for it, and hides
        /// the progress bar through its property so that change is notified.
        /// </summary>
        public void Initialize()
        {
            this.importProgressValue = 0;
            this.ProgressBarVisibility = Visibility.Collapsed;
        }

        #endregion

        

        #region Properties

        public string ResourceFolder
        {
            get { return this.resourceFolder; }
            set
            {
                this.resourceFolder = value;
                this.RaisePropertyChanged(() => this.ResourceFolder);
            }
        }

        public double ProgressValue
        {
            get { return this.importProgressValue; }
            set
            {
                this.importProgressValue = value;
                this.RaisePropertyChanged(() => this.ProgressValue);
            }
        }

        public Visibility ProgressBarVisibility
        {
            get { return this.progressBarVisibility; }
            set
            {
                this.progressBarVisibility = value;
                this.RaisePropertyChanged(() => this.ProgressBarVisibility);
            }
        }

        public bool DialogEnabled
        {
            get { return dialogEnabled; }
            set
            {
                dialogEnabled = value;
                RaisePropertyChanged(() => this.DialogEnabled);
            }
        }
        #endregion

        /// <summary>
        /// Only the setup of the BackgroundWorker runs on the calling thread; loading happens in
        /// DoWork, and the result or error is handled in RunWorkerCompleted.
        /// </summary>
        public void PreloadResourceAsync()
        {
            try
            {
                BackgroundWorker worker = new BackgroundWorker();
                worker.WorkerReportsProgress = true;
                worker.DoWork += (object sender, System.ComponentModel.DoWorkEventArgs args) =>
                {
                    // Disables the dialog and shows a zeroed progress bar for the duration of the
                    // load; RunWorkerCompleted re-enables it on both success and error.
                    this.DialogEnabled = false;
                    this.ProgressBarVisibility = Visibility.Visible;
                    this.ProgressValue = 0;
                    // Collects files in the chosen folder whose names match either
                    // StringResources.xlsx or StringResources.<something>.Resx.
                    List<string> fileList = LocalizerManager.Instance.SearchResourceFile(this.ResourceFolder, @"StringResources\.xlsx|StringResources\.(.*).Resx");
                    // The worker is passed to the corpus so it can report progress, which arrives
                    // in ProgressChanged below and drives ProgressValue.
                    Corpus preloadCorpus = new Corpus(fileList, worker);
                    args.Result = preloadCorpus;
                };
                worker.ProgressChanged += (object sender, System.ComponentModel.ProgressChangedEventArgs args) =>
                {
                    this.ProgressValue = args.ProgressPercentage;
                };
                worker.RunWorkerCompleted += (object sender, System.ComponentModel.RunWorkerCompletedEventArgs args) =>
                {
                    // An exception thrown in DoWork arrives here as args.Error rather than
                    // reaching the catch block below; the folder is reset to the corpus folder and
                    // OriginCorpus is left unchanged.
                    if (args.Error != null)
                    {
                        this.ResourceFolder = LocalizerManager.Instance.CorpusFolder;
                        MessageBox.Show(string.Format(ResourceService.GetString("NcConfig.Localizer.FailedToLoadResource"), args.Error.Message));
                    }
                    else
                    {
                        // On success, the loaded corpus replaces OriginCorpus and subscribers are
                        // told about the new corpus.
                        LocalizerManager.Instance.OriginCorpus = args.Result as Corpus;
                        LocalizerManager.OriginCorpusChanged?.Invoke(LocalizerManager.Instance.OriginCorpus);
                    }
                    this.DialogEnabled = true;
                    this.ProgressBarVisibility = Visibility.Collapsed;
                    // Runs after both outcomes, so after an error the check list is rebuilt from
                    // whatever OriginCorpus was already set.
                    this.BuildLanguageCheckList();
                };
                worker.RunWorkerAsync();
            }
            catch (Exception e)
            {
                // Catches only failures while creating or starting the worker, not errors during
                // loading.
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Lists one item per language key in OriginCorpus, each checked by default, and replaces
        /// the whole collection so bindings see a new list.
        /// </summary>
        private void BuildLanguageCheckList()
        {
            List<LanguageItem> itemList = new List<LanguageItem>();
            foreach (string language in LocalizerManager.Instance.OriginCorpus.ResourceCollections.Keys)
            {
                itemList.Add(new LanguageItem { LanguageTag = language, IsChecked = true });
            }
            this.LanguageItems = new ObservableCollection<LanguageItem>(itemList);
        }

        #region Command

        public ICommand ImportCommand
        {
            get
            {
                if (this.importCommand == null)
                {
                    this.importCommand = new RelayCommand(this.Import);
                }
                return this.importCommand;
            }
        }

        /// <summary>
        /// The order matters: unchecked languages are removed from the origin corpus before
        /// matching, so the conflict report and the merge only cover the chosen languages.
        /// </summary>
        public void Import()
        {
            //Filter out unchecked languages
            this.FilterImportLanguage();

            //Merge all resources
            LocalizerManager.Instance.MatchLocalCorpusWithOriginCorpus();

            //If there is some conflict, need to ask user to handle
            if (LocalizerManager.Instance.Report.NeedHandle)
            {
                // Shown modally over the main window so the user picks how to resolve the
                // conflicts found by the match.
                HandleReportDialog reportDialog = new HandleReportDialog();
                reportDialog.Owner = Application.Current.MainWindow;
                bool? result = reportDialog.ShowDialog();
                // If the dialog is cancelled, nothing is merged, but the view is still marked
                // dirty and refreshed before returning.
                if (result == false)
                {
                    LocalizerViewModel.Instance.IsDirty = true;
                    LocalizerManager.LocalCorpusChanged?.Invoke(LocalizerManager.Instance.LocalCorpus);
                    return;
                }
                // Override is checked first, so it wins if both options are set.
                if (reportDialog.OverrideChecked)
                {
                    LocalizerManager.Instance.HandleReport(HandleStrategy.Override);
                }
                else if (reportDialog.MergeChecked)
                {
                    LocalizerManager.Instance.HandleReport(HandleStrategy.Merge);
                }
                else
                {
                    // If neither strategy is checked, returns without applying anything, marking
                    // the view dirty, or raising the change event.
                    return;
                }
                // The report is written and then the cache folder is opened in Explorer so the
                // user can find it.
                if (reportDialog.GenerateReportChecked)
                {
                    LocalizerManager.Instance.GenerateReport();
                    System.Diagnostics.Process.Start("explorer.exe", LocalizerManager.Instance.LocalizerCacheFolder);
                }
            }
            else
            {
                // With no conflicts to resolve, the matched resources are merged directly.
                LocalizerManager.Instance.HandleReport(HandleStrategy.Merge);
            }
            // Marks the main view dirty and lets listeners rebuild from the updated local corpus.
            LocalizerViewModel.Instance.IsDirty = true;
            LocalizerManager.LocalCorpusChanged?.Invoke(LocalizerManager.Instance.LocalCorpus);
        }

        /// <summary>
        /// Gathers the tags of the checked items into a set and has the manager drop every other
        /// language from the origin corpus; if nothing is checked, the set is empty.
        /// </summary>
        private void FilterImportLanguage()
        {
            HashSet<string> selectLanguage = new HashSet<string>();
            foreach (LanguageItem item in this.LanguageItems)
            {
                if (item.IsChecked)
                {
                    selectLanguage.Add(item.LanguageTag);
                }
            }
            LocalizerManager.Instance.FilterOriginCorpusLanguage(selectLanguage);
        }
        public ICommand BrowseFolderCommand
        {
            get
            {
                if (this.browseFolderCommand == null)
                {
                    this.browseFolderCommand = new RelayCommand(this.SelectResourceFolder);
                }
                return browseFolderCommand;
            }
        }

        public void SelectResourceFolder()
        {
            try
            {
                System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
                // Starts browsing at the current folder, or at the manager's corpus folder when
                // none is set yet.
                dialog.SelectedPath = String.IsNullOrEmpty(this.ResourceFolder) ? LocalizerManager.Instance.CorpusFolder : this.ResourceFolder;
                dialog.ShowDialog();
                // The dialog result is ignored: on cancel, SelectedPath keeps its starting value,
                // and that folder is still assigned and preloaded.
                this.ResourceFolder = dialog.SelectedPath;
                this.PreloadResourceAsync();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                // Falls back to the corpus folder if showing the dialog or starting the preload
                // throws.
                this.ResourceFolder = LocalizerManager.Instance.CorpusFolder;
            }
        }
        #endregion



        #region Select Language

        /// <summary>
        /// The getter recounts the items on every read instead of returning the stored field, so it
        /// follows individual check box changes.
        /// </summary>
        public bool? IsCheckAll
        {
            get
            {
                return this.UpdateIsCheckAll();
            }
            set
            {

                // The incoming value is ignored, and the stored state decides instead: mixed or
                // all-checked clears every item, and all-unchecked checks every item.
                if (this.isCheckAll == null || this.isCheckAll == true)
                {
                    this.isCheckAll = false;
                    foreach (LanguageItem item in this.LanguageItems)
                    {
                        item.IsChecked = false;
                    }
                }
                else
                {
                    this.isCheckAll = true;
                    foreach (LanguageItem item in this.LanguageItems)
                    {
                        item.IsChecked = true;
                    }
                }
                RaisePropertyChanged(() => this.IsCheckAll);
            }
        }

        public ObservableCollection<LanguageItem> LanguageItems
        {
            get { return this.languageItems; }
            protected set
            {
                this.languageItems = value;
                RaisePropertyChanged(() => this.LanguageItems);
            }
        }

        /// <summary>
        /// Counts checked and unchecked items and caches the result. For example, 2 checked and 1
        /// unchecked gives null, 0 checked and 3 unchecked gives false, and 3 checked and 0
        /// unchecked gives true. An empty list also gives true.
        /// </summary>
        public bool? UpdateIsCheckAll()
        {
            int checkedLanguageNum = 0;
            int uncheckedLanguageNum = 0;
            foreach (LanguageItem item in this.LanguageItems)
            {
                if (item.IsChecked)
                    ++checkedLanguageNum;
                else
                    ++uncheckedLanguageNum;
            }
            if (checkedLanguageNum != 0 && uncheckedLanguageNum != 0)
                this.isCheckAll = null;
            else if (checkedLanguageNum == 0 && uncheckedLanguageNum == 0)
                this.isCheckAll = true;
            else if (checkedLanguageNum == 0 && uncheckedLanguageNum != 0)
                this.isCheckAll = false;
            else
                this.isCheckAll = true;
            return this.isCheckAll;
        }

        #endregion
    }
}
