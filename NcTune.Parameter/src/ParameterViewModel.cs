/*
 * View models for a parameter tuning window and its tool compensation table. ParameterViewModel
 * shows a ParameterSet through a sorted view. Its searches refresh the set's filter and step the
 * selection through the results. It keeps a newest-first search history, loaded from an XML file
 * under the configuration directory when it is built and written back when the NcAdapter window
 * closes. TagEntity models two-level tri-state check boxes whose child entries share one static
 * list. ToolCompensationsViewModel caches one InnerToolCompensationsViewModel per channel, which
 * builds rows of ParameterContext objects and checks write conditions before a grid cell is
 * edited.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using System.Xml.Linq;

using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;

using NcTune.Delegate;
using ICSharpCode.SharpDevelop.NcAdapter;
using Bravevia.Phoenix.UI.Interactions;

namespace NcTune
{
    /// <summary>
    /// Search and filter state for the parameter grid. The static instance field always points at
    /// the most recently constructed object, so Instance returns whichever view model was built
    /// last, not necessarily the one a given view is bound to.
    /// </summary>
    public class ParameterViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Upper bound on the search history, applied both when the file is read and when a new
        /// search is added.
        /// </summary>
        private readonly int MAX_COUNT = 25;
        private static ParameterViewModel instance = null;
        /// <summary>
        /// Base directory for the history file; the file itself is Parameter\SearchHistory.xml
        /// beneath it, stored in saveHisPath by the constructor.
        /// </summary>
        private string searchHisPath = (string)SD.PropertyService.ConfigDirectory;
        private string saveHisPath = string.Empty;

        /// <summary>
        /// The condition tag is passed straight to the new ParameterSet. Because field initializers
        /// run before this body, filterAuthList is already filled when the loop below reads it.
        /// </summary>
        public ParameterViewModel(string conditionTag = null)
        {
            ParameterViewModel.instance = this;
            this.parameterSet = new ParameterSet(conditionTag);

            // The default view of the set carries the Path sort, so any binding that uses the
            // default view of this ParameterSet sees the same ascending order.
            this.ParameterSetCollection = CollectionViewSource.GetDefaultView(this.parameterSet);
            this.ParameterSetCollection.SortDescriptions.Clear();
            this.ParameterSetCollection.SortDescriptions.Add(new SortDescription("Path", ListSortDirection.Ascending));
            this.ParameterContext = NcTune.ParameterContext.Create("");
            searchCommand = new SearchCommand(this);
            cancleCommand = new CancleCommand(this);
            // The entries built here are created without a parent, so they never enter TagEntity's
            // shared static list and take no part in parent and child propagation. Setting
            // IsSelected to true matches the field's default, so the setter returns at once and
            // raises no change.
            this.FilterAuthList = new List<TagEntity>();
            foreach (string temp in filterAuthList)
            {
                TagEntity entity = new TagEntity(temp);
                entity.IsNode = true;
                entity.IsSelected = true;
                this.FilterAuthList.Add(entity);
            }
            // The path must be set before ReadSearchHistory runs, because that method and the
            // Closed handler both read saveHisPath.
            saveHisPath = System.IO.Path.Combine(searchHisPath, "Parameter\\SearchHistory.xml");
            this.SearchValueHistoryList = new ObservableCollection<string>();
            this.ReadSearchHistory(this.SearchValueHistoryList);
            // Saving is tied to the window closing, so history added during the session is kept
            // only if that event fires for this instance.
            NcAdapter.NcTunesWindow.Closed -= NcTunesWindow_Closed;
            NcAdapter.NcTunesWindow.Closed += NcTunesWindow_Closed;

            SD.ResourceService.LanguageChanged -= ResourceService_LanguageChanged;
            SD.ResourceService.LanguageChanged += ResourceService_LanguageChanged;
        }

        /// <summary>
        /// The "All" label shown by DiaplayTag is a localized resource, so a language switch must
        /// make bindings read it again.
        /// </summary>
        void ResourceService_LanguageChanged(object sender, EventArgs e)
        {
            OnPropertyChanged("DiaplayTag");
        }

        /// <summary>
        /// Writes the history as an Items root with one Item element per entry, carrying the text
        /// in a SearchValue attribute, in list order, so newest first. An empty list writes nothing
        /// and leaves any existing file as it was. The XML is built in memory and handed to
        /// AtomicFileService.AtomicWriteEx with the target path. Any exception is only logged as a
        /// warning.
        /// </summary>
        void NcTunesWindow_Closed(object sender, EventArgs e)
        {
            try
            {
                if (this.SearchValueHistoryList.Count == 0)
                {
                    return;
                }
                if (!Directory.Exists(System.IO.Path.Combine(searchHisPath, "Parameter")))
                {
                    Directory.CreateDirectory(System.IO.Path.Combine(searchHisPath, "Parameter"));
                }
                XElement rootElement = new XElement("Items");
                foreach (string value in this.SearchValueHistoryList)
                {
                    XElement element = new XElement("Item",
                        new XAttribute("SearchValue", value));
                    rootElement.Add(element);
                }
                using (var memoryStream = new MemoryStream())
                {
                    rootElement.Save(memoryStream);
                    AtomicFileService.AtomicWriteEx(this.saveHisPath, memoryStream);
                }
            }
            catch (Exception exception)
            {
                Log.Warning(string.Format(ResourceService.GetString("NcTune.Parameter.xxExceptionMessage"), "ParameterView", exception.Message));
            }
        }

        /// <summary>
        /// Newest search first, at most MAX_COUNT entries; it is filled from the file in the
        /// constructor and changed only through AddSearchHistory here.
        /// </summary>
        public ObservableCollection<string> SearchValueHistoryList { get; set; }

        /// <summary>
        /// Loads saved searches in file order. A missing directory or file leaves the collection
        /// unchanged. A root not named Items is ignored. Blank and duplicate values are skipped,
        /// and reading stops once MAX_COUNT values are held. Any failure, such as malformed XML or
        /// an Item without the attribute, makes the file's attributes Normal and deletes it so the
        /// next start begins empty; values added before the failure stay in the collection.
        /// </summary>
        private void ReadSearchHistory(ObservableCollection<string> collection)
        {
            try
            {
                if (!Directory.Exists(System.IO.Path.Combine(searchHisPath, "Parameter")))
                {
                    return;
                }
                if (!File.Exists(this.saveHisPath))
                {
                    return;
                }
                using (var stream = AtomicFileService.AtomicReadEx(this.saveHisPath))
                {
                    var rootElement = XElement.Load(stream);
                    if (rootElement.Name == "Items")
                    {
                        foreach (var element in rootElement.Elements("Item"))
                        {
                            string value = element.Attribute("SearchValue").Value;
                            if (!string.IsNullOrWhiteSpace(value) && !collection.Contains(value))
                            {
                                if (collection.Count >= MAX_COUNT)
                                {
                                    return;
                                }
                                collection.Add(value);
                            }
                        }
                    }
                }
            }
            catch
            {
                if (File.Exists(this.saveHisPath))
                {
                    File.SetAttributes(this.saveHisPath, FileAttributes.Normal);
                    File.Delete(this.saveHisPath);
                }
            }
        }

        /// <summary>
        /// Lazily builds a view model with no condition tag only when none has been constructed
        /// yet.
        /// </summary>
        public static ParameterViewModel Instance
        {
            get 
            {
                if (instance == null)
                {
                    instance = new ParameterViewModel(null);
                }
                return instance; 
            }
        }

        private ParameterSet parameterSet;
        public ParameterSet ParameterSet
        {
            get { return this.parameterSet; }
        }

        public ICollectionView ParameterSetCollection { get; set; }

        public ParameterContext ParameterContext { get; private set; }

        /// <summary>
        /// The selectTag argument becomes the set's filter string, while the history records the
        /// current SearchValue. Any exception is swallowed and reported as false.
        /// </summary>
        public bool SearchMethed(string selectTag)
        {
            try
            {
                this.ParameterSet.DataFilterStr = selectTag;
                this.parameterSet.RefreshView();
                // Runs after RefreshView so the selection walk iterates the view as it stands
                // after the new filter.
                this.DoSelectedItem();
                AddSearchHistory(this.SearchValue);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Edits on rows that are not ParameterContext objects, or with no current item, proceed
        /// unchecked. Otherwise CheckCondition fills in a reason, and a false result logs it and
        /// cancels the edit.
        /// </summary>
        public void OnBeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            ParameterContext item = (sender as DataGrid).CurrentItem as ParameterContext;
            if (item == null)
            {
                return;
            }
            string notWriteableReason = string.Empty;
            if (!item.CheckCondition(ref notWriteableReason))
            {
                Log.Warning(notWriteableReason);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 搜索事件命令
        /// </summary>
        private ICommand searchCommand = null;
        public ICommand SearchCommand
        {
            get { return searchCommand; }
            set { searchCommand = value; }
        }
        /// <summary>
        /// 取消事件命令
        /// </summary>
        private ICommand cancleCommand = null;
        public ICommand CancleCommand
        {
            get { return cancleCommand; }
            set { cancleCommand = value; }
        }

        private string searchValue = string.Empty;
        /// <summary>
        /// A null assignment is ignored, so the field never holds null; an empty string is
        /// accepted. The set receives the value before this object stores it and raises the change.
        /// </summary>
        public string SearchValue
        {
            get
            {
                return this.searchValue;
            }
            set
            {
                if (value == null)
                {
                    return;
                }
                this.parameterSet.SearchValue = value;
                this.searchValue = value;
                OnPropertyChanged("SearchValue");
            }
        }

        public string oldSearchValue = string.Empty;

        /// <summary>
        /// Keeps the selected row visible after DoSelectedItem or a binding moves the selection.
        /// </summary>
        public void OnDataGridSelectionChanged(object sender, SelectionChangedEventArgs args)
        {
            if (SelectedItem == null)
            {
                return;
            }
            (sender as DataGrid).ScrollIntoView(SelectedItem);
        }

        /// <summary>
        /// Moves a repeated value to the front instead of duplicating it. Example: [a, b, c] plus b
        /// gives [b, a, c]. With 25 entries, a new value makes 26 and RemoveAt(25) drops the
        /// oldest. Only one entry is removed per call, which holds the cap because the list never
        /// starts above MAX_COUNT. Blank values are ignored.
        /// </summary>
        public void AddSearchHistory(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return;
            }
            if (SearchValueHistoryList.Contains(value))
            {
                SearchValueHistoryList.Remove(value);
            }
            SearchValueHistoryList.Insert(0, value);
            if (this.SearchValueHistoryList.Count > this.MAX_COUNT)
            {
                this.SearchValueHistoryList.RemoveAt(this.MAX_COUNT);
            }
        }

        public ObservableCollection<TagEntity> Tags
        {
            get
            {
                return this.parameterSet.TagEntities;
            }
        }

        /// <summary>
        /// The names turned into the FilterAuthList entries by the constructor.
        /// </summary>
        private List<string> filterAuthList = new List<string>() { "Manufacturer", "Operator" };
        public List<TagEntity> FilterAuthList { get; set; }

        /// <summary>
        /// Joins the Value text of tags whose IsSelected is exactly true, so partly selected
        /// parents are left out. Example: tags A, B, C with A and C checked gives "A;C". When every
        /// tag is checked, and also when Tags is empty, the localized "All" is returned. When none
        /// is checked but Tags is not empty, the result is null.
        /// </summary>
        public string DiaplayTag
        {
            get
            {
                string myTag = null;
                string value = string.Empty;
                int i = 0;
                foreach (TagEntity entity in this.Tags)
                {
                    if (entity.IsSelected == true)
                    {
                        i++;
                        myTag = myTag == null ? entity.Value : myTag + ";" + entity.Value;
                    }
                }
                if (i == this.Tags.Count)
                {
                    return ResourceService.GetString("NcTune.Parameter.All");
                }
                else
                {
                    return myTag;
                }
            }
        }

        private string selectTag = "Manufacturer;Operator;All";
        /// <summary>
        /// The early return needs both the tag and the filter flag to be unchanged, so
        /// IsFilterModify must be set before SelectTag for the flag to reach the set. A change
        /// raises DiaplayTag, not SelectTag.
        /// </summary>
        public string SelectTag
        {
            get
            {
                return this.selectTag;
            }
            set
            {
                if (this.selectTag == value && this.IsFilterModify == this.parameterSet.IsFilterModify)
                {
                    return;
                }
                this.parameterSet.IsFilterModify = this.IsFilterModify;
                this.selectTag = value;
                OnPropertyChanged("DiaplayTag");
            }
        }

        public bool IsFilterModify { get; set; }
        public string oldSelectedTag = string.Empty;

        private ParameterContext selectedItem = null;
        public ParameterContext SelectedItem
        {
            get
            {
                return selectedItem;
            }
            set
            {
                selectedItem = value;
                OnPropertyChanged("SelectedItem");
            }
        }

        /// <summary>
        /// Builds a filter string with selected FilterAuthList entries first, then the selected
        /// tags. With isSearch true it uses the raw SearchValue text and a literal "All"; otherwise
        /// it uses localized Value text and the localized "All". Example: Manufacturer checked,
        /// Operator not, and only tag Y of X, Y checked gives "Manufacturer;Y"; with both tags
        /// checked it gives "Manufacturer;All". With no authority selected, the result is the tag
        /// list, "All", or null when no tag is checked. With authorities but no tags, only the
        /// authorities are returned.
        /// </summary>
        public string UpdateFilterTags(bool isSearch)
        {
            string myTag = null;
            string separator = ";";

            string value = string.Empty;
            int i = 0;
            foreach (TagEntity entity in this.Tags)
            {
                if (entity.IsSelected == true)
                {
                    i++;
                    if (isSearch)
                    {
                        myTag = myTag == null ? entity.SearchValue : myTag + ";" + entity.SearchValue;
                    }
                    else
                    {
                        myTag = myTag == null ? entity.Value : myTag + ";" + entity.Value;
                    }
                }
            }

            string filterTag = null;
            foreach (TagEntity entity in this.FilterAuthList)
            {
                if (entity.IsSelected == true)
                {
                    if (isSearch)
                    {
                        filterTag = filterTag == null ? entity.SearchValue : filterTag + ";" + entity.SearchValue;
                    }
                    else
                    {
                        filterTag = filterTag == null ? entity.Value : filterTag + ";" + entity.Value;
                    }
                }
            }

            if (filterTag == null)
            {
                if (isSearch)
                {
                    value = i == this.Tags.Count ? "All" : myTag;
                }
                else
                {
                    value = i == this.Tags.Count ? ResourceService.GetString("NcTune.Parameter.All") : myTag;
                }
                
            }
            else
            {
                if (myTag == null)
                {
                    value = filterTag;
                }
                else
                {
                    if (isSearch)
                    {
                        value = i == this.Tags.Count ? filterTag + separator + "All" : filterTag + separator + myTag;
                    }
                    else
                    {
                        value = i == this.Tags.Count ? filterTag + separator +ResourceService.GetString("NcTune.Parameter.All") : filterTag + separator + myTag;
                    }
                    
                }
            }
            return value;
        }

        /// <summary>
        /// Steps the selection forward through the collection view. With no selection it takes the
        /// first item. Otherwise it takes the item after the current one. Example: in [A, B, C]
        /// with C selected, the first loop ends with isNext set, and the second loop wraps to A. If
        /// the current item is not in the view, the selection stays as it is; an empty view also
        /// changes nothing.
        /// </summary>
        public void DoSelectedItem()
        {
            bool isNext = false;
            foreach (ParameterContext context in ParameterSet.collectionView)
            {
                if (SelectedItem == null)
                {
                    SelectedItem = context;
                    return;
                }
                if (isNext)
                {
                    SelectedItem = context;
                    return;
                }
                if (context == SelectedItem)
                {
                    isNext = true;
                }
            }
            if (isNext)
            {
                foreach (ParameterContext context in ParameterSet.collectionView)
                {
                    SelectedItem = context;
                    return;
                }
            }
        }

        #region INotifyPropertyChanged
        /// <summary>
        /// 属性改变事件
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }

    /// <summary>
    /// A two-level tri-state check box entry. Child entries, those built with a parent, are added
    /// to the static List, which is shared by all instances and never pruned here. The static
    /// isNodeEdit flag is set while a parent pushes its value down, so the children's setters skip
    /// recalculating the parent.
    /// </summary>
    public class TagEntity : INotifyPropertyChanged
    {
        private static bool isNodeEdit = false;

        public static List<TagEntity> List
        {
            get { return dic; }
            set { dic = value; }
        }

        private static List<TagEntity> dic = new List<TagEntity>();
        /// <summary>
        /// Null means partly selected; a new entry starts checked.
        /// </summary>
        private bool? isSelected = true;

        /// <summary>
        /// Value keeps the raw key that is localized when read, and SearchValue keeps that same raw
        /// text unchanged for search strings.
        /// </summary>
        public TagEntity(string t)
        {
            Value = t;
            this.SearchValue = t;

            SD.ResourceService.LanguageChanged -= ResourceService_LanguageChanged;
            SD.ResourceService.LanguageChanged += ResourceService_LanguageChanged;
        }

        void ResourceService_LanguageChanged(object sender, EventArgs e)
        {
            OnPropertyChanged("Value");
        }

        /// <summary>
        /// Every call adds an entry to the shared static list, so creating the same tree twice
        /// leaves two sets of children in it.
        /// </summary>
        public TagEntity(string t, TagEntity p): this(t)
        {
            Parent = p;
            dic.Add(this);
        }

        TagEntity Parent { get; set; }

        /// <summary>
        /// An unchanged value returns early, which also ends the recursion when a parent pushes a
        /// value that its children already have.
        /// </summary>
        public bool? IsSelected
        {
            get
            {
                return isSelected;
            }
            set
            {
                if (this.isSelected == value)
                {
                    return;
                }

                isSelected = value;

                if (!isNodeEdit)
                {
                    // A node given true or false copies it to every listed entry whose parent's
                    // Value text equals this node's Value, so matching is by display text, not by
                    // reference. A node set to null by a child does not propagate.
                    if (this.IsNode && value != null)
                    {
                        isNodeEdit = true;
                        foreach (TagEntity temp in List)
                        {
                            if (temp.Parent.Value == this.Value)
                            {
                                temp.IsSelected = value;
                            }
                        }
                        isNodeEdit = false;
                    }
                    else
                    {
                        // Unchecking a child marks the parent as partly selected directly, without
                        // counting siblings.
                        if (!this.IsNode && value == false)
                        {
                            this.Parent.IsSelected = null;
                        }
                        else if (!this.IsNode && value == true)
                        {
                            int i = 0;
                            int count = 0;
                            // The count covers only this parent's children in the shared list.
                            // The parent is checked only when all of them are.
                            foreach (TagEntity temp in List)
                            {
                                if (temp.Parent != this.Parent)
                                {
                                    continue;
                                }
                                count++;
                                if (temp.IsSelected == true)
                                {
                                    i++;
                                }
                            }

                            // Example: a parent with three children, two checked, gets the third
                            // checked, so i and count are both 3 and the parent becomes true. The
                            // parent's setter then pushes true to its children, which already hold
                            // it and return early.
                            if (i == 0)
                            {
                                this.Parent.IsSelected = false;
                            }
                            else if (i == count)
                            {
                                this.Parent.IsSelected = true;
                            }
                            else
                            {
                                this.Parent.IsSelected = null;
                            }
                        }
                    }
                }
                OnPropertyChanged("IsSelected");
            }
        }

        private string value;
        /// <summary>
        /// Returns the resource string for the key "NcTune.Parameter." followed by the raw value;
        /// if the lookup throws, the raw value is returned instead.
        /// </summary>
        public string Value
        {
            get
            {
                try
                {
                    return ResourceService.GetString(string.Format("NcTune.Parameter.{0}", this.value));
                }
                catch
                {
                    return this.value;
                }
            }
            set
            {
                this.value = value;
                OnPropertyChanged("Value");
            }
        }

        /// <summary>
        /// Unlocalized text, used when UpdateFilterTags builds a search string.
        /// </summary>
        public string SearchValue { get; set; }
        public bool IsNode { get; set; }

        #region INotifyPropertyChanged
        /// <summary>
        /// 属性改变事件
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }

    /// <summary>
    /// Keeps one InnerToolCompensationsViewModel per channel, so switching back to a channel reuses
    /// its rows instead of rebuilding them.
    /// </summary>
    public class ToolCompensationsViewModel : INotifyPropertyChanged
    {
        private Dictionary<Channel, InnerToolCompensationsViewModel> entityCollection;
        public InnerToolCompensationsViewModel DataContext { get; private set; }

        public ToolCompensationsViewModel()
        {
            entityCollection = new Dictionary<Channel, InnerToolCompensationsViewModel>();
            // The subscription is made before the default context is built, so DataContext follows
            // every later change of the current channel.
            ChannelManager.CurrentChannelChanged += new EventHandler<ChannelChangedEventArgs>(ChannelManager_ChannelChangedEventHandler);
            InnerToolCompensationsViewModel defaultContext = new InnerToolCompensationsViewModel(ChannelManager.CurrentChannel);
            this.DataContext = defaultContext;
            // Without a current channel there is no key to keep the context under.
            if (ChannelManager.CurrentChannel != null)
                entityCollection.Add(ChannelManager.CurrentChannel, defaultContext);
        }

        /// <summary>
        /// Reuses the cached context for the new channel or builds and caches one, then raises
        /// DataContext so the bound view rebinds.
        /// </summary>
        void ChannelManager_ChannelChangedEventHandler(object target, ChannelChangedEventArgs arg)
        {
            if (entityCollection.ContainsKey(arg.NewChannel))
            {
                this.DataContext = entityCollection[arg.NewChannel];
            }
            else
            {
                InnerToolCompensationsViewModel newContext = new InnerToolCompensationsViewModel(arg.NewChannel);
                entityCollection.Add(arg.NewChannel, newContext);
                this.DataContext = newContext;
            }
            OnPropertyChanged("DataContext");
        }

        #region INotifyPropertyChanged
        /// <summary>
        /// 属性改变事件
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }

    /// <summary>
    /// Rows of cutter compensation values for one channel. conditionTag is derived from the channel
    /// index and applied to each ParameterContext before its write condition is checked.
    /// </summary>
    public class InnerToolCompensationsViewModel : INotifyPropertyChanged
    {
        public ToolCompenstionEntity CurrentItem { get; set; }
        private string conditionTag;

        /// <summary>
        /// Set by each constructor call that receives a channel, so it refers to the model built
        /// last, which is not necessarily the DataContext shown for the current channel.
        /// </summary>
        private static InnerToolCompensationsViewModel instance = null;
        public static InnerToolCompensationsViewModel Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// A null channel is logged and the constructor returns at once, leaving Source and
        /// conditionTag null and the static instance unchanged.
        /// </summary>
        public InnerToolCompensationsViewModel(Channel channel)
        {
            if (channel == null)
            {
                Log.Warning("当前通道为空！");
                return;
            }
            conditionTag = "C_" + channel.Index.ToString();
            string valuePath = string.Format(Phoenix.Prefix_Sharp + "{0}.CutterCompensations.Compensations", channel.Name);
            instance = this;
            // Count is read from the channel's compensation collection path, with 0 passed to the
            // Get call.
            int count = PhoenixDelegate.Get<int>(valuePath, "Count", 0);
            this.Source = new ObservableCollection<ToolCompenstionEntity>();
            string stringFormat = "{0}[{1}].{2}";
            // Indices run from 1 to count minus 1. Example: a count of 5 gives rows for indices 1
            // to 4; a count of 0 or 1 leaves Source empty. Each value path looks like
            // "<valuePath>[3].Length".
            for (int i = 1; i < count; i++)
            {
                ToolCompenstionEntity toolEntity = new ToolCompenstionEntity();
                toolEntity.Items.Add("Diameter", ParameterContext.Create(string.Format(stringFormat, valuePath, i, "Diameter")));
                toolEntity.Items.Add("Index", ParameterContext.Create(string.Format(stringFormat, valuePath, i, "Index")));
                toolEntity.Items.Add("DiameterWear", ParameterContext.Create(string.Format(stringFormat, valuePath, i, "DiameterWear")));
                toolEntity.Items.Add("Length", ParameterContext.Create(string.Format(stringFormat, valuePath, i, "Length")));
                toolEntity.Items.Add("LengthWear", ParameterContext.Create(string.Format(stringFormat, valuePath, i, "LengthWear")));

                this.Source.Add(toolEntity);
            }
        }

        public ObservableCollection<ToolCompenstionEntity> Source { get; private set; }

        #region INotifyPropertyChanged
        /// <summary>
        /// 属性改变事件
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        /// <summary>
        /// Maps the edited column's current display position to an item key, so reordering the
        /// grid's columns changes which value is checked. Positions 1 to 4 are the editable values;
        /// any other column, including position 0, returns without cancelling the edit.
        /// </summary>
        public void OnBeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            DataGridCellInfo dataGridCellInfo = (sender as DataGrid).CurrentCell;
            object item = dataGridCellInfo.Item;
            int index = dataGridCellInfo.Column.DisplayIndex;
            string propertyName = "";
            switch (index)
            {
                case 1:
                    propertyName = "Diameter";
                    break;
                case 2:
                    propertyName = "DiameterWear";
                    break;
                case 3:
                    propertyName = "Length";
                    break;
                case 4:
                    propertyName = "LengthWear";
                    break;
                default:
                    return;
            }

            ParameterContext item1 = (item as ToolCompenstionEntity).Items[propertyName];
            // The channel's tag is set before CheckCondition so the check uses this channel's
            // condition.
            item1.ConditionTag = conditionTag;
            string notWriteableReason = string.Empty;
            if (!item1.CheckCondition(ref notWriteableReason))
            {
                Log.Warning(notWriteableReason);
                e.Cancel = true;
            }
        }
    }

    /// <summary>
    /// One row of the compensation grid. The inner view model fills Items under the keys Diameter,
    /// Index, DiameterWear, Length and LengthWear, and OnBeginningEdit looks values up by those
    /// keys.
    /// </summary>
    public class ToolCompenstionEntity : INotifyPropertyChanged
    {
        public Dictionary<string, ParameterContext> Items { get; private set; }

        public ToolCompenstionEntity()
        {
            this.Items = new Dictionary<string, ParameterContext>();
        }

        #region INotifyPropertyChanged
        /// <summary>
        /// 属性改变事件
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
