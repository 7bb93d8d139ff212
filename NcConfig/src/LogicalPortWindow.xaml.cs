/*
 * A dialog for choosing which logical ports map to one physical port. The list tab, the tree tab
 * and a typed address add ports to the view model's SelectedPortNodes, and the selection list
 * removes them. Each change sets isModified. OK then checks the choice and writes the joined
 * addresses to the physical port's MappingPath. Closing only hides the window, so an instance can
 * be reused and pointed at another port through SetBitPort.
 */
using ICSharpCode.SharpDevelop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NcConfig
{
    /// <summary>
    /// LogicalPortWindow.xaml 的交互逻辑
    /// </summary>
    public partial class LogicalPortWindow : Window
    {
        public LogicalPortWindow(BitPort bitPort)
        {
            // The view model is set as DataContext before InitializeComponent, so the XAML
            // bindings find it when they load.
            viewModel = new LogicalPortViewModel(bitPort);
            this.DataContext = viewModel;
            this.InitializeComponent();
        }

        private LogicalPortViewModel viewModel;

        public void SetBitPort(BitPort bitPort)
        {
            // isModified keeps its value across this call.
            viewModel.SetPhyPort(bitPort);
        }

        private void TreeViewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Only leaves stand for a port, so double-clicking a branch adds nothing. A port
            // already in the selection, by MappingPort reference, is skipped.
            if (this.treeView.SelectedItem is LogicalPortTreeNode treeNode)
            {
                if (treeNode.ItemsSource.Count > 0)
                {
                    return;
                }
                if (viewModel.SelectedPortNodes.FirstOrDefault(o => o.MappingPort == treeNode.MappingPort) != null)
                {
                    return;
                }
                viewModel.SelectedPortNodes.Add(new LogicalPortListNode(treeNode.MappingPort, treeNode.IsSystemPort));
                isModified = true;
            }
        }

        private void ListViewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var listNode = this.listView.SelectedItem as LogicalPortListNode;
            if (listNode != null)
            {
                if (viewModel.SelectedPortNodes.FirstOrDefault(o => o.MappingPort == listNode.MappingPort) != null)
                {
                    return;
                }
                // The list entry itself is added, not a copy. The same node then appears both in
                // the list and in the selection.
                viewModel.SelectedPortNodes.Add(listNode);
                isModified = true;
            }
        }

        private void AddButtonClick(object sender, RoutedEventArgs e)
        {
            // Tab 0 is the list and tab 1 the tree. The handlers are passed nulls because they
            // read only the selected item.
            switch (tabCtrl.SelectedIndex)
            {
                case 0:
                    ListViewMouseDoubleClick(null, null);
                    break;
                case 1:
                    TreeViewMouseDoubleClick(null, null);
                    break;
                default:
                    break;
            }
        }

        private void DeleteButtonClick(object sender, RoutedEventArgs e)
        {
            if (this.selectedNodes.SelectedItem is ILogicalPortNode portNode)
            {
                viewModel.SelectedPortNodes.Remove(portNode);
                isModified = true;
            }
        }

        private void ClearButtonClick(object sender, RoutedEventArgs e)
        {
            viewModel.SearchText = string.Empty;
        }

        private void SelectedNodesMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (this.selectedNodes.SelectedItem is ILogicalPortNode portNode)
            {
                viewModel.SelectedPortNodes.Remove(portNode);
                isModified = true;
            }
        }

        private bool isModified;

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // Without a change, OK only hides the window and leaves MappingPath untouched.
            if (isModified)
            {
                var portlist = viewModel.SelectedPortNodes.ToList();
                // An output port (IsIn false) may map at most one logical port. With more, a
                // message is shown and the dialog stays open.
                if (portlist.Count > 1 && viewModel.PhyPort.IsIn == false)
                {
                    MessageBox.Show(SD.ResourceService.GetString("NcConfig.Topology.OutPortNotAllowReuse"), Phoenix.Instance.ProcessName, MessageBoxButton.OK);
                    return;
                }
                string ports = string.Empty;
                string usedPort = string.Empty;
                // ports collects the addresses separated by ", ", for example "A, B". usedPort
                // gets one DisplayName per line for each port whose PhysicalAddress is non-blank
                // and is not equal, by NcConfigExtensions.Equals, to this port's address.
                portlist.ForEach(o =>
                {
                    ports += o.LogicalPort;
                    if (portlist.IndexOf(o) != portlist.Count() - 1)
                    {
                        ports += ", ";
                    }
                    if (!string.IsNullOrWhiteSpace(o.MappingPort.PhysicalAddress)
                        && !NcConfigExtensions.Equals(o.MappingPort.PhysicalAddress, viewModel.PhyPort.PortAddress, true))
                    {
                        usedPort += o.DisplayName + "\r\n";
                    }
                });

                //逻辑口已经被其他物理口使用
                if (!string.IsNullOrWhiteSpace(usedPort))
                {
                    // Cancel leaves the dialog open with nothing saved. OK goes on and saves
                    // anyway.
                    if (MessageBox.Show(string.Format(SD.ResourceService.GetString("NcConfig.Topology.LogicalPortUsed"), usedPort),
                        Phoenix.Instance.ProcessName, MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
                    {
                        return;
                    }
                }

                // An empty selection writes an empty string. LoadMappingInfos then reloads the
                // mapping data with the new path.
                viewModel.PhyPort.MappingPath = ports;
                DeviceConfigViewModel.LoadMappingInfos();
            }
            this.Visibility = Visibility.Hidden;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.Hide();
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling the close keeps the window alive for reuse.
            Hide();
            e.Cancel = true;
        }

        private void AddInputPort_Click(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(txtInputPort.Text))
            {
                // The typed address is trimmed. Its system flag comes from the shared cache when
                // present, or is computed; a computed flag is not added to the cache.
                string logiclAddress = txtInputPort.Text.Trim();
                bool isSystemPort = false;
                if (LogicalPortViewModel.SystemPortState.ContainsKey(logiclAddress))
                {
                    isSystemPort = LogicalPortViewModel.SystemPortState[logiclAddress];
                }
                else
                {
                    isSystemPort = logiclAddress.IsMatchWholeWord(PortMappingViewModel.SystemPortTag.ToArray());
                }

                // The new port uses this physical port's address, with Input or Output chosen by
                // its direction.
                var jt = new MappingPort(logiclAddress, viewModel.PhyPort.PortAddress, viewModel.PhyPort.IsIn ? PortType.Input : PortType.Output);
                viewModel.SelectedPortNodes.Add(new LogicalPortListNode(jt, isSystemPort));
                txtInputPort.Text = string.Empty;
                isModified = true;
            }
        }
    }
}
