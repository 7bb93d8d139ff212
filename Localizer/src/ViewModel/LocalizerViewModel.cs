/*
 * Singleton view model behind the localizer grid. On first use it loads the local corpus on a
 * background worker, then turns the corpus into three bound collections: language checkboxes,
 * resource rows and grid columns. Each row keeps parallel LanguageTags and ResourceStrings lists,
 * and each language column binds to ResourceStrings by the tag's position in the corpus's
 * ResourceCollections keys, so rows and columns both depend on that key order. When
 * LocalizerManager raises LocalCorpusChanged, the collections are rebuilt on the UI dispatcher and
 * the checked languages are kept; SynToModel writes rows back and raises that event itself.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using ICSharpCode.Core;
using Localizer.Model;

namespace Localizer.ViewModel
{
	public class LocalizerViewModel:GalaSoft.MvvmLight.ObservableObject
	{
		private static LocalizerViewModel instance;
		
		/// <summary>
		/// Both collections must exist before Initialize, because the worker's completion handler
		/// clears and refills ResourceItems in place.
		/// </summary>
		private LocalizerViewModel()
		{
			LanguageItems = new ObservableCollection<LanguageItem>();
			ResourceItems = new ObservableCollection<ResourceItem>();

            Initialize();

            LocalizerManager.LocalCorpusChanged += OnLocalCorpusChanged;
        }

        ~LocalizerViewModel()
        {
            LocalizerManager.LocalCorpusChanged -= OnLocalCorpusChanged;
        }

        private void Initialize()
        {
            // WorkerReportsProgress lets LoadLocalCorpus push percentages through this worker into
            // ProgressValue.
            var worker = new BackgroundWorker { WorkerReportsProgress = true };
            worker.DoWork += (sender, e) =>
            {
                ToolBarEnabled = false;
                CanEdit = false;
                ProgressBarVisibility = Visibility.Visible;

                LocalizerManager.Instance.LoadLocalCorpus(worker);
            };

            worker.ProgressChanged += (sender, e) =>
            {
                ProgressValue = e.ProgressPercentage;
            };

            worker.RunWorkerCompleted += (sender, e) =>
            {
                // Columns are built from the checked language items, so InitializeLanguageItems
                // must run before InitializeDataGridColumns.
                InitializeResourceItems();
                InitializeLanguageItems();
                InitializeDataGridColumns();

                ProgressBarVisibility = Visibility.Collapsed;
                ToolBarEnabled = true;
                CanEdit = true;

                IsDirty = false;
            };
            worker.RunWorkerAsync();
        }

        public static LocalizerViewModel Instance
		{
			get
			{
				// Created lazily; the constructor starts the corpus load, so the first read of
				// Instance begins loading.
				if(instance == null)
				{
					instance = new LocalizerViewModel();
				}
				
				return instance;
			}
		}

        public bool IsDirty { get; set; }

        private bool canEdit;
		public bool CanEdit{
			get{
				return canEdit;
			}
			set{
				canEdit = value;
				RaisePropertyChanged(() => CanEdit);
			}
		}

		/// <summary>
		/// InvokeAsync queues the rebuild on the application dispatcher, so the bound collections
		/// change on the UI thread and the raiser does not wait. The handler reads
		/// LocalizerManager.Instance.LocalCorpus rather than the newCorpus argument.
		/// </summary>
		public void OnLocalCorpusChanged(Corpus newCorpus)
		{
            var windowsDispatcher = Application.Current.Dispatcher;
            windowsDispatcher.InvokeAsync(
                new Action(() =>
                {
                    CanEdit = false;

                    LocalizerManager.Instance.LocalCorpus.UpdataAllDataStruct();

                    LanguageItems.Clear();
                    DataGridColumns.Clear();
                    ResourceItems.Clear();

                    // Language items come first because RebuildDataGridColumns makes one column
                    // per checked item and looks up each tag's index in the new keys.
                    RebuildLanguageItems();
					RebuildDataGridColumns();
					RebuildResourceItems(LocalizerManager.Instance.LocalCorpus.ResourceItems);

					CanEdit = true;
                }));
        }

		private bool toolBarEnabled;
		public bool ToolBarEnabled{
			get{
				return toolBarEnabled;
			}
			set{
				toolBarEnabled = value;
				RaisePropertyChanged(() => ToolBarEnabled);
			}
		}

		ICommand rebuildDataGridColumnsCommand;
		public ICommand RebuildDataGridColumnsCommand{
			get{
				return rebuildDataGridColumnsCommand ?? (rebuildDataGridColumnsCommand = new RelayCommand(() => RebuildDataGridColumns()));
			}
		}

		#region Property

		private Visibility progressBarVisibility;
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
		
		private double progressValue;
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
		
		private string searchPattern;
		public string SearchPattern
		{
			get
			{
				return searchPattern;
			}
			set
			{
				searchPattern = value;
				RaisePropertyChanged(() => SearchPattern);
			}
		}
		
		private ICommand searchCommand;
		public ICommand SearchCommand
		{
			get
			{
				return searchCommand ?? (searchCommand = new RelayCommand(() => SearchResource()));
			}
		}
		
		/// <summary>
		/// Filters rows by regular expression. An empty pattern restores every row; otherwise a row
		/// is kept when its key matches or any non-empty resource string matches, and the inner
		/// break adds a row at most once. Default Regex options make matching case-sensitive: with
		/// "^Btn", key "BtnOk" is kept by its key alone.
		/// </summary>
		public void SearchResource()
		{
			var items = LocalizerManager.Instance.LocalCorpus.ResourceItems;
			if(string.IsNullOrEmpty(SearchPattern)){
				RebuildResourceItems(items);
				return;
			}
			
			try{
				ResourceItems.Clear();
				
				foreach(var item in items){
					if(System.Text.RegularExpressions.Regex.IsMatch(item.Key, SearchPattern)){
						ResourceItems.Add(NewResourceItem(item));
						
						continue;
					}
					else{
						foreach(var value in item.Value.Values){
							if(string.IsNullOrEmpty(value)){
								continue;
							}
							if(System.Text.RegularExpressions.Regex.IsMatch(value, SearchPattern)){
								ResourceItems.Add(NewResourceItem(item));
								break;
							}
						}
					}
						
				}				
			}
			catch(Exception){
				// An invalid pattern throws from Regex.IsMatch on the first item, after
				// ResourceItems was cleared, so the grid stays empty while the localized message
				// is shown.
				MessageBox.Show(ResourceService.GetString("NcConfig.Localizer.RegularSearchException"));
			}
		}
		
		/// <summary>
		/// Builds a row the same way RebuildResourceItems does, keeping tags and strings in the
		/// inner dictionary's enumeration order.
		/// </summary>
		private ResourceItem NewResourceItem(KeyValuePair<string, Dictionary<string, string>> pair)
		{
			ResourceItem findItem = new ResourceItem();
			findItem.Key = pair.Key;
			foreach(var value in pair.Value)
			{
				findItem.LanguageTags.Add(value.Key);
				findItem.ResourceStrings.Add(value.Value);
			}
			return findItem;
		}

		/// <summary>
		/// Tri-state select-all. The getter recomputes the state from the items; the setter ignores
		/// the incoming value and acts on the last computed state: null (mixed) or true unchecks
		/// every language, false checks every one. Raising the change makes the view re-read the
		/// getter.
		/// </summary>
		public bool? IsCheckAll
		{
			get
			{
				return UpdateIsCheckAll();
			}
			set
			{
				if(isCheckAll == null){
					isCheckAll = false;
					foreach(LanguageItem item in LanguageItems)
					{
						item.IsChecked = false;
					}
				}
				else if(isCheckAll == true){
					isCheckAll = false;
					foreach(LanguageItem item in LanguageItems)
					{
						item.IsChecked = false;
					}					
				}
				else{
					isCheckAll = true;
					foreach(LanguageItem item in LanguageItems)
					{
						item.IsChecked = true;
					}					
				}
					
				RaisePropertyChanged(() => IsCheckAll);
			}
		}
		
		private bool? isCheckAll;

		private ObservableCollection<LanguageItem> languageItems = new ObservableCollection<LanguageItem>();
		
		public ObservableCollection<LanguageItem> LanguageItems
		{
			get
			{
				return languageItems;
			}
			protected set
			{
				languageItems = value;
				RaisePropertyChanged(() => LanguageItems);
			}
		}
		
		/// <summary>
		/// Creates one unchecked item per corpus language, then checks "zh-CN" if present and the
		/// first item. With keys [en-US, zh-CN, ja-JP], en-US and zh-CN start checked; with [zh-CN,
		/// en-US] only zh-CN is.
		/// </summary>
		public void InitializeLanguageItems()
		{
			var languageItems = new List<LanguageItem>();
			foreach(var key in LocalizerManager.Instance.LocalCorpus.ResourceCollections.Keys)
			{
				var item = new LanguageItem{LanguageTag = key, IsChecked = false};
				languageItems.Add(item);
			}
			
			var targetItem = languageItems.Find((item) => item.LanguageTag == "zh-CN");
			if(targetItem != null)
				targetItem.IsChecked = true;
			
			// An always-true predicate returns the first item, or null when the corpus has no
			// languages.
			targetItem = languageItems.Find((item) => true);
			if(targetItem != null)
				targetItem.IsChecked = true;
			
			LanguageItems = new ObservableCollection<LanguageItem>(languageItems);
		}
		
		/// <summary>
		/// Keeps each known tag's checked state, checks newly added tags and drops tags no longer
		/// in the corpus. Old [en-US:true, ja-JP:false] with keys [en-US, ja-JP, fr-FR] gives true,
		/// false, true.
		/// </summary>
		public void RebuildLanguageItems()
		{
			var temporaryDictionary = new Dictionary<string, bool>();
			foreach(var item in LanguageItems){
				temporaryDictionary.Add(item.LanguageTag, item.IsChecked);
			}
			
			var afterItems = new List<LanguageItem>();
			foreach(var key in LocalizerManager.Instance.LocalCorpus.ResourceCollections.Keys)
			{
				LanguageItem item = null;
				if(temporaryDictionary.ContainsKey(key))
				{
					item = new LanguageItem{LanguageTag = key, IsChecked = temporaryDictionary[key]};
				}
				else{
					item = new LanguageItem{LanguageTag = key, IsChecked = true};
				}
				afterItems.Add(item);
			}
			
			LanguageItems = new ObservableCollection<LanguageItem>(afterItems);
		}
		
		/// <summary>
		/// Mixed states give null, all unchecked gives false, and all checked or no items give
		/// true; the result is cached in isCheckAll for the setter.
		/// </summary>
		public bool? UpdateIsCheckAll()
		{
			int trueCount = 0;
			int falseCount = 0;
			foreach(LanguageItem item in LanguageItems)
			{
				if(item.IsChecked){
					trueCount++;
				}
				else{
					falseCount++;
				}
			}
			
			if(trueCount != 0 && falseCount != 0){
				isCheckAll = null;
			}
			else if(trueCount == 0 && falseCount == 0){
				isCheckAll = true;
			}
			else if(trueCount == 0 && falseCount != 0){
				isCheckAll = false;
			}
			else{
				isCheckAll = true;
			}
			return isCheckAll;
		}

		private ObservableCollection<DataGridColumn> dataGridColumns;
		public ObservableCollection<DataGridColumn> DataGridColumns
		{
			get
			{
				return dataGridColumns;
			}
			set
			{
				dataGridColumns = value;
				RaisePropertyChanged(() => DataGridColumns);
			}
		}
		
		public void InitializeDataGridColumns()
		{
			RebuildDataGridColumns();
		}
		
		/// <summary>
		/// Builds a read-only Key column plus one editable column per checked language, in
		/// LanguageItems order. Each binds to ResourceStrings at the tag's index in
		/// ResourceCollections keys: with keys [en-US, zh-CN, ja-JP], a checked zh-CN binds to
		/// ResourceStrings[1].
		/// </summary>
		public void RebuildDataGridColumns()
		{
			var columns = new List<DataGridColumn>();
			
			var keyColumn = new DataGridTextColumn
			{ 
				Header = "Key",
				Width = 150,
				IsReadOnly = true,
				Binding = new System.Windows.Data.Binding("Key"){Mode = System.Windows.Data.BindingMode.TwoWay}
			};
			columns.Add(keyColumn);
			
			var keys = new System.Collections.ObjectModel.Collection<string>(new List<string>(LocalizerManager.Instance.LocalCorpus.ResourceCollections.Keys));
			foreach(var item in LanguageItems)
			{
				if(item.IsChecked){
					var column = new DataGridTextColumn()
					{
						Header = item.LanguageTag, 
						Width = 200,
						Binding = new System.Windows.Data.Binding(string.Format("ResourceStrings[{0}]", keys.IndexOf(item.LanguageTag))){
							// The PropertyChanged trigger writes each keystroke to the row instead
							// of waiting for the cell edit to commit.
							Mode = System.Windows.Data.BindingMode.TwoWay,
							UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged
						}
					};
					columns.Add(column);
				}
			}
			
			DataGridColumns = new ObservableCollection<DataGridColumn>(columns);
		}
		
		public ObservableCollection<ResourceItem> resourceItems;
		public ObservableCollection<ResourceItem> ResourceItems
		{
			get
			{
				return resourceItems;
			}
			set
			{
				resourceItems = value;
				RaisePropertyChanged(() => ResourceItems);
			}
		}
		
		public void InitializeResourceItems()
		{
			RebuildResourceItems(LocalizerManager.Instance.LocalCorpus.ResourceItems);
		}
		
		/// <summary>
		/// Refills the existing collection instead of assigning a new one, so the grid updates
		/// through the collection's own change events.
		/// </summary>
		public void RebuildResourceItems(Dictionary<string, Dictionary<string, string>> localItems)
		{
			ResourceItems.Clear();
			foreach(KeyValuePair<string, Dictionary<string, string>> pair in localItems)
			{
				var item = new ResourceItem();
				item.Key = pair.Key;

				foreach(var resource in pair.Value)
				{
					item.LanguageTags.Add(resource.Key);
					item.ResourceStrings.Add(resource.Value);
					
				}
				ResourceItems.Add(item);
			}
		}

		/// <summary>
		/// Each row becomes key to (tag to string) by pairing LanguageTags[i] with
		/// ResourceStrings[i], and each entry goes to LocalCorpus.CopyFrom. Only rows present in
		/// ResourceItems are copied, so after a search just the filtered rows are written.
		/// Dictionary.Add throws on a repeated key or tag.
		/// </summary>
		public void SynToModel()
		{
			var newItems = new Dictionary<string, Dictionary<string, string>>();
			foreach(var item in ResourceItems)
			{
				var uniqueKey = item.Key;
				var resourceDictionary = new Dictionary<string, string>();
				for(int i = 0;i < item.ResourceStrings.Count;i++)
				{
					resourceDictionary.Add(item.LanguageTags[i], item.ResourceStrings[i]);
				}
				newItems.Add(uniqueKey, resourceDictionary);
			}
			
			foreach(var item in newItems)
			{
				LocalizerManager.Instance.LocalCorpus.CopyFrom(item);
			}
			
			// Every subscriber, including OnLocalCorpusChanged above, then rebuilds from the
			// updated corpus.
			LocalizerManager.LocalCorpusChanged?.Invoke(LocalizerManager.Instance.LocalCorpus);
		}

		#endregion
	}
}
