/*
 * Holds one bindable row of the port-mapping grid: a logic address paired with a physical address,
 * which is parsed into an owning controller name and a port name. Editing either address stores
 * it, re-parses and validates it, marks the PortMappingViewModel singleton modified, asks it to
 * re-run its system-port and duplicate-address checks, and raises a mapping-changed event. Port
 * usage counters in PortMappingManager.Instance.PortsStatus are decremented before and incremented
 * after any change of controller or port, so each row counts once toward the port it points at.
 * The constructor subscribes to static view-model events, so Dispose must be called to detach
 * them.
 */
namespace NcConfig
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows.Data;

    using GalaSoft.MvvmLight;

    using ICSharpCode.SharpDevelop;

    using Utilities;

    /// <summary>
    /// 用于绑定到界面上的PortMapping
    /// </summary>
    public class MappingPort : ObservableObject, ICloneable, IDisposable
    {
        /// <summary>
        /// 计数器
        /// </summary>
        private static int count = 0;
        private bool isDefault;

        private string logicAddress;

        /// <summary>
        /// 逻辑地址是否改变
        /// </summary>
        private bool isLogicAddressModified;

        private string physicalAddress;

        /// <summary>
        /// 物理地址是否改变
        /// </summary>
        private bool isPhysicalAddressModified;

        /// <summary>
        /// Cached result of IsBrakePort; null means not yet computed, and every physical address
        /// change resets it to null.
        /// </summary>
        private bool? isBrakePort;

        private string physicalPortName = string.Empty;

        /// <summary>
        /// Cache behind CurrentPorts; it is cleared whenever the controller, port name or
        /// system-port filter changes so the next get rebuilds it.
        /// </summary>
        private readonly ObservableCollection<PortStatus> currentPorts = new ObservableCollection<PortStatus>();

        /// <summary>
        /// 刹车端口tag
        /// </summary>
        private string[] brakePortTag = PortMappingViewModel.BrakePortTag.ToArray();

        /// <summary>
        /// 电柜名称
        /// </summary>
        private string ownnerController = string.Empty;

        private bool isWrongMatch;

        private bool isPhysicalAddressInvalid;

        /// <summary>
        /// 逻辑地址是否非法
        /// </summary>
        private bool isLogicAddressInValid;

        private bool hasSameLogicAddress;

        /// <summary>
        /// 在逻辑地址中的索引号
        /// </summary>
        private int sameLogicAddressIndex = -1;

        /// <summary>
        /// 是否高亮显示相同的逻辑地址
        /// </summary>
        private bool isHighlightSameLogicAddress;

        /// <summary>
        /// 物理地址是否相同
        /// </summary>
        private bool hasSamePhysicalAddress;

        /// <summary>
        /// 在物理地址中的索引号
        /// </summary>
        private int samePhysicalAddressIndex = -1;

        /// <summary>
        /// 是否高亮显示相同的物理地址
        /// </summary>
        private bool isHighlightSamePhysicaAddress;

        /// <summary>
        /// 创建映射端口
        /// </summary>
        /// <param name="logicAddress">逻辑地址</param>
        /// <param name="physicalAddress">物理地址</param>
        /// <param name="portType">类型，输入 or 输出</param>
        public MappingPort(string logicAddress, string physicalAddress, PortType portType)
        {
            // These are static events, so the instance stays referenced and keeps reacting to them
            // until Dispose removes the same three handlers.
            DeviceConfigViewModel.ControllerChanged += OnControllerChanged;
            DeviceConfigViewModel.ReplaceControllerHandler += OnReplaceController;
            PortMappingViewModel.IsHideSystemPortChanged += OnIsHideSystemPortChanged;
            // Groups the shared controller list by its BusIndex property for the controller
            // selector.
            this.ControllerCollectionView = new ListCollectionView(PortMappingManager.Instance.ControllerConfigs);
            this.ControllerCollectionView.GroupDescriptions.Add(new PropertyGroupDescription("BusIndex"));

            PortType = portType;

            // Fields are written directly, bypassing the setters, so construction does not mark
            // the row or the view model modified and raises no mapping-changed event.
            this.logicAddress = logicAddress ?? string.Empty;
            this.physicalAddress = physicalAddress ?? string.Empty;

            // CheckPhysicalAddressInvalid also fills ownnerController and physicalPortName from
            // the parsed address; the system-port test and the usage count below depend on those
            // values.
            CheckLogicAddressInvalid(this.logicAddress);
            CheckPhysicalAddressInvalid(this.physicalAddress);

            if (!string.IsNullOrEmpty(this.physicalPortName))
            {
                this.IsSystemPort = this.physicalPortName.IsMatchWholeWord(PortMappingViewModel.SystemPortTag.ToArray());
            }

            // Counts this row against the parsed controller and port; a row whose port is not in
            // PortsStatus adds nothing.
            this.CheckPortUsedAfterSet();
            RaisePropertyChanged(() => PortType);

            // ID comes from a static counter shared by all instances, so the first row gets 0, the
            // next 1, and so on; Clone overwrites it afterwards.
            this.ID = count++;

            // Descriptions are keyed by the address with its prefix removed, so the lookup and the
            // read use the same stripped key; a null or unknown address leaves Desc null.
            if (logicAddress != null && PortMappingManager.Instance.Descriptions.ContainsKey(logicAddress.RemoveAddressPrefix()))
            {
                this.Desc = PortMappingManager.Instance.Descriptions[logicAddress.RemoveAddressPrefix()];
            }
        }

        /// <summary>
        /// When true, SetPhysicalAddress and both controller event handlers return early, so a
        /// default row keeps its physical address; it raises no change notification.
        /// </summary>
        internal bool IsDefault
        {
            get
            {
                return isDefault;
            }
            set
            {
                if (isDefault == value)
                {
                    return;
                }

                isDefault = value;
            }
        }

        /// <summary>
        /// 唯一ID
        /// </summary>
        public int ID { get; private set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string Desc { get; set; }

        /// <summary>
        /// control组CollectionView集合
        /// </summary>
        public ListCollectionView ControllerCollectionView { get; set; }

        /// <summary>
        /// 逻辑地址
        /// </summary>
        public string LogicAddress
        {
            get
            {
                return logicAddress;
            }
            set
            {
                // The value must not be null because Trim is called on it; surrounding spaces are
                // dropped, so " A " and "A" count as the same address and the early return
                // applies.
                value = value.Trim();

                if (value == logicAddress)
                {
                    return;
                }

                var oldValue = logicAddress;
                logicAddress = value;
                // Once set, the modified flag stays true; nothing in this class resets it.
                IsLogicAddressModified = true;
                RaisePropertyChanged(() => LogicAddress);
                CheckLogicAddressInvalid(logicAddress);

                PortMappingViewModel.Instance.IsModified = true;

                // Checks are run only after the new value is stored, so the view-model checks see
                // this row's new address.
                PortMappingViewModel.Instance.CheckSystemPortMappings();
                PortMappingViewModel.Instance.CheckHasSameLogicalAddress();
                PortMappingViewModel.Instance.CheckHasSamePhysicalAddress();

                PortMappingViewModel.Instance.RaiseMappingChanged(this, new MappingEventArgs() { Type = MappingChangedType.LogicPortChanged, OldValue = oldValue, NewValue = this.logicAddress });
            }
        }

        /// <summary>
        /// 逻辑地址是否改变
        /// </summary>
        public bool IsLogicAddressModified
        {
            get
            {
                return isLogicAddressModified;
            }
            set
            {
                isLogicAddressModified = value;
                RaisePropertyChanged(() => IsLogicAddressModified);
            }
        }

        /// <summary>
        /// True when either address has been edited since construction.
        /// </summary>
        public bool IsModified
        {
            get
            {
                return IsLogicAddressModified || IsPhysicalAddressModified;
            }
        }

        /// <summary>
        /// 物理端口名字
        /// </summary>
        public string PhysicalPortName
        {
            get
            {
                return physicalPortName;
            }
            set
            {
                // Blank names are ignored, so the port cannot be cleared through this property;
                // clearing happens by setting PhysicalAddress to blank.
                if (string.IsNullOrWhiteSpace(value))
                {
                    return;
                }

                if (value == physicalPortName)
                {
                    return;
                }

                // The old address is captured before any change so the mapping-changed event can
                // report it as OldValue.
                var preAddress = this.physicalAddress;

                // Releases the usage count on the old controller and port before the name changes,
                // then counts the new port once it is set.
                this.CheckPortUsedBeforeSet();

                physicalPortName = value;
                this.currentPorts.Clear();

                this.CheckPortUsedAfterSet();

                // Rebuilds the address as PhoenixPrefix + controller + "." + port, e.g. controller
                // "X_1" and port "P3" give PhoenixPrefix + "X_1.P3"; SetPhysicalAddress then
                // re-parses it and may overwrite the controller and port fields.
                this.SetPhysicalAddress(PortMappingViewModel.PhoenixPrefix + OwnnerController + '.' + physicalPortName, preAddress);

                // A port is a system port when its name matches one of the tags in
                // PortMappingViewModel.SystemPortTag as a whole word.
                this.IsSystemPort = this.physicalPortName.IsMatchWholeWord(PortMappingViewModel.SystemPortTag.ToArray());
            }
        }

        /// <summary>
        /// 驱动器名
        /// </summary>
        public string OwnnerController
        {
            get
            {
                return ownnerController;
            }
            set
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    return;
                }

                if (value == ownnerController)
                {
                    return;
                }

                // OldValue for the event is built here with a literal "#" rather than
                // PhoenixPrefix, from the controller and port in effect before the change.
                var preAddress = "#" + ownnerController + '.' + this.PhysicalPortName;

                this.CheckPortUsedBeforeSet();
                ownnerController = value;
                this.currentPorts.Clear();
                this.CheckPortUsedAfterSet();

                // With no port chosen yet the address holds only the prefix and controller name,
                // which the parser marks invalid until a port is added.
                if (this.PhysicalPortName == string.Empty)
                {
                    SetPhysicalAddress(PortMappingViewModel.PhoenixPrefix + ownnerController, string.Empty);
                }
                else
                {
                    SetPhysicalAddress(PortMappingViewModel.PhoenixPrefix + ownnerController + '.' + this.PhysicalPortName, preAddress);
                }
            }
        }

        /// <summary>
        /// 物理端口类型
        /// </summary>
        public PortType PortType { get; set; }

        /// <summary>
        /// 当前端口
        /// </summary>
        public ObservableCollection<PortStatus> CurrentPorts
        {
            get
            {
                // Returns null instead of an empty list when no controller is set, when the
                // controller is lost, when the type is neither Input nor Output, or when the
                // controller has no port table for that type.
                if (string.IsNullOrEmpty(this.OwnnerController))
                {
                    return null;
                }
                // A non-empty cache is returned as is; an empty one is rebuilt, so a controller
                // with no matching ports is scanned again on every get.
                if (this.currentPorts != null && this.currentPorts.Count > 0)
                {
                    return this.currentPorts;
                }

                this.currentPorts.Clear();
                // Port tables are keyed by the controller name without its "_" suffix, e.g. "X_2"
                // looks up "X", while PortsStatus below uses the full "X_2".
                var controllerName = this.OwnnerController.Split('_')[0];
                if (this.IsOwnnerContrllerLost)
                {
                    return null;
                }

                if (this.PortType != PortType.Output && this.PortType != PortType.Input)
                {
                    return null;
                }

                if (this.PortType == NcConfig.PortType.Input && !PortMappingManager.Instance.InputPorts.ContainsKey(controllerName))
                {
                    return null;
                }

                if (this.PortType == NcConfig.PortType.Output && !PortMappingManager.Instance.OutputPorts.ContainsKey(controllerName))
                {
                    return null;
                }

                // PortsStatus must contain the full controller name here; the checks above cover
                // only the stripped name in the input and output tables.
                var availablePorts = PortMappingManager.Instance.PortsStatus[this.OwnnerController];

                // When system ports are hidden, they are left out of the list; otherwise every
                // port of the same PortType is listed.
                if (PortMappingViewModel.IsHideSystemPort)
                {
                    availablePorts.ForEach(p =>
                    {
                        if (!p.Value.IsSystemPort && p.Value.PortType == this.PortType)
                        {
                            this.currentPorts.Add(p.Value);
                        }
                    });
                }
                else
                {
                    availablePorts.ForEach(p =>
                    {
                        if (p.Value.PortType == this.PortType)
                        {
                            this.currentPorts.Add(p.Value);
                        }
                    });
                }

                return this.currentPorts;
            }
        }

        /// <summary>
        /// 物理地址
        /// </summary>
        public string PhysicalAddress
        {
            get
            {
                return physicalAddress;
            }
            set
            {
                // As with LogicAddress, the value is trimmed before comparison and must not be
                // null.
                value = value.Trim();

                if (value == physicalAddress)
                {
                    return;
                }

                isBrakePort = null;
                // The usage count is moved from the old target to the parsed new one; if the row
                // is a default row, SetPhysicalAddress changes nothing and the count returns to
                // the same port.
                this.CheckPortUsedBeforeSet();
                this.SetPhysicalAddress(value, string.Empty);
                this.CheckPortUsedAfterSet();
            }
        }

        /// <summary>
        /// 设置物理端口信息
        /// </summary>
        private void SetPhysicalAddress(string address, string oldAddress = "")
        {
            // Default rows keep their physical address unchanged, whatever the caller passes.
            if (this.IsDefault)
            {
                return;
            }

            // The address is stored before validation because CheckPhysicalAddressInvalid derives
            // the controller and port fields from it and the view-model checks read it.
            physicalAddress = address;
            isBrakePort = null;
            IsPhysicalAddressModified = true;
            PortMappingViewModel.Instance.IsModified = true;

            CheckPhysicalAddressInvalid(physicalAddress);

            PortMappingViewModel.Instance.CheckSystemPortMappings();
            PortMappingViewModel.Instance.CheckHasSamePhysicalAddress();
            PortMappingViewModel.Instance.CheckHasSameLogicalAddress();

            // A blank address leaves no controller; CheckPhysicalAddressInvalid has already
            // cleared it, and this keeps the rule explicit.
            if (string.IsNullOrWhiteSpace(physicalAddress))
            {
                ownnerController = string.Empty;
            }

            RaisePropertyChanged(() => PhysicalAddress);
            RaisePropertyChanged(() => this.PortType);
            // oldAddress defaults to empty, so callers that pass nothing report an empty OldValue.
            PortMappingViewModel.Instance.RaiseMappingChanged(this, new MappingEventArgs() { Type = MappingChangedType.PhysicalPortChanged, OldValue = oldAddress, NewValue = this.physicalAddress });
        }

        /// <summary>
        /// 物理地址是否改变
        /// </summary>
        public bool IsPhysicalAddressModified
        {
            get
            {
                return isPhysicalAddressModified;
            }
            set
            {
                isPhysicalAddressModified = value;
                RaisePropertyChanged(() => IsPhysicalAddressModified);
            }
        }

        /// <summary>
        /// 物理端口是否是用户手写格式
        /// </summary>
        public bool IsPhysicalAddressUserDefine
        {
            get
            {
                // True for an address that passed the format check but names no recognised
                // controller, e.g. a well-formed address whose controller segment fails
                // CheckIsCtrlRight.
                return !this.IsPhysicalAddressInvalid && string.IsNullOrEmpty(this.OwnnerController);
            }
        }

        /// <summary>
        /// 控制器列表中是否已没有该control
        /// </summary>
        public bool IsOwnnerContrllerLost
        {
            get
            {
                if (string.IsNullOrEmpty(this.OwnnerController))
                {
                    return false;
                }

                // A row without a controller is never lost; one with a controller is lost when no
                // entry in ControllerConfigs has that exact ControllerNameWithIndex.
                if (PortMappingManager.Instance.ControllerConfigs.Where(o => o.ControllerNameWithIndex == this.OwnnerController).FirstOrDefault() != null)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// 是否是刹车端口
        /// </summary>
        public bool? IsBrakePort
        {
            get
            {
                // A blank address is never a brake port; otherwise the result is computed once per
                // address by whole-word matching against the brake port tags.
                if (string.IsNullOrWhiteSpace(physicalAddress))
                {
                    isBrakePort = false;
                }
                else if (isBrakePort == null)
                {
                    isBrakePort = physicalAddress.IsMatchWholeWord(brakePortTag);
                }

                return isBrakePort;
            }
        }

        /// <summary>
        /// 端口是否非法
        /// </summary>
        public bool IsPhysicalPortInvalid
        {
            get
            {
                // brake port can be blank
                if (this.IsBrakePort == true)
                {
                    // A brake port without a controller is invalid only when no controller name
                    // starts with "LD" or the first such controller has BusType.NonBus; with a
                    // controller it is always valid.
                    if (string.IsNullOrEmpty(this.OwnnerController))
                    {
                        var newPorts = PortMappingManager.Instance.ControllerConfigs.Where(o => o.ControllerName.StartsWith("LD")).FirstOrDefault();
                        return newPorts == null || newPorts.BusType == BusType.NonBus;
                    }
                    else
                    {
                        return false;
                    }
                }

                // For non-brake rows without a controller, only an empty address is acceptable;
                // any unparsed text counts as an invalid port.
                if (string.IsNullOrEmpty(this.OwnnerController))
                {
                    if (string.IsNullOrWhiteSpace(this.physicalAddress))
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }

                // Port tables are keyed by the name without its "_" suffix; a name found in
                // ControllerPorts makes the port valid before the type-specific tables are
                // consulted.
                var controllerName = this.OwnnerController.Split('_')[0];

                // this.PhysicalPortName can be string.Empty
                if (DeviceConfigViewModel.ControllerPorts[controllerName].Find(o => o.Name == this.PhysicalPortName) != null)
                {
                    return false;
                }

                if (this.PortType == PortType.Input)
                {
                    // An input port is invalid when it is missing from the controller's input
                    // list, except that "Handwheel_None" is accepted for controllers whose name
                    // starts with "LD" or "WH".
                    return !PortMappingManager.Instance.InputPorts[controllerName].Contains(this.PhysicalPortName) && (!(this.OwnnerController.StartsWith("LD") || this.OwnnerController.StartsWith("WH")) || this.PhysicalPortName != "Handwheel_None");
                }
                else
                {
                    return !PortMappingManager.Instance.OutputPorts[controllerName].Contains(this.PhysicalPortName);
                }
            }
        }

        /// <summary>
        /// control是否为以前的名字如ld_1现在为cse3p_ld_0
        /// </summary>
        public bool IsWrongMatch
        {
            get
            {
                return isWrongMatch;
            }

            internal set
            {
                if (value == this.IsWrongMatch)
                {
                    return;
                }

                isWrongMatch = value;
                RaisePropertyChanged(() => this.IsWrongMatch);
            }
        }

        /// <summary>
        /// 物理端口是否非法
        /// </summary>
        public bool IsPhysicalAddressInvalid
        {
            get
            {
                return isPhysicalAddressInvalid;
            }

            private set
            {
                if (value == isPhysicalAddressInvalid)
                {
                    return;
                }

                isPhysicalAddressInvalid = value;
                RaisePropertyChanged(() => IsPhysicalAddressInvalid);
            }
        }

        /// <summary>
        /// 逻辑地址是否非法
        /// </summary>
        public bool IsLogicAddressInValid
        {
            get
            {
                return isLogicAddressInValid;
            }

            private set
            {
                if (value == isLogicAddressInValid)
                {
                    return;
                }

                isLogicAddressInValid = value;
                RaisePropertyChanged(() => IsLogicAddressInValid);
            }
        }

        /// <summary>
        /// 逻辑地址是否有相同
        /// </summary>
        public bool HasSameLogicAddress
        {
            get
            {
                return hasSameLogicAddress;
            }

            internal set
            {
                if (value == hasSameLogicAddress)
                {
                    return;
                }

                hasSameLogicAddress = value;
                RaisePropertyChanged(() => HasSameLogicAddress);
            }
        }

        /// <summary>
        /// 在逻辑地址中的索引号
        /// </summary>
        public int SameLogicAddressIndex
        {
            get
            {
                return this.sameLogicAddressIndex;
            }

            internal set
            {
                if (value == this.sameLogicAddressIndex)
                {
                    return;
                }

                this.sameLogicAddressIndex = value;
                RaisePropertyChanged(() => SameLogicAddressIndex);
            }
        }

        /// <summary>
        /// 是否高亮显示相同的逻辑地址
        /// </summary>
        public bool IsHighlightSameLogicAddress
        {
            get
            {
                return isHighlightSameLogicAddress;
            }

            internal set
            {
                if (value == this.isHighlightSameLogicAddress)
                {
                    return;
                }

                this.isHighlightSameLogicAddress = value;
                RaisePropertyChanged(() => IsHighlightSameLogicAddress);
            }
        }

        /// <summary>
        /// 物理地址是否相同
        /// </summary>
        public bool HasSamePhysicalAddress
        {
            get
            {
                return hasSamePhysicalAddress;
            }

            internal set
            {
                if (value == hasSamePhysicalAddress)
                {
                    return;
                }

                hasSamePhysicalAddress = value;
                RaisePropertyChanged(() => this.HasSamePhysicalAddress);
            }
        }

        /// <summary>
        /// 在物理地址中的索引号
        /// </summary>
        public int SamePhysicaAddresslIndex
        {
            get
            {
                return this.samePhysicalAddressIndex;
            }

            internal set
            {
                if (value == this.samePhysicalAddressIndex)
                {
                    return;
                }

                this.samePhysicalAddressIndex = value;
                RaisePropertyChanged(() => SamePhysicaAddresslIndex);
            }
        }

        /// <summary>
        /// 是否高亮显示相同的物理地址
        /// </summary>
        public bool IsHighlightSamePhysicaAddress
        {
            get
            {
                return isHighlightSamePhysicaAddress;
            }

            internal set
            {
                if (value == this.isHighlightSamePhysicaAddress)
                {
                    return;
                }

                this.isHighlightSamePhysicaAddress = value;
                RaisePropertyChanged(() => IsHighlightSamePhysicaAddress);
            }
        }

        public bool IsInvalid
        {
            get
            {
                // Also treats a blank logic address as invalid, unlike CheckLogicAddressInvalid,
                // which leaves IsLogicAddressInValid false for blank input; the delete-invalid
                // command relies on this combined flag.
                return IsLogicAddressInValid
                    || IsPhysicalAddressInvalid
                    || IsOwnnerContrllerLost
                    || IsPhysicalPortInvalid
                    || string.IsNullOrWhiteSpace(LogicAddress);
            }
        }

        /// <summary>
        /// 是否为系统端口
        /// </summary>
        public bool IsSystemPort { get; private set; }

        /// <summary>
        /// 控制器变化处理
        /// </summary>
        private void OnControllerChanged(ControllerChangedArgs args)
        {
            if (this.IsDefault)
            {
                return;
            }

            // Only removals matter: if this row's controller is no longer listed, its physical
            // address is cleared, which also clears the controller and port through the parser.
            if (args.OperatorType.HasFlag(OperatorType.Remove))
            {
                if (this.IsOwnnerContrllerLost)
                {
                    this.SetPhysicalAddress(string.Empty);
                    RaisePropertyChanged(() => IsOwnnerContrllerLost);
                }
            }
        }

        /// <summary>
        /// 控制器替换处理
        /// </summary>
        /// <param name="oldCtrlName">旧控制器名</param>
        /// <param name="newCtrlName">新控制器名</param>
        private void OnReplaceController(string oldCtrlName, string newCtrlName)
        {
            if (this.IsDefault)
            {
                return;
            }

            // When this row uses the replaced controller, its address is rebuilt with the new name
            // while the port name is kept, e.g. "X_1.P3" becomes "Y_1.P3" if "X_1" is replaced by
            // "Y_1".
            if (oldCtrlName == this.OwnnerController)
            {
                var preAddress = "#" + ownnerController + '.' + this.PhysicalPortName;
                ownnerController = newCtrlName;
                if (this.PhysicalPortName == string.Empty)
                {
                    SetPhysicalAddress(PortMappingViewModel.PhoenixPrefix + ownnerController, string.Empty);
                }
                else
                {
                    SetPhysicalAddress(PortMappingViewModel.PhoenixPrefix + ownnerController + '.' + this.PhysicalPortName, preAddress);
                }
            }
            else
            {
                // Rows on other controllers keep their address; input rows re-store it, which
                // re-runs the checks, marks the row modified and raises a change, while output
                // rows are only re-validated.
                if (this.PortType == PortType.Input)
                {
                    SetPhysicalAddress(this.physicalAddress, string.Empty);
                }
                else
                {
                    CheckPhysicalAddressInvalid(this.PhysicalAddress);
                }
            }
        }

        /// <summary>
        /// 检查逻辑地址是否合法
        /// </summary>
        /// <param name="logicAddress"></param>
        private void CheckLogicAddressInvalid(string logicAddress)
        {
            // A blank logic address is not flagged here; only non-blank text is checked for prefix
            // and segment count.
            if (string.IsNullOrWhiteSpace(logicAddress))
            {
                if (this.IsLogicAddressInValid)
                {
                    this.IsLogicAddressInValid = false;
                }
                return;
            }

            // Any address not starting with Phoenix.Prefix_G or Phoenix.Prefix_Sharp is invalid.
            if (!logicAddress.StartsWith(Phoenix.Prefix_G) && !logicAddress.StartsWith(Phoenix.Prefix_Sharp))
            {
                this.IsLogicAddressInValid = true;
                return;
            }

            // Prefix_Sharp addresses need at least two dot-separated segments, e.g. one "."
            // inside, and may not end with "."; Prefix_G addresses need at least four segments.
            if (logicAddress.StartsWith(Phoenix.Prefix_Sharp))
            {
                if ((logicAddress.Split('.').Length < 2) || logicAddress.EndsWith("."))
                {
                    this.IsLogicAddressInValid = true;
                    return;
                }
            }
            else
            {
                if ((logicAddress.Split('.').Length < 4) || logicAddress.EndsWith("."))
                {
                    this.IsLogicAddressInValid = true;
                    return;
                }
            }

            IsLogicAddressInValid = false;
        }

        /// <summary>
        /// 检查物理地址是否合法
        /// </summary>
        /// <param name="physicalAddress"></param>
        private void CheckPhysicalAddressInvalid(string physicalAddress)
        {
            // A blank address clears the controller and port and is never flagged invalid.
            if (string.IsNullOrWhiteSpace(physicalAddress))
            {
                this.ownnerController = string.Empty;
                this.physicalPortName = string.Empty;
                this.RaisePropertiesChanged();
                if (IsPhysicalAddressInvalid)
                {
                    this.IsPhysicalAddressInvalid = false;
                }

                return;
            }

            if (physicalAddress.StartsWith(Phoenix.Prefix_Sharp))
            {
                // The Prefix_Sharp form is controller[.port]; the prefix is removed and the rest
                // is split on ".".
                var str = physicalAddress.Replace(Phoenix.Prefix_Sharp, "").Split('.');

                // A controller without a port is always flagged invalid, but a recognised
                // controller is still kept so the port list can be offered.
                if (str.Length == 1)
                {
                    IsPhysicalAddressInvalid = true;
                    if (!CheckIsCtrlRight(str[0]))
                    {
                        this.ownnerController = string.Empty;
                        this.physicalPortName = string.Empty;
                    }
                    else
                    {
                        this.ownnerController = str[0];
                        this.physicalPortName = string.Empty;
                    }
                }

                if (str.Length >= 2)
                {
                    // An unrecognised controller with a port part is accepted as user-defined text
                    // unless it ends with "."; controller and port stay empty.
                    if (!CheckIsCtrlRight(str[0]))
                    {
                        if (physicalAddress.EndsWith("."))
                        {
                            IsPhysicalAddressInvalid = true;
                        }
                        else
                        {
                            IsPhysicalAddressInvalid = false;
                        }

                        this.ownnerController = string.Empty;
                        this.physicalPortName = string.Empty;
                    }
                    else
                    {
                        // A recognised controller allows only "controller.port"; e.g. "X_1.P3" is
                        // valid, while "X_1.P3.Q" or "X_1.P3." is flagged but still records
                        // controller "X_1" and port "P3".
                        this.ownnerController = str[0];
                        this.physicalPortName = str[1];
                        if ((str.Length > 2) || physicalAddress.EndsWith("."))
                        {
                            IsPhysicalAddressInvalid = true;
                        }
                        else
                        {
                            IsPhysicalAddressInvalid = false;
                        }
                    }
                }
            }
            else
            {
                // The Prefix_G form is split whole, so the controller is segment 2 and the port
                // segment 3 (zero-based); fewer than three segments or a different prefix is
                // invalid.
                var str = physicalAddress.Split('.');

                if (!physicalAddress.StartsWith(Phoenix.Prefix_G) || str.Length < 3)
                {
                    IsPhysicalAddressInvalid = true;
                    this.ownnerController = string.Empty;
                    this.physicalPortName = string.Empty;
                    this.RaisePropertiesChanged();
                    return;
                }

                // Exactly three segments means a controller without a port, flagged invalid as in
                // the Prefix_Sharp branch.
                if (str.Length == 3)
                {
                    this.IsPhysicalAddressInvalid = true;

                    if (!this.CheckIsCtrlRight(str[2]))
                    {
                        this.ownnerController = string.Empty;
                        this.physicalPortName = string.Empty;
                    }
                    else
                    {
                        this.ownnerController = str[2];
                        this.physicalPortName = string.Empty;
                    }
                }

                // Four segments form a complete address; more than four, or a trailing ".", is
                // flagged invalid, and an unrecognised controller is accepted as user-defined
                // text.
                if (str.Length >= 4)
                {
                    if (!this.CheckIsCtrlRight(str[2]))
                    {
                        if (physicalAddress.EndsWith("."))
                        {
                            this.IsPhysicalAddressInvalid = true;
                        }
                        else
                        {
                            this.IsPhysicalAddressInvalid = false;
                        }

                        this.ownnerController = string.Empty;
                        this.physicalPortName = string.Empty;
                    }
                    else
                    {
                        this.ownnerController = str[2];
                        this.physicalPortName = str[3];
                        if (str.Length > 4 || physicalAddress.EndsWith("."))
                        {
                            this.IsPhysicalAddressInvalid = true;
                        }
                        else
                        {
                            this.IsPhysicalAddressInvalid = false;
                        }
                    }
                }
            }

            // The fields were written directly, so bindings for the derived properties are
            // refreshed here.
            this.RaisePropertiesChanged();
        }

        /// <summary>
        /// Notifies every property whose value is derived from ownnerController or
        /// physicalPortName.
        /// </summary>
        private void RaisePropertiesChanged()
        {
            RaisePropertyChanged(() => this.PortType);
            RaisePropertyChanged(() => this.OwnnerController);
            RaisePropertyChanged(() => this.CurrentPorts);
            RaisePropertyChanged(() => this.PhysicalPortName);
            RaisePropertyChanged(() => IsOwnnerContrllerLost);
            RaisePropertyChanged(() => IsPhysicalPortInvalid);
        }

        /// <summary>
        /// control组名称是否格式正确
        /// </summary>
        /// <param name="ctrl">control组名称</param>
        /// <returns>是否格式正确</returns>
        private bool CheckIsCtrlRight(string ctrl)
        {
            // A valid controller name is "Name" or "Name_N" where Name is a key of InputPorts and
            // N is a positive integer; e.g. "X_2" passes, "X_0", "X_a" and "X_1_2" fail.
            var str = ctrl.Split('_');

            if (str.Length != 1 && str.Length != 2)
            {
                return false;
            }

            if (str.Length == 1)
            {
                if (PortMappingManager.Instance.InputPorts.ContainsKey(str[0]))
                {
                    return true;
                }

                return false;
            }

            // The input port table is consulted for both input and output rows.
            var num = 0;
            if (PortMappingManager.Instance.InputPorts.ContainsKey(str[0]) && int.TryParse(str[1], out num) && num > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// portmapping面板隐藏系统端口发生变化
        /// </summary>
        private void OnIsHideSystemPortChanged(object o, EventArgs e)
        {
            // Dropping the cache makes the next CurrentPorts get rebuild it with the new filter.
            this.currentPorts.Clear();
            RaisePropertyChanged(() => this.CurrentPorts);
        }

        /// <summary>
        /// 设置前相应端口使用数目减一
        /// </summary>
        private void CheckPortUsedBeforeSet()
        {
            // Does nothing when the controller or port is not in PortsStatus, for example when
            // either is empty, so only known ports are counted.
            if (PortMappingManager.Instance.PortsStatus.ContainsKey(this.OwnnerController)
                && PortMappingManager.Instance.PortsStatus[this.OwnnerController].ContainsKey(this.PhysicalPortName))
            {
                PortMappingManager.Instance.PortsStatus[this.OwnnerController][this.PhysicalPortName].UsageCounter--;
            }

            RaisePropertyChanged(() => this.CurrentPorts);
        }

        /// <summary>
        /// 设置后相应端口使用数目加一
        /// </summary>
        private void CheckPortUsedAfterSet()
        {
            // Must be paired with CheckPortUsedBeforeSet around every change of controller or
            // port, or usage counts drift.
            if (PortMappingManager.Instance.PortsStatus.ContainsKey(this.OwnnerController)
                && PortMappingManager.Instance.PortsStatus[this.OwnnerController].ContainsKey(this.PhysicalPortName))
            {
                PortMappingManager.Instance.PortsStatus[this.OwnnerController][this.PhysicalPortName].UsageCounter++;
            }

            RaisePropertyChanged(() => this.CurrentPorts);
        }

        public object Clone()
        {
            // The copy is built through the constructor, so it re-parses the addresses, counts its
            // port usage, subscribes to the static events and takes a fresh counter value before
            // its ID is overwritten with this one.
            var portMapping = new MappingPort(this.LogicAddress, this.PhysicalAddress, PortType);
            portMapping.ID = this.ID;
            return portMapping;
        }

        public object Clone(bool isDefault)
        {
            var portMapping = new MappingPort(this.LogicAddress, this.PhysicalAddress, PortType);
            portMapping.ID = this.ID;
            // IsDefault is set only after construction, so the constructor has already parsed the
            // address and counted usage for the copy.
            portMapping.IsDefault = isDefault;
            return portMapping;
        }

        /// <summary>
        /// 释放
        /// </summary>
        public void Dispose()
        {
            // Removes the handlers added in the constructor; after this the row no longer follows
            // controller changes.
            DeviceConfigViewModel.ControllerChanged -= this.OnControllerChanged;
            DeviceConfigViewModel.ReplaceControllerHandler -= this.OnReplaceController;
            PortMappingViewModel.IsHideSystemPortChanged -= OnIsHideSystemPortChanged;
        }
    }
}
