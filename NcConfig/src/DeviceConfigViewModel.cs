/*
 * Holds the device topology: two bus links of controllers, the catalog of controller types, and
 * per-controller bit port settings, mostly as static state filled once by the static constructor.
 * The catalog comes from the device library or, failing that, from a folder scan. Load then reads
 * .device port definitions, the connection file and layered bit port files, and attaches mapping
 * and protection data to the ports. An instance edits a cloned copy, TempBusLinks, under add,
 * replace, remove and move rules. Apply swaps that copy in, raises change events, saves both files
 * and rebuilds the configuration tree. Controller object names are renumbered after each
 * structural change so they stay unique keys.
 */
using GalaSoft.MvvmLight;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Workbench;
using NcConfig.Controls.ConfigTree;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Xml.Linq;
using ICSharpCode.SharpDevelop;
using NcConfig.ConfigHelper;

namespace NcConfig
{
    public class DeviceConfigViewModel : ObservableObject
    {
        /// <summary>
        /// Edits made through an instance go to TempBusLinks, which starts as a clone of every
        /// static link. BusLinks itself is replaced only in Apply.
        /// </summary>
        public DeviceConfigViewModel()
        {
            TempBusLinks = new Dictionary<BusLink, Link>();
            foreach (KeyValuePair<BusLink, Link> item in BusLinks)
            {
                TempBusLinks.Add(item.Key, (Link)item.Value.Clone());
            }
            // The copy's controllers get fresh object names, numbered across both links.
            GetControllerNameWithIndex(TempBusLinks);
        }

        /// <summary>
        /// Pending operations by type. Only Replace entries are written (by ReplaceController) and
        /// read (by Apply), which clears them after replaying them.
        /// </summary>
        internal Dictionary<OperatorType, List<OperatorEntity>> OperatorDic { get; set; } = new Dictionary<OperatorType, List<OperatorEntity>>();

        /// <summary>
        /// Live topology keyed Bus0 and Bus1. Load replaces it with two empty links before reading
        /// the connection file, and Apply replaces it with an instance's TempBusLinks.
        /// </summary>
        public static Dictionary<BusLink, Link> BusLinks { get; set; }

        public Dictionary<BusLink, Link> TempBusLinks { get; set; }

        public static bool CanSave { get; set; }

        /// <summary>
        /// Name prefixes that drive the rules. Names starting with LD are lambda controllers, of
        /// which only one may sit on a link. Names starting with EX need a controller already on
        /// the link. WH picks the panel icon in the tree. LD5e-08 is the one lambda type that may
        /// appear a second time, as the second controller.
        /// </summary>
        public const string LAMBDA_ABBR = "LD";
        public const string EX_ABBR = "EX";
        public const string PANEL_ABBR = "WH";
        public const string LD5E_08 = "LD5e-08";

        public const string WH106 = "WH106";
        public const string WH108 = "WH108";

        public const string WH201 = "WH201";
        public const string WH301 = "WH301";
        /// <summary>
        /// NK5DB_5 and WH301_SS keep their underscore when type names become controller names.
        /// WH106, WH108, WH201 and WH301 are each split into two named variants in GetControllers.
        /// </summary>
        public const string NK5DB_5 = "NK5DB_5";
        public const string WH301_SS = "WH301_SS";
        /// <summary>
        /// Rebuilt on every read. The single static dictionary is cleared and refilled from
        /// BusLinks, keyed by ControllerObjectName, so a reference kept from an earlier read
        /// changes on the next one. Object names must be unique across both links, because Add
        /// throws on a repeated key; GetControllerNameWithIndex numbers them across all links for
        /// that reason.
        /// </summary>
        public static Dictionary<string, Controller> CurrentControllers
        {
            get
            {
                currentControllers.Clear();
                foreach (var ctrls in BusLinks.Values.AsEnumerable().Select(link => link.Controllers))
                {
                    foreach (Controller item in ctrls)
                    {
                        currentControllers.Add(item.ControllerObjectName, item);
                    }
                }

                return currentControllers;
            }
        }

        /// <summary>
        /// Per-link limit, enforced when adding a controller and when reading the connection file.
        /// </summary>
        public const int MAX_CTRL_COUNT = 8;

        /// <summary>
        /// Only the first two Bus elements of a connection file are read.
        /// </summary>
        public const int MAX_BUS_COUNT = 2;

        /// <summary>
        /// Apply raises these in order: Changing once BusLinks has been swapped,
        /// ReplaceControllerHandler once per recorded replacement with old and new object names,
        /// Changed, then ControllerChanged carrying the Add and Remove flags.
        /// </summary>
        public static event Action ControllerConfigChanging;
        public static event Action ControllerConfigChanged;
        public static event Action<ControllerChangedArgs> ControllerChanged;
        internal static event Action<string, string> ReplaceControllerHandler;

        /// <summary>
        /// Catalog keyed by controller name, which is either the renamed type name from
        /// GetControllers or the name from the device library. Controllers are created from it, and
        /// names read from the connection file are checked against it.
        /// </summary>
        public static Dictionary<string, ControllerInfo> ControllerInfos { get; set; } = new Dictionary<string, ControllerInfo>();

        public static bool IsControllerModified { get; set; }

        object selectedItem;
        /// <summary>
        /// The tree sets this to a Controller or to a boxed KeyValuePair of bus and link. A boxed
        /// pair is a new object each time, so the reference comparison never matches it and setting
        /// a bus always raises the change.
        /// </summary>
        public object SelectedItem
        {
            get { return selectedItem; }
            set
            {
                if (selectedItem == value) { return; }
                selectedItem = value;
                RaisePropertyChanged(() => SelectedItem);
            }
        }

        /// <summary>
        /// Controller elements cached by object name across calls. They are used only when
        /// SavePortConfigInObject builds a new active bit port file.
        /// </summary>
        static readonly Dictionary<string, XElement> ctrlXmls;

        static readonly Dictionary<string, Controller> currentControllers = new Dictionary<string, Controller>();
        /// <summary>
        /// The order matters. System port tags are read first, then the controller catalog, which
        /// Load needs to parse .device files and the connection file. CreateTreeItem needs the
        /// BusLinks that Load builds. The last two subscriptions re-apply mapping and protection
        /// data to the ports whenever those models change.
        /// </summary>
        static DeviceConfigViewModel()
        {
            ctrlXmls = new Dictionary<string, XElement>();
            GetSystemPortInfo();

            try
            {
                // A false result means nothing was added to the catalog, so the folder scan starts
                // from an empty catalog. After an exception the catalog is cleared first.
                if (!GetDeviceControllerInfos())
                {
                    GetControllerInfos();
                }
            }
            catch (Exception)
            {
                ControllerInfos.Clear();
                GetControllerInfos();
            }

            Load();

            CreateTreeItem();
            PortMappingViewModel.Instance.MappingChanged += OnMappingChanged;
            PortProtectionViewModelEx.Instance.ProtectionChanged += OnProtectionChanged;
        }

        private static void OnProtectionChanged(object sender, EventArgs e)
        {
            // Recomputes ProtectionType on every output port of the current topology.
            LoadPortProtectionInfos();
        }

        private static void OnMappingChanged(object sender, MappingEventArgs e)
        {
            // Re-attaches port mappings to the ports of the current controllers.
            LoadMappingInfos();
        }

        public static void Initialization()
        {

        }
        /// <summary>
        /// Folder that holds Device.dll, the controller assemblies and the .device files.
        /// GetControllers switches it to the boot directory when the folder is missing, and Load
        /// reads .device files from whatever path it holds at that point.
        /// </summary>
        static string DeviceBasePath = Path.Combine(ConfigManager.BaseDirectory, "DriverCH365");
        const string BITPORT_FILE_NAME = "BitPort.cfg";
        const string CONNECTION_FILE_NAME = "Connection.cfg";

         /// <summary>
         /// Set by GetFilePath during Load and null until then.
         /// </summary>
         internal static string DefaultBitPortPath = null;
        internal static string OEMBitPortPath = null;
        internal static string ActiveBitPortPath = null;
        internal static string BaseConnectionPath = null;
        internal static string DefaultConnectionPath = null;
        internal static string OEMConnectionPath = null;

        /// <summary>
        /// Keyed by controller type name (ControllerName). Holds analog input and output port names
        /// without duplicates, taken from the .device file and extended by names found in bit port
        /// files.
        /// </summary>
        internal static Dictionary<string, List<string>> InputPorts = new Dictionary<string, List<string>>(15);
        internal static Dictionary<string, List<string>> OutputPorts = new Dictionary<string, List<string>>(15);
        /// <summary>
        /// ControllerPorts and Raw_ControllerPorts are keyed by type name and hold the bit ports
        /// parsed from the .device file, the latter as clones. Oem_ControllerPorts is keyed by
        /// object name and holds clones of each controller's ports after the default and OEM files
        /// are applied; it is the baseline that saving compares against.
        /// </summary>
        public static Dictionary<string, List<BitPort>> ControllerPorts = new Dictionary<string, List<BitPort>>(15);
         public static Dictionary<string, List<BitPort>> Raw_ControllerPorts = new Dictionary<string, List<BitPort>>(15);
        public static Dictionary<string, List<BitPort>> Oem_ControllerPorts { get; } = new Dictionary<string, List<BitPort>>(15);

        static readonly List<string> systemPortTag = new List<string>();
        internal static IReadOnlyList<string> SystemPortTag
        {
            get { return systemPortTag; }
        }
        public static bool IsHideSystemPort { get; private set; } = false;

        /// <summary>
        /// Reads add-in tree entries under the DeviceConfig path. A blank entry in either list ends
        /// the method at that point.
        /// </summary>
        private static void GetSystemPortInfo()
        {
            foreach (var addinBuildItem in AddInTree.BuildItems<string>("/NcConfig/Workbench/DeviceConfig", "SystemPortTag"))
            {
                if (string.IsNullOrWhiteSpace(addinBuildItem))
                {
                    return;
                }

                // Each entry is a semicolon list stored in lower case without blank parts. For
                // example, "In1;OUT2;;" adds "in1" and "out2".
                systemPortTag.AddRange(addinBuildItem.Split(';').Select(o => o.ToLower()).Where(o => !string.IsNullOrWhiteSpace(o)));
            }

            foreach (var addinHideBuildItem in AddInTree.BuildItems<string>("/NcConfig/Workbench/DeviceConfig", "HideSystemPort"))
            {
                if (string.IsNullOrWhiteSpace(addinHideBuildItem))
                {
                    return;
                }
                
                // Each value that parses as a bool overwrites the flag, so the last parseable
                // entry wins. Unparseable values are ignored.
                if (bool.TryParse(addinHideBuildItem, out var isHidePort))
                {
                    IsHideSystemPort = isHidePort;
                }
            }
        }

        /// <summary>
        /// Asks the device library for its controller list by reflection: Device.dll is loaded from
        /// DeviceBasePath and its static GetControllers(string) is called with that folder. It
        /// returns false when the type or method is absent or no controller was added. A missing
        /// file makes LoadFile throw, which the static constructor handles.
        /// </summary>
        private static bool GetDeviceControllerInfos()
        {
            var deviceLibAssembly = Assembly.LoadFile(Path.Combine(DeviceBasePath, "Device.dll"));
            if (deviceLibAssembly == null)
            {
                return false;
            }

            var deviceType = deviceLibAssembly.GetType("Bravevia.MotionControl.Device", false);
            if (deviceType == null)
            {
                return false;
            }

            var getControllersMethod = deviceType.GetMethod("GetControllers", new Type[] { typeof(string) });
            if (getControllersMethod == null)
            {
                return false;
            }

            // The results are read through dynamic binding, so each item must expose Name, Type,
            // Dll and CType. CType passes through byte on its way to ControllerCategory.
            dynamic controllers = getControllersMethod.Invoke(null, new object[] { DeviceBasePath });

            foreach (dynamic controller in controllers)
            {
                if (controller != null)
                {
                    // Add throws on a duplicate name. The static constructor then catches that and
                    // falls back to the folder scan, which starts again from an empty
                    // dictionary.
                    ControllerInfos.Add(controller.Name, new ControllerInfo(controller.Name, controller.Type, controller.Dll, (ControllerCategory)(byte)controller.CType));
                }
            }
            if (ControllerInfos.Count == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fills the catalog from the folder scan, keyed by the derived controller name.
        /// </summary>
        private static void GetControllerInfos()
        {
            foreach (var ctrlAssem in GetControllers())
            {
                if (ctrlAssem != null)
                {
                    ControllerInfos.Add(ctrlAssem.Name, new ControllerInfo(ctrlAssem.Name, ctrlAssem.Type, ctrlAssem.Dll, ctrlAssem.Category));
                }
            }
        }
        /// <summary>
        /// Scans every DLL in DeviceBasePath, Device.dll included, for types that carry the device
        /// framework's type attribute with IsController set. Each such type yields one or two
        /// catalog entries that share the assembly file name and full type name.
        /// </summary>
        private static IEnumerable<ControllerAssembly> GetControllers()
        {
            List<ControllerAssembly> controlerInfos = new List<ControllerAssembly>();
            if (!Directory.Exists(DeviceBasePath))
            {
                DeviceBasePath = Phoenix.Instance.BootDir;
            }

            var frameworkDevAssembly = Assembly.LoadFile(Path.Combine(DeviceBasePath, "Device.dll"));
            if (frameworkDevAssembly == null)
            {
                return controlerInfos;
            }

            var typeAttribute = frameworkDevAssembly.GetType("Bravevia.MotionControl.TypeAttribute", false);
            if (typeAttribute == null)
            {
                return controlerInfos;
            }

            // A DLL that fails to load or whose types cannot be read or filtered is skipped
            // silently.
            foreach (var item in Directory.GetFiles(DeviceBasePath, "*.dll"))
            {
                try
                {
                    var assemblyName = Path.GetFileName(item);

                    var assembly = Assembly.LoadFrom(item);
                    var deviceInfos = assembly?.GetTypes().Where(o =>
                    {
                        dynamic typeAttr = o?.GetCustomAttribute(typeAttribute);
                        return typeAttr != null && typeAttr.IsController;
                    });

                    foreach (Type type in deviceInfos)
                    {
                        var ctrlName = type.Name;
                        // The category comes from the type name before renaming: WH201 is
                        // PS2PANEL, an LD or EX prefix is CONTROLLER, and anything else is PANEL.
                        ControllerCategory category;
                        if (ctrlName == WH201)
                        {
                            category = ControllerCategory.PS2PANEL;
                        }
                        else if (ctrlName.StartsWith(LAMBDA_ABBR) || type.Name.StartsWith(EX_ABBR))
                        {
                            category = ControllerCategory.CONTROLLER;
                        }
                        else
                        {
                            category = ControllerCategory.PANEL;
                        }
                        // An underscore becomes a hyphen. For example, a type named LD5e_08
                        // becomes LD5e-08, matching LD5E_08.
                        if (ctrlName != NK5DB_5 && ctrlName != WH301_SS && ctrlName.Contains("_"))
                        {
                            ctrlName = ctrlName.Replace("_", "-");
                        }
                        // WH201, WH108 and WH106 each give an A and a C variant, for example
                        // WH108A and WH108C. Replace swaps every A, but these names contain only
                        // the appended one.
                        if (ctrlName == WH201 || ctrlName == WH108 || ctrlName == WH106)
                        {
                            ctrlName += "A";
                            controlerInfos.Add(new ControllerAssembly(ctrlName, assemblyName, type.FullName, category));
                            ctrlName = ctrlName.Replace("A", "C");
                            controlerInfos.Add(new ControllerAssembly(ctrlName, assemblyName, type.FullName, category));
                        }
                        else if (ctrlName == WH301)
                        {
                            // WH301 gives WH301_LK and WH301_SY under the same type and category.
                            ctrlName += "_LK";
                            controlerInfos.Add(new ControllerAssembly(ctrlName, assemblyName, type.FullName, category));
                            ctrlName = ctrlName.Replace("LK", "SY");
                            controlerInfos.Add(new ControllerAssembly(ctrlName, assemblyName, type.FullName, category));
                        }
                        else
                        {
                            controlerInfos.Add(new ControllerAssembly(ctrlName, assemblyName, type.FullName, category));
                        }
                    }
                }
                catch
                {
                    continue;
                }
            }

            return controlerInfos;
        }

        /// <summary>
        /// Validates an addition against the link of the current selection, either a controller's
        /// link or a selected bus, and returns false with no selection. Every refusal shows a
        /// message except the silent one for a link that already has two panels. The
        /// eight-controller limit is checked only after the type rules.
        /// </summary>
        private bool CheckAddController(ControllerInfo ctrlInfo)
        {
            string ctrlName = ctrlInfo.Name;

            Link link;

            Controller ctrl = SelectedItem as Controller;
            if (ctrl != null)
            {
                link = ctrl.Link;
            }
            else if (SelectedItem is KeyValuePair<BusLink, Link>)
            {
                var tree = (KeyValuePair<BusLink, Link>)SelectedItem;
                link = tree.Value;
            }
            else
            {
                return false;
            }
            var controllers = link.Controllers;

            if (ctrlInfo.Category == ControllerCategory.CONTROLLER)
            {
                // Only CONTROLLER entries count, so panels on the link do not satisfy the EX rule.
                var ctrlCount = link.Controllers.Count(c => c.Category == ControllerCategory.CONTROLLER);
                if (ctrlCount == 0 && ctrlInfo.Name.StartsWith(EX_ABBR))
                {
                    MessageBox.Show(ResourceService.GetString("NcConfig.Topology.AddLamdaFirst"), ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return false;
                }

                Controller ctrlFirst = controllers.FirstOrDefault(c => c.Category == ControllerCategory.CONTROLLER);
                if (ctrlName.StartsWith(LAMBDA_ABBR))
                {
                    // Trace: on [LD5e-08], adding LD5e-08 gives ctrlCount 1 with the first being
                    // LD5e-08, so this test passes. Adding any other LD name with a controller
                    // present fails here.
                    if ((!ctrlName.Equals(LD5E_08) && ctrlCount > 0)
                        || (ctrlName.Equals(LD5E_08) && ctrlCount > 0 && !ctrlFirst.ControllerName.Equals(LD5E_08)))
                    {
                        MessageBox.Show(ResourceService.GetString("NcConfig.Topology.AlreadyExistLamda"), ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return false;
                    }
                    // On [LD5e-08, LD5e-08], a third LD5e-08 is refused here, because index 1
                    // already holds one.
                    if (ctrlName.Equals(LD5E_08) && ctrlCount > 0 && ctrlFirst.ControllerName.Equals(LD5E_08)
                        && ctrlCount > 1 && controllers[1].ControllerName.Equals(LD5E_08))
                    {
                        MessageBox.Show(ResourceService.GetString("NcConfig.Topology.NoMoreThanTwo"), ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return false;
                    }
                }
            }
            else if (ctrlInfo.Category == ControllerCategory.PANEL || ctrlInfo.Category == ControllerCategory.PS2PANEL)
            {
                var panelCount = controllers.Count(c => c.Category == ControllerCategory.PS2PANEL ||
                                                        c.Category == ControllerCategory.PANEL);
                // Two panels is the most a link can hold.
                if (panelCount >= 2)
                {
                    return false;
                }

                Controller PanelCtrl = controllers.FirstOrDefault(c => c.Category == ControllerCategory.PS2PANEL ||
                                                        c.Category == ControllerCategory.PANEL);
                // With one panel present, a new WH106 needs the existing panel to be WH201, and a
                // new WH201 needs it to be WH106; any other panel is refused. The checks use
                // prefixes, so WH201A and WH201C both count as WH201.
                if (panelCount > 0 && !ctrlName.StartsWith(WH106) && !ctrlName.StartsWith(WH201))
                {
                    MessageBox.Show(ResourceService.GetString("NcConfig.Topology.AlreadyExistPannelController"), ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return false;
                }
                else if (panelCount > 0 && ctrlName.StartsWith(WH106) && !PanelCtrl.ControllerName.StartsWith(WH201))
                {
                    MessageBox.Show(ResourceService.GetString("NcConfig.Topology.AlreadyExistPannelController"), ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return false;
                }
                else if (panelCount > 0 && ctrlName.StartsWith(WH201) && !PanelCtrl.ControllerName.StartsWith(WH106))
                {
                    MessageBox.Show(ResourceService.GetString("NcConfig.Topology.AlreadyExistPannelController"), ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return false;
                }
            }

            if (link.Controllers.Count >= MAX_CTRL_COUNT)
            {
                MessageBox.Show(ResourceService.GetString("NcConfig.Topology.NoMoreThanEightController"), ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Resolves the target link the same way as CheckAddController, then places the new
        /// controller by rule. Additions are not recorded in OperatorDic; Apply finds them by
        /// comparing object names.
        /// </summary>
        internal void AddController(string controllerName)
        {
            ControllerInfo ctrlInfo = ControllerInfos[controllerName];

            Link link;
            Controller ctrl = SelectedItem as Controller;
            if (ctrl != null)
            {                
                link = ctrl.Link;
            }
            else if (SelectedItem is KeyValuePair<BusLink, Link>)
            {
                var tree = (KeyValuePair<BusLink, Link>)SelectedItem;
                link = tree.Value;
            }
            else
            {
                return;
            }

            if (CheckAddController(ctrlInfo) == false)
            {
                return;
            }

            Controller newCtrl = new Controller(link, controllerName, ctrlInfo, true);            
            var exIndex = link.Controllers.ToList().FindIndex(c => c.Category == ControllerCategory.CONTROLLER && c.ControllerName.StartsWith(EX_ABBR));
            var panelIndex = link.Controllers.ToList().FindIndex(c => c.Category == ControllerCategory.PANEL || c.Category == ControllerCategory.PS2PANEL);

            
            if (ctrlInfo.Category == ControllerCategory.CONTROLLER)
            {
                if (controllerName.Equals(LD5E_08))
                {
                    // LD5e-08 goes to index 0 on an empty link and to index 1 otherwise, behind
                    // the first LD5e-08 that CheckAddController required.
                    link.Controllers.Insert(link.Controllers.Count == 0 ? 0 : 1, newCtrl);
                }
                else if (panelIndex >= 0)
                {
                    // Other controllers go before the first panel, so panels stay at the end. For
                    // example, adding an EX controller to [LD5e-08, WH106] gives [LD5e-08, EX
                    // controller, WH106].
                    link.Controllers.Insert(panelIndex, newCtrl);
                }
                else
                {
                    link.Controllers.Add(newCtrl);
                }
            }
            else if (ctrlInfo.Category == ControllerCategory.PANEL || ctrlInfo.Category == ControllerCategory.PS2PANEL)
            {
                // WH201 goes before an existing panel, giving the WH201 then WH106 pair order.
                // Other panels are appended.
                if (controllerName.StartsWith(WH201) && panelIndex >= 0)
                {
                    link.Controllers.Insert(panelIndex, newCtrl);
                }
                else
                {
                    link.Controllers.Add(newCtrl);
                }
            }
            // Renumbering runs over the whole TempBusLinks because object names are numbered
            // across both links.
            GetControllerNameWithIndex(TempBusLinks);
            RaisePropertyChanged(() => TempBusLinks);
        }

        /// <summary>
        /// Checks a replacement by the old controller's position in its link's list. The rules
        /// differ for controllers and for panels.
        /// </summary>
        private bool CheckReplaceController(Controller oldCtrl, string newCtrlName)
        {
            var controllers = oldCtrl.Link.Controllers;
            var ctrlIndex = controllers.IndexOf(oldCtrl);
            if (oldCtrl.Category == ControllerCategory.CONTROLLER)
            {
                // Index 0 of a controller slot must receive an LD name.
                if (ctrlIndex == 0 && !newCtrlName.StartsWith(LAMBDA_ABBR))
                {
                    MessageBox.Show(ResourceService.GetString("NcConfig.Topology.MustBeLambda"), ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return false;
                }

                // Past index 0 the only LD name accepted is LD5e-08, and at index 1 only when
                // index 0 already holds LD5e-08.
                if (ctrlIndex > 0 && newCtrlName.StartsWith(LAMBDA_ABBR) && !newCtrlName.Equals(LD5E_08))
                {
                    MessageBox.Show(ResourceService.GetString("NcConfig.Topology.LambdaMustBeFirst"), ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return false;
                }

                if (ctrlIndex == 1 && newCtrlName.Equals(LD5E_08) && !controllers[0].ControllerName.Equals(LD5E_08))
                {
                    MessageBox.Show(ResourceService.GetString("NcConfig.Topology.LambdaMustBeFirst"), ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return false;
                }
            }
            else if (oldCtrl.Category == ControllerCategory.PANEL || oldCtrl.Category == ControllerCategory.PS2PANEL)
            {
                // For panels, index 1 only takes a WH106 variant, and index 0 only takes a WH201
                // variant when the link holds more than one controller.
                if (ctrlIndex == 1 && !newCtrlName.StartsWith(WH106))
                {
                    MessageBox.Show(string.Format(ResourceService.GetString("NcConfig.Topology.OnlySupportReplaceWH106"), WH106), ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return false;
                }
                if (controllers.Count > 1 && ctrlIndex == 0 && !newCtrlName.StartsWith(WH201))
                {
                    MessageBox.Show(string.Format(ResourceService.GetString("NcConfig.Topology.OnlySupportReplaceWH201"), WH201), ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The same name returns early. Otherwise the new controller takes the old one's slot,
        /// names are renumbered, and the change is recorded for Apply.
        /// </summary>
        internal void ReplaceController(Controller oldCtrl, string controllerName)
        {
            if (oldCtrl.ControllerName.Equals(controllerName))
            {
                return;
            }

            if (!CheckReplaceController(oldCtrl, controllerName))
            {
                return;
            }

            var link = oldCtrl.Link;
            var ctrlIndex = link.Controllers.IndexOf(oldCtrl);
            Controller newCtrl = new Controller(oldCtrl.Link, controllerName, ControllerInfos[controllerName], true);

            link.Controllers[ctrlIndex] = newCtrl;
            GetControllerNameWithIndex(TempBusLinks);

            if (!OperatorDic.ContainsKey(OperatorType.Replace))
            {
                OperatorDic.Add(OperatorType.Replace, new List<OperatorEntity>());
            }
            // An existing record whose original is oldCtrl has its replacement updated. Otherwise
            // a new record pairs oldCtrl with newCtrl.
            OperatorEntity[] operatorEntities = OperatorDic[OperatorType.Replace]?.Where(a => (a as OperatorReplaceEntity).Controller == oldCtrl)?.ToArray();
            if (operatorEntities != null && operatorEntities.Length > 0)
            {
                (operatorEntities[0] as OperatorReplaceEntity).NewController = newCtrl;
            }
            else
            {
                OperatorDic[OperatorType.Replace].Add(new OperatorReplaceEntity() { Controller = oldCtrl, NewController = newCtrl });
            }
        }

        /// <summary>
        /// Removes a controller, or the whole link when removing a lambda would strand the rest.
        /// </summary>
        internal void RemoveController(Controller ctrl)
        {
            var ctrlName = ctrl.ControllerName;
            // This reads as (a lambda other than LD5e-08 with other controllers present) or (an
            // LD5e-08 with other controllers whose index 1 is not LD5e-08). Only the first LD5e-08
            // of a pair is therefore removable alone.
            if (ctrlName.StartsWith(LAMBDA_ABBR) && !ctrlName.Equals(LD5E_08) && ctrl.Link.Controllers.Count > 1
                || ctrlName.Equals(LD5E_08) && ctrl.Link.Controllers.Count > 1 && !ctrl.Link.Controllers[1].ControllerName.Equals(LD5E_08))
            {
                if (MessageBox.Show(ResourceService.GetString("NcConfig.Topology.DeleteLambdaToo"), ConfigManager.ProcessName,
                    MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
                {
                    // OK clears every controller on the link. Cancel leaves it unchanged.
                    ctrl.Link.Controllers.Clear();
                }
                return;
            }
            // Removal goes through the controller's own delete command, followed by renumbering.
            ctrl.DeleteCtrlCommand.Execute(null);
            GetControllerNameWithIndex(TempBusLinks);
        }

        /// <summary>
        /// Lambdas and panels never move. Names are renumbered after each move, because list order
        /// decides which duplicate keeps the bare name.
        /// </summary>
        internal void MoveController(Controller ctrl, bool isUp)
        {
            if (ctrl.ControllerName.StartsWith(LAMBDA_ABBR))
            {
                return;
            }
            if (ctrl.Category == ControllerCategory.PANEL || ctrl.Category == ControllerCategory.PS2PANEL)
            {
                return;
            }
            if (isUp)
            {
                var pos = ctrl.Link.Controllers.IndexOf(ctrl);
                // An EX controller directly below a lambda is not moved up, so the lambda stays
                // first.
                if (ctrl.ControllerName.StartsWith(EX_ABBR) && ctrl.Link.Controllers[pos - 1].ControllerName.StartsWith(LAMBDA_ABBR))
                {
                    return;
                }
                ctrl.MoveUpCommand.Execute(null);
                GetControllerNameWithIndex(TempBusLinks);
            }
            else
            {
                // Moving down has no extra rule here and relies on the controller's command.
                ctrl.MoveDownCommand.Execute(null);
                GetControllerNameWithIndex(TempBusLinks);
            }
        }

        /// <summary>
        /// Compares BusLinks with TempBusLinks by object name, link by link. A name only in
        /// BusLinks sets Remove and a name only in TempBusLinks sets Add; both flags can be set
        /// together. Replacing with another type usually changes the name and so sets both. This
        /// must run before Apply swaps the dictionaries.
        /// </summary>
        private OperatorType CheckModifyState()
        {
            OperatorType type = OperatorType.Invalid;
            List<KeyValuePair<string, OperatorType>> List = new List<KeyValuePair<string, OperatorType>>();
            //判断删除的控制器
            foreach (var link in BusLinks.Values)
            {
                foreach (var ctrl in link.Controllers.ToList())
                {
                    var ctrlFinded = TempBusLinks[link.LinkName].Controllers.FirstOrDefault(c => c.ControllerObjectName == ctrl.ControllerObjectName);
                    if (ctrlFinded == null)
                    {
                        type |= OperatorType.Remove;
                        List.Add(new KeyValuePair<string, OperatorType>(ctrl.ControllerObjectName, OperatorType.Remove));
                    }
                }
            }
            //判断添加的控制器
            foreach (var link in TempBusLinks.Values)
            {
                foreach (var ctrl in link.Controllers.ToList())
                {
                    var ctrlFinded = BusLinks[link.LinkName].Controllers.FirstOrDefault(c => c.ControllerObjectName == ctrl.ControllerObjectName);
                    if (ctrlFinded == null)
                    {
                        type |= OperatorType.Add;
                    }
                }
            }
            return type;
        }


        /// <summary>
        /// Publishes this instance's edits as the live topology.
        /// </summary>
        public void Apply()
        {
            // The difference is taken first, because it needs the old BusLinks.
            var operateType = CheckModifyState();
            // BusLinks now refers to the same dictionary object as TempBusLinks, so this instance
            // keeps sharing it.
            BusLinks = this.TempBusLinks;
            ControllerConfigChanging?.Invoke();

            if (OperatorDic.ContainsKey(OperatorType.Replace))
            {
                foreach (OperatorEntity entity in OperatorDic[OperatorType.Replace])
                {
                    OperatorReplaceEntity operatorReplaceEntity = entity as OperatorReplaceEntity;
                    ReplaceControllerHandler?.Invoke(operatorReplaceEntity.Controller.ControllerObjectName, operatorReplaceEntity.NewController.ControllerObjectName);
                }
                // Cleared so a second Apply on this instance does not replay the replacements.
                OperatorDic[OperatorType.Replace].Clear();
            }
            ControllerConfigChanged?.Invoke();
            ControllerChanged?.Invoke(new ControllerChangedArgs(operateType));
            // Writes the connection and bit port files. The tree, mappings and protection are then
            // rebuilt for the new controllers.
            Save();
            CreateTreeItem();
            LoadMappingInfos();
            LoadPortProtectionInfos();
        }

        /// <summary>
        /// Rebuilds the Topology tree. It does nothing if the tree has no Topology node.
        /// </summary>
        public static void CreateTreeItem()
        {
            var root = ConfigTreeService.FindTreeItem("Topology");
            if (root == null)
            {
                return;
            }
            root.Items.Clear();
            foreach (var item in BusLinks)
            {
                Properties busProp = new Properties();
                // One node per bus, with id LD for Bus0 and PANEL otherwise. Controller nodes are
                // added under that id.
                busProp["id"] = item.Key == BusLink.Bus0 ? LAMBDA_ABBR : "PANEL";
                busProp["icon"] = "ConfigTree.Device";
                busProp["label"] = item.Key == BusLink.Bus0 ? "${res:NcConfig.Topology.LambdaLink}" : "${res:NcConfig.Topology.PannelLink}";
                ConfigTreeService.AddTreeItem("Topology", new Codon(null, "tp", busProp, null));

                foreach (var itemCtrl in item.Value.Controllers)
                {
                    Properties p = new Properties();
                    p["id"] = itemCtrl.ControllerObjectName;
                    // Icon by name prefix. A name matching no prefix falls back to the lambda
                    // icon.
                    p["icon"] = itemCtrl.ControllerName.StartsWith(LAMBDA_ABBR) ? "ConfigTree.Lambda"
                                    : itemCtrl.ControllerName.StartsWith(EX_ABBR) ? "ConfigTree.EX"
                                    : itemCtrl.ControllerName.StartsWith(PANEL_ABBR) ? "ConfigTree.WH108"
                                    : "ConfigTree.Lambda";
                    p["label"] = itemCtrl.ControllerObjectName;
                    ConfigTreeService.AddTreeItem(busProp["id"], new Codon(null, "tp", p, null));
                    var treeItem = ConfigTreeService.FindTreeItem(p["id"]);
                    // The Tag carries the Controller so the double-click handler can find it.
                    treeItem.Tag = itemCtrl;

                    treeItem.PreviewMouseDoubleClick += (s, e) =>
                    {
                        // When no mapping view is open but the mapping model is modified, its data
                        // is reloaded and reattached to the ports before the controller is shown.
                        if (SD.Workbench.ViewContentCollection.ToArray().FirstOrDefault(o => o is PortMappingViewContent) == null
                        && PortMappingViewModel.Instance.IsModified)
                        {
                            PortMappingViewModel.Instance.LoadData();
                            LoadMappingInfos();
                        }
                        // Only one DeviceConfigViewContent is kept. An open one is retitled and
                        // brought forward, otherwise a new one is opened.
                        PortConfigViewModel.Instance.CurrentController = treeItem.Tag as Controller;
                        foreach (var view in SD.Workbench.ViewContentCollection.ToArray())
                        {
                            if (view is DeviceConfigViewContent ctrlContent)
                            {
                                ctrlContent.TitleName = treeItem.Header.ToString();
                                view.WorkbenchWindow.SelectWindow();
                                return;
                            }
                        }

                        SD.Workbench.ShowView(new DeviceConfigViewContent { TitleName = treeItem.Header.ToString() });
                    };
                }
            }
        }

        /// <summary>
        /// The bit port file lives in the default, OEM and active config folders, and the
        /// connection file in the boot, default and OEM folders. Load reads them in a fixed
        /// precedence.
        /// </summary>
        private static void GetFilePath()
        {
            DefaultBitPortPath = System.IO.Path.Combine(Phoenix.Instance.DefaultConfigDir, BITPORT_FILE_NAME);
            OEMBitPortPath = System.IO.Path.Combine(Phoenix.Instance.OEMConfigDir, BITPORT_FILE_NAME);
            ActiveBitPortPath = System.IO.Path.Combine(Phoenix.Instance.ActiveConfigDir, BITPORT_FILE_NAME);

            BaseConnectionPath = System.IO.Path.Combine(Phoenix.Instance.BootDir, CONNECTION_FILE_NAME);
            DefaultConnectionPath = System.IO.Path.Combine(Phoenix.Instance.DefaultConfigDir, CONNECTION_FILE_NAME);
            OEMConnectionPath = System.IO.Path.Combine(Phoenix.Instance.OEMConfigDir, CONNECTION_FILE_NAME);

        }
        /// <summary>
        /// Parses the .device definition for one controller type. Files without a Ports element are
        /// ignored. A parse error shows a message naming the path.
        /// </summary>
        private static void LoadBitPortFromDevice(string filePath, string ctrlName)
        {
            if (!File.Exists(filePath))
            {
                return;
            }
            try
            {
                XElement ctrl = XElement.Load(filePath);

                XElement xEle = ctrl.Element("Ports");
                if (xEle == null)
                    return;

                List<string> inputPorts = new List<string>();
                List<string> outputPorts = new List<string>();
                List<BitPort> ports = new List<BitPort>();
                // The type's three entries are replaced by fresh lists before parsing.
                ControllerPorts[ctrlName] = ports;
                InputPorts[ctrlName] = inputPorts;
                OutputPorts[ctrlName] = outputPorts;

                foreach (XElement item in xEle.Elements("InputBitPort"))
                {
                    var attr = item.Attribute("Name");
                    if (attr != null)
                    {
                        string portName = attr.Value;
                        // A missing or unparseable flag reads as false, because TryParse sets its
                        // output to false on failure.
                        bool.TryParse(item.Attribute("CanSetPolarity")?.Value, out bool canSetPolarity);
                        bool.TryParse(item.Attribute("CanSetFilter")?.Value, out bool canSetIsFilter);

                        bool.TryParse(item.Attribute("Polarity")?.Value, out bool polarityValue);
                        ports.Add(new BitPort(ctrlName, portName, true, canSetPolarity, canSetIsFilter, polarityValue));
                    }
                }

                foreach (XElement item in xEle.Elements("OutputBitPort"))
                {
                    var attr = item.Attribute("Name");
                    if (attr != null)
                    {
                        string portName = attr.Value;
                        bool.TryParse(item.Attribute("CanSetPolarity")?.Value, out bool canSetPolarity);

                        bool.TryParse(item.Attribute("Polarity")?.Value, out bool polarityValue);
                        // Output bit ports never get the filter option.
                        ports.Add(new BitPort(ctrlName, portName, false, canSetPolarity, false, polarityValue));
                    }
                }

                foreach (XElement item in xEle.Elements("InputAnalogPort"))
                {
                    var attr = item.Attribute("Name");
                    if (attr != null)
                    {
                        string portName = attr.Value;
                        // Analog ports are kept only as names, without duplicates.
                        MergePutList(inputPorts, portName);
                    }
                }

                foreach (XElement item in xEle.Elements("OutputAnalogPort"))
                {
                    var attr = item.Attribute("Name");
                    if (attr != null)
                    {
                        string portName = attr.Value;
                        MergePutList(outputPorts, portName);
                    }
                }

                // The clones are separate item objects from those in ControllerPorts.
                Raw_ControllerPorts[ctrlName] = CloneList(ports);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(ResourceService.GetString("NcConfig.Topology.LoadBitPortException"), filePath, ex.Message),
                    ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// Builds a new list of Clone results. How deep each copy goes depends on T.Clone.
        /// </summary>
        internal static List<T> CloneList<T>(List<T> listToClone)
           where T : ICloneable
        {
            return listToClone.Select(item => (T)item.Clone()).ToList();
        }
        /// <summary>
        /// Applies one bit port file to the current controllers. Each Controller element's Name is
        /// matched to an object name, and elements for names not in the topology are ignored. A
        /// missing file does nothing. A read error, or a Controller element without Name, shows a
        /// message and stops at that element. Load calls this for three files, so later files
        /// override earlier ones.
        /// </summary>
        private static void LoadBitPortInfos(string filePath)
        {
            if (!File.Exists(filePath))
            {
                return;
            }
            try
            {
                var doc = XDocument.Load(filePath);

                foreach (XElement item in doc.Root.Elements("Controller"))
                {
                    string ctrlName = item.Attribute("Name").Value;
                    if (CurrentControllers.ContainsKey(ctrlName))
                    {
                        // CurrentControllers is rebuilt on every access, so each matched element
                        // rebuilds it twice.
                        Controller ctrl = CurrentControllers[ctrlName];
                        // The ports are looked up by the controller's type name, not its object
                        // name.
                        LoadPort(ctrl.ControllerName, item, ctrl.Ports);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(ResourceService.GetString("NcConfig.Topology.LoadBitPortException"), filePath, ex.Message),
                    ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// Writes one Controller element's settings onto a controller's ports. Both analog lists
        /// for the type must exist, meaning its .device file was loaded; otherwise nothing is
        /// applied.
        /// </summary>
        private static void LoadPort(string ctrlName, XElement ctrlElement, List<BitPort> bitPorts)
        {
            List<string> sysInputPorts = new List<string>();
            List<string> sysOutputPorts = new List<string>();

            if (InputPorts.ContainsKey(ctrlName))
            {
                sysInputPorts = InputPorts[ctrlName];
            }
            else
            {
                return;
            }

            if (OutputPorts.ContainsKey(ctrlName))
            {
                sysOutputPorts = OutputPorts[ctrlName];
            }
            else
            {
                return;
            }

            foreach (XElement item in ctrlElement.Elements("InputBitPort"))
            {
                if (item.Attribute("Name") is XAttribute attr)
                {
                    string portName = attr.Value;
                    bool.TryParse(item.Attribute("IsVisible")?.Value, out bool isVisible);
                    bool.TryParse(item.Attribute("IsFilter")?.Value, out bool isFilter);
                    bool.TryParse(item.Attribute("Polarity")?.Value, out bool polarity);
                    // For input elements a missing or unparseable attribute resets the value to
                    // false or 0. For example, a SampleInterval of "70000" does not fit a ushort
                    // and gives 0.
                    ushort.TryParse(item.Attribute("SampleInterval")?.Value, out ushort sampleInterval);

                    BitPort bitPort = bitPorts.FirstOrDefault(x1 => x1.Name == portName);
                    if (bitPort != null)
                    {
                        // The fields are written directly rather than through the FilterEnable,
                        // Polarity and FilterInterval properties used when saving.
                        bitPort.filterEnable = isFilter;
                        bitPort.polarity = polarity;
                        bitPort.filterInterval = sampleInterval;
                    }
                }

            }

            foreach (XElement item in ctrlElement.Elements("OutputBitPort"))
            {
                if (item.Attribute("Name") is XAttribute attr)
                {
                    string portName = attr.Value;
                    bool.TryParse(item.Attribute("IsVisible")?.Value, out bool isVisible);

                    BitPort bitPort = bitPorts.FirstOrDefault(x1 => x1.Name == portName);
                    // Output polarity changes only when the attribute parses, so a missing value
                    // keeps what earlier files set.
                    if (bitPort != null && bool.TryParse(item.Attribute("Polarity")?.Value, out bool polarity))
                    {
                        bitPort.polarity = polarity;
                    }
                }

            }

            foreach (XElement item in ctrlElement.Elements("InputAnalogPort"))
            {
                if (item.Attribute("Name") is XAttribute attr)
                {
                    string portName = attr.Value;
                    // Analog names are merged into lists shared by every controller of this type.
                    MergePutList(sysInputPorts, portName);
                }

            }

            foreach (XElement item in ctrlElement.Elements("OutputAnalogPort"))
            {
                if (item.Attribute("Name") is XAttribute attr)
                {
                    string portName = attr.Value;
                    MergePutList(sysOutputPorts, portName);
                }
            }
        }

        /// <summary>
        /// Appends only a name not already present, keeping first-seen order.
        /// </summary>
        private static void MergePutList(List<string> ports, string portName)
        {
            if (!ports.Any(x => x == portName))
            {
                ports.Add(portName);
            }
        }

        /// <summary>
        /// Builds the controller lists of BusLinks from a connection file read through
        /// AtomicFileService. A missing file does nothing. Errors show a message and append the
        /// message and stack trace to the build message view.
        /// </summary>
        private static void GetControllerConfig(string connectionFilePath)
        {
            try
            {
                if (File.Exists(connectionFilePath))
                {
                    XElement xEle;
                    using (var stream = AtomicFileService.AtomicReadEx(connectionFilePath))
                    {
                        xEle = XElement.Load(stream);
                    }

                    int busCount = 0;
                    string errorCtrl = null;
                    foreach (XElement itemBus in xEle.Elements("Bus"))
                    {
                        if (busCount >= MAX_BUS_COUNT)
                        {
                            break;
                        }
                        int ctrlCount = 0;
                        // Bus elements map by position, "Bus" plus the index, to Bus0 and Bus1.
                        Link link = BusLinks.FirstOrDefault(x => x.Key == (BusLink)Enum.Parse(typeof(BusLink), "Bus" + busCount.ToString())).Value;

                        foreach (XElement itemController in itemBus.Elements("Controller"))
                        {
                            // At most eight controllers per bus. For example, with nine known
                            // types the ninth is dropped.
                            if (ctrlCount >= MAX_CTRL_COUNT)
                            {
                                break;
                            }
                            var typeAttr = itemController.Attribute("Type");
                            if (typeAttr != null)
                            {
                                var controllerType = typeAttr.Value.ToString();
                                // An unknown type is collected and skipped without counting toward
                                // the limit. A Controller element without Type is skipped
                                // silently.
                                if (!ControllerInfos.ContainsKey(controllerType))
                                {
                                    errorCtrl = errorCtrl + controllerType + " ";
                                    continue;
                                }
                                Controller ctrl = new Controller(link, controllerType, ControllerInfos[controllerType], false);
                                link.Controllers.Add(ctrl);
                                ctrlCount++;
                            }
                        }
                        busCount++;
                    }

                    //调控制器显示编号
                    GetControllerNameWithIndex(BusLinks);
                    // All unknown types are shown together in one message, space-separated, after
                    // every bus has been read.
                    if (errorCtrl != null)
                    {
                        MessageBox.Show(string.Format(ResourceService.GetString("NcConfig.Topology.ControllerNotSupport"), errorCtrl), ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(ResourceService.GetString("NcConfig.Topology.GetControllerConfigFailed"), connectionFilePath), ConfigManager.ProcessName,
                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
                TaskService.BuildMessageViewCategory.AppendLine(ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Renumbers object names across all links.
        /// </summary>
        internal static void GetControllerNameWithIndex(Dictionary<BusLink, Link> links)
        {
            Dictionary<string, List<Controller>> mapControllers = new Dictionary<string, List<Controller>>();
            var ctrls = new List<Controller>(7);
            foreach (var link in links)
            {
                foreach (var ctrl in link.Value.Controllers)
                {
                    ctrls.Add(ctrl);
                }
            }
            // Controllers are grouped by ControllerName in link order, then list order. The first
            // in each group keeps the bare name and later ones get _1, _2 and so on. For example,
            // two LD5e-08 give "LD5e-08" and "LD5e-08_1". Because names follow positions, an add,
            // move or remove can rename other controllers.
            foreach (var ctrl in ctrls.GroupBy(o => o.ControllerName, o => o))
            {
                var key = ctrl.Key;
                var value = ctrl.ToList();
                mapControllers.Add(key, value);
            }
            foreach (var kv in mapControllers)
            {
                for (int i = 0; i < kv.Value.Count; i++)
                {
                    var item = kv.Value[i];
                    item.ControllerObjectName = i == 0 ? item.ControllerName : item.ControllerName + "_" + i;

                }
            }
        }
        /// <summary>
        /// Attaches port mappings to the ports of the current controllers.
        /// </summary>
        internal static void LoadMappingInfos()
        {
            // Mappings are grouped by owner object name, and then within each owner by
            // PhysicalAddress.
            var mappingDic = PortMappingViewModel.Instance.PortMappings.ToList().GroupBy(o => o.OwnnerController).ToDictionary(k => k.Key, v => v.Select(mapping => mapping));
            foreach (var item in mappingDic)
            {
                var portGroup = item.Value.GroupBy(port => port.PhysicalAddress);
                var Addresses = portGroup.Select(port => port.Key);
                foreach (var controller in CurrentControllers.Values.ToList())
                {
                    if (controller.ControllerObjectName != item.Key)
                    {
                        if (!mappingDic.ContainsKey(controller.ControllerObjectName))
                        {
                            // A controller that owns no mapping gets empty mapping arrays on all
                            // its ports.
                            controller.Ports.ForEach(p => p.SetMappingPorts(new MappingPort[0], false));
                        }

                    }
                    else
                    {
                        foreach (var port in controller.Ports)
                        {
                            // The owner's ports get the object name as CtrlName, and each port
                            // receives the mappings whose address matches its PortAddress through
                            // NcConfigExtensions.Equals, or an empty array.
                            port.CtrlName = controller.ControllerObjectName;
                            if (!Addresses.Any(p => NcConfigExtensions.Equals(p, port.PortAddress, true)))
                            {
                                port.SetMappingPorts(new MappingPort[0], false);
                            }
                            else
                            {
                                var ports = portGroup.FirstOrDefault(p => NcConfigExtensions.Equals(p.Key, port.PortAddress, true)).ToArray();
                                port.SetMappingPorts(ports, false);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes ProtectionType on every output port of BusLinks; input ports are not touched.
        /// </summary>
        private static void LoadPortProtectionInfos()
        {
            var converter = new ProtectionTypeConverter();
            var protectablePorts = PortProtectionViewModelEx.Instance.ProtectablePorts.ToList();

            BusLinks.Values.ToList().Select(link => link.Controllers)
                           .ForEach(controllers =>
                           controllers.ForEach(controller =>
                                controller.Ports.Where(port => !port.IsIn).ForEach(port =>
                                {
                                    port.ProtectionType = string.Empty;
                                    // Spaces are removed before splitting at commas. For example,
                                    // "A, B" becomes A and B.
                                    var mappingPaths = port.MappingPath.Replace(" ", "").Split(',');
                                    foreach (var protectablePort in protectablePorts)
                                    {
                                        if (mappingPaths.Contains(protectablePort.Path))
                                        {
                                            // Each protectable port whose Path appears in the list
                                            // appends its converted type name, joined with ", ".
                                            // For example, two matches give "T1, T2".
                                            if (!string.IsNullOrWhiteSpace(port.ProtectionType))
                                            {
                                                port.ProtectionType += ", ";
                                            }
                                            port.ProtectionType += converter.Convert(protectablePort.Type, typeof(string), null, null)?.ToString();
                                        }
                                    }
                                })));                                  
        }

        /// <summary>
        /// Builds the live topology from files. Any exception shows a message and logs the message
        /// and stack trace.
        /// </summary>
        public static void Load()
        {
            try
            {
                // Starts from two empty links, so Load also discards an earlier topology.
                BusLinks = new Dictionary<BusLink, Link>
                {
                    {BusLink.Bus0,new Link{LinkName=BusLink.Bus0} },
                    {BusLink.Bus1,new Link{LinkName=BusLink.Bus1} }
                };

                GetFilePath();
                foreach (var controllerInfo in ControllerInfos)
                {
                    // .device definitions are read for every catalog type except BOARDCARD and
                    // PS2PANEL.
                    if(controllerInfo.Value.Category == ControllerCategory.BOARDCARD
                     ||controllerInfo.Value.Category == ControllerCategory.PS2PANEL)
                    {
                        continue;
                    }
                    LoadBitPortFromDevice(System.IO.Path.Combine(DeviceBasePath, controllerInfo.Value.Name + ".device"), controllerInfo.Value.Name);
                }

                // The first existing connection file wins, in the order OEM, default, base.
                if (File.Exists(OEMConnectionPath))
                {
                    GetControllerConfig(OEMConnectionPath);
                }
                else if (File.Exists(DefaultConnectionPath))
                {
                    GetControllerConfig(DefaultConnectionPath);
                }
                else
                {
                    GetControllerConfig(BaseConnectionPath);
                }

                // Bit port settings are layered: default, then OEM, then a snapshot into
                // Oem_ControllerPorts, then active. The snapshot therefore excludes active values,
                // and saving compares against it.
                LoadBitPortInfos(DefaultBitPortPath);
                LoadBitPortInfos(OEMBitPortPath);
                Oem_ControllerPorts.Clear();
                CurrentControllers.Values.ToList().ForEach(ctrl => Oem_ControllerPorts.Add(ctrl.ControllerObjectName, CloneList(ctrl.Ports)));
                LoadBitPortInfos(ActiveBitPortPath);
                // Mapping and protection come last, because they need the loaded ports.
                LoadMappingInfos();
                LoadPortProtectionInfos();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ResourceService.GetString("NcConfig.Topology.TopologyConfigLoadFailed") + ":" + ex.Message, ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                TaskService.BuildMessageViewCategory.AppendLine(ex.Message + ex.StackTrace);
            }
        }
        /// <summary>
        /// Writes the connection file, then the bit port file. An exception that escapes is
        /// reported by kind and makes the method return false.
        /// </summary>
        public static bool Save()
        {
            try
            {
                SaveConnectionConfig();
                SavePortConfigInObject();
                return true;
            }
            catch (UnauthorizedAccessException ex)
            {
                MessageBox.Show(string.Format(ResourceService.GetString("NcConfig.Topology.DeviceConfigAccessException"), ex.Message),
                    ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }
            catch (IOException ex)
            {
                MessageBox.Show(string.Format(ResourceService.GetString("NcConfig.Topology.DeviceConfigSaveException"), ex.Message),
                    ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(ResourceService.GetString("NcConfig.Topology.DeviceConfigSaveException"), ex.Message),
                    ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }

        }
        /// <summary>
        /// Writes one Bus element per link in dictionary order, each Controller carrying its type
        /// name rather than its numbered object name, so reading the file back renumbers the
        /// controllers.
        /// </summary>
        private static void SaveConnectionConfig()
        {
            XElement doc1 = new XElement("Connection");
            foreach (var linkItem in BusLinks)
            {
                XElement eleBus = new XElement("Bus");


                foreach (var controller in linkItem.Value.Controllers)
                {
                    XElement eleController = new XElement("Controller", new XAttribute("Type", controller.ControllerName));
                    eleBus.Add(eleController);
                }

                doc1.Add(eleBus);
            }

            // The file always goes to the OEM folder, created if needed, and that file takes
            // precedence on the next Load.
            if (!Directory.Exists(Phoenix.Instance.OEMConfigDir))
            {
                Directory.CreateDirectory(Phoenix.Instance.OEMConfigDir);
            }

            using (var stream = new MemoryStream())
            {
                doc1.Save(stream);
                // The document is serialized in memory first and then written through
                // AtomicFileService.
                AtomicFileService.AtomicWriteEx(OEMConnectionPath, stream);
            }
        }

        /// <summary>
        /// Writes user port settings to the active bit port file, skipping BOARDCARD and PS2PANEL
        /// controllers. Errors are shown here and are not rethrown.
        /// </summary>
        internal static void SavePortConfigInObject()
        {
            try
            {
                // Without a file a new document is built. Otherwise the existing one is merged and
                // pruned.
                if (!File.Exists(ActiveBitPortPath))
                {
                    XElement doc1 = new XElement("Controllers");
                    foreach (var linkItem in BusLinks)
                    {
                        XElement controllerElement = null;


                        foreach (var controller in linkItem.Value.Controllers)
                        {
                            if (controller.Category == ControllerCategory.BOARDCARD ||
                                controller.Category == ControllerCategory.PS2PANEL)
                            {
                                continue;
                            }
                            // A cached element keeps the port elements added to it by earlier
                            // calls.
                            if (ctrlXmls.ContainsKey(controller.ControllerObjectName))
                            {
                                controllerElement = ctrlXmls[controller.ControllerObjectName];
                            }
                            else
                            {
                                controllerElement = new XElement("Controller",
                                    new XAttribute("Name", controller.ControllerObjectName));
                                ctrlXmls.Add(controller.ControllerObjectName, controllerElement);
                            }
                            Oem_ControllerPorts.TryGetValue(controller.ControllerObjectName, out var oemPorts);
                            foreach (var item in controller.Ports)
                            {
                                BitPort oemPort = oemPorts?.FirstOrDefault(p => p.Name == item.Name);
                                // Trace: with no OEM snapshot, "?." gives null, and null != false
                                // is true, so the port is skipped unless IsModified. If the
                                // snapshot's Equals returns true the port is likewise skipped
                                // unless modified. If it returns false the port is written.
                                if (!item.IsModified && oemPort?.Equals(item) != false) { continue; }

                                XElement eleController;
                                if (item.IsIn)
                                {
                                    eleController = new XElement("InputBitPort", new XAttribute("Name", item.Name));
                                }
                                else
                                {
                                    eleController = new XElement("OutputBitPort", new XAttribute("Name", item.Name));
                                }

                                // Only values the port can set are written. XAttribute formats
                                // bools through XmlConvert as "true" or "false".
                                if (item.CanSetPolarity)
                                {
                                    eleController.Add(new XAttribute("Polarity", item.Polarity));
                                }
                                if (item.CanSetFilter)
                                {
                                    eleController.Add(new XAttribute("IsFilter", item.FilterEnable));
                                    eleController.Add(new XAttribute("SampleInterval", item.FilterInterval));
                                }

                                controllerElement.Add(eleController);
                            }
                            doc1.Add(controllerElement);
                        }
                    }

                    using (var stream = new MemoryStream())
                    {
                        doc1.Save(stream);
                        // Writing happens only after the whole document is built.
                        AtomicFileService.AtomicWriteEx(ActiveBitPortPath, stream);
                    }
                }
                else
                {
                    XElement doc;
                    using (var stream = AtomicFileService.AtomicReadEx(ActiveBitPortPath))
                    {
                        doc = XElement.Load(stream);
                    }

                    foreach (Controller ctrl in CurrentControllers.Values.ToList())
                    {
                        if (ctrl.Category == ControllerCategory.BOARDCARD || ctrl.Category == ControllerCategory.PS2PANEL)
                        {
                            continue;
                        }

                        // The controller is found by its Name attribute, and a new Controller
                        // element is appended when none exists.
                        var controllerElement = doc.Elements("Controller").FirstOrDefault(o => o.Attribute("Name").Value == ctrl.ControllerObjectName);
                        if (controllerElement == null)
                        {
                            controllerElement = new XElement("Controller", new XAttribute("Name", ctrl.ControllerObjectName));
                            doc.Add(controllerElement);
                        }

                        Oem_ControllerPorts.TryGetValue(ctrl.ControllerObjectName, out var oemPorts);
                        foreach (var item in ctrl.Ports)
                        {
                            BitPort oemPort = oemPorts?.FirstOrDefault(p => p.Name == item.Name);
                            if (!item.IsModified && oemPort?.Equals(item) != false) { continue; }

                            XElement eleController;

                            if (item.IsIn)
                            {
                                eleController = new XElement("InputBitPort", new XAttribute("Name", item.Name));
                            }
                            else
                            {
                                eleController = new XElement("OutputBitPort", new XAttribute("Name", item.Name));
                            }

                            if (item.CanSetPolarity)
                            {
                                eleController.Add(new XAttribute("Polarity", item.Polarity));
                            }
                            if (item.CanSetFilter)
                            {
                                eleController.Add(new XAttribute("IsFilter", item.FilterEnable));
                                eleController.Add(new XAttribute("SampleInterval", item.FilterInterval));
                            }

                            // Any earlier entry with the same port name is removed, so each port
                            // keeps one element.
                            foreach (var ele in controllerElement.Elements())
                            {
                                if (ele.Attribute("Name").Value == item.Name)
                                {
                                    ele.Remove();
                                }
                            }
                            controllerElement.Add(eleController);
                        }
                    }

                    // Entries are pruned after the merge. An entry is kept only if its controller
                    // still exists and the port's current polarity, filter flag and interval, where
                    // the port can set them, match the stored text. Anything else is removed,
                    // including entries for renamed or deleted controllers.
                    DeletePortData(doc);

                    using (var stream = new MemoryStream())
                    {
                        doc.Save(stream);
                        AtomicFileService.AtomicWriteEx(ActiveBitPortPath, stream);
                    }
                }

                // Reached only when the write finished without an exception. Every port in
                // BusLinks is then reset.
                foreach (var port in BusLinks.SelectMany(link => link.Value.Controllers.SelectMany(ctrl => ctrl.Ports.Select(port => port))))
                {
                    port.Reset();
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                MessageBox.Show(string.Format(ResourceService.GetString("NcConfig.Topology.PortConfigAccessException"), ex.Message),
                    ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            catch (IOException ex)
            {
                MessageBox.Show(string.Format(ResourceService.GetString("NcConfig.Topology.PortConfigSaveException"), ex.Message),
                    ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(ResourceService.GetString("NcConfig.Topology.PortConfigSaveException"), ex.Message),
                    ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }
        /// <summary>
        /// Prunes a merged bit port document against the current controllers.
        /// </summary>
        private static void DeletePortData(XElement element)
        {
            foreach (var ctrl in element.Elements("Controller").ToList())
            {
                var hasCtrl = false;
                // Controllers are matched by object name, case-sensitively. Controller elements
                // with no match are removed entirely.
                var controller = CurrentControllers.Values.FirstOrDefault(c => c.ControllerObjectName.Equals(ctrl.Attribute("Name")?.Value));
                if (controller != null)
                {
                    foreach (var item in ctrl.Elements().ToList())
                    {
                        // Port entries are matched by name ignoring case. An entry matching no
                        // port is removed.
                        var port = controller.Ports.FirstOrDefault(p => p.Name.Equals(item.Attribute("Name")?.Value, StringComparison.OrdinalIgnoreCase));
                        if (port != null)
                        {
                            // This compares formatted text, such as "True" against "true", without
                            // regard to case. Values a port cannot set are not written, so they
                            // are not compared here.
                            if ((!port.CanSetPolarity || string.Format("{0}", port.Polarity).Equals(item.Attribute("Polarity")?.Value, StringComparison.OrdinalIgnoreCase))
                                && (!port.CanSetFilter || (string.Format("{0}", port.FilterEnable).Equals(item.Attribute("IsFilter")?.Value, StringComparison.OrdinalIgnoreCase)
                                && string.Format("{0}", port.FilterInterval).Equals(item.Attribute("SampleInterval")?.Value, StringComparison.OrdinalIgnoreCase))))
                            {
                                continue;
                            }
                        }
                        item.Remove();
                    }
                    hasCtrl = true;
                }

                if (!hasCtrl)
                {
                    ctrl.Remove();
                }
            }
        }
    }
}
