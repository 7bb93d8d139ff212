/*
 * Singleton view model for the settings dialog, holding the resource folder path and the language
 * tags shown, both seeded from LocalizerManager. Choosing a different folder through Browse or
 * Confirm loads a new Corpus from that folder's resource files on a background worker. On success
 * the manager's corpus and folder are replaced and LocalCorpusChanged is raised, which refills
 * LanguageTags here and rebuilds the grid view model; on failure the path reverts and the error is
 * shown.
 */
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Localizer.Model;
using System.ComponentModel;
using ICSharpCode.Core;
using System.Text;

namespace Localizer.ViewModel
{
	/// <summary>
	/// 该类用于封装设置对话框的数据，方便Xaml绑定
	/// </summary>
	public class SettingDialogViewModel:ObservableObject
	{
		private static SettingDialogViewModel instance;
		
		private string resourceFolder;
		private double progressValue;
		
		private ICommand browseFolderCommand;
		private ICommand confirmCommand;

		private bool dialogEnabled = true;
		private Visibility progressBarVisibility = Visibility.Collapsed;
		private ObservableCollection<string> languageTags = new ObservableCollection<string>();

		private SettingDialogViewModel()
		{
			LocalizerManager.LocalCorpusChanged += OnLocalCorpusChanged;
			
			Initialize();
		}

		public static SettingDialogViewModel Instance => instance ?? (instance = new SettingDialogViewModel());

		~SettingDialogViewModel()
		{
			LocalizerManager.LocalCorpusChanged -= OnLocalCorpusChanged;
		}

		public void Initialize()
		{
			ResourceFolder = LocalizerManager.Instance.ResourceFolder;
			BuildLanguageTags();
		}

		/// <summary>
		/// Reads the manager's current corpus, which PreloadResourceAsync assigns before raising
		/// the event.
		/// </summary>
		private void OnLocalCorpusChanged(Corpus newCorpus)
		{
			LanguageTags.Clear();
			foreach(var key in LocalizerManager.Instance.LocalCorpus.ResourceCollections.Keys)
			{
				LanguageTags.Add(key);
			}
		}
		
		#region
		
		public bool DialogEnabled
		{
			get{
				return dialogEnabled;
			}
			set{
				dialogEnabled = value;
				RaisePropertyChanged(() => DialogEnabled);
			}
		}
		
		public string ResourceFolder
		{
			get
			{
				return resourceFolder;
			}
			set
			{
				resourceFolder = value;
				RaisePropertyChanged(() => ResourceFolder);
			}
		}
		
		public double ProgressValue
		{
			get
			{
				return progressValue;
			}
			set
			{
				progressValue = value;
				RaisePropertyChanged(() => ProgressValue);
			}
		}
		
		public Visibility ProgressBarVisibility
		{
			get
			{
				return progressBarVisibility;
			}
			set
			{
				progressBarVisibility = value;
				RaisePropertyChanged(() => ProgressBarVisibility);
			}
		}
		
		public ObservableCollection<string> LanguageTags
		{
			get
			{
				return languageTags;
			}
			set
			{
				languageTags = value;
				RaisePropertyChanged(() => LanguageTags);
			}
		}
		
		public void BuildLanguageTags()
		{
			LanguageTags.Clear();
			foreach(var key in LocalizerManager.Instance.LocalCorpus.ResourceCollections.Keys)
			{
				LanguageTags.Add(key);
			}
		}

		#endregion

		#region Command

		public ICommand BrowseFolderCommand
		{
			get
			{
				return browseFolderCommand ?? (browseFolderCommand = new RelayCommand(BrowseFolder));
			}
		}

		/// <summary>
		/// The dialog opens at the current folder and its result is not checked: SelectedPath is
		/// read either way, and a reload starts only when it differs from the manager's folder. Any
		/// exception shows its message and resets the path to the manager's folder.
		/// </summary>
		public void BrowseFolder()
		{
			try
			{
				var dialog = new System.Windows.Forms.FolderBrowserDialog
				{
					SelectedPath = ResourceFolder
				};
				dialog.ShowDialog();
				
				ResourceFolder = dialog.SelectedPath;

				if(resourceFolder != LocalizerManager.Instance.ResourceFolder)
				{
					PreloadResourceAsync();
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
				ResourceFolder = LocalizerManager.Instance.ResourceFolder;
			}
		}

		public ICommand ConfirmCommand
		{
			get
			{
				return confirmCommand ?? (confirmCommand = new RelayCommand(Confirm));
			}
		}

		/// <summary>
		/// Reloads only when the folder differs from the one the current corpus came from.
		/// </summary>
		private void Confirm()
		{
			if(ResourceFolder != LocalizerManager.Instance.ResourceFolder)
			{
				PreloadResourceAsync();
			}
		}

		internal void PreloadResourceAsync()
		{
			try
			{
				var worker = new BackgroundWorker{ WorkerReportsProgress = true }; 
				worker.DoWork += (sender, args) =>
				{
					DialogEnabled = false;
					ProgressBarVisibility = Visibility.Visible;
					ProgressValue = 0;
					
					// The pattern matches StringResources.xlsx or StringResources.<anything>.Resx;
					// the Corpus constructor reports progress through this worker.
					var filePaths = LocalizerManager.Instance.SearchResourceFile(ResourceFolder, @"StringResources\.xlsx|StringResources\.(.*).Resx");

					var preloadCorpus = new Corpus(filePaths, worker);
					args.Result = preloadCorpus;
				};

				worker.ProgressChanged += (sender, args) => 
				{
					// Reported values are added to the value reset to 0 above rather than
					// replacing it.
					ProgressValue += args.ProgressPercentage;
				};

				worker.RunWorkerCompleted += (sender, args) =>
				{
					// An exception thrown in DoWork arrives here as args.Error.
					if (args.Error == null)
					{
						// Corpus and folder are assigned before the event so handlers read the new
						// corpus.
						LocalizerManager.Instance.LocalCorpus = args.Result as Corpus;
						LocalizerManager.Instance.ResourceFolder = ResourceFolder;
						LocalizerManager.LocalCorpusChanged?.Invoke(LocalizerManager.Instance.LocalCorpus);
					}
					else
					{
						ResourceFolder = LocalizerManager.Instance.ResourceFolder;
						MessageBox.Show(string.Format(ResourceService.GetString("NcConfig.Localizer.FailedToLoadResource"), args.Error.Message));
					}

					// Runs after success and failure alike.
					DialogEnabled = true;
					ProgressBarVisibility = Visibility.Collapsed;
				};
				worker.RunWorkerAsync();
			}
			catch (Exception ex)
			{
				// Only failures while setting up or starting the worker reach here; loading errors
				// are handled in RunWorkerCompleted.
				MessageBox.Show(ex.Message);
			}
		}

		#endregion
    }
}
