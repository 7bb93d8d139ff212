/*
 * Keeps the single editable set of port protection settings for output ports and writes it back as
 * XML. Load first builds one default entity per valid output port from PortMappingViewModel. It
 * then overlays saved items from the OEM file, or from the default file when no OEM file exists,
 * so each saved setting lands on a mapped port or appears as an extra entity with ID -1.
 * MappingChanged adds newly valid output ports and MappingLoaded offers a full reload. CanSave
 * validates the entities before Save writes the enabled ones to the OEM path, and entities report
 * edits back through Instance.IsModified.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using GalaSoft.MvvmLight;
using NcConfig.Topology.AddIns.MappingPath;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Workbench;
using ICSharpCode.Core;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using NcConfig.ConfigHelper;
using Topology.Utils;
using NcConfig.Controls;

namespace NcConfig
{
    /// <summary>
    /// PortProtectionViewModelEx
    /// </summary>
    public class PortProtectionViewModelEx : ViewModel, IDisposable
    {
        public const string PORT_PROTECTION_XML = "PortProtection.xml";

        /// <summary>
        /// Created on first read of Instance; the constructor runs Load, so that first read also
        /// reads the mapping and the config file.
        /// </summary>
        private static PortProtectionViewModelEx instance;
        private bool isModified;
        /// <summary>
        /// Read location used only when no file exists at oemPath.
        /// </summary>
        private string defaultPath = Path.Combine(Phoenix.Instance.DefaultConfigDir, PORT_PROTECTION_XML);
        /// <summary>
        /// Save always writes here and Load prefers this file, so after a first save the default
        /// file is no longer read.
        /// </summary>
        private string oemPath = Path.Combine(Phoenix.Instance.OEMConfigDir, PORT_PROTECTION_XML);
        /// <summary>
        /// Logic addresses of valid output mappings; GetPortProtectionConfig tests each saved Out
        /// address against this list to decide whether it belongs to a mapped port.
        /// </summary>
        private List<string> outPorts = new List<string>();

        private PortProtectionViewModelEx()
        {
            // A PortProtectionPath setting replaces the default path, and the OEM path keeps only
            // its file name: for a setting ending in Prot.xml, oemPath becomes OEMConfigDir
            // combined with Prot.xml.
            string configPath = Phoenix.Instance["PortProtectionPath"]?.ToString();
            if (!string.IsNullOrWhiteSpace(configPath))
            {
                defaultPath = configPath;
                oemPath = Path.Combine(Phoenix.Instance.OEMConfigDir, Path.GetFileName(defaultPath));
            }

            Load();
        }

        /// <summary>
        /// 单例
        /// </summary>
        public static PortProtectionViewModelEx Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PortProtectionViewModelEx();
                }

                return instance;
            }
        }

        /// <summary>
        /// Rebuilds the whole set. GetProtectedPorts must fill outPorts and the default entities
        /// before GetPortProtectionConfig matches saved items against them. Resetting IsModified
        /// first lets unmatched saved items set it again, so a load that finds unmapped ports
        /// reports the set as changed.
        /// </summary>
        internal void Load()
        {
            IsModified = false;
            ProtectablePorts.Clear();
            outPorts.Clear();

            //从映射文件获取输出类(G/#)的端口
            GetProtectedPorts();

            // Only one file is read, either the OEM copy or the default one, so the two are not
            // merged.
            if (File.Exists(oemPath))
            {
                GetPortProtectionConfig(oemPath);
            }
            else if (File.Exists(defaultPath))
            {
                GetPortProtectionConfig(defaultPath);
            }

            // Removing before adding keeps exactly one subscription per handler however often Load
            // runs, for example after a reload from OnMappingLoaded.
            PortMappingViewModel.Instance.MappingChanged -= this.OnMappingChanged;
            PortMappingViewModel.Instance.MappingChanged += this.OnMappingChanged;

            PortMappingViewModel.Instance.MappingLoaded -= OnMappingLoaded;
            PortMappingViewModel.Instance.MappingLoaded += OnMappingLoaded;
        }

        /// <summary>
        /// 清除无效数据
        /// </summary>
        internal void ClearInvalid()
        {
            // Keeps only entities whose ID still maps to a valid output port. Reading IsPathValid
            // runs the entity's CheckPath, which also refreshes HasSamePath and can set
            // IsModified. The property receives a new collection instance, so the explicit
            // notification is what makes bindings pick it up.
            var temp = new ObservableCollection<ProtectionEntity>();
            foreach (var item in ProtectablePorts)
            {
                if (item.IsPathValid)
                {
                    temp.Add(item);
                }
            }

            ProtectablePorts.Clear();
            ProtectablePorts = temp;
            this.RaisePropertyChanged("ProtectablePorts");
        }

        #region Properties
        /// <summary>
        /// 状态是否被改变
        /// </summary>
        public override bool IsModified
        {
            get
            {
                return isModified;
            }

            // Every assignment raises IsModifiedChanged and ProtectionChanged, even when the value
            // is unchanged; entities assign true on each edit, so listeners hear about each one.
            set
            {
                this.isModified = value;
                this.IsModifiedChanged?.Invoke(this, EventArgs.Empty);
                this.OnProtectionChanged(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 是否可以保存
        /// </summary>
        public override bool CanSave
        {
            get
            {
                // An edit still in progress blocks saving with a message, before any entity is
                // checked.
                if (PortProtectionEx.CheckPortProtectionInEdit())
                {
                    MessageBox.Show(ResourceService.GetString("NcConfig.Topology.PortProtectionEditMode"), ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return false;
                }

                // With no entities at all Save writes nothing; a set whose entities are all
                // disabled still passes and saves an empty Config element.
                if (this.ProtectablePorts == null || this.ProtectablePorts.Count <= 0)
                {
                    return false;
                }

                // Checking stops at the first failing entity, so the user sees one message at a
                // time.
                foreach (var item in this.ProtectablePorts)
                {
                    if (!CheckEntity(item))
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// 端口保护集合
        /// </summary>
        public ObservableCollection<ProtectionEntity> ProtectablePorts { get; set; } = new ObservableCollection<ProtectionEntity>();

        #endregion

        #region Save

        /// <summary>
        /// 保存端口保护配置
        /// </summary>
        /// <returns></returns>
        public override bool Save()
        {
            try
            {
                // CanSave's messages appear before any file work, and a failure returns false
                // without touching the file.
                if (!CanSave)
                {
                    return false;
                }

                // Builds Config with one Item per enabled entity. Disabled entities are left out
                // and reappear on the next Load as disabled defaults from the mapping. An enabled
                // Follow entity yields Type, Out and In attributes; other enabled types yield only
                // Type and Out.
                var root = new XElement("Config");
                foreach (var item in this.ProtectablePorts)
                {
                    var element = new XElement("Item");
                    if (item.IsEnable)
                    {
                        element.Add(new XAttribute("Type", item.Type));
                        element.Add(new XAttribute("Out", item.Path));
                        if (item.Type == ProtectionType.Follow || item.Type == ProtectionType.RFollow)
                        {
                            element.Add(new XAttribute("In", item.FollowPath));
                        }

                        root.Add(element);
                    }
                }

                // The OEM directory may not exist yet on a first save.
                if (!Directory.Exists(Phoenix.Instance.OEMConfigDir))
                {
                    Directory.CreateDirectory(Phoenix.Instance.OEMConfigDir);
                }

                // The XML is serialized to memory and handed to AtomicFileService.AtomicWriteEx as
                // a whole.
                using (var stream = new MemoryStream())
                {
                    root.Save(stream);
                    AtomicFileService.AtomicWriteEx(oemPath, stream);
                }

                return true;
            }
            catch (UnauthorizedAccessException e)
            {
                MessageBox.Show(ResourceService.GetString("NcConfig.Topology.PortProtectionFileCanNotAccess") + e.Message, ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }
            catch (IOException e)
            {
                MessageBox.Show(ResourceService.GetString("NcConfig.Topology.PortProtectionFileFailedSave") + e.Message, ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }
            catch (Exception e)
            {
                MessageBox.Show(ResourceService.GetString("NcConfig.Topology.PortProtectionFileFailedSave") + e.Message + "\n" + e.StackTrace, ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }
        }

        public override void Repeal()
        {
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// Acts only while a port protection view is open. The user is asked once, however many
        /// such views exist, because the loop returns after the first; Yes rebuilds the set through
        /// Load, replacing all in-memory edits.
        /// </summary>
        private void OnMappingLoaded(object sender, EventArgs e)
        {
            var views = SD.Workbench.ViewContentCollection.ToArray();
            foreach (var vc in views.Where(view => view is PortProtectionViewContent).Select(view => new { }))
            {
                var result = MessageBox.Show(ResourceService.GetString("NcConfig.Topology.PortMappingDataUpdata"), ResourceService.GetString("NcConfig.Topology.Information"), MessageBoxButton.YesNo);
                if (result == MessageBoxResult.Yes)
                {
                    this.Load();
                }

                return;
            }
        }

        /// <summary>
        /// 加载端口保护配置
        /// </summary>
        /// <param name="path"></param>
        private void GetPortProtectionConfig(string path)
        {
            try
            {
                if (!File.Exists(path))
                {
                    return;
                }

                XElement xml;
                using (var stream = AtomicFileService.AtomicReadEx(path, false))
                {
                    xml = XElement.Load(path);
                }
                // Each Item either becomes a new entity or updates a default entity built by
                // GetProtectedPorts. A missing or unparsable Type stays None, and In is kept only
                // for Follow and RFollow.
                var items = xml.Elements("Item");
                foreach (var item in items)
                {
                    var type = ProtectionType.None;
                    string inputPath = string.Empty;
                    string outputPath = string.Empty;

                    //保护类型
                    var typeAttribute = item.Attribute("Type");
                    ProtectionType t;
                    // Enum.TryParse also accepts numeric text, so a Type of 99 parses to an
                    // undefined value; CheckEntity rejects such values with Enum.IsDefined before
                    // saving.
                    if (typeAttribute != null && Enum.TryParse(typeAttribute.Value, out t))
                    {
                        type = t;
                    }

                    //跟随端口
                    var inputAttribute = item.Attribute("In");
                    if (inputAttribute != null)
                    {
                        if (type == ProtectionType.Follow || type == ProtectionType.RFollow)
                        {
                            inputPath = inputAttribute.Value;
                        }
                    }

                    //输出端口
                    var outputAttribute = item.Attribute("Out");
                    if (outputAttribute != null)
                    {
                        outputPath = outputAttribute.Value;
                    }

                    //映射文件中不存在的端口
                    if (this.outPorts.FirstOrDefault(p => p.Replace(Phoenix.Prefix_G, "").Replace(Phoenix.Prefix_Sharp, "") == outputPath.Replace(Phoenix.Prefix_G, "").Replace(Phoenix.Prefix_Sharp, "")) == null)
                    {
                        //保护端口
                        ProtectionEntity entity = new ProtectionEntity(-1, outputPath, true, type, inputPath);
                        // Addresses are compared with Phoenix.Prefix_G and Phoenix.Prefix_Sharp
                        // removed, so addresses differing only in those prefixes count as the same
                        // port. An unmatched item is added enabled with ID -1 and marks the set
                        // modified; CheckPath reports it invalid unless some mapping has that ID.
                        this.ProtectablePorts.Add(entity);

                        this.IsModified = true;
                    }
                    else
                    {
                        // The matched default entity is found by the same prefix-free comparison;
                        // SetData keeps its Path and writes enable, type and follow port straight
                        // to its fields, so loading sets no per-entity modified flags.
                        var tempEntity = default(ProtectionEntity);
                        foreach (var prota in this.ProtectablePorts)
                        {
                            if (prota.Path.Replace(Phoenix.Prefix_G, "").Replace(Phoenix.Prefix_Sharp, "") == outputPath.Replace(Phoenix.Prefix_G, "").Replace(Phoenix.Prefix_Sharp, ""))
                            {
                                tempEntity = prota;
                                break;
                            }
                        }

                        tempEntity.SetData(tempEntity.Path, true, type, inputPath);
                    }
                }
            }
            catch (XmlException e)
            {
                MessageBox.Show(string.Format(ResourceService.GetString("NcConfig.Topology.FilePathError"), path, e.Message), ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            catch (Exception e)
            {
                // Any other failure is shown with its stack trace; items applied before it stay in
                // the set.
                MessageBox.Show(e.Message + "\n" + e.StackTrace, ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// 从映射文件获取输出类的端口
        /// </summary>
        private void GetProtectedPorts()
        {
            // Each output mapping with a valid logic address gets a disabled entity of type None
            // carrying the mapping's ID, which later mapping events and validity checks match on.
            foreach (var outPort in PortMappingViewModel.Instance.PortMappings)
            {
                if (outPort.PortType == PortType.Output && !outPort.IsLogicAddressInValid)
                {
                    this.outPorts.Add(outPort.LogicAddress);

                    ProtectionEntity entity = new ProtectionEntity(outPort.ID, outPort.LogicAddress);
                    this.ProtectablePorts.Add(entity);
                }
            }
        }

        /// <summary>
        /// 检查数据
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        private bool CheckEntity(ProtectionEntity entity)
        {
            // Reading IsPathValid runs CheckPath, which refreshes HasSamePath, so the duplicate
            // check below sees current data. Path and duplicate checks apply to every entity; a
            // disabled one passes after them without type or follow checks.
            if (!entity.IsPathValid)
            {
                MessageBox.Show(string.Format(ResourceService.GetString("NcConfig.Topology.InvalidPort"), entity.Path), ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }

            if (entity.HasSamePath)
            {
                MessageBox.Show(string.Format(ResourceService.GetString("NcConfig.Topology.PortRepeat"), entity.Path), ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }

            if (!entity.IsEnable)
            {
                return true;
            }

            if (entity.Type == ProtectionType.None)
            {
                MessageBox.Show(string.Format(ResourceService.GetString("NcConfig.Topology.ProtectTypeIsEmpty"), entity.Path), ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }

            if (!Enum.IsDefined(typeof (ProtectionType), entity.Type))
            {
                MessageBox.Show(string.Format(ResourceService.GetString("NcConfig.Topology.ProtectTypeIsInvalid"), entity.Path), ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }

            // For types other than Follow and RFollow this is always true; for those two the
            // follow input must exist and share the output port's controller.
            if (!entity.IsFollowPathValid)
            {
                MessageBox.Show(string.Format(ResourceService.GetString("NcConfig.Topology.FollowPortInvalid"), entity.Path), ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 端口映射改变事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnMappingChanged(object sender, EventArgs args)
        {
            // Only valid output ports can add an entity. One already matching by ID or by
            // prefix-free address is left to its own MappingChanged handler.
            MappingPort map = sender as MappingPort;
            if (map != null)
            {
                if (map.IsInvalid || map.PortType != PortType.Output)
                {
                    return;
                }

                ProtectionEntity find = null;
                foreach (var port in ProtectablePorts)
                {
                    if (port.ID == map.ID || port.Path.Replace(Phoenix.Prefix_G, "").Replace(Phoenix.Prefix_Sharp, "") == map.LogicAddress.Replace(Phoenix.Prefix_G, "").Replace(Phoenix.Prefix_Sharp, ""))
                    {
                        find = port;
                        break;
                    }
                }

                if (find != null)
                {
                    return;
                }

                // A port that became a valid output after loading gets a default entity flagged
                // IsPathModified, and the set becomes modified.
                var entity = new ProtectionEntity(map.ID, map.LogicAddress)
                {
                    IsPathModified = true
                };
                ProtectablePorts.Add(entity);

                this.IsModified = true;
            }
        }
        #endregion

        #region Events

        internal event EventHandler IsModifiedChanged;

        public event EventHandler ProtectionChanged;

        /// <summary>
        /// Listeners receive the entity as sender; the IsModified setter passes null for the whole
        /// set.
        /// </summary>
        public void OnProtectionChanged(ProtectionEntity entity, EventArgs args)
        {
            this.ProtectionChanged?.Invoke(entity, args);
        }

        #endregion

        #region Dispose

        private bool isDisposed;
        /// <summary>
        /// Unhooks MappingChanged, disposes every entity so each unhooks as well, then nulls both
        /// collections; a second call returns at once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (this.isDisposed)
            {
                return;
            }

            if (disposing)
            {
                PortMappingViewModel.Instance.MappingChanged -= this.OnMappingChanged;
                outPorts.Clear();
                outPorts = null;

                foreach (var item in this.ProtectablePorts)
                {
                    item.Dispose();
                }
                this.ProtectablePorts.Clear();
                this.ProtectablePorts = null;
            }

            this.isDisposed = true;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
