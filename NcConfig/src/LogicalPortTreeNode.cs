/*
 * One node of the logical-port tree, which is built from dotted logical addresses. A node with
 * children shows them through its own sorted, filterable view. A node without children stands for
 * a single mapping port. LogicalPort, PortType and DisplayName return port data only while
 * ItemsSource is empty, so the same node reads differently once children are added. SetFilter and
 * Refresh walk down through the children, so a filter set on a root reaches every level.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Data;
using ICSharpCode.Core;
using ICSharpCode.Core.Presentation;
using ICSharpCode.SharpDevelop;
using GalaSoft.MvvmLight;

namespace NcConfig
{
    /// <summary>
    /// 逻辑口树节点
    /// </summary>
    public class LogicalPortTreeNode : ViewModelBase, ILogicalPortNode
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public LogicalPortTreeNode(MappingPort mappingPort, string name, bool isSystemPort)
        {
            MappingPort = mappingPort;
            logicalPort = mappingPort.LogicAddress;
            portType = mappingPort.PortType;
            Desc = mappingPort.Desc;
            Name = name;
            IsSystemPort = isSystemPort;
            // Items is a view over the collection that ItemsSource holds at this point. Children
            // must therefore be added to that collection for Items to show them.
            Items = CollectionViewSource.GetDefaultView(ItemsSource);
            // Children sort by their own SortDescription, which puts an extra "__" before the key
            // of any node that has children.
            Items.SortDescriptions.Add(new SortDescription("SortDescription", ListSortDirection.Ascending));
        }

        public LogicalPortTreeNode(MappingPort mappingPort, string name, string nameDesc, bool isSystemPort) :
            this(mappingPort, name, isSystemPort)
        {
            // This runs after the chained constructor. The stored nameDesc becomes the
            // resource-key suffix that NameDesc looks up.
            this.nameDesc = nameDesc;
        }

        /// <summary>
        /// 节点对应的映射口信息
        /// </summary>
        public MappingPort MappingPort
        {
            get;
            private set;
        }

        private readonly string logicalPort = string.Empty;
        /// <summary>
        /// 逻辑口地址
        /// </summary>
        public string LogicalPort
        {
            get
            {
                // A node with children stands for no single port, so its address reads as empty.
                if (ItemsSource.Count == 0)
                {
                    return logicalPort;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// 节点名称
        /// </summary>
        public string Name { get; private set; } = string.Empty;

        /// <summary>
        /// 节点名称描述
        /// </summary>
        public string NameDesc
        {
            get
            {
                // If the lookup throws, TopologyHelper.GetAxesName(Name) is used when it is
                // non-empty. Otherwise the raw nameDesc is returned. The lookup runs again on
                // every read.
                string modifyName = this.nameDesc;
                try
                {
                    modifyName = SD.ResourceService.GetString("NcConfig.Topology.NodeDesc." + this.nameDesc);
                }
                catch
                {
                    string axesName = ConfigHelper.TopologyHelper.GetAxesName(Name);
                    if (!string.IsNullOrEmpty(axesName))
                    {
                        modifyName = axesName;
                    }
                }
                return modifyName;
            }
            set
            {
                // The check compares against the raw stored value, not the looked-up text.
                if (value == nameDesc)
                {
                    return;
                }
                nameDesc = value;
                RaisePropertyChanged(() => NameDesc);
            }
        }

        private string nameDesc = string.Empty;

        /// <summary>
        /// 逻辑口描述
        /// </summary>
        public string Desc { get; } = string.Empty;

        /// <summary>
        /// 显示名称
        /// </summary>
        public string DisplayName
        {
            get
            {
                // A leaf with a description shows it beside its Name. For example, Desc "Start"
                // with Name "3" gives "Start (3)". Otherwise NameDesc is used, or Name when
                // NameDesc is blank.
                if (ItemsSource.Count == 0 && !string.IsNullOrWhiteSpace(Desc))
                {
                    return Desc + " (" + Name + ")";
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(NameDesc))
                    {
                        return NameDesc;
                    }
                    else
                    {
                        return Name;
                    }
                }
            }
        }

        private readonly PortType portType;
        public PortType PortType
        {
            get
            {
                // A node with children reports PortType.Invalid instead of the port type it was
                // built with.
                if (ItemsSource.Count == 0)
                {
                    return portType;
                }
                return PortType.Invalid;
            }
        }

        public ObservableCollection<LogicalPortTreeNode> ItemsSource { get; set; } = new ObservableCollection<LogicalPortTreeNode>();

        public ICollectionView Items
        {
            get;
        }

        private string pinyin;
        public string Pinyin
        {
            get
            {
                if (string.IsNullOrWhiteSpace(DisplayName))
                {
                    pinyin = string.Empty;
                }
                else if (string.IsNullOrWhiteSpace(pinyin))
                {
                    // Same caching as in the list node: a blank DisplayName clears the value, and
                    // otherwise it is computed once with spaces removed.
                    pinyin = PingYinHelper.ConvertToAllSpell(DisplayName);
                    if (!string.IsNullOrEmpty(pinyin))
                    {
                        pinyin = pinyin.Replace(" ", "");
                    }
                }
                return pinyin;
            }
        }

        private string sortDescription = "";
        public string SortDescription
        {
            get
            {
                if (string.IsNullOrWhiteSpace(DisplayName))
                {
                    return string.Empty;
                }
                // The key is computed on the first non-blank read and then kept. It reflects
                // NameDesc and the child count as they were at that moment.
                if (string.IsNullOrEmpty(sortDescription))
                {
                    sortDescription = PingYinHelper.ConvertToAllSpell(DisplayName);
                    if (Char.IsUpper(DisplayName[0]) || Char.IsLower(DisplayName[0]))
                    {
                        sortDescription = "_" + sortDescription;
                    }

                    // For example, a node with children named "Axis" gets "___" in front of the
                    // helper's result: one underscore for the cased first letter, then two for
                    // having children. This makes such nodes sort together, apart from leaves.
                    if (ItemsSource.Count > 0)
                    {
                        sortDescription = "__" + sortDescription;
                    }
                }
                return sortDescription;
            }
        }

        private bool isExpanded;
        public bool IsExpanded
        {
            get
            {
                return isExpanded;
            }
            set
            {
                if (isExpanded == value)
                {
                    return;
                }
                isExpanded = value;
                RaisePropertyChanged(() => IsExpanded);
            }
        }

        /// <summary>
        /// 系统口标志
        /// </summary>
        public bool IsSystemPort { get; }

        public void SetFilter(Predicate<object> filter)
        {
            // ToList below is needed because ForEach is a List method. The same predicate is set
            // on every descendant's view.
            Items.Filter = filter;
            if (ItemsSource.Count > 0)
            {
                ItemsSource.ToList().ForEach(item => item.SetFilter(filter));
            }
        }

        public void Refresh()
        {
            // Children are refreshed before this node's view, so a filter on this level that looks
            // at a child's view sees that child's current filtered count.
            if (ItemsSource.Count > 0)
            {
                ItemsSource.ToList().ForEach(item => item.Refresh());
            }
            Items.Refresh();
        }
    }
}
