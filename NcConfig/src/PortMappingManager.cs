/*
 * Builds per-controller port status tables from the bus links and port lists of
 * DeviceConfigViewModel, and merges the default, OEM and active IOMap.cfg files into one list of
 * mapping ports. One lazily created instance holds all state. Its constructor sets the three file
 * paths, fills ControllerConfigs and then PortsStatus, and re-runs that pair whenever
 * ControllerConfigChanging fires. GetMappingConfig first refreshes the port descriptions, then
 * reads each file through GetIomapFileData and GetPortMapping. Later layers replace earlier
 * entries whose logical addresses match once the prefixes are stripped.
 */
using NcConfig.ConfigHelper;
using NcConfig.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Xml;
using System.Xml.Linq;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Dom;
using System.Diagnostics;
using ICSharpCode.SharpDevelop.Gui;
using ICSharpCode.SharpDevelop.Project;

namespace NcConfig
{
    public class PortMappingManager
    {
        #region Properties

        /// <summary>
        /// Outer key is ControllerNameWithIndex and inner key is the port name. UpdatePortsStatus
        /// clears and rebuilds it.
        /// </summary>
        public Dictionary<string, Dictionary<string, PortStatus>> PortsStatus { get; private set; }

        /// <summary>
        /// These hold the same dictionary objects as DeviceConfigViewModel, keyed by
        /// ControllerName, so changes made there show up here.
        /// </summary>
        public readonly Dictionary<string, List<string>> InputPorts;
        public readonly Dictionary<string, List<string>> OutputPorts;

        internal const string IO_ATTR = "IO";
        internal const string INPUT_ATTR = "I";
        internal const string OUTPUT_ATTR = "O";
        internal const string LOGICAL_TAG = "L";
        internal const string PHYSICAL_TAG = "P";

        /// <summary>
        /// Set by GetIomapFilePath when the constructor runs, so they stay null until Instance is
        /// first read.
        /// </summary>
        internal static string DefaultDir;
        internal static string ActiveDir;
        internal static string OEMDir;

        const string ITEM_ATTR = "Item";

        const string DESC_TAG = "Desc";

        /// <summary>
        /// UpdateControllerConfigs clears and refills this in place, so existing bindings to the
        /// collection keep working.
        /// </summary>
        public ObservableCollection<ControllerConfig> ControllerConfigs { get; set; } = new ObservableCollection<ControllerConfig>();

        /// <summary>
        /// Keyed by the exact LogicAddress, prefixes included. This class only adds or overwrites
        /// entries, so keys from earlier GetMappingConfig calls remain.
        /// </summary>
        public Dictionary<string, MappingPort> DefaultMappings { get; private set; } = new Dictionary<string, MappingPort>();

        public Dictionary<string, MappingPort> OEMMappings { get; private set; } = new Dictionary<string, MappingPort>();

        /// <summary>
        /// Keyed by logical address after RemoveAddressPrefix. The first Item for an address wins.
        /// </summary>
        public Dictionary<string, string> Descriptions { get; private set; } = new Dictionary<string, string>();

        #endregion

        #region Init

        private static PortMappingManager instance;
        /// <summary>
        /// The first read runs the constructor, which resolves the file paths and scans the
        /// controllers.
        /// </summary>
        public static PortMappingManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PortMappingManager();
                }
                return instance;
            }
        }

        /// <summary>
        /// Raised with a null sender and null arguments at the end of every UpdatePortsStatus, even
        /// when no ports were found.
        /// </summary>
        public static EventHandler PortStatusChanged;

        private PortMappingManager()
        {
            InputPorts = DeviceConfigViewModel.InputPorts;
            OutputPorts = DeviceConfigViewModel.OutputPorts;
            PortsStatus = new Dictionary<string, Dictionary<string, PortStatus>>();
            this.GetIomapFilePath();
            this.UpdateController();
            // Removing the handler before adding it keeps a single subscription, so one change
            // runs UpdateController only once.
            DeviceConfigViewModel.ControllerConfigChanging -= this.UpdateController;
            DeviceConfigViewModel.ControllerConfigChanging += this.UpdateController;
        }

        /// <summary>
        /// ControllerConfigs must be refreshed first, because UpdatePortsStatus iterates them.
        /// </summary>
        public void UpdateController()
        {
            this.UpdateControllerConfigs();
            this.UpdatePortsStatus();
        }

        void UpdateControllerConfigs()
        {
            ControllerConfigs.Clear();
            // Each controller on each bus link becomes one ControllerConfig. A link with two
            // controllers adds two entries.
            DeviceConfigViewModel.BusLinks.ToList().ForEach(k =>
            {
                Link l = k.Value; foreach (var c in l.Controllers.ToList())
                {
                    ControllerConfigs.Add(new ControllerConfig(l.LinkName.ToString(), l.Icon, c.ControllerName, c.ControllerObjectName));
                }
            });
        }

        /// <summary>
        /// For each controller config, the input list is added first, then the output list, then
        /// any extra ports from CurrentControllers whose names are not yet present. Inner Add calls
        /// throw if the input and output lists share a port name.
        /// </summary>
        public void UpdatePortsStatus()
        {
            this.PortsStatus.Clear();
            this.ControllerConfigs.ToList().ForEach(ctrl =>
            {
                if (this.InputPorts.ContainsKey(ctrl.ControllerName))
                {
                    // The port list is cloned, so iterating it is independent of the shared list
                    // in InputPorts.
                    var list = DeviceConfigViewModel.CloneList(this.InputPorts[ctrl.ControllerName]);
                    if (!this.PortsStatus.ContainsKey(ctrl.ControllerNameWithIndex))
                    {
                        this.PortsStatus.Add(ctrl.ControllerNameWithIndex, new Dictionary<string, PortStatus>());
                    }
                    foreach (var item in list)
                    {
                        this.PortsStatus[ctrl.ControllerNameWithIndex].Add(item,
                            new PortStatus() { Name = item, PortType = PortType.Input });
                    }
                }
                if (this.OutputPorts.ContainsKey(ctrl.ControllerName))
                {
                    var list = DeviceConfigViewModel.CloneList(this.OutputPorts[ctrl.ControllerName]);
                    if (!this.PortsStatus.ContainsKey(ctrl.ControllerNameWithIndex))
                    {
                        this.PortsStatus.Add(ctrl.ControllerNameWithIndex, new Dictionary<string, PortStatus>());
                    }
                    foreach (var item in list)
                    {
                        this.PortsStatus[ctrl.ControllerNameWithIndex].Add(item,
                            new PortStatus() { Name = item, PortType = PortType.Output });
                    }
                }
                // Ports from CurrentControllers are only merged when an input or output list
                // already created this controller's entry. A controller that appears only in
                // CurrentControllers gets no status table.
                if (DeviceConfigViewModel.CurrentControllers.ContainsKey(ctrl.ControllerName))
                {
                    DeviceConfigViewModel.CurrentControllers[ctrl.ControllerName].Ports.ToList().ForEach(p =>
                    {
                        if (this.PortsStatus.ContainsKey(ctrl.ControllerNameWithIndex))
                        {
                            if (!this.PortsStatus[ctrl.ControllerNameWithIndex].ContainsKey(p.Name))
                            {
                                this.PortsStatus[ctrl.ControllerNameWithIndex].Add(p.Name,
                                new PortStatus() { Name = p.Name, PortType = (p.IsIn ? PortType.Input : PortType.Output) });
                            }
                        }
                    });
                }
            });
            PortStatusChanged?.Invoke(null, null);
        }

        private void GetPortDescriptor()
        {
            // The DAC copy is the source. The copy under the data directory, in a folder named
            // after the process, is the one actually read.
            var cfgpath1 = Path.Combine(Phoenix.Instance.DAC, "IODesc.cfg");
            var cfgpath2 = Path.Combine((string)SD.PropertyService.DataDirectory, ConfigManager.ProcessName, "IODesc.cfg");
            this.BackupIODescCfg(cfgpath1, cfgpath2);
            // Returning before Clear leaves the previous descriptions in place when no copy
            // exists.
            if (!File.Exists(cfgpath2))
            {
                return;
            }
            this.Descriptions.Clear();
            try
            {
                XElement _XElement;
                // Each Item element supplies the address in its L attribute and the text in its
                // Desc attribute.
                using (var _Stream = AtomicFileService.AtomicReadEx(cfgpath2, false))
                {
                    _XElement = XElement.Load(_Stream);
                }
                foreach (XElement _Element in _XElement.Elements(ITEM_ATTR))
                {
                    var con = _Element.Attribute(LOGICAL_TAG)?.Value?.RemoveAddressPrefix();
                    var desc = _Element.Attribute(DESC_TAG)?.Value;
                    // An Item without an L attribute gives a null key, and ContainsKey throws on
                    // it. The catch then stops reading, leaving only the items read so far.
                    if (!this.Descriptions.ContainsKey(con))
                    {
                        this.Descriptions.Add(con, desc);
                    }
                }
            }
            catch (Exception ex)
            {
                // Read errors go to the build message view and are not rethrown.
                TaskService.BuildMessageViewCategory.AppendLine(ex.Message);
            }
        }

        /// <summary>
        /// Copies sourcePath to targetPath unless the source is missing or MD5.Check returns true
        /// for an existing target.
        /// </summary>
        private void BackupIODescCfg(string sourcePath, string targetPath)
        {
            if (File.Exists(sourcePath))
            {
                if (File.Exists(targetPath) && MD5.Check(sourcePath, targetPath))
                {
                    return;
                }
                try
                {
                    string parentPath = Directory.GetParent(targetPath).FullName;
                    // If the parent folder was missing the target cannot exist, so the delete is
                    // only needed in the else branch.
                    if (!Directory.Exists(parentPath))
                    {
                        Directory.CreateDirectory(parentPath);
                    }
                    else if (File.Exists(targetPath))
                    {
                        // Resetting the attributes first lets File.Delete remove a read-only copy.
                        File.SetAttributes(targetPath, FileAttributes.Normal);
                        File.Delete(targetPath);
                    }
                    using (var f = File.OpenRead(sourcePath))
                    {
                        AtomicFileService.AtomicWriteEx(targetPath, f);
                    }
                }
                catch (Exception ex)
                {
                    TaskService.BuildMessageViewCategory.AppendLine(ex.Message);
                }
            }
        }

        #endregion

        #region PortMapping

        /// <summary>
        /// Layers are applied in order: default, OEM, active. For example, default [A, B], OEM [B']
        /// and active [C] give [A, B', C], with B' kept at B's old position.
        /// </summary>
        public ObservableCollection<MappingPort> GetMappingConfig()
        {
            this.GetPortDescriptor();
            // The default and OEM files are read with isDefault true. The active file is read with
            // false.
            var defaultData = this.GetIomapFileData(DefaultDir, true);
            var oemData = this.GetIomapFileData(OEMDir, true);
            var activeData = this.GetIomapFileData(ActiveDir);
            ObservableCollection<MappingPort> resultData = new ObservableCollection<MappingPort>();
            if (defaultData != null)
            {
                foreach (var item in defaultData)
                {
                    // The result gets a clone, while DefaultMappings keeps the parsed object
                    // itself.
                    MappingPort newItem = item.Clone(false) as MappingPort;
                    resultData.Add(newItem);
                    if (!this.DefaultMappings.ContainsKey(item.LogicAddress))
                    {
                        this.DefaultMappings.Add(item.LogicAddress, item);
                    }
                    else
                    {
                        this.DefaultMappings[item.LogicAddress] = item;
                    }
                }
            }
            if (oemData != null)
            {
                foreach (var data in oemData)
                {
                    MappingPort item = data.Clone(false) as MappingPort;
                    // Prefix_G and Prefix_Sharp are stripped from both sides, so addresses that
                    // differ only by these prefixes count as the same port.
                    MappingPort beSame = resultData.FirstOrDefault(o => o.LogicAddress.Replace(Phoenix.Prefix_G, "").Replace(Phoenix.Prefix_Sharp, "") == data.LogicAddress.Replace(Phoenix.Prefix_G, "").Replace(Phoenix.Prefix_Sharp, ""));
                    if (beSame == null)
                    {
                        resultData.Add(item);
                    }
                    else
                    {
                        // The replacement goes in at the old index, so the merged list keeps the
                        // default file's order.
                        var indexTmp = resultData.IndexOf(beSame);
                        resultData.Remove(beSame);
                        resultData.Insert(indexTmp, item);
                        // The replaced clone has left the result, so it is disposed here.
                        beSame.Dispose();
                    }
                    if (!this.OEMMappings.ContainsKey(data.LogicAddress))
                    {
                        this.OEMMappings.Add(data.LogicAddress, data);
                    }
                    else
                    {
                        this.OEMMappings[data.LogicAddress] = data;
                    }
                }
            }
            if (activeData != null)
            {
                foreach (var data in activeData)
                {
                    // Active entries are used directly without cloning. They can also replace an
                    // earlier active entry with the same stripped address.
                    MappingPort beSame = resultData.FirstOrDefault(o => o.LogicAddress.Replace(Phoenix.Prefix_G, "").Replace(Phoenix.Prefix_Sharp, "") == data.LogicAddress.Replace(Phoenix.Prefix_G, "").Replace(Phoenix.Prefix_Sharp, ""));
                    if (beSame == null)
                    {
                        resultData.Add(data);
                    }
                    else
                    {
                        var indexTmp = resultData.IndexOf(beSame);
                        resultData.Remove(beSame);
                        resultData.Insert(indexTmp, data);
                        beSame.Dispose();
                    }
                }
            }
            return resultData;
        }

        void GetIomapFilePath()
        {
            DefaultDir = Path.Combine(Phoenix.Instance.DefaultConfigDir, "IOMap.cfg");
            OEMDir = Path.Combine(Phoenix.Instance.OEMConfigDir, "IOMap.cfg");
            ActiveDir = Path.Combine(Phoenix.Instance.ActiveConfigDir, "IOMap.cfg");
        }

        /// <summary>
        /// Returns null when the file is missing or any error occurs; errors are reported in a
        /// message box. Otherwise it returns the inputs sorted by LogicAddress, followed by the
        /// outputs sorted the same way.
        /// </summary>
        ObservableCollection<MappingPort> GetIomapFileData(string path, bool isDefault = false)
        {
            try
            {
                if (!File.Exists(path))
                {
                    return null;
                }
                XElement _xe;
                using (var _Stream = AtomicFileService.AtomicReadEx(path, false))
                {
                    _xe = XElement.Load(_Stream);
                }
                Dictionary<string, string> in_mappings = new Dictionary<string, string>(50);
                Dictionary<string, string> o_mappings = new Dictionary<string, string>(50);
                IEnumerable<XElement> ie = _xe.Elements(INPUT_ATTR);
                IEnumerable<XElement> oe = _xe.Elements(OUTPUT_ATTR);
                foreach (XElement x in ie)
                {
                    XAttribute kAttr = x.Attribute(LOGICAL_TAG);
                    XAttribute vAttr = x.Attribute(PHYSICAL_TAG);
                    // The first element for a logical address wins, and elements without L are
                    // skipped. An element with L but no P makes vAttr null, which ends in the
                    // general catch, so the whole file yields null.
                    if (kAttr != null && !in_mappings.ContainsKey(kAttr.Value))
                    {
                        in_mappings.Add(kAttr.Value, vAttr.Value);
                    }
                }
                foreach (XElement x in oe)
                {
                    XAttribute kAttr = x.Attribute(LOGICAL_TAG);
                    XAttribute vAttr = x.Attribute(PHYSICAL_TAG);
                    if (kAttr != null && !o_mappings.ContainsKey(kAttr.Value))
                    {
                        o_mappings.Add(kAttr.Value, vAttr.Value);
                    }
                }
                List<MappingPort> inPlist = this.GetPortMapping(in_mappings, PortType.Input, isDefault);
                List<MappingPort> outPlist = this.GetPortMapping(o_mappings, PortType.Output, isDefault);
                // This uses string.CompareTo, a culture-aware comparison, not an ordinal one.
                inPlist.Sort((o1, o2) => { return o1.LogicAddress.CompareTo(o2.LogicAddress); });
                outPlist.Sort((o1, o2) => { return o1.LogicAddress.CompareTo(o2.LogicAddress); });
                ObservableCollection<MappingPort> allData = new ObservableCollection<MappingPort>();
                if (inPlist != null)
                {
                    foreach (var item in inPlist)
                    {
                        allData.Add(item);
                    }
                }
                if (outPlist != null)
                {
                    foreach (var item in outPlist)
                    {
                        allData.Add(item);
                    }
                }
                return allData;
            }
            catch (XmlException ce)
            {
                // Malformed XML shows a localized message naming the file path.
                MessageBox.Show(string.Format(ResourceService.GetString("NcConfig.Topology.GetIOMapFileException"), path, ce.Message), ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\n" + ex.StackTrace, ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            return null;
        }

        /// <summary>
        /// Keys and values are trimmed, so two keys that differ only in surrounding spaces collide.
        /// The later one in dictionary enumeration replaces the earlier at the same position, and
        /// the replaced port is disposed. For example, " X" then "X" leaves one port, "X", at the
        /// first one's index.
        /// </summary>
        List<MappingPort> GetPortMapping(Dictionary<string, string> mappings, PortType type, bool isDefault = false)
        {
            List<MappingPort> portList = new List<MappingPort>();
            foreach (KeyValuePair<string, string> kv in mappings)
            {
                bool isNew = false;
                string logic = kv.Key.Trim();
                string physic = kv.Value.Trim();
                MappingPort port = new MappingPort(logic, physic, type) { IsDefault = isDefault };
                var portTmpCount = 0;
                foreach (MappingPort p in portList)
                {
                    if (p.LogicAddress == logic)
                    {
                        isNew = true;
                        portList.Remove(p);
                        p.Dispose();
                        portList.Insert(portTmpCount, port);
                        // Breaking right after Remove ends the foreach before it can continue over
                        // the changed list.
                        break;
                    }
                    portTmpCount++;
                }
                // isNew is set only when a duplicate was replaced. Only then is the append
                // skipped.
                if (!isNew)
                {
                    portList.Add(port);
                }
            }
            return portList;
        }

        #endregion
    }
}
