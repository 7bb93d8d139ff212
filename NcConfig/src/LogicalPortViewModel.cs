/*
 * Builds the data behind the logical-port picker. Every mapping port with a non-blank logical
 * address in PortMappingViewModel.Instance.PortMappings fills a flat list and a tree keyed by the
 * dot-separated parts of the address. SetPhyPort fills SelectedPortNodes with the ports already
 * mapped to one physical port, then refreshes both views. The two views use filters that check
 * port direction against PhyPort, the search text and the hide-system-port setting. SearchText
 * re-runs those filters 300 ms after the last change. SystemPortState and nodeDesc are static, so
 * their entries are shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using GalaSoft.MvvmLight;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Parser;

namespace NcConfig
{
    public class LogicalPortViewModel : ObservableObject
    {
        /// <summary>
        /// Holds every "parent[key]" text met while building any instance. Entries are only ever
        /// added.
        /// </summary>
        private static readonly Dictionary<string, string> nodeDesc = new Dictionary<string, string>();
        /// <summary>
        /// Caches whether each logical address is a system port, so IsMatchWholeWord runs once per
        /// address. It is internal so LogicalPortWindow can read it.
        /// </summary>
        internal static readonly Dictionary<string, bool> SystemPortState = new Dictionary<string, bool>();

        /// <summary>
        /// Without a PhyPort, the filters skip the direction check.
        /// </summary>
        public LogicalPortViewModel()
        {
            InitViewModel();
        }

        public ObservableCollection<LogicalPortTreeNode> LogicalPortTree
        {
            get;
        } = new ObservableCollection<LogicalPortTreeNode>();

        public ObservableCollection<LogicalPortListNode> LogicalPortList
        {
            get;
        } = new ObservableCollection<LogicalPortListNode>();

        public ObservableCollection<ILogicalPortNode> SelectedPortNodes
        {
            get;
        } = new ObservableCollection<ILogicalPortNode>();

        public ICollectionView DefaultTreeView
        {
            get; private set;
        }

        public ICollectionView DefaultListView
        {
            get; private set;
        }

        private string searchText = string.Empty;
        public string SearchText
        {
            get
            {
                return searchText;
            }
            set
            {
                if (searchText == value)
                {
                    return;
                }
                searchText = value;
                RaisePropertyChanged(() => SearchText);

                // Debounce: every change stamps the time, and the task acts only if no newer
                // change arrived while it slept. For example, with changes at 0 and 200 ms, the
                // first task wakes at 300 ms, sees only 100 ms since the last change and skips.
                // The second task wakes at 500 ms and refreshes.
                searchDateTime = DateTime.Now;
                Task.Run(() =>
                {
                    System.Threading.Thread.Sleep(SEARCH_DELAY);
                    if ((DateTime.Now - searchDateTime).TotalMilliseconds >= SEARCH_DELAY)
                    {
                        // Views bound to the UI are refreshed on the dispatcher thread. Roots are
                        // refreshed down through their children before DefaultTreeView, so the
                        // root filter sees up-to-date child views.
                        Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new Action(() =>
                        {
                            DefaultListView.Refresh();
                            this.LogicalPortTree.ForEach(treeNode =>
                            {
                                treeNode.Refresh();
                            });
                            DefaultTreeView.Refresh();
                        }));

                    }
                });
            }
        }

        public LogicalPortViewModel(BitPort bitPort)
        {
            InitViewModel();
            SetPhyPort(bitPort);
        }

        /// <summary>
        /// bitPort must not be null, because its MappingPorts are read directly. The selection is
        /// replaced, not merged, and the refresh re-applies the direction filter for the new port.
        /// </summary>
        public void SetPhyPort(BitPort bitPort)
        {
            PhyPort = bitPort;
            SelectedPortNodes.Clear();
            foreach (var mappingPort in PhyPort.MappingPorts)
            {
                string logiclAddress = mappingPort.LogicAddress;
                bool isSystemPort = false;
                if (SystemPortState.ContainsKey(logiclAddress))
                {
                    isSystemPort = SystemPortState[logiclAddress];
                }
                else
                {
                    // The result is stored, so later lookups of the same address, from any
                    // instance, skip the match.
                    isSystemPort = logiclAddress.IsMatchWholeWord(PortMappingViewModel.SystemPortTag.ToArray());
                    SystemPortState.Add(logiclAddress, isSystemPort);
                }
                SelectedPortNodes.Add(new LogicalPortListNode(mappingPort, isSystemPort));
            }
            DefaultListView.Refresh();

            this.LogicalPortTree.ForEach(treeNode =>
            {
                treeNode.Refresh();
            });
            DefaultTreeView.Refresh();
        }

        internal BitPort PhyPort
        {
            get; set;
        }

        /// <summary>
        /// Must run before SetPhyPort, because SetPhyPort refreshes DefaultListView and
        /// DefaultTreeView, which are set here.
        /// </summary>
        private void InitViewModel()
        {
            DefaultTreeView = CollectionViewSource.GetDefaultView(this.LogicalPortTree);
            DefaultListView = CollectionViewSource.GetDefaultView(this.LogicalPortList);
            foreach (var mappingPort in PortMappingViewModel.Instance.PortMappings)
            {
                if (!string.IsNullOrWhiteSpace(mappingPort.LogicAddress))
                {
                    string logiclAddress = mappingPort.LogicAddress;
                    bool isSystemPort = false;
                    if (SystemPortState.ContainsKey(logiclAddress))
                    {
                        isSystemPort = SystemPortState[logiclAddress];
                    }
                    else
                    {
                        isSystemPort = logiclAddress.IsMatchWholeWord(PortMappingViewModel.SystemPortTag.ToArray());
                        SystemPortState.Add(logiclAddress, isSystemPort);
                    }

                    LogicalPortList.Add(new LogicalPortListNode(mappingPort, isSystemPort));

                    // The address, after RemoveAddressPrefix, is split on dots. logicalNode walks
                    // down one level per part: each part is found, or added, under the node
                    // reached by the part before it.
                    List<string> portNames = logiclAddress.RemoveAddressPrefix().Split('.').ToList();
                    LogicalPortTreeNode logicalNode = null;
                    foreach (var portName in portNames)
                    {
                        string rootNodeName = string.Empty;
                        string subNodeName = string.Empty;
                        // For example, "Axis[3]" gives the node "Axis" with the child "3". A part
                        // that holds '[' must also hold a later ']'. Otherwise the computed length
                        // is negative and Substring throws.
                        if (portName.Contains("["))
                        {
                            int startIndex = portName.IndexOf("[");
                            int endIndex = portName.LastIndexOf("]");
                            rootNodeName = portName.Substring(0, startIndex);
                            subNodeName = portName.Substring(startIndex + 1, endIndex - startIndex - 1);

                            // A bracket that does not hold a number but holds a quoted key is read
                            // as the text between the first and last double quote.
                            if (!double.TryParse(subNodeName, out double result) && portName.LastIndexOf("\"") > portName.IndexOf("\""))
                            {
                                // For example, Tool["Len"] gives Len, while Axis[3] keeps 3
                                // because it parses as a number.
                                subNodeName = portName.Substring(portName.IndexOf("\"") + 1, portName.LastIndexOf("\"") - portName.IndexOf("\"") - 1);
                            }
                        }
                        else
                        {
                            rootNodeName = portName;
                        }

                        string rootDesc = rootNodeName;
                        if (portNames.IndexOf(portName) != (portNames.Count - 1) && !nodeDesc.ContainsKey(rootNodeName))
                        {
                            rootDesc = rootNodeName;
                        }

                        if (logicalNode == null)
                        {
                            // The first part of an address is matched against the root nodes by
                            // Name.
                            logicalNode = this.LogicalPortTree.FirstOrDefault(o => o.Name == rootNodeName);
                            if (logicalNode == null)
                            {
                                // A node created here takes the current address's mapping port and
                                // system flag. A branch node therefore keeps the data of the first
                                // address that created it, and its IsSystemPort can hide the whole
                                // branch.
                                var rootNode = new LogicalPortTreeNode(mappingPort, rootNodeName, rootDesc, isSystemPort);
                                this.LogicalPortTree.Add(rootNode);
                                logicalNode = rootNode;
                            }
                        }
                        else
                        {
                            var nextNode = logicalNode.ItemsSource.FirstOrDefault(o => o.Name.Equals(rootNodeName));
                            if (nextNode == null)
                            {
                                nextNode = new LogicalPortTreeNode(mappingPort, rootNodeName, rootDesc, isSystemPort);
                                logicalNode.ItemsSource.Add(nextNode);
                            }
                            logicalNode = nextNode;
                        }

                        if (!string.IsNullOrWhiteSpace(subNodeName))
                        {
                            // For example, "Axis" and "3" give "Axis[3]". Passed as nameDesc, this
                            // makes NameDesc look up "NcConfig.Topology.NodeDesc.Axis[3]".
                            string subDesc = logicalNode.Name + "[" + subNodeName + "]";
                            if (!nodeDesc.ContainsKey(subDesc))
                            {
                                nodeDesc.Add(subDesc, subDesc);
                            }

                            var nextNode = logicalNode.ItemsSource.FirstOrDefault(o => o.Name.Equals(subNodeName));
                            if (nextNode == null)
                            {
                                nextNode = new LogicalPortTreeNode(mappingPort, subNodeName, subDesc, isSystemPort);
                                logicalNode.ItemsSource.Add(nextNode);
                            }
                            logicalNode = nextNode;

                            // Runs off the UI thread. It writes a line to the build message
                            // category when the node's Pinyin comes out empty.
                            Task.Run(new Action(() =>
                            {
                                if (string.IsNullOrEmpty(logicalNode.Pinyin))
                                {
                                    TaskService.BuildMessageViewCategory.AppendLine(logicalNode.Desc + "No Pinyin");
                                }
                            }));
                        }
                    }
                }
            }

            // List entries are grouped by GroupDescription. They are sorted first by that same
            // key, so the groups appear in order, and then by SortDescription inside each group.
            DefaultListView.Filter = new Predicate<object>(this.ListNodeVisiableFilter);
            DefaultListView.GroupDescriptions.Add(new PropertyGroupDescription("GroupDescription"));
            DefaultListView.SortDescriptions.Add(new SortDescription("GroupDescription", ListSortDirection.Ascending));
            DefaultListView.SortDescriptions.Add(new SortDescription("SortDescription", ListSortDirection.Ascending));

            // Every root passes the tree filter down to all its descendants' views. Each node's
            // constructor has already set the sort for its children.
            LogicalPortTree.ForEach(treeNode =>
            {
                treeNode.SetFilter(TreeNodeVisiableFilter);
            });
            DefaultTreeView.Filter = TreeNodeVisiableFilter;
            DefaultTreeView.SortDescriptions.Add(new SortDescription("SortDescription", ListSortDirection.Ascending));
        }

        private DateTime searchDateTime;
        /// <summary>
        /// Milliseconds of quiet after the last SearchText change before the views refresh.
        /// </summary>
        private const int SEARCH_DELAY = 300;

        /// <summary>
        /// All checks are combined with AND. For an input PhyPort, only Input and InputAnalog ports
        /// pass, and for an output PhyPort only Output and OutputAnalog. The search text, in lower
        /// case, must occur in LogicalPort, Desc or Pinyin. System ports are dropped while
        /// IsHideSystemPort is on.
        /// </summary>
        private bool ListNodeVisiableFilter(object sender)
        {
            bool visiable = true;
            ILogicalPortNode item = sender as ILogicalPortNode;
            if (item != null)
            {
                if (this.PhyPort != null)
                {
                    if (PhyPort.IsIn)
                    {
                        visiable &= (item.PortType == PortType.Input || item.PortType == PortType.InputAnalog);
                    }
                    else
                    {
                        visiable &= (item.PortType == PortType.Output || item.PortType == PortType.OutputAnalog);
                    }
                }

                if (!string.IsNullOrWhiteSpace(SearchText))
                {
                    string searchContent = SearchText.ToLower();
                    visiable &= (item.LogicalPort != null && item.LogicalPort.ToLower().Contains(searchContent) ||
                        item.Desc != null && item.Desc.ToLower().Contains(searchContent) ||
                        item.Pinyin != null && item.Pinyin.ToLower().Contains(searchContent));
                }

                if (PortConfigViewModel.Instance.IsHideSystemPort)
                {
                    visiable &= !item.IsSystemPort;
                }

                // A side effect: during a search, every entry that stays visible is also expanded.
                if (!string.IsNullOrWhiteSpace(SearchText) & visiable)
                {
                    item.IsExpanded = true;
                }
            }

            return visiable;
        }

        /// <summary>
        /// Leaves are checked as in the list filter. A node with children first refreshes its own
        /// view, which runs this filter on each child. It then stays visible only if at least one
        /// child passed, so a branch with no matching leaf is hidden.
        /// </summary>
        private bool TreeNodeVisiableFilter(object sender)
        {
            bool visiable = true;
            LogicalPortTreeNode item = sender as LogicalPortTreeNode;
            if (item != null)
            {
                if (item.ItemsSource.Count == 0)
                {
                    if (this.PhyPort != null)
                    {
                        if (PhyPort.IsIn)
                        {
                            visiable &= (item.PortType == PortType.Input || item.PortType == PortType.InputAnalog);
                        }
                        else
                        {
                            visiable &= (item.PortType == PortType.Output || item.PortType == PortType.OutputAnalog);
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(SearchText))
                    {
                        string searchContent = SearchText.ToLower();
                        visiable &= (item.LogicalPort != null && item.LogicalPort.ToLower().Contains(searchContent) ||
                            item.Desc != null && item.Desc.ToLower().Contains(searchContent) ||
                            item.Pinyin != null && item.Pinyin.ToLower().Contains(searchContent));
                    }
                }
                else
                {
                    item.Refresh();
                    // The filtered count is read from the ListCollectionView, which is the view
                    // WPF's GetDefaultView returns for an ObservableCollection.
                    visiable &= ((item.Items as ListCollectionView).Count > 0);
                }

                // The system-port check also applies to branch nodes, using the flag they took
                // when they were created.
                if (PortConfigViewModel.Instance.IsHideSystemPort)
                {
                    visiable &= !item.IsSystemPort;
                }

                if (!string.IsNullOrWhiteSpace(SearchText) & visiable)
                {
                    item.IsExpanded = true;
                }
            }

            return visiable;
        }
    }
}
