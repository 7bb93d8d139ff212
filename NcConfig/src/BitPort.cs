/*
 * Models one bit-wide input or output port of a controller: its polarity, filter and description
 * settings, per-setting modified flags, and the links between the port and logical mapping
 * entries. The Polarity, filter, Description, MappingPath and ProtectionType setters report edits
 * through the static PortPropertyChanging/PortPropertyChanged events, so one listener sees changes
 * from every port. The sender is always null, and the port travels in
 * PortChangedArgs.TargetObject. Assigning MappingPath does several things: it unlinks the old
 * entries, finds or creates an entry in PortMappingViewModel.Instance.PortMappings for each
 * comma-separated logical address, and rebuilds Description from their texts. PortAddress, which
 * is written into linked entries, stays empty until CtrlName is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight;
using ICSharpCode.SharpDevelop;

namespace NcConfig
{
    /// <summary>
    /// Event data for BitPort's static change events; because they are raised with a null sender,
    /// TargetObject is the only way to tell which port changed.
    /// </summary>
    public class PortChangedArgs : EventArgs
    {
        public BitPort TargetObject { get; set; }
        public string PropertyName { get; set; }
        public object OldValue { get; set; }
        public object NewValue { get; set; }
    }

    public class BitPort : ObservableObject, ICloneable
    {
        /// <summary>
        /// Allowed filter intervals, filled once by the static constructor and shared by all ports.
        /// </summary>
        public static List<ushort> IntervalList;
        /// <summary>
        /// Raised before MappingPath changes (SetMappingPorts can suppress it), so handlers can
        /// capture the old state.
        /// </summary>
        public static event EventHandler<PortChangedArgs> PortPropertyChanging;
        public static event EventHandler<PortChangedArgs> PortPropertyChanged;

        /// <summary>
        /// Writes the backing fields directly, so no modified flag is set and no change event fires
        /// while a port is built. Inputs start with filtering off (false); outputs get null,
        /// meaning filtering cannot be set. The interval starts at 1, the first entry of
        /// IntervalList.
        /// </summary>
        public BitPort(string name, bool isIn, bool canSetPolarity, bool canSetFilter, bool polarity)
        {
            Name = name;
            IsIn = isIn;
            this.polarity = polarity;
            filterEnable = isIn ? (bool?)false : null;
            this.filterInterval = (ushort)1;
            CanSetPolarity = canSetPolarity;
            CanSetFilter = canSetFilter;
        }

        public BitPort(string ctrlName, string name, bool isIn, bool canSetPolarity, bool canSetFilter, bool polarity)
            : this(name, isIn, canSetPolarity, canSetFilter, polarity)
        {
            // Checked after the chained constructor has run; a null, empty or whitespace
            // controller name throws ArgumentNullException.
            if (string.IsNullOrWhiteSpace(ctrlName))
                throw new ArgumentNullException("ctrlName");
            CtrlName = ctrlName;
        }

        static BitPort()
        {
            IntervalList = new List<ushort>();
            // Sixteen powers of two, from 2^0 = 1 up to 2^15 = 32768, which still fits in a
            // ushort.
            for (ushort i = 0; i < 16; i++)
            {
                IntervalList.Add((ushort)Math.Pow(2, i));
            }
        }

        public string Name
        {
            get;
            private set;
        }

        internal string CtrlName { get; set; }

        /// <summary>
        /// Full physical address used to match mapping entries, e.g. CtrlName "X1" and Name "I0"
        /// give Phoenix.Prefix_Sharp + "X1.I0"; empty while CtrlName is blank.
        /// </summary>
        internal string PortAddress
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(CtrlName))
                    return Phoenix.Prefix_Sharp + CtrlName + "." + Name;
                else
                    return string.Empty;
            }
        }

        internal bool polarity;
        public bool Polarity
        {
            get
            {
                return polarity;
            }
            // Sets IsPolarityModified even when the new value equals the old one; the change is
            // reported through the static PortPropertyChanged event, with the previous value
            // captured first.
            set
            {
                bool b = polarity;
                this.polarity = value;
                IsPolarityModified = true;
                RaisePortPropertyChanged("Polarity", b, value);
            }
        }

        bool isPolarityModified;
        /// <summary>
        /// 值示Polarity是否已被修改s
        /// </summary>
        public bool IsPolarityModified
        {
            get
            {
                return isPolarityModified;
            }
            private set
            {
                isPolarityModified = value;
                // The name raised here matches the property name, so bindings to
                // IsPolarityModified are refreshed by this event.
                RaisePropertyChanged("IsPolarityModified");
            }
        }

        /// <summary>
        /// 值示Polarity是否能被修改
        /// </summary>
        public bool CanSetPolarity
        {
            get;
            private set;
        }

        /// <summary>
        /// The constructor overwrites this initializer: false for inputs, null for outputs.
        /// </summary>
        internal bool? filterEnable = false;
        /// <summary>
        /// 滤波是否使能，为null表示无法设置
        /// </summary>

        public bool? FilterEnable
        {
            get
            {
                return filterEnable;
            }
            // Same pattern as Polarity: any assignment, including an unchanged value, sets the
            // flag, and the old and new values go to PortPropertyChanged.
            set
            {
                bool? b = filterEnable;
                this.filterEnable = value;
                IsFilterEnableModified = true;
                RaisePortPropertyChanged("FilterEnable", b, value);
            }
        }

        bool isFilterEnableModified;
        /// <summary>
        /// 值示FilterEnable是否已被修改s
        /// </summary>
        public bool IsFilterEnableModified
        {
            get
            {
                return isFilterEnableModified;
            }
            private set
            {
                isFilterEnableModified = value;
                // The name raised here matches the property's casing too.
                RaisePropertyChanged("IsFilterEnableModified");
            }
        }

        internal ushort filterInterval;
        /// <summary>
        /// 滤波间隔
        /// </summary>
        public ushort FilterInterval
        {
            get
            {
                return filterInterval;
            }
            // Stores the value as given, then sets the modified flag and raises
            // PortPropertyChanged as Polarity does.
            set
            {
                ushort t = filterInterval;
                this.filterInterval = value;
                IsFilterIntervalModified = true;
                RaisePortPropertyChanged("FilterInterval", t, value);
            }
        }

        bool isFilterIntervalModified;
        /// <summary>
        /// 值示FilterInterval是否已被修改s
        /// </summary>
        public bool IsFilterIntervalModified
        {
            get
            {
                return isFilterIntervalModified;
            }
            private set
            {
                isFilterIntervalModified = value;
                RaisePropertyChanged("IsFilterIntervalModified");
            }
        }

        /// <summary>
        /// 值示Filter是否能被修改
        /// </summary>
        public bool CanSetFilter
        {
            get;
            private set;
        }
        /// <summary>
        /// Description's setter does not touch this flag; only Reset writes it.
        /// </summary>
        bool isDescriptionModified;
        /// <summary>
        /// 值示Description是否已被修改
        /// </summary>
        public bool IsDescriptionModified
        {
            get
            {
                return isDescriptionModified;
            }
            private set
            {
                isDescriptionModified = value;
                RaisePropertyChanged("IsDescriptionModified");
            }
        }

        /// <summary>
        /// 值示是否为输入端口
        /// </summary>
        public bool IsIn
        {
            get;
            private set;
        }


        /// <summary>
        /// Indicates the settings of popup has modified.
        /// </summary>
        public bool IsModified
        {
            // Only the polarity and filter flags count; description and mapping-path edits do not
            // make a port modified here.
            get
            {
                return IsPolarityModified || IsFilterEnableModified || IsFilterIntervalModified;
            }
        }

        public bool CanSet
        {
            get
            {
                return CanSetFilter || CanSetPolarity;
            }
        }

        /// <summary>
        /// 值示Description默认值
        /// </summary>
        public string DefaultDesc { get; private set; }

        /// <summary>
        /// Same expression as CanSet: true when either polarity or filter can be set.
        /// </summary>
        public bool CanShow
        {
            get { return CanSetPolarity || CanSetFilter; }
        }

        internal string description;
        /// <summary>
        /// Gets or sets the user description of the port.
        /// </summary>
        public string Description
        {
            get
            {
                return description;
            }
            // Raises the static event first and then the ordinary property notification; the
            // MappingPath setter also calls this to publish the rebuilt text.
            set
            {
                string temp = description;
                description = value;
                RaisePortPropertyChanged("Description", temp, value);
                RaisePropertyChanged(() => Description);
            }
        }

        /// <summary>
        /// Mapping entries currently linked to this port, kept in step with MappingPath by its
        /// setter and by SetMappingPorts.
        /// </summary>
        internal List<MappingPort> MappingPorts = new List<MappingPort>();
        private string mappingPath = string.Empty;
        public string MappingPath
        {
            get
            {
                return mappingPath;
            }
            set
            {
                // Assigning the same string does nothing: no events fire and no links change.
                if (this.mappingPath == value)
                    return;

                string oldMappingPath = this.mappingPath;
                // Splits on commas only; blank pieces are skipped below and each piece is trimmed,
                // while the untrimmed value is what gets stored.
                var logicAddresses = value.Split(',');
                string newDescription = string.Empty;

                // Raised before any link is touched, so handlers still see the old path and links.
                RaisePortPropertyChanging("MappingPath", oldMappingPath, value);

                #region 原来的映射点解除关联

                //原有的映射物理地址置为空
                MappingPorts.ToList().ForEach(o =>
                  {
                      // Only entries still pointing at this port are cleared; an entry already
                      // assigned elsewhere keeps its address. The list is copied with ToList
                      // before iterating.
                      if (NcConfigExtensions.Equals(o.PhysicalAddress, PortAddress, true))
                      {
                          o.PhysicalAddress = string.Empty;
                      }
                  });

                //清空映射点
                MappingPorts.Clear();

                //删除与当前关联的物理地址
                PortMappingViewModel.Instance.PortMappings.ForEach(
                  o =>
                  {
                      // A second sweep over the whole mapping collection catches entries that
                      // point at this port but were not in MappingPorts.
                      if (o.PhysicalAddress.Equals(PortAddress))
                      {
                          o.PhysicalAddress = string.Empty;
                      }
                  });

                #endregion

                #region 新的映射点进入关联

                foreach (string logicAddress in logicAddresses)
                {
                    if (!string.IsNullOrWhiteSpace(logicAddress))
                    {
                        // This local shadows the mappingPath field and holds one trimmed logical
                        // address.
                        string mappingPath = logicAddress.Trim();
                        // An existing entry with this logical address is reused; otherwise a new
                        // one is created flagged as modified, added to the shared collection, and
                        // the view model is marked modified.
                        var hit = PortMappingViewModel.Instance.PortMappings.FirstOrDefault(o => NcConfigExtensions.Equals(o.LogicAddress, mappingPath, true));
                        if (hit != null)
                        {
                            MappingPorts.Add(hit);
                        }
                        else
                        {
                            hit = new MappingPort(mappingPath, PortAddress, IsIn ? PortType.Input : PortType.Output) { IsLogicAddressModified = true, IsPhysicalAddressModified = true };
                            MappingPorts.Add(hit);
                            PortMappingViewModel.Instance.IsModified = true;
                            PortMappingViewModel.Instance.PortMappings.Add(hit);
                        }

                        // Description joins the entry texts: for "A,B" with texts "a" and "b" the
                        // result is "a, b". Array.IndexOf finds the first equal piece, and the
                        // separator is skipped while the text so far is blank.
                        newDescription += hit.Desc;
                        if (Array.IndexOf(logicAddresses, logicAddress) != logicAddresses.Count() - 1)
                            if (!string.IsNullOrWhiteSpace(newDescription))
                                newDescription += ", ";
                    }
                }

                // The flag starts true and is ANDed with each linked entry's IsModified after that
                // entry is pointed at this port. With links A (modified) and B (unmodified) it
                // ends false; with no links it stays true.
                IsMappingPathModified = true;
                MappingPorts.ToList().ForEach(o =>
                  {
                      o.PhysicalAddress = PortAddress;
                      IsMappingPathModified &= o.IsModified;
                  });

                #endregion

                // The field and Description change before the changed events, so handlers read the
                // new state; Description's setter raises its own events with the old text.
                this.mappingPath = value;
                Description = newDescription;

                RaisePortPropertyChanged("MappingPath", oldMappingPath, value);
                RaisePropertyChanged(() => MappingPath);
            }
        }

        bool isMappingPathModified;
        /// <summary>
        /// 值示MappingPath是否已被修改
        /// </summary>
        public bool IsMappingPathModified
        {
            get
            {
                return isMappingPathModified;
            }
            private set
            {
                isMappingPathModified = value;
                RaisePropertyChanged("IsMappingPathModified");
            }
        }

        private string protectionType = string.Empty;
        /// <summary>
        /// 端口保护类型
        /// </summary>
        public string ProtectionType
        {
            get
            {
                return protectionType;
            }
            set
            {
                string old = protectionType;
                this.protectionType = value;
                RaisePortPropertyChanged("ProtectionType", old, value);
                RaisePropertyChanged(() => ProtectionType);
            }
        }

        /// <summary>
        /// Replaces the links with the given entries without clearing or setting any entry's
        /// PhysicalAddress and without touching the modified flags; with isRaiseChanging false no
        /// Changing event is raised.
        /// </summary>
        public void SetMappingPorts(MappingPort[] ports, bool isRaiseChanging = true)
        {
            string oldDesc = description;
            string oldMappingPath = mappingPath;
            string newDesc = string.Empty;
            string newMappingPath = string.Empty;

            // Both values passed are the current path, because the new path is not built yet.
            if (isRaiseChanging)
                RaisePortPropertyChanging("MappingPath", oldMappingPath, MappingPath);
            MappingPorts.Clear();
            foreach (var port in ports)
            {
                MappingPorts.Add(port);
                // Logical addresses are always joined with ", ", while a description separator
                // follows only non-blank text. For addresses L1 and L2 with texts "" and "d2",
                // this gives "L1, L2" and "d2".
                newMappingPath += port.LogicAddress;
                newDesc += port.Desc;
                if (Array.IndexOf(ports, port) != ports.Count() - 1)
                {
                    newMappingPath += ", ";
                    if (!string.IsNullOrWhiteSpace(newDesc))
                        newDesc += ", ";
                }
            }

            // Fields are written directly, bypassing the MappingPath setter's relinking;
            // notifications follow once both are updated.
            description = newDesc;
            mappingPath = newMappingPath;
            RaisePropertyChanged(() => MappingPath);
            RaisePropertyChanged(() => Description);
            RaisePortPropertyChanged("MappingPath", oldMappingPath, MappingPath);
            RaisePortPropertyChanged("Description", oldDesc, Description);
        }

        /// <summary>
        /// Clears every modified flag, each raising its own property notification; the port's
        /// values stay as they are.
        /// </summary>
        internal void Reset()
        {
            IsDescriptionModified = false;
            IsFilterEnableModified = false;
            IsFilterIntervalModified = false;
            IsMappingPathModified = false;
            IsPolarityModified = false;
        }

        /// <summary>
        /// The handler is copied to a local before the null check, so an unsubscribe between check
        /// and call cannot leave it null.
        /// </summary>
        private void RaisePortPropertyChanged(string propertyName, object oldValue, object newValue)
        {
            var handler = PortPropertyChanged;
            if (handler != null)
                handler(null, new PortChangedArgs { TargetObject = this, PropertyName = propertyName, OldValue = oldValue, NewValue = newValue });
        }

        private void RaisePortPropertyChanging(string propertyName, object oldValue, object newValue)
        {
            var handler = PortPropertyChanging;
            if (handler != null)
                handler(null, new PortChangedArgs { TargetObject = this, PropertyName = propertyName, OldValue = oldValue, NewValue = newValue });
        }

        /// <summary>
        /// Copies identity, capabilities, polarity, CtrlName and filter settings only. Description,
        /// mapping path, linked entries, protection type and modified flags start fresh, and no
        /// event fires because fields are assigned directly.
        /// </summary>
        public object Clone()
        {
            return new BitPort(Name, IsIn, CanSetPolarity, CanSetFilter, polarity) { CtrlName = CtrlName, filterEnable = FilterEnable, filterInterval = FilterInterval };
        }

        /// <summary>
        /// Compares controller name, port name, polarity and filter settings; IsIn, description and
        /// mappings are ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            BitPort ob = obj as BitPort;
            if (ob != null)
            {
                return ob.CtrlName == CtrlName && ob.Name == Name && ob.FilterEnable == FilterEnable && ob.FilterInterval == FilterInterval && ob.Polarity == Polarity;
            }
            return false;
        }
    }
}
