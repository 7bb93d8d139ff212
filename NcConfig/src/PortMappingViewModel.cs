/*
 * Edits the table that maps logical port addresses to physical controller ports, validates it, and
 * writes it back to an XML file of user overrides. A single lazily created view model loads the
 * mappings from PortMappingManager, then runs the checks in a fixed order: axis and home
 * consistency first, then duplicate logical and duplicate physical addresses. Each check stores
 * flags on the MappingPort objects for the grid to display. Add, delete and sort commands change
 * PortMappings. Save re-runs the validation, merges modified ports into the file, and prunes
 * entries that only repeat OEM or default mappings. Static add-in settings and the static events
 * are shared with the views that host the grid.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using System.Xml.Linq;
using ICSharpCode.Core;
using NcConfig;
using NcConfig.ConfigHelper;
using NcConfig.Controls;
using System.Windows;
using System.IO;
using ICSharpCode.SharpDevelop;

namespace NcConfig
{
    /// <summary>
    /// Holds the editable port mappings for the grid. The object is reached only through Instance
    /// because its constructor is private.
    /// </summary>
    public class PortMappingViewModel : ViewModel
    {
        /// <summary>
        /// Supplies the mapping data, the OEM and default mapping tables, and the per-controller
        /// port usage status.
        /// </summary>
        private readonly PortMappingManager manager;

        /// <summary>
        /// Rebuilt by GetSystemPortMappings before each use. It holds the valid ports whose
        /// physical port name starts with "Axis", and both the axis consistency check and
        /// CheckConfigMatch read it.
        /// </summary>
        private readonly List<MappingPort> systemPortMappings;
        /// <summary>
        /// Ports highlighted by the last selection change, kept so the next selection can clear
        /// exactly those ports.
        /// </summary>
        private readonly List<MappingPort> lastHightlightedPhysicals;

        public const string HANDWHEEL_NONE = "Handwheel_None";

        private static PortMappingViewModel instance;

        /// <summary>
        /// Starts as Phoenix.Prefix_Sharp. GetPhoenixPrefix can replace it with Phoenix.Prefix_G
        /// when the add-in tree requests that.
        /// </summary>
        internal static string PhoenixPrefix = Phoenix.Prefix_Sharp;
        /// <summary>
        /// Lower-cased tags read from the add-in tree. Only the static constructor fills this list,
        /// and callers get read-only access through SystemPortTag.
        /// </summary>
        private readonly static List<string> systemPortTag = new List<string>();
        internal static IReadOnlyList<string> SystemPortTag => systemPortTag;
        /// <summary>
        /// Filled from the "BrakeOn" add-in items in the same way as systemPortTag.
        /// </summary>
        private static readonly List<string> brakePortTag = new List<string>();
        internal static IReadOnlyList<string> BrakePortTag => brakePortTag;
        /// <summary>
        /// Set from the "HideSystemPort" add-in setting at startup. Later, AddFilter sets it to
        /// true and RemoveFilter sets it to false. The constructor and every sort method read it to
        /// decide whether to reapply the filter.
        /// </summary>
        public static bool IsHideSystemPort { get; private set; } = false;

        /// <summary>
        /// Reads the add-in settings once, before the first instance exists, so the constructor's
        /// IsHideSystemPort test sees the configured value.
        /// </summary>
        static PortMappingViewModel()
        {
            GetPhoenixPrefix();
            GetSystemPortInfo();
            GetBrakePortInfo();
        }
        /// <summary>
        /// Copies of the controllers that at least one mapping used when BackupUsedConfigs last
        /// ran. OnControllerChanged compares them against the live controller list.
        /// </summary>
        public ObservableCollection<ControllerConfig> TempControllerConfigs { get; } = new ObservableCollection<ControllerConfig>();

        /// <summary>
        /// Replaced as a whole by every sort and by Initialize. Code that holds on to the old
        /// collection or its view will not see later changes.
        /// </summary>
        public ObservableCollection<MappingPort> PortMappings { get; set; } = new ObservableCollection<MappingPort>();
        /// <summary>
        /// The setup order matters. Port status must be loaded before the checks run.
        /// CheckSystemPortMappings must run before the duplicate checks, because those checks skip
        /// ports already flagged IsWrongMatch.
        /// </summary>
        private PortMappingViewModel()
        {
            manager = PortMappingManager.Instance;

            systemPortMappings = new List<MappingPort>();

            lastHightlightedPhysicals = new List<MappingPort>();

            // The handler is removed before it is added, so this static event never holds this
            // handler twice.
            DeviceConfigViewModel.ControllerChanged -= OnControllerChanged;
            DeviceConfigViewModel.ControllerChanged += OnControllerChanged;

            // Uses the same remove-then-add pattern as above, for the static port status event.
            PortMappingManager.PortStatusChanged -= OnPortStatusChanged;
            PortMappingManager.PortStatusChanged += OnPortStatusChanged;

            // Replaces the collection created by the property initializer with the manager's data.
            PortMappings = manager.GetMappingConfig();

            InitializePortsStatus();
            CheckSystemPortMappings();

            CheckHasSameLogicalAddress();

            CheckHasSamePhysicalAddress();

            // Puts inputs and outputs in ascending logical address order. This replaces
            // PortMappings and applies the filter when hiding is on, so the later AddFilter call
            // below runs a second time in that case.
            LogicAddressSort(ListSortDirection.Ascending);

            // Records which controllers are in use now, so a later controller removal can be
            // detected.
            BackupUsedConfigs();

            if (IsHideSystemPort)
                AddFilter();

            // Tells bindings to read ControllerConfigs again, since the property forwards to the
            // manager's collection.
            RaisePropertyChanged(()=>ControllerConfigs);
        }
        /// <summary>
        /// Creates the view model on the first read. Every later read returns the same object, so
        /// the constructor's loading and checks run only once.
        /// </summary>
        public static PortMappingViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PortMappingViewModel();
                    return instance;
                }
                return instance;
            }
        }

        /// <summary>
        /// Reads the "PhoenixPrefix" add-in items. Only the values "Prefix_G" and "Prefix_Sharp"
        /// change the prefix, and any other value is ignored. A blank item ends the loop, so items
        /// after it are not read.
        /// </summary>
        private static void GetPhoenixPrefix()
        {
            foreach (var name in AddInTree.BuildItems<string>("/NcConfig/Workbench/PortMapping", "PhoenixPrefix", true))
            {
                if (string.IsNullOrWhiteSpace(name))
                    return;
                if (name == "Prefix_G")
                    PhoenixPrefix = Phoenix.Prefix_G;
                else if (name == "Prefix_Sharp")
                    PhoenixPrefix = Phoenix.Prefix_Sharp;
            }
        }
        /// <summary>
        /// Each "SystemPortTag" item may hold several tags separated by ';'. For example,
        /// "Enable;Home;" adds "enable" and "home", because the empty piece after the last ';' is
        /// dropped.
        /// </summary>
        private static void GetSystemPortInfo()
        {
            foreach (var name in AddInTree.BuildItems<string>("/NcConfig/Workbench/PortMapping", "SystemPortTag", true))
            {
                if (string.IsNullOrWhiteSpace(name))
                    return;
                systemPortTag.AddRange(name.Split(';').Select(o=>o.ToLower()).Where(o=> !string.IsNullOrWhiteSpace(o)));
            }

            // A blank item here returns from the whole method. For "HideSystemPort" items, the
            // last value that parses as a bool wins, and text that does not parse leaves the flag
            // unchanged.
            foreach (var name in AddInTree.BuildItems<string>("/NcConfig/Workbench/PortMapping", "HideSystemPort", true))
            {
                if (string.IsNullOrWhiteSpace(name))
                    return;
                if(bool.TryParse(name,out bool b))
                    IsHideSystemPort = b;
            }
        }

        /// <summary>
        /// Splits on ';' and lower-cases each tag, as GetSystemPortInfo does. A blank "BrakeOn"
        /// item stops reading.
        /// </summary>
        private static void GetBrakePortInfo()
        {
            foreach (var name in AddInTree.BuildItems<string>("/NcConfig/Workbench/PortMapping", "BrakeOn", true))
            {
                if (string.IsNullOrWhiteSpace(name))
                    return;
                brakePortTag.AddRange(name.Split(';').Select(o => o.ToLower()).Where(o => !string.IsNullOrWhiteSpace(o)));
            }
        }

        /// <summary>
        /// Forwards to the manager's collection, so no copy of the controllers is kept here.
        /// </summary>
        public ObservableCollection<ControllerConfig> ControllerConfigs => PortMappingManager.Instance.ControllerConfigs;

        /// <summary>
        /// Returns the default view of whatever collection PortMappings holds now. After a sort it
        /// is a different view object, and the filter must be attached to it again.
        /// </summary>
        public ICollectionView PortMappingsView => CollectionViewSource.GetDefaultView(PortMappings);

        public MappingPort PortMappingsSelectedItem { get; set; }

        /// <summary>
        /// Recomputed on every read by CheckConfigMatch. It depends on IsWrongMatch flags set by
        /// the last CheckSystemPortMappings run.
        /// </summary>
        public bool IsConfigRightMatch => CheckConfigMatch();

        /// <summary>
        /// True when any port carries the duplicate flag set by CheckHasSameLogicalAddress. It does
        /// not compute duplicates itself, so it reflects the last time that check ran.
        /// </summary>
        public bool HasSameLogicAddress
        {
            get
            {
                foreach (var p in PortMappings)
                {
                    if (p.HasSameLogicAddress)
                        return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Reads the flags left by CheckHasSamePhysicalAddress, in the same way as
        /// HasSameLogicAddress.
        /// </summary>
        public bool HasSamePhysicalAddress
        {
            get
            {
                foreach (var p in PortMappings)
                {
                    if (p.HasSamePhysicalAddress)
                        return true;
                }
                return false;
            }
        }

        private bool isModified;
        /// <summary>
        /// Setting the same value again does nothing. Setting a new value raises IsModifiedChanged
        /// (with null arguments) and then PropertyChanged.
        /// </summary>
        public override bool IsModified
        {
            get => isModified;
            set
            {
                if (isModified == value)
                    return;
                isModified = value;
                RaiseIsModifiedChanged(this, null);
                RaisePropertyChanged(() => IsModified);
            }
        }

        /// <summary>
        /// Runs four checks in order and shows a message for the first one that fails. First, a
        /// grid row must not be in edit mode, according to the hosting view's
        /// CheckPortMappingInEdit callback. Then the per-port validity check, then the axis
        /// consistency check, then the duplicate logical address check. Reading this property can
        /// open a message box.
        /// </summary>
        public override bool CanSave
        {
            get
            {
                // If no view has set the callback, the null-conditional call yields null, which is
                // not true, so this check passes.
                if (CheckPortMappingInEdit?.Invoke() == true)
                {
                    MessageBox.Show(ResourceService.GetString("NcConfig.Topology.PortMappingEditMode"), ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return false;
                }

                string msg = string.Empty;
                if (!CheckConfig(ref msg))
                {
                    MessageBox.Show(msg, ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }

                if (!IsConfigRightMatch)
                {
                    MessageBox.Show(ResourceService.GetString("NcConfig.Topology.PortMappingAxisConfigDifferent"), ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return false;
                }

                if (HasSameLogicAddress)
                {
                    MessageBox.Show(ResourceService.GetString("NcConfig.Topology.PortMappingExistSameLogicalAddress"), ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Validation, the file write, and the DAC file cleanup happen in that order. A failed
        /// check or a failed write stops before the cleanup runs.
        /// </summary>
        public override bool Save()
        {
            if (!CanSave)
                return false;
            if (!SaveMappingConfig())
                return false;
            // Runs ClearDacFilesWithTipsCommand. This method always returns true once the command
            // has run.
            return DeleteDLL();
        }

        public override bool CanRepeal => false;

        public override void Repeal()
        {
        }

        #region Command

        private ICommand addPortCommand;
        public ICommand AddPortCommand
        {
            get
            {
                // The command is created on first use and cached. The DataGrid passed as its
                // parameter is used for selection and scrolling.
                return addPortCommand ?? (addPortCommand = new RelayCommand<DataGrid>(AddInPort, CanExecuteAddPort));
            }
        }

        /// <summary>
        /// 写入端口
        /// </summary>
        private void AddInPort(DataGrid dataGrid)
        {
            // A new row starts with empty logical and physical addresses. CheckConfig accepts this
            // until a physical address is entered without a logical one.
            MappingPort port = new MappingPort(string.Empty,string.Empty, PortType.Input);

            PortMappings.Add(port);
            // Selects the new row and scrolls to it, so the user can start typing into it right
            // away.
            dataGrid.SelectedItem = port;
            dataGrid.ScrollIntoView(port);
            IsModified = true;
            // Listeners receive the new port as the sender, with AddPortMapping as the change
            // type.
            MappingChanged?.Invoke(port, new MappingEventArgs { Type = MappingChangedType.AddPortMapping });
        }
        /// <summary>
        /// Disabled while any realized row is in edit mode. Rows without a generated container give
        /// null here and are not checked.
        /// </summary>
        private bool CanExecuteAddPort(DataGrid dataGrid)
        {
            if (dataGrid == null)
                return false;

            foreach (var row in dataGrid.Items)
            {
                var dataGridRow = dataGrid.ItemContainerGenerator.ContainerFromItem(row) as DataGridRow;
                if (dataGridRow != null && dataGridRow.IsEditing)
                    return false;
            }
            return true;
        }

        private ICommand addOutPortCommand;

        public ICommand AddOutPortCommand
        {
            get
            {
                // Shares CanExecuteAddPort, so adding an output is blocked under the same editing
                // condition as adding an input.
                return addOutPortCommand ?? (addOutPortCommand = new RelayCommand<DataGrid>(AddOutPort, CanExecuteAddPort));
            }
        }

        /// <summary>
        /// 写出端口
        /// </summary>
        private void AddOutPort(DataGrid dataGrid)
        {
            // Works like AddInPort, except that the new row is an output port.
            MappingPort port = new MappingPort(string.Empty,string.Empty, PortType.Output);

            PortMappings.Add(port);
            dataGrid.SelectedItem = port;
            dataGrid.ScrollIntoView(port);
            IsModified = true;
            MappingChanged?.Invoke(port, new MappingEventArgs { Type = MappingChangedType.AddPortMapping });
        }

        private ICommand deletePortCommand;

        public ICommand DeletePortCommand
        {
            get
            {
                // Created on first use and cached, like the add commands.
                return deletePortCommand ?? (deletePortCommand = new RelayCommand<DataGrid>(DeletePort, CanExecuteDeletePort));
            }
        }

        /// <summary>
        /// 删除端口
        /// </summary>
        private void DeletePort(DataGrid dataGrid)
        {
            // Nothing is deleted if the user chooses Cancel. Any other answer goes ahead.
            if (System.Windows.MessageBox.Show(ResourceService.GetString("NcConfig.Topology.UseDefaultMapping"), ConfigManager.ProcessName, MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.Cancel)
                return;
            // Walks the selection from the end, so that removing rows does not shift the indexes
            // of selected items that are still waiting to be handled.
            for (int index = dataGrid.SelectedItems.Count - 1; index >= 0; index--)
            {
                MappingPort port = (MappingPort)dataGrid.SelectedItems[index];

                // The grid position is recorded before removal, so a replacement mapping can be
                // inserted at the same place.
                int portIndex = dataGrid.Items.IndexOf(port);

                //更新端口使用状态
                if (PortMappingManager.Instance.PortsStatus.ContainsKey(port.OwnnerController) && 
                    PortMappingManager.Instance.PortsStatus[port.OwnnerController].ContainsKey(port.PhysicalPortName))
                {
                    // Frees one use of the physical port, but only if the status table knows this
                    // controller and port name.
                    PortMappingManager.Instance.PortsStatus[port.OwnnerController][port.PhysicalPortName].UsageCounter -= 1;
                }

                // The port is removed from the collection first and then disposed. The code that
                // follows still reads its LogicAddress and PhysicalAddress.
                PortMappings.Remove(port);

                port.Dispose();

                //·默认方案里也找不到时，使用默认映射表

                var oemMap = PortMappingManager.Instance.OEMMappings.FirstOrDefault(o => o.Key.Replace(Phoenix.Prefix_G, "")
                                                                                         .Replace(Phoenix.Prefix_Sharp, "") ==
                                                                       port.LogicAddress.Replace(Phoenix.Prefix_G, "")
                                                                                        .Replace(Phoenix.Prefix_Sharp, "")).Value;
                // Both lookups strip the two prefixes from the key and from the address before
                // comparing, so an address matches its table entry whichever prefix either side
                // carries.
                var defaultMap = PortMappingManager.Instance.DefaultMappings.FirstOrDefault(o => o.Key.Replace(Phoenix.Prefix_G, "")
                                                                                         .Replace(Phoenix.Prefix_Sharp, "") ==
                                                                       port.LogicAddress.Replace(Phoenix.Prefix_G, "")
                                                                                        .Replace(Phoenix.Prefix_Sharp, "")).Value;

                // Remains empty when neither table has an entry. It also remains empty when the
                // restored clone has no physical address.
                string phyAdress= string.Empty;
                // An OEM entry takes precedence over a default entry. A clone is inserted at the
                // old grid position, so deleting a row restores the predefined mapping instead of
                // leaving a gap.
                if (oemMap != null)
                {
                    var oemPort = oemMap.Clone(false) as MappingPort;
                    PortMappings.Insert(portIndex, oemPort);

                    phyAdress = oemPort.PhysicalAddress;
                }
                else if (defaultMap != null)
                {
                    var defaultPort = defaultMap.Clone(false) as MappingPort;
                    PortMappings.Insert(portIndex, defaultPort);
                   
                    phyAdress = defaultPort.PhysicalAddress;
                }
                  
                IsModified = true;
                // If no physical address was restored, listeners get DeletePortMapping. Otherwise
                // they get PhysicalPortChanged, with the deleted port's physical address as
                // OldValue and the restored address as NewValue.
                if (string.IsNullOrWhiteSpace(phyAdress))
                    MappingChanged?.Invoke(port, new MappingEventArgs { Type = MappingChangedType.DeletePortMapping });
                else
                    MappingChanged?.Invoke(port, new MappingEventArgs {Type= MappingChangedType.PhysicalPortChanged, OldValue=port.PhysicalAddress, NewValue =phyAdress });
            }

            // Recomputed once after all deletions, in the same order as the constructor: the axis
            // check first, then the duplicate checks.
            CheckSystemPortMappings();

            CheckHasSameLogicalAddress();

            CheckHasSamePhysicalAddress();
        }
        /// <summary>
        /// Follows the same editing rule as CanExecuteAddPort.
        /// </summary>
        private bool CanExecuteDeletePort(DataGrid dataGrid)
        {
            if (dataGrid == null)
                return false;

            foreach (var row in dataGrid.Items)
            {
                var dataGridRow = dataGrid.ItemContainerGenerator.ContainerFromItem(row) as DataGridRow;
                if (dataGridRow != null && dataGridRow.IsEditing)
                    return false;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// A null direction counts as descending, because only Ascending gives a factor of +1. Port
        /// type is compared before logical address, so the direction also reverses the input and
        /// output blocks.
        /// </summary>
        public void LogicAddressSort(ListSortDirection? sortDirection)
        {
            PortMappings = new ObservableCollection<MappingPort>(PortMappings.OrderBy(Comparer<MappingPort>.Create((x, y) =>
            {
                // Compares the PortType enum values. When the types differ, the logical addresses
                // are never compared.
                int res = x.PortType == y.PortType ? 0 : x.PortType > y.PortType ? 1 : -1;
                if (res != 0)
                    return res * (sortDirection == ListSortDirection.Ascending ? 1 : -1);

                res = string.Compare(x.LogicAddress, y.LogicAddress);
                return res * (sortDirection == ListSortDirection.Ascending ? 1 : -1);
            })));
            // The new collection has a new default view, so the filter is attached again.
            // AddFilter validates first, so this step can show a message and leave system ports
            // visible.
            if (IsHideSystemPort)
                AddFilter();
            // Both notifications are needed because the grid binds to the view, and the view
            // changed along with the collection.
            RaisePropertyChanged(()=>PortMappings);
            RaisePropertyChanged(()=>PortMappingsView);
        }
        /// <summary>
        /// Same ordering as LogicAddressSort, except that ports of the same type are ordered by
        /// PhysicalAddress.
        /// </summary>
        public void PhysicalAddressSort(ListSortDirection? sortDirection)
        {
            PortMappings = new ObservableCollection<MappingPort>(PortMappings.OrderBy(Comparer<MappingPort>.Create((x, y) =>
            {
                int res = x.PortType == y.PortType ? 0 : x.PortType > y.PortType ? 1 : -1;
                if (res != 0)
                    return res * (sortDirection == ListSortDirection.Ascending ? 1 : -1);
                res = string.Compare(x.PhysicalAddress, y.PhysicalAddress);
                return res * (sortDirection == ListSortDirection.Ascending ? 1 : -1);
            })));
            if (IsHideSystemPort)
                AddFilter();
            RaisePropertyChanged(() => PortMappings);
            RaisePropertyChanged(() => PortMappingsView);
        }

        /// <summary>
        /// Orders by description text alone, so inputs and outputs are mixed together, unlike the
        /// other two sorts.
        /// </summary>
        public void DescSort(ListSortDirection? sortDirection)
        {
            PortMappings = new ObservableCollection<MappingPort>(PortMappings.OrderBy(Comparer<MappingPort>.Create((x, y) =>
            {
                int res = string.Compare(x.Desc, y.Desc);
                return res * (sortDirection == ListSortDirection.Ascending ? 1 : -1);
            })));
            if (IsHideSystemPort)
                AddFilter();
            RaisePropertyChanged(() => PortMappings);
            RaisePropertyChanged(() => PortMappingsView);
        }
        /// <summary>
        /// Prunes the XML so that it keeps only real overrides. An entry goes when no current port
        /// has exactly the same L and P pair, or when its pair equals the OEM or default mapping
        /// for that logical address and the matching port is still marked IsDefault.
        /// </summary>
        private void DeletePortData(XElement xElement)
        {
            // Iterates over a copy of the elements, because item.Remove() changes the element list
            // during the loop.
            foreach (var item in xElement.Elements().ToList())
            {
                // An element without an L or P attribute throws here. SaveMappingConfig's general
                // catch handler reports that exception.
                string logicAddress = item.Attribute("L").Value;
                string physicalAddress = item.Attribute("P").Value;
                var port = PortMappings.FirstOrDefault(o => string.Equals(logicAddress, o.LogicAddress) && string.Equals(physicalAddress, o.PhysicalAddress));
                if (port == null)
                    item.Remove();
                else
                {
                    var oemMappings = PortMappingManager.Instance.OEMMappings;
                    var defaultMappings = PortMappingManager.Instance.DefaultMappings;

                    // The tables are looked up by the exact logical address. If the OEM table has
                    // the key, the default table is not consulted, even when the OEM physical
                    // address differs.
                    if (oemMappings.ContainsKey(logicAddress))
                    {
                        if (string.Equals(oemMappings[logicAddress].PhysicalAddress, physicalAddress) && port.IsDefault)
                            item.Remove();
                    }
                    else if (defaultMappings.ContainsKey(logicAddress)
                        && string.Equals(defaultMappings[logicAddress].PhysicalAddress, physicalAddress) && port.IsDefault)
                    {
                            item.Remove();
                    }
                }
            }
        }
        /// <summary>
        /// Writes the ports marked modified into the mapping file and returns false after showing a
        /// message if anything fails. A missing file is built from scratch, and an existing file is
        /// merged into. Both paths then prune, sort and write atomically.
        /// </summary>
        private bool SaveMappingConfig()
        {
            try
            {
                // PortMappingManager.ActiveDir is used as the path of the XML file itself. Its
                // parent folder is created when the file is new.
                string fileName = PortMappingManager.ActiveDir;
                //xml文件不存在时创建xml文件并保存
                XElement xElement = null;

                if (!File.Exists(fileName))
                {
                    // A new document has the root "IO". It holds "I" elements for inputs and "O"
                    // elements for outputs, each with an L (logical) and a P (physical) attribute.
                    xElement = new XElement("IO");

                    var inputList = PortMappings.Where(o => o.PortType == PortType.Input).ToList();
                    // Sorts with string.CompareTo on LogicAddress, so a port whose LogicAddress is
                    // null throws before the blank check below.
                    inputList.Sort((o1, o2) => o1.LogicAddress.CompareTo(o2.LogicAddress));

                    foreach (var port in inputList)
                    {
                        // Only ports with a logical address that have been edited are written.
                        // Unedited ports stay out of the file and fall back to OEM or default
                        // mappings.
                        if (!string.IsNullOrWhiteSpace(port.LogicAddress) && port.IsModified)
                        {
                            // A null physical address is written as an empty P attribute, so the
                            // attribute is always present for DeletePortData and the sort.
                            XElement node = new XElement("I",
                                                         new XAttribute("L",port.LogicAddress),
                                                         new XAttribute("P",port.PhysicalAddress == null ? string.Empty : port.PhysicalAddress));
                            xElement.Add(node);
                        }
                    }

                    var outputList = PortMappings.Where(o => o.PortType == PortType.Output).ToList();
                    outputList.Sort((o1, o2) => o1.LogicAddress.CompareTo(o2.LogicAddress));
                    foreach (var port in outputList)
                    {
                        if (!string.IsNullOrWhiteSpace(port.LogicAddress) && port.IsModified)
                        {
                            XElement node = new XElement("O",
                                                         new XAttribute("L",port.LogicAddress),
                                                         new XAttribute("P",port.PhysicalAddress == null ? string.Empty : port.PhysicalAddress));
                            xElement.Add(node);
                        }
                    }

                    //创建文件夹
                    string dir = Directory.GetParent(fileName).FullName;
                    // Creates the parent folder only for a new file, since an existing file
                    // already has one.
                    if (!Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }
                }
                else
                {
                    xElement = XElement.Load(fileName);
                    if (xElement == null)
                        throw new Exception(ResourceService.GetString("NcConfig.Topology.FileHeadNodeError"));

                    // A root with any name other than "IO" stops the save with the
                    // FileHeadNodeError message, through the general catch handler.
                    if (xElement.Name != "IO")
                        throw new Exception(ResourceService.GetString("NcConfig.Topology.FileHeadNodeError"));

                    // This query is lazy and is evaluated again by each inner foreach. An "I"
                    // element added in the loop below is therefore seen by later ports, and a
                    // second port with the same logical address updates that element instead of
                    // adding a duplicate.
                    var nodes = xElement.Elements("I");
                    var inputList = PortMappings.Where(o => o.PortType == PortType.Input).ToList();
                    inputList.Sort((o1, o2) => o1.LogicAddress.CompareTo(o2.LogicAddress));
                    foreach (var port in inputList)
                    {
                        if (!string.IsNullOrWhiteSpace(port.LogicAddress) && port.IsModified)
                        {
                            bool isExisted = false;
                            // Only the first element whose L matches is updated. Its P attribute
                            // must already exist, because SetValue is called on it directly.
                            foreach (var node in nodes)
                            {
                                var attr = node.Attribute("L");
                                // The comparison is ordinal and exact, so addresses that differ
                                // only in prefix or case count as different entries.
                                if (attr != null && attr.Value.Equals(port.LogicAddress))
                                {
                                    node.Attribute("P").SetValue(port.PhysicalAddress == null ? string.Empty : port.PhysicalAddress);
                                    isExisted = true;
                                    break;
                                }
                            }

                            if (!isExisted)
                            {
                                XElement node = new XElement("I",
                                                             new XAttribute("L",port.LogicAddress),
                                                             new XAttribute("P",port.PhysicalAddress == null ? string.Empty : port.PhysicalAddress));
                                xElement.Add(node);
                            }
                        }
                    }


                    // Output ports are merged into the "O" elements in the same way as inputs.
                    nodes = xElement.Elements("O");
                    var outputList = PortMappings.Where(o => o.PortType == PortType.Output).ToList();
                    outputList.Sort((o1, o2) => o1.LogicAddress.CompareTo(o2.LogicAddress));
                    foreach (var port in outputList)
                    {
                        if (!string.IsNullOrWhiteSpace(port.LogicAddress) && port.IsModified)
                        {
                            bool isExisted = false;
                            foreach (var node in nodes)
                            {                          
                                var attr = node.Attribute("L");
                                if (attr != null && attr.Value.Equals(port.LogicAddress))
                                {
                                    node.Attribute("P").SetValue(port.PhysicalAddress == null ? string.Empty : port.PhysicalAddress);
                                    isExisted = true;
                                    break;
                                }
                            }

                            if (!isExisted)
                            {
                                XElement node = new XElement("O",
                                                             new XAttribute("L",port.LogicAddress),
                                                             new XAttribute("P",port.PhysicalAddress == null ? string.Empty : port.PhysicalAddress));
                                xElement.Add(node);
                            }
                        }
                    }
                }
                // Runs after the merge, so entries just written can be dropped again if they equal
                // the OEM or default mapping.
                DeletePortData(xElement);

                //root节点排序
                if (xElement != null)
                {
                    // Orders the children by element name and then by the L attribute. For
                    // example, "I" L="A" comes before "I" L="B", which comes before "O" L="A".
                    var list = xElement.Elements().ToList().OrderBy(Comparer<XElement>.Create((x, y) =>
                    {
                        int res = string.Compare(x.Name.LocalName, y.Name.LocalName);
                        if (res != 0)
                            return res;
                        res = string.Compare(x.Attribute("L").Value, y.Attribute("L").Value);
                        return res;
                    }));
                    // RemoveAll clears the root, and the sorted elements are added back. This
                    // rewrites the file in a stable order.
                    xElement.RemoveAll();
                    list.ForEach(o => xElement.Add(o));
                    // The XML is built in memory first and then handed to
                    // AtomicFileService.AtomicWriteEx together with the target path.
                    using (var memoryStream = new MemoryStream())
                    {
                        xElement.Save(memoryStream);
                        AtomicFileService.AtomicWriteEx(fileName, memoryStream);
                    }
                }

                // Cleared only after the write succeeds. Any exception skips this line and leaves
                // the edits marked as unsaved.
                IsModified = false;

                return true;
            }
            catch (UnauthorizedAccessException ex)
            {
                // Access-denied errors get their own message. Other IO errors and all remaining
                // exceptions share the save-failure message, each with the exception text
                // included.
                System.Windows.MessageBox.Show(String.Format(ResourceService.GetString("NcConfig.Topology.PortMappingFileAccessException"), ex.Message), ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }
            catch (IOException ex)
            {
                System.Windows.MessageBox.Show(String.Format(ResourceService.GetString("NcConfig.Topology.PortMappingFileSaveException"), ex.Message), ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(String.Format(ResourceService.GetString("NcConfig.Topology.PortMappingFileSaveException"), ex.Message), ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }
        }
        private bool DeleteDLL()
        {
            
            // Runs the command that clears DAC files after a successful save.
            new ClearDacFilesWithTipsCommand().Run();

            return true;
        }

        /// <summary>
        /// 检查设置是否合理
        /// </summary>
        internal bool CheckConfig(ref string msg)
        {
            // Returns at the first port that fails, with msg set to the matching resource text. An
            // empty list passes.
            foreach (var port in PortMappings)
            {
                // A port flagged invalid is an error only if it has a logical address. Blank new
                // rows are tolerated.
                if (port.IsInvalid && !string.IsNullOrWhiteSpace(port.LogicAddress))
                {
                    msg = ResourceService.GetString("NcConfig.Topology.PortMappingPortConfigError");
                    return false;
                }
                // A physical address without a logical address cannot be saved, because
                // SaveMappingConfig keys file entries by logical address.
                if (string.IsNullOrWhiteSpace(port.LogicAddress) && !String.IsNullOrWhiteSpace(port.PhysicalAddress))
                {
                    msg = ResourceService.GetString("NcConfig.Topology.PortMappingLogicalPortConfigError");
                    return false;
                }
            }
            return true;
        }

        //获取系统端口配置
        private void GetSystemPortMappings()
        {
            // The list is cleared and rebuilt from the current PortMappings, so it never keeps
            // ports that have since been removed.
            systemPortMappings.Clear();
            systemPortMappings.AddRange(PortMappings.Where((o => !o.IsInvalid && o.PhysicalPortName.StartsWith("Axis"))).ToList());
        }

        //检查系统轴端口是否合规
        internal void CheckSystemPortMappings()
        {
            // Clears every IsWrongMatch flag and then sets it again for axis and home ports whose
            // grouping is inconsistent. The two grouping passes below check the relation in both
            // directions.
            GetSystemPortMappings();
            foreach (MappingPort port in this.PortMappings)
            {
                port.IsWrongMatch = false;
            }
            // Only axis and home addresses with a bracketed index are considered. For example,
            // "#Axes[2].Enable" splits on '[' and ']' into "#Axes", "2" and ".Enable", so its axis
            // index is "2".
            List<MappingPort> source = (from port in this.systemPortMappings
                                        where (port.LogicAddress.StartsWith("Phoenix.G.Axes") || port.LogicAddress.StartsWith("Phoenix.G.Home")
                                        || port.LogicAddress.StartsWith("#Axes") || port.LogicAddress.StartsWith("#Home"))
                                        && port.LogicAddress.Split(new char[] { '[', ']' }).Length > 1
                                        select port).ToList<MappingPort>();
            // First pass: ports that share an axis index must all be on the same controller and
            // the same physical axis number. The number comes from the physical port name, so
            // "Axis3_Enable" gives "3".
            foreach (IGrouping<string, MappingPort> grouping in from o in source
                                                                group o by o.LogicAddress.Split(new char[] { '[', ']' })[1] into o
                                                                select o)
            {
                List<MappingPort> list2 = grouping.ToList<MappingPort>();
                for (int i = 0; i < (list2.Count - 1); i++)
                {
                    // Only neighbouring ports are compared. The first difference flags every port
                    // in the group and stops looking at that group.
                    if ((list2[i].OwnnerController != list2[i + 1].OwnnerController) || (list2[i].PhysicalPortName.Split(new char[] { '_' })[0].Substring("Axis".Length) != list2[i + 1].PhysicalPortName.Split(new char[] { '_' })[0].Substring("Axis".Length)))
                    {
                        foreach (MappingPort port2 in list2)
                        {
                            port2.IsWrongMatch = true;
                        }
                        break;
                    }
                }
            }
            // Second pass: on each controller, ports that share a physical axis number must all
            // use the same logical axis index.
            foreach (IGrouping<string, MappingPort> grouping2 in from o in source
                                                                 group o by o.OwnnerController into o
                                                                 select o)
            {
                foreach (IGrouping<string, MappingPort> grouping3 in from o in grouping2.ToList<MappingPort>()
                                                                     group o by o.PhysicalPortName.Split(new char[] { '_' })[0].Substring("Axis".Length) into o
                                                                     select o)
                {
                    List<MappingPort> list3 = grouping3.ToList<MappingPort>();
                    for (int j = 0; j < (list3.Count - 1); j++)
                    {
                        // For example, if "Axis1_Enable" maps to "#Axes[0]" and "Axis1_Home" maps
                        // to "#Home[1]" on the same controller, the indexes "0" and "1" differ,
                        // and both ports are flagged.
                        if (list3[j].LogicAddress.Split(new char[] { '[', ']' })[1] != list3[j + 1].LogicAddress.Split(new char[] { '[', ']' })[1])
                        {
                            foreach (MappingPort port3 in list3)
                            {
                                port3.IsWrongMatch = true;
                            }
                            break;
                        }
                    }
                }
            }
        }

        #region 检查是否有相同的逻辑地址

        /// <summary>
        /// Clears the duplicate flags and sets them again. Duplicates get a shared group number (0,
        /// 1, and so on), and ports without a duplicate keep -1. Returns whether any duplicate
        /// exists.
        /// </summary>
        public bool CheckHasSameLogicalAddress()
        {
            bool flag = false;
            foreach (MappingPort port in PortMappings)
            {
                port.HasSameLogicAddress = false;
                port.SameLogicAddressIndex = -1;
            }

            var ports = new List<MappingPort>(70);
            // Ports with an invalid or blank logical address, or already flagged IsWrongMatch, are
            // left out. They cannot be reported as duplicates.
            ports.AddRange(PortMappings.Where(item => !item.IsLogicAddressInValid && !item.IsWrongMatch && !string.IsNullOrWhiteSpace(item.LogicAddress)).ToList());
            // Grouping strips both prefixes. Two addresses that differ only in which prefix they
            // carry count as the same logical address.
            var group = from o in ports
                        group o by o.LogicAddress.Replace(Phoenix.Prefix_Sharp,"").Replace(Phoenix.Prefix_G,"") into o
                        select o;
            // The number increases only for groups with more than one port, so group numbers are
            // consecutive.
            int index = 0;
            foreach (var item in group)
            {
                var ports4 = item.ToList<MappingPort>();
                if (ports4.Count > 1)
                {
                    foreach (MappingPort port in ports4)
                    {
                        port.HasSameLogicAddress = true;
                        port.SameLogicAddressIndex = index;
                    }
                    index++;
                    flag = true;
                }
            }

            return flag;
        }

        #endregion
        #region 检查是否有相同的物理地址
        /// <summary>
        /// Works like CheckHasSameLogicalAddress, but for physical addresses. It sets
        /// HasSamePhysicalAddress and the group number that OnSelectedItemChanged uses for
        /// highlighting.
        /// </summary>
        public bool CheckHasSamePhysicalAddress()
        {
            bool flag = false;
            foreach (MappingPort port in this.PortMappings)
            {
                port.HasSamePhysicalAddress = false;
                port.SamePhysicaAddresslIndex = -1;
            }

            var ports = new List<MappingPort>(70);
            // Ports are also left out when their controller is lost or their physical port is
            // invalid. These cases would otherwise show up as false duplicates.
            ports.AddRange(PortMappings.Where(item => !item.IsPhysicalAddressInvalid && !item.IsOwnnerContrllerLost && !item.IsPhysicalPortInvalid && !item.IsWrongMatch && !string.IsNullOrWhiteSpace(item.PhysicalAddress)).ToList());
            var group = from o in ports
                        group o by o.PhysicalAddress.Replace(Phoenix.Prefix_Sharp, "").Replace(Phoenix.Prefix_G, "") into o
                        select o;
            int index = 0;
            foreach (var item in group)
            {
                var ports4 = item.ToList<MappingPort>();
                if (ports4.Count > 1)
                {
                    foreach (MappingPort port in ports4)
                    {
                        port.HasSamePhysicalAddress = true;
                        port.SamePhysicaAddresslIndex = index;
                    }
                    index++;
                    flag = true;
                }
            }

            return flag;
        }

        #endregion

        //检查系统轴端口配置是否一样
        internal bool CheckConfigMatch()
        {
            // Rebuilds the system port list, then fails if any of those ports was flagged by the
            // last CheckSystemPortMappings run. Flags on ports outside that list are not checked
            // here.
            GetSystemPortMappings();
            foreach (MappingPort port in this.systemPortMappings)
            {
                if (port.IsWrongMatch == true)
                {
                    return false;
                }
            }
            
            return true;
        }

        /// <summary>
        /// Clears the previous highlight, then highlights every port in the selected port's
        /// duplicate group. When nothing is selected, the method returns early and the old
        /// highlight stays.
        /// </summary>
        public void OnSelectedItemChanged(object o, SelectionChangedEventArgs e)
        {
            object selectedItem = ((DataGrid)o).SelectedItem;
            if (selectedItem == null)
                return;
            var selectedPort = (MappingPort)selectedItem;
            if (this.lastHightlightedPhysicals.Count > 0)
            {
                foreach (MappingPort port in this.lastHightlightedPhysicals)
                {
                    port.IsHighlightSamePhysicaAddress = false;
                }
            }
            this.lastHightlightedPhysicals.Clear();
            // A group number of -1 means the selected port has no duplicate, so nothing new is
            // highlighted.
            if (selectedPort.SamePhysicaAddresslIndex >= 0)
            {
                foreach (MappingPort port2 in this.PortMappings)
                {
                    if (port2.SamePhysicaAddresslIndex == selectedPort.SamePhysicaAddresslIndex)
                    {
                        port2.IsHighlightSamePhysicaAddress = true;
                        this.lastHightlightedPhysicals.Add(port2);
                    }
                }
            }
        }

        /// <summary>
        /// Asks the manager to rebuild its port usage status.
        /// </summary>
        internal void InitializePortsStatus()
        {
            manager.UpdatePortsStatus();
        }
        /// <summary>
        /// Handles PortMappingManager.PortStatusChanged. It adds one use for each mapping whose
        /// controller and physical port name appear in the status table.
        /// </summary>
        private void OnPortStatusChanged(object sender,EventArgs args)
        {
            foreach (var port in PortMappings)
            {
                if (manager.PortsStatus.ContainsKey(port.OwnnerController) && 
                    manager.PortsStatus[port.OwnnerController].ContainsKey(port.PhysicalPortName))
                {
                    manager.PortsStatus[port.OwnnerController][port.PhysicalPortName].UsageCounter += 1;
                }
            }
        }

        /// <summary>
        /// Stores new ControllerConfig copies of the controllers that are referenced by at least
        /// one mapping. The copies do not follow later changes to the originals.
        /// </summary>
        private void BackupUsedConfigs()
        {
            TempControllerConfigs.Clear();
            foreach (var config in ControllerConfigs.ToList())
            {
                if (PortMappings.Count((m) => m.OwnnerController.Equals(config.ControllerName)) > 0)
                    TempControllerConfigs.Add(new ControllerConfig(config.BusIndex,config.Icon,config.ControllerName,config.ControllerNameWithIndex));
            }
        }
        /// <summary>
        /// Reacts only when the change includes a removal. If a backed-up controller no longer
        /// exists, the mappings are marked modified, the backup and port status are refreshed, and
        /// the mapping view is opened.
        /// </summary>
        private void OnControllerChanged(ControllerChangedArgs args)
        {
            if (!args.OperatorType.HasFlag(OperatorType.Remove))
                return;
            foreach (var config in TempControllerConfigs.ToList())
            {
                if (ControllerConfigs.Count((c)=>c.ControllerNameWithIndex == config.ControllerNameWithIndex)==0)
                    this.IsModified = true;
            }
            // This also continues when IsModified was already true from earlier edits, even if no
            // used controller was removed this time.
            if (!this.IsModified)
                return;
            BackupUsedConfigs();

            InitializePortsStatus();
            
            RaisePropertyChanged(() => ControllerConfigs);

            // If a PortMappingViewContent is already open, no second view is created.
            foreach(var view in SD.Workbench.ViewContentCollection.ToArray())
            {
                if(view is PortMappingViewContent)
                    return;
            }
            SD.Workbench.ShowView(new PortMappingViewContent(false));
        }
        /// <summary>
        /// Reloads only when there are unsaved changes. Calling it throws away those edits in
        /// favour of the manager's data.
        /// </summary>
        internal void LoadData()
        {
            if (!IsModified)
                return;
            Initialize();
        }
        public void Initialize()
        {
            // Replaces the collection and refreshes port status, but does not run the validation
            // checks or attach the filter here.
            this.PortMappings = PortMappingManager.Instance.GetMappingConfig();
            this.InitializePortsStatus();
            this.IsModified = false;
            // MappingLoaded is queued on the UI dispatcher, so handlers run after the current call
            // stack has finished, not during Initialize.
            Application.Current.Dispatcher.BeginInvoke(new Action(() => { RaiseMappingLoaded(null, null); }));
        }

        #region 添加过滤器

        /// <summary>
        /// A static event raised with a null sender whenever system port hiding is turned on or
        /// off.
        /// </summary>
        public static event EventHandler IsHideSystemPortChanged;
        /// <summary>
        /// Set by the hosting view. CanSave calls it to block saving while a row is being edited.
        /// </summary>
        public static Func<bool> CheckPortMappingInEdit;
        /// <summary>
        /// Hiding system ports requires a valid table. If any check fails, a message is shown and
        /// the flag and filter stay unchanged.
        /// </summary>
        public void AddFilter()
        {
            string msg = String.Empty;
            if (!CheckConfig(ref msg))
            {
                MessageBox.Show(msg, ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            if (!IsConfigRightMatch)
            {
                MessageBox.Show(ResourceService.GetString("NcConfig.Topology.PortMappingAxisConfigDifferent"), ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            if (HasSameLogicAddress)
            {
                MessageBox.Show(ResourceService.GetString("NcConfig.Topology.PortMappingExistSameLogicalAddress"), ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            IsHideSystemPort = true;
            if (PortMappingsView != null)
            {
                // The filter is removed before it is added, so repeated calls do not attach the
                // predicate twice. Delegates created from the same method on the same instance
                // compare as equal.
                PortMappingsView.Filter -= new Predicate<object>(this.HideSystemInputPortMap);
                PortMappingsView.Filter += new Predicate<object>(this.HideSystemInputPortMap);
            }
            // Raised only when hiding actually took effect, not on the early returns above.
            IsHideSystemPortChanged?.Invoke(null,null);
        }

        /// <summary>
        /// Turns hiding off without any validation. Removing a predicate that is not attached has
        /// no effect.
        /// </summary>
        public void RemoveFilter()
        {
            IsHideSystemPort = false;
            if (PortMappingsView != null)
                PortMappingsView.Filter -= new Predicate<object>(this.HideSystemInputPortMap);
            IsHideSystemPortChanged?.Invoke(null, null);
        }

        /// <summary>
        /// Filter predicate for the view: returning false hides a row.
        /// </summary>
        private bool HideSystemInputPortMap(object sender)
        {
            if (sender is MappingPort port)
            {
                // A port is hidden only when it is valid, its controller name starts with "LD",
                // and it reports IsSystemPort. Items that are not MappingPort objects are always
                // shown.
                if (!port.IsInvalid && port.OwnnerController.StartsWith("LD") && port.IsSystemPort)
                    return false;

                return true;
            }

            return true;
        }



        #endregion

        /// <summary>
        /// Lets other classes raise MappingChanged with the port as the sender.
        /// </summary>
        internal void RaiseMappingChanged(MappingPort port, MappingEventArgs args)
        {
            MappingChanged?.Invoke(port, args);
        }
        internal void RaiseIsModifiedChanged(object sender, EventArgs args)
        {
            IsModifiedChanged?.Invoke(sender, args);
        }
        /// <summary>
        /// Raised by the IsModified setter whenever the value actually changes.
        /// </summary>
        public event EventHandler IsModifiedChanged;
        public void RaiseMappingLoaded(object sender,EventArgs args)
        {
            MappingLoaded?.Invoke(sender, args);
        }
        /// <summary>
        /// Raised asynchronously by Initialize after the mappings are reloaded.
        /// </summary>
        public event EventHandler MappingLoaded;
        /// <summary>
        /// Raised on add and delete here, and through RaiseMappingChanged by other code. The
        /// MappingEventArgs Type says what kind of change happened.
        /// </summary>
        public event EventHandler<MappingEventArgs> MappingChanged;
    }
}
