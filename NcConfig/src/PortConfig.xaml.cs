/*
 * Code-behind and a shared view model for a port configuration grid, which binds to a filtered
 * view over the current controller's ports. The filter popups show lists of the distinct polarity,
 * filter enable and filter interval values found in those ports. StartFilter and
 * CancelFilterAction, reached through commands, end or roll back the edits on those lists. The
 * view's filter hides any port whose value matches an unchecked entry, and a port property change
 * rebuilds the matching list. Double-clicking a physical address cell opens one reused logical
 * port window, which is closed whenever the port mappings change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using NcConfig.Controls;

namespace NcConfig
{
    /// <summary>
    /// PortConfig.xaml 的交互逻辑
    /// </summary>
    public partial class PortConfig
    {
        public PortConfig()
        {
            // Mapping infos are loaded before the view model singleton is bound, so the grid's
            // first binding pass sees them.
            DeviceConfigViewModel.LoadMappingInfos();
            // DataContext is set before InitializeComponent, so bindings declared in XAML resolve
            // against the singleton from the start.
            this.DataContext = PortConfigViewModel.Instance;
            // Removing the handler before adding it keeps this instance subscribed once to the
            // port mappings collection.
            PortMappingViewModel.Instance.PortMappings.CollectionChanged -= this.OnMappingChanged;
            PortMappingViewModel.Instance.PortMappings.CollectionChanged += this.OnMappingChanged;
            InitializeComponent();
        }

        /// <summary>
        /// The single logical port window shared by all double-clicks; null until the first one,
        /// and reset to null when the mappings change.
        /// </summary>
        LogicalPortWindow portWindow;

        /// <summary>
        /// Runs on any change to the port mappings, closing and dropping the window so the next
        /// double-click builds a new one.
        /// </summary>
        void OnMappingChanged(object sender, EventArgs args)
        {
            if (this.portWindow != null)
            {
                this.portWindow.Close();
                this.portWindow = null;
            }
        }

        private void savebtn_Click(object sender, RoutedEventArgs e)
        {
            PortConfigViewModel.Instance.Save();
        }

        private void Popup_Closed(object sender, EventArgs e)
        {
            // The popup's Tag names the filter column whose pending edits are rolled back; a null
            // Tag gives a null tag, which CancelFilterAction ignores.
            Popup current = sender as Popup;
            PortConfigViewModel.Instance.CancelFilterActionCommand.Execute(current.Tag?.ToString());
        }

        private void dgdPortConfig_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Finds the row container of the selected item; it is null when no item is selected or
            // its row is not generated.
            DataGridRow gridRow = this.dgdPortConfig.ItemContainerGenerator.ContainerFromItem(this.dgdPortConfig.SelectedItem) as DataGridRow;
            // Commits the whole row only when the mouse goes down outside the row being edited,
            // e.g. on another row, so clicking inside the edited row keeps editing.
            if (gridRow != null && gridRow.IsEditing && !gridRow.IsMouseOver)
            {
                this.dgdPortConfig.CommitEdit(DataGridEditingUnit.Row, true);
            }
        }

        private void PortConfig_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // The pending edit is committed first and any edit state still open is then cancelled,
            // so the context menu opens on a grid that is not in edit mode.
            this.dgdPortConfig.CommitEdit();
            this.dgdPortConfig.CancelEdit();
        }

        private void dgdPortConfig_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A double-click with no selected port does nothing.
            BitPort selectPort = this.dgdPortConfig.SelectedItem as BitPort;
            if (selectPort == null)
                return;

            DataGridCell cell = this.dgdPortConfig.GetCurrentCell();
            // Only a double-click on the current cell of the column sorted by PhysicalAddress
            // opens the window, and only while the mouse is over that cell.
            if (this.dgdPortConfig.CurrentColumn?.SortMemberPath == "PhysicalAddress" && cell != null && cell.IsMouseOver)
            {
                if (this.portWindow == null)
                {
                    // The window is owned by the workbench main window.
                    this.portWindow = new LogicalPortWindow(selectPort)
                    {
                        Owner = ICSharpCode.SharpDevelop.SD.Workbench.MainWindow,
                    };
                    // Watches the window's visibility so focus can return to the grid when it is
                    // hidden.
                    this.portWindow.IsVisibleChanged += this.PortWindow_IsVisibleChanged;
                }
                else
                {
                    // An existing window is pointed at the newly selected port instead of opening
                    // a second window.
                    this.portWindow.SetBitPort(selectPort);
                }
                this.portWindow.Show();
                // Commit then cancel leaves the grid out of edit mode after the double-click.
                this.dgdPortConfig.CommitEdit();
                this.dgdPortConfig.CancelEdit();
            }
        }

        private void PortWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            LogicalPortWindow window = sender as LogicalPortWindow;
            if (window != null)
            {
                // The window only counts as gone when it becomes Hidden or Collapsed; becoming
                // visible changes nothing.
                if (window.Visibility == Visibility.Collapsed || window.Visibility == Visibility.Hidden)
                {
                    //代理窗体关闭 返回
                    this.dgdPortConfig.Focus();
                }
            }
        }
    }

    /// <summary>
    /// Single shared instance holding the current controller, its filtered port view and the
    /// per-column filter value lists.
    /// </summary>
    class PortConfigViewModel : GalaSoft.MvvmLight.ObservableObject
    {
        public static PortConfigViewModel Instance { get; } = new PortConfigViewModel();

        private Controller currentController;

        /// <summary>
        /// Cached filtered view over the current controller's ports; set to null when the
        /// controller changes so the next read rebuilds it.
        /// </summary>
        ICollectionView defaultCollectionView;

        private PortConfigViewModel()
        {
            this.CancelFilterActionCommand = new GalaSoft.MvvmLight.Command.RelayCommand<string>(this.CancelFilterAction);
            this.StartFilterCommand = new GalaSoft.MvvmLight.Command.RelayCommand<string>(this.StartFilter);
            this.HideSystemPort = new GalaSoft.MvvmLight.Command.RelayCommand<string>(this.SetHideSystemPortState);

            // Picks the first controller of the first bus link; with no bus links the controller
            // stays null.
            foreach (var kv in DeviceConfigViewModel.BusLinks)
            {
                this.CurrentController = kv.Value.Controllers[0];
                break;
            }

            // Subscribes to the static port change event, so edits to any port's polarity, filter
            // enable or filter interval rebuild the matching filter list.
            BitPort.PortPropertyChanged += this.BitPort_PortPropertyChanged;
        }

        public Controller CurrentController
        {
            get { return this.currentController; }
            internal set
            {
                this.currentController = value;
                // Dropping the cached view makes the next DefaultCollectionView read build a view
                // over the new controller's Ports.
                this.defaultCollectionView = null;

                this.RaisePropertyChanged("CurrentController");
                this.RaisePropertyChanged("DefaultCollectionView");

                // The value lists are rebuilt later at ApplicationIdle priority; until then the
                // filter uses the previous lists, or lets every port through if any list is still
                // null.
                System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // Each list holds one entry per distinct value, e.g. ports with polarity true,
                    // false and true give two entries, true and false.
                    this.Polaritys = this.GetFilterList(this.currentController.Ports.GroupBy(x => x.Polarity).Select(x => x.Key).ToList());
                    this.Filters = this.GetFilterList(this.currentController.Ports.GroupBy(x => x.FilterEnable).Select(x => x.Key).ToList());
                    this.FilterIntervals = this.GetFilterList(this.currentController.Ports.GroupBy(x => x.FilterInterval).Select(x => x.Key).ToList());

                    this.RaisePropertyChanged("Filters");
                    this.RaisePropertyChanged("Polaritys");
                    this.RaisePropertyChanged("FilterIntervals");
                }), System.Windows.Threading.DispatcherPriority.ApplicationIdle, null);
            }
        }



        /// <summary>
        /// Wraps each value in a FilterEntity and calls BeginEdit on it, so StartFilter's EndEdit
        /// or CancelFilterAction's CancelEdit later acts on an edit begun here.
        /// </summary>
        private List<FilterEntity<T>> GetFilterList<T>(List<T> pCol)
        {
            List<FilterEntity<T>> pList = new List<FilterEntity<T>>();
            foreach (T item in pCol)
            {
                FilterEntity<T> t = new FilterEntity<T>()
                {
                    Value = item
                };
                t.BeginEdit();
                pList.Add(t);
            }

            return pList;
        }

        public ICollectionView DefaultCollectionView
        {
            get
            {
                if (this.defaultCollectionView == null)
                {
                    this.defaultCollectionView = CollectionViewSource.GetDefaultView(this.CurrentController.Ports);
                    // The predicate runs for each port on every Refresh.
                    defaultCollectionView.Filter = (o) =>
                    {
                        BitPort valueObj = o as BitPort;
                        if (valueObj != null)
                        {
                            //只保留需要显示端口
                            if (this.IsHideSystemPort)
                                return !valueObj.Name.IsMatchWholeWord(DeviceConfigViewModel.SystemPortTag.ToArray());

                            if (this.polaritys == null || this.filters == null || this.filterIntervals == null)
                                return true;

                            // A port is hidden if any of its three values matches an unchecked
                            // entry, e.g. with the false polarity entry unchecked, every port with
                            // Polarity false is hidden.
                            if (this.polaritys.Where(a => a.Value == valueObj.Polarity && !a.IsChecked).Count() > 0
                                 || this.filters.Where(a => a.Value == valueObj.FilterEnable && !a.IsChecked).Count() > 0
                                 || this.filterIntervals.Where(a => a.Value == valueObj.FilterInterval && !a.IsChecked).Count() > 0)
                            {
                                return false;
                            }

                            return true;
                        }
                        else
                            return false;

                    };
                }

                return this.defaultCollectionView;
            }
        }




        List<FilterEntity<string>> names;
        /// <summary>
        /// 过滤端口名称
        /// </summary>
        public List<FilterEntity<string>> Names
        {
            get
            {
                return this.names;
            }
            private set
            {
                this.names = value;
                this.RaisePropertyChanged("Names");
            }
        }


        List<FilterEntity<bool>> polaritys;
        public List<FilterEntity<bool>> Polaritys
        {
            get
            {
                return this.polaritys;
            }
            private set
            {
                this.polaritys = value;
                this.RaisePropertyChanged("Polaritys");
            }
        }


        List<FilterEntity<bool?>> filters;
        /// <summary>
        /// 使能
        /// </summary>
        public List<FilterEntity<bool?>> Filters
        {
            get
            {
                return this.filters;
            }
            private set
            {
                this.filters = value;
                this.RaisePropertyChanged("Filers");
            }
        }

        List<FilterEntity<ushort>> filterIntervals;
        /// <summary>
        /// 过滤时间
        /// </summary>
        public List<FilterEntity<ushort>> FilterIntervals
        {
            get
            {
                return this.filterIntervals;
            }
            private set
            {
                this.filterIntervals = value;
                this.RaisePropertyChanged("FilterIntervals");
            }
        }

        List<FilterEntity<string>> mappingPaths;
        public List<FilterEntity<string>> MappingPaths
        {
            get
            {
                return this.mappingPaths;
            }
            private set
            {
                this.mappingPaths = value;
                this.RaisePropertyChanged("MappingPaths");
            }
        }

        List<FilterEntity<string>> protectionTypes;
        public List<FilterEntity<string>> ProtectionTypes
        {
            get
            {
                return this.protectionTypes;
            }
            private set
            {
                this.protectionTypes = value;
                this.RaisePropertyChanged("ProtectionTypes");
            }
        }

        List<FilterEntity<string>> descriptions;
        /// <summary>
        /// 描述
        /// </summary>
        public List<FilterEntity<string>> Descriptions
        {
            get
            {
                return this.descriptions;
            }
            private set
            {
                this.descriptions = value;
                this.RaisePropertyChanged("Descriptions");
            }
        }

        /// <summary>
        /// Popup open flags for each filter column; both filter commands set the matching flag back
        /// to false.
        /// </summary>
        public bool IsFilter { get; set; }
        public bool IsName { get; set; }
        public bool IsDescription { get; set; }
        public bool IsFilterInterval { get; set; }
        public bool IsPolarity { get; set; }
        public bool IsProtection { get; set; }
        public bool IsMappingPath { get; set; }

        public ICommand CancelFilterActionCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// 取消过滤设置
        /// </summary>
        public void CancelFilterAction(string filterTag)
        {
            // The tag picks one filter column; unknown tags fall through the switch with no
            // effect.
            if (filterTag == null)
                return;
            switch (filterTag)
            {
                case "Name":
                    this.Names.ForEach(a => a.CancelEdit());
                    this.IsName = false;
                    this.RaisePropertyChanged("IsName");
                    this.RaisePropertyChanged("Names");
                    break;
                case "Description":
                    this.Descriptions.ForEach(a => a.CancelEdit());
                    this.IsDescription = false;
                    this.RaisePropertyChanged("IsDescription");
                    this.RaisePropertyChanged("Descriptions");
                    break;
                case "Filter":
                    this.Filters.ForEach(a => a.CancelEdit());
                    this.IsFilter = false;
                    this.RaisePropertyChanged("IsFilter");
                    this.RaisePropertyChanged("Filters");
                    break;
                case "MappingPath":
                    this.MappingPaths.ForEach(a => a.CancelEdit());
                    this.IsMappingPath = false;
                    this.RaisePropertyChanged("IsMappingPath");
                    this.RaisePropertyChanged("MappingPaths");

                    break;
                case "ProtectionType":
                    this.ProtectionTypes.ForEach(a => a.CancelEdit());
                    this.IsProtection = false;
                    this.RaisePropertyChanged("IsProtection");
                    this.RaisePropertyChanged("ProtectionTypes");
                    break;
                // The tag for the filter interval column is "FilterInternal", so the popups must
                // pass that exact text.
                case "FilterInternal":
                    this.FilterIntervals.ForEach(a => a.CancelEdit());
                    this.IsFilterInterval = false;
                    this.RaisePropertyChanged("IsFilterInterval");
                    this.RaisePropertyChanged("FilterIntervals");
                    break;
                case "Polarity":
                    this.Polaritys.ForEach(a => a.CancelEdit());
                    this.IsPolarity = false;
                    this.RaisePropertyChanged("IsPolarity");
                    this.RaisePropertyChanged("Polaritys");
                    break;
            }
        }

        public ICommand StartFilterCommand
        {
            get;
            private set;
        }

        public void StartFilter(string filterTag)
        {
            // The view is refreshed before the switch, so the predicate re-runs even when the tag
            // is null.
            defaultCollectionView.Refresh();

            if (filterTag == null)
                return;

            switch (filterTag)
            {
                case "Name":
                    this.Names.ForEach(a => a.EndEdit());
                    this.IsName = false;
                    this.RaisePropertyChanged("IsName");
                    this.RaisePropertyChanged("Names");
                    break;
                case "Description":
                    this.Descriptions.ForEach(a => a.EndEdit());
                    this.IsDescription = false;
                    this.RaisePropertyChanged("IsDescription");
                    this.RaisePropertyChanged("Descriptions");
                    break;
                case "Filter":
                    this.Filters.ForEach(a => a.EndEdit());
                    this.IsFilter = false;
                    this.RaisePropertyChanged("IsFilter");
                    this.RaisePropertyChanged("Filters");
                    break;
                case "MappingPath":
                    this.MappingPaths.ForEach(a => a.EndEdit());
                    this.IsMappingPath = false;
                    this.RaisePropertyChanged("IsMappingPath");
                    this.RaisePropertyChanged("IsMappingPath");

                    break;
                case "ProtectionType":
                    this.ProtectionTypes.ForEach(a => a.EndEdit());
                    this.IsProtection = false;
                    this.RaisePropertyChanged("IsProtection");
                    this.RaisePropertyChanged("ProtectionTypes");
                    break;
                case "FilterInternal":
                    this.FilterIntervals.ForEach(a => a.EndEdit());
                    this.IsFilterInterval = false;
                    this.RaisePropertyChanged("IsFilterInterval");
                    this.RaisePropertyChanged("FilterIntervals");
                    break;
                case "Polarity":
                    this.Polaritys.ForEach(a => a.EndEdit());
                    this.IsPolarity = false;
                    this.RaisePropertyChanged("IsPolarity");
                    this.RaisePropertyChanged("Polaritys");
                    break;
            }
        }


        public ICommand HideSystemPort
        {
            get; private set;
        }

        /// <summary>
        /// Starts from the setting held by DeviceConfigViewModel when the singleton is created.
        /// </summary>
        private bool isHideSystemPort = DeviceConfigViewModel.IsHideSystemPort;
        public bool IsHideSystemPort
        {
            get { return this.isHideSystemPort; }
            set
            {
                // Setting the same value raises no change notification.
                if (this.isHideSystemPort == value)
                    return;
                this.isHideSystemPort = value;
                this.RaisePropertyChanged(() => this.IsHideSystemPort);
            }
        }

        /// <summary>
        /// The command parameter must be text bool.Parse accepts, such as "True" or "False", or
        /// Parse throws; the refresh then re-applies the predicate with the new state.
        /// </summary>
        public void SetHideSystemPortState(string isHide)
        {
            this.IsHideSystemPort = bool.Parse(isHide);
            defaultCollectionView.Refresh();
        }

        public void Save()
        {
            DeviceConfigViewModel.SavePortConfigInObject();
        }

        /// <summary>
        /// Only these three property names rebuild a list from the current controller's ports; the
        /// new list replaces the old entries, so choices made on them are not carried over.
        /// </summary>
        private void BitPort_PortPropertyChanged(object sender, PortChangedArgs e)
        {
            switch (e.PropertyName)
            {
                case "Polarity":
                    List<bool> pVal = this.currentController.Ports.GroupBy(x => x.Polarity).Select(x => x.Key).ToList();
                    this.Polaritys = this.GetFilterList(pVal);
                    this.RaisePropertyChanged("Polaritys");
                    break;
                case "FilterEnable":
                    List<bool?> b = this.currentController.Ports.GroupBy(x => x.FilterEnable).Select(x => x.Key).ToList();
                    this.Filters = this.GetFilterList(b);
                    this.RaisePropertyChanged("Filters");
                    break;
                case "FilterInterval":
                    List<ushort> i = this.currentController.Ports.GroupBy(x => x.FilterInterval).Select(x => x.Key).ToList();
                    this.FilterIntervals = this.GetFilterList(i);
                    this.RaisePropertyChanged("FilterIntervals");
                    break;
            }
        }
    }
}
