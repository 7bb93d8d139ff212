/*
 * Holds one output port's protection setting: its path and description from the port mapping, an
 * enable flag, a protection type and, for Follow and RFollow, an input port to follow. Validity is
 * not stored but recomputed on each read from PortMappingViewModel.Instance.PortMappings, matching
 * this entity's mapping by ID. From construction until Dispose each entity listens to
 * MappingChanged, taking over its own port's new address and re-announcing validity when related
 * ports change. Public setters flag the changed field and set
 * PortProtectionViewModelEx.Instance.IsModified, while SetData fills fields silently for loading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight;
using NcConfig.Topology.AddIns.MappingPath;
using Topology.Utils;

namespace NcConfig
{
    /// <summary>
    /// ProtectionEntity
    /// </summary>
    public class ProtectionEntity : ObservableObject, IDisposable
    {
        /// <summary>
        /// ID is the mapping's ID, or -1 for a saved item with no mapped port. SetData writes
        /// fields directly, so a new entity starts with every modified flag false; removing the
        /// handler before adding it keeps a single subscription.
        /// </summary>
        public ProtectionEntity(int id, string path, bool isEnable = false, ProtectionType type = ProtectionType.None, string followPath = "")
        {
            ID = id;
            this.SetData(path, isEnable, type, followPath);

            PortMappingViewModel.Instance.MappingChanged -= this.OnMappingChanged;
            PortMappingViewModel.Instance.MappingChanged += this.OnMappingChanged;
        }

        /// <summary>
        /// 端口ID
        /// </summary>
        public int ID { get; private set; }

        #region Properties

        #region Path
        /// <summary>
        /// 保护端口
        /// </summary>
        private string path = string.Empty;
        /// <summary>
        /// Changes only from inside this class, when the mapping with this ID reports a new
        /// address; a real change flags both the entity and the whole set as modified.
        /// </summary>
        public string Path
        {
            get
            {
                return this.path;
            }

            private set
            {
                if (this.path == value)
                {
                    return;
                }

                this.path = value;
                this.IsPathModified = true;

                PortProtectionViewModelEx.Instance.IsModified = true;
                this.RaisePropertyChanged("Path");
            }
        }
        #endregion

        #region Desc
        /// <summary>
        /// 端口描述
        /// </summary>
        private string desc = string.Empty;
        /// <summary>
        /// Copied from the mapping's description; it does not touch the modified state.
        /// </summary>
        public string Desc
        {
            get
            {
                return desc;
            }

            private set
            {
                if (desc == value)
                {
                    return;
                }

                desc = value;
                this.RaisePropertyChanged(() => this.Desc);
            }
        }
        #endregion

        #region IsPathModified
        /// <summary>
        /// 保护端口原始数据和当前数据是否一致
        /// </summary>
        private bool isPathModified;
        /// <summary>
        /// The public setter lets the view model flag entities it adds after loading.
        /// </summary>
        public bool IsPathModified
        {
            get
            {
                return this.isPathModified;
            }

            set
            {
                if (value == this.isPathModified)
                {
                    return;
                }

                this.isPathModified = value;
                this.RaisePropertyChanged("IsPathModified");
            }
        }
        #endregion

        #region IsPathValid
        /// <summary>
        /// 保护端口是否有效
        /// </summary>
        public bool IsPathValid
        {
            // Each read runs CheckPath, which also updates HasSamePath and may set the set's
            // IsModified, so reading has side effects; HasSamePath is only as current as the last
            // read here.
            get
            {
                return CheckPath();
            }
        }
        #endregion

        #region HasSamePath
        /// <summary>
        /// 保护端口是否有相同的
        /// </summary>
        public bool HasSamePath { get; private set; }
        #endregion

        #region IsEnable
        /// <summary>
        /// IsEnable
        /// </summary>
        private bool isEnable;
        public bool IsEnable
        {
            get
            {
                return this.isEnable;
            }

            // Disabling resets Type to None, and the Type setter then clears FollowPath: turning
            // off a Follow entity with a follow port leaves Type None and FollowPath empty, with
            // IsEnableModified, IsTypeModified and IsFollowPathModified all set.
            set
            {
                if (value == this.isEnable)
                {
                    return;
                }

                this.isEnable = value;

                if (!value)
                {
                    this.Type = ProtectionType.None;
                }

                this.IsEnableModified = true;
                PortProtectionViewModelEx.Instance.IsModified = true;

                this.RaisePropertyChanged("IsEnable");
            }
        }
        #endregion

        #region IsEnableModified
        /// <summary>
        /// IsEnable原始数据和当前数据是否一致
        /// </summary>
        private bool isEnableModified;
        public bool IsEnableModified
        {
            get
            {
                return this.isEnableModified;
            }

            private set
            {
                if (this.isEnableModified == value)
                {
                    return;
                }

                this.isEnableModified = value;
                this.RaisePropertyChanged("IsEnableModified");
            }
        }
        #endregion

        #region Type
        /// <summary>
        /// 保护类型
        /// </summary>
        private ProtectionType type = ProtectionType.None;
        public ProtectionType Type
        {
            get
            {
                return type;
            }

            // Any type but Follow or RFollow clears FollowPath, so a follow port does not survive
            // a change to a non-follow type.
            set
            {
                if (value == type)
                {
                    return;
                }

                type = value;

                if (value != ProtectionType.Follow && value != ProtectionType.RFollow)
                {
                    this.FollowPath = string.Empty;
                }

                this.IsTypeModified = true;
                PortProtectionViewModelEx.Instance.IsModified = true;
                this.RaisePropertyChanged("Type");
            }
        }
        #endregion

        #region IsTypeModified
        /// <summary>
        /// Type原始数据和当前数据是否一致
        /// </summary>
        private bool isTypeModified;
        public bool IsTypeModified
        {
            get
            {
                return this.isTypeModified;
            }

            private set
            {
                if (this.isTypeModified == value)
                {
                    return;
                }

                this.isTypeModified = value;
                this.RaisePropertyChanged("IsTypeModified");
            }
        }
        #endregion

        #region FollowPath
        /// <summary>
        /// 跟随端口
        /// </summary>
        private string followPath = string.Empty;
        public string FollowPath
        {
            get
            {
                return followPath;
            }

            // Nothing is validated here; IsFollowPathValid checks the port against the mapping
            // when read.
            set
            {
                if (followPath == value)
                {
                    return;
                }

                followPath = value;

                this.IsFollowPathModified = true;
                PortProtectionViewModelEx.Instance.IsModified = true;
                this.RaisePropertyChanged("FollowPath");
            }
        }
        #endregion

        #region IsFollowPathModified
        /// <summary>
        /// FollowPath原始数据和当前数据是否一致
        /// </summary>
        private bool isFollowPathModified;
        public bool IsFollowPathModified
        {
            get
            {
                return this.isFollowPathModified;
            }

            private set
            {
                if (value == this.isFollowPathModified)
                {
                    return;
                }

                this.isFollowPathModified = value;
                this.RaisePropertyChanged("IsFollowPathModified");
            }
        }
        #endregion

        #region IsFollowPathValid
        /// <summary>
        /// FollowPath合法
        /// </summary>
        public bool IsFollowPathValid
        {
            // Non-follow types are valid without a check. For Follow and RFollow, a failed
            // CheckFollowPath also marks the set modified as a side effect of reading.
            get
            {
                if (this.Type != ProtectionType.Follow && this.Type != ProtectionType.RFollow)
                {
                    return true;
                }

                var isValid = CheckFollowPath();
                if (!isValid)
                {
                    PortProtectionViewModelEx.Instance.IsModified = true;
                }
                return isValid;
            }
        }
        #endregion

        #region InputPathCollection
        /// <summary>
        /// 输入端口集合
        /// </summary>
        private List<string> inputPathCollection = new List<string>();
        public List<string> InputPathCollection
        {
            // Rebuilt on every read into the same list instance, so a reference returned earlier
            // changes too. It finds the controller owning this entity's valid output mapping by
            // ID, then collects the sorted addresses of valid inputs owned by that controller. If
            // no output mapping has this ID, controller stays null and only inputs whose owner
            // controller is null are listed.
            get
            {
                this.inputPathCollection.Clear();
                string controller = null;

                foreach (var one in PortMappingViewModel.Instance.PortMappings)
                {
                    if (!one.IsInvalid && one.PortType == PortType.Output && one.ID == this.ID)
                    {
                        controller = one.OwnnerController;
                        break;
                    }
                }

                foreach (var one in PortMappingViewModel.Instance.PortMappings)
                {
                    if (one.PortType == PortType.Input && !one.IsInvalid)
                    {
                        if (one.OwnnerController == controller)
                        {
                            inputPathCollection.Add(one.LogicAddress);
                        }
                    }
                }

                this.inputPathCollection.Sort();
                return this.inputPathCollection;
            }
        }
        #endregion

        #endregion

        #region Private Method

        /// <summary>
        /// Writes backing fields instead of using the setters, so no modified flag changes and the
        /// set's IsModified is left alone. followPath is replaced only for Follow and RFollow; for
        /// other types the field keeps its previous value.
        /// </summary>
        internal void SetData(string path, bool isEnable = false, ProtectionType type = ProtectionType.None, string followPath =  "")
        {
            this.path = path;
            this.isEnable = isEnable;
            this.type = type;

            if (type == ProtectionType.Follow || type == ProtectionType.RFollow)
            {
                this.followPath = followPath;
            }

            // The lookup uses exact address text, unlike the prefix-free comparisons elsewhere;
            // without a match desc keeps its previous value.
            var map = PortMappingViewModel.Instance.PortMappings.FirstOrDefault(o => o.LogicAddress == path);
            if (map != null)
            {
                this.desc = map.Desc;
            }

            // Both validity values are computed, so bound views are told to read them again.
            this.RaisePropertyChanged("IsPathValid");
            this.RaisePropertyChanged("IsFollowPathValid");
        }

        /// <summary>
        /// 检查端口的合法性
        /// </summary>
        /// <returns></returns>
        private bool CheckPath()
        {
            // Valid when an output mapping with a valid address carries this entity's ID; the
            // address text itself is not compared. That mapping also supplies HasSamePath from
            // HasSameLogicAddress.
            foreach (var map in PortMappingViewModel.Instance.PortMappings)
            {
                if (map.PortType == PortType.Output && !map.IsLogicAddressInValid && map.ID == this.ID)
                {
                    this.HasSamePath = map.HasSameLogicAddress;
                    if (this.HasSamePath)
                    {
                        PortProtectionViewModelEx.Instance.IsModified = true;
                    }

                    this.RaisePropertyChanged("HasSamePath");

                    return true;
                }
            }

            // A port with no matching mapping marks the whole set modified, as a duplicate does
            // above.
            PortProtectionViewModelEx.Instance.IsModified = true;
            return false;
        }

        /// <summary>
        /// 检查跟随端口的合法性
        /// </summary>
        /// <returns></returns>
        private bool CheckFollowPath()
        {
            // Valid only when the output mapping found by ID and the first valid input with the
            // same prefix-free address both have non-blank owner controllers and these are equal.
            // An output on controller A following an input on controller B fails.
            if (string.IsNullOrWhiteSpace(this.followPath))
            {
                return false;
            }

            string outController = null;
            string inController = null;

            foreach (var map in PortMappingViewModel.Instance.PortMappings)
            {
                if (map.PortType == PortType.Output && !map.IsInvalid && map.ID == this.ID)
                {
                    outController = map.OwnnerController;
                    break;
                }
            }

            foreach (var map in PortMappingViewModel.Instance.PortMappings)
            {
                if (map.PortType == PortType.Input && !map.IsInvalid && map.LogicAddress.Replace(Phoenix.Prefix_G, "").Replace(Phoenix.Prefix_Sharp, "") == this.FollowPath.Replace(Phoenix.Prefix_G, "").Replace(Phoenix.Prefix_Sharp, ""))
                {
                    inController = map.OwnnerController;
                    break;
                }
            }

            if (string.IsNullOrWhiteSpace(outController) || string.IsNullOrWhiteSpace(inController))
            {
                return false;
            }

            return outController == inController;
        }

        /// <summary>
        /// 映射端口改变事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnMappingChanged(object sender, EventArgs args)
        {
            // The sender is the changed mapping port and the args carry its previous address in
            // OldValue. Depending on which port changed, the entity either takes over the new
            // address or only re-announces validity so views read it again.
            var map = sender as MappingPort;
            if (map != null)
            {
                MappingEventArgs margs = args as MappingEventArgs;

                // A change to an input port refreshes follow validity when its new or old address
                // matches this entity's follow port.
                if (map.PortType == PortType.Input)
                {
                    if (!string.IsNullOrWhiteSpace(this.FollowPath) &&
                        (map.LogicAddress.Replace(Phoenix.Prefix_G, "").Replace(Phoenix.Prefix_Sharp, "") == this.FollowPath.Replace(Phoenix.Prefix_G, "").Replace(Phoenix.Prefix_Sharp, "") ||
                         (!string.IsNullOrWhiteSpace(margs.OldValue) && margs.OldValue.Replace(Phoenix.Prefix_G, "").Replace(Phoenix.Prefix_Sharp, "") == this.FollowPath.Replace(Phoenix.Prefix_G, "").Replace(Phoenix.Prefix_Sharp, ""))))
                    {
                        this.RaisePropertyChanged("IsFollowPathValid");
                    }

                    return;
                }

                // Changes to analog input ports are ignored here.
                if (map.IsInvalid || map.PortType == PortType.InputAnalog)
                {
                    return;
                }

                // For this entity's own port, the Path setter takes the new address, marking
                // entity and set modified if it differs.
                if (map.ID == this.ID)
                {
                    this.Path = map.LogicAddress;
                    this.Desc = map.Desc;
                    this.RaisePropertyChanged("IsPathValid");
                    this.RaisePropertyChanged("IsFollowPathValid");
                }
                else
                {
                    // For another port with no previous address nothing happens, even when its new
                    // address matches.
                    if (string.IsNullOrWhiteSpace(margs.OldValue))
                    {
                        return;
                    }

                    // Another port taking or leaving this entity's address can create or end a
                    // duplicate, so path validity is re-announced.
                    if (map.LogicAddress.Replace(Phoenix.Prefix_G, "").Replace(Phoenix.Prefix_Sharp, "") == this.Path.Replace(Phoenix.Prefix_G, "").Replace(Phoenix.Prefix_Sharp, "") ||
                        margs.OldValue.Replace(Phoenix.Prefix_G, "").Replace(Phoenix.Prefix_Sharp, "") == this.Path.Replace(Phoenix.Prefix_G, "").Replace(Phoenix.Prefix_Sharp, ""))
                    {
                        this.RaisePropertyChanged("IsPathValid");
                        this.RaisePropertyChanged("IsFollowPathValid");
                    }
                    else
                    {
                        if (string.IsNullOrWhiteSpace(this.FollowPath))
                        {
                            return;
                        }

                        // Otherwise only follow validity can change, when the other port's new or
                        // old address equals the follow port.
                        if (map.LogicAddress.Replace(Phoenix.Prefix_G, "").Replace(Phoenix.Prefix_Sharp, "") == this.FollowPath.Replace(Phoenix.Prefix_G, "").Replace(Phoenix.Prefix_Sharp, "") ||
                            margs.OldValue.Replace(Phoenix.Prefix_G, "").Replace(Phoenix.Prefix_Sharp, "") == this.FollowPath.Replace(Phoenix.Prefix_G, "").Replace(Phoenix.Prefix_Sharp, ""))
                        {
                            this.RaisePropertyChanged("IsFollowPathValid");
                        }
                    }
                }
            }
        }

        #endregion

        #region Dispose

        private bool isDisposed;
        /// <summary>
        /// Called for each entity by PortProtectionViewModelEx.Dispose; unhooks MappingChanged so
        /// the mapping view model no longer calls into this entity, drops the input list, and
        /// returns at once on a repeat call.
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
                inputPathCollection.Clear();
                inputPathCollection = null;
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
