/*
 * Code-behind for the port-mapping grid: it binds to the PortMappingViewModel singleton and
 * forwards toolbar actions (filters, deleting invalid rows, sorting) to it after committing any
 * pending cell edit. It also clears the duplicate filter when a controller change leaves the
 * configuration inconsistent.
 */
namespace NcConfig
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    using ICSharpCode.Core;

    using NcConfig.Controls;
    using NcConfig.ConfigHelper;

    /// <summary>
    /// Description for PortMapping.xaml
    /// </summary>
    public partial class PortMapping : UserControl
    {
        /// <summary>
        /// 逻辑地址排序
        /// </summary>
        private ListSortDirection logicSortDirection = ListSortDirection.Ascending;

        /// <summary>
        /// 物理地址排序
        /// </summary>
        private ListSortDirection physicalSortDirection = ListSortDirection.Ascending;

        /// <summary>
        /// 描述排序
        /// </summary>
        private ListSortDirection descSortDirection = ListSortDirection.Ascending;

        public PortMapping()
        {
            InitializeComponent();

            this.DataContext = PortMappingViewModel.Instance;

            // Removing before adding keeps this instance from being subscribed twice to these
            // static events.
            DeviceConfigViewModel.ControllerChanged -= this.OnControllerChanged;
            DeviceConfigViewModel.ControllerChanged += this.OnControllerChanged;

            PortMappingViewModel.CheckPortMappingInEdit -= IsPortMappingInEdit;
            PortMappingViewModel.CheckPortMappingInEdit += IsPortMappingInEdit;
        }

        /// <summary>
        /// Commits any pending cell edit so the view model sees the typed value; it always reports
        /// that no edit is in progress.
        /// </summary>
        private bool IsPortMappingInEdit()
        {
            this.dgdPort.CommitEdit();
            return false;
        }

        [Obsolete("已过期，建议使用PortMappingViewModel.PortMappingsView代替")]
        public CollectionViewSource TopologicalCollectionView { get; private set; }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            System.ComponentModel.DesignerProperties.GetIsInDesignMode(this);
        }

        /// <summary>
        /// 添加相同的逻辑和物理地址过滤
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        private void AddFilter(object o, EventArgs e)
        {
            // Commit then cancel ends any edit in progress before the view model changes the
            // grid's view.
            this.dgdPort.CommitEdit();
            this.dgdPort.CancelEdit();

            PortMappingViewModel.Instance.AddFilter();
        }

        /// <summary>
        /// 移出相同的逻辑和物理地址过滤
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        private void RemoveFilter(object o, EventArgs e)
        {
            this.dgdPort.CommitEdit();
            this.dgdPort.CancelEdit();

            PortMappingViewModel.Instance.RemoveFilter();
        }

        /// <summary>
        /// 删除无效PortMapping
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        private void DeleteInvalidPortMapping(object o, EventArgs e)
        {
            this.dgdPort.CommitEdit();

            if (MessageBox.Show(ResourceService.GetString("NcConfig.Topology.ShouldDeleteInvalidPortMapping"), ConfigManager.ProcessName, MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.Cancel)
            {
                return;
            }

            // The invalid rows are copied to a list first so PortMappings can be changed while the
            // copy is walked.
            var removeList = PortMappingViewModel.Instance.PortMappings.Where(port => port.IsInvalid).ToList();
            for (int i = 0; i < removeList.Count; i++)
            {
                PortMappingViewModel.Instance.PortMappings.Remove(removeList[i]);
                // Disposing detaches the removed row from the static controller events.
                removeList[i].Dispose();
                PortMappingViewModel.Instance.IsModified = true;
                PortMappingViewModel.Instance.RaiseMappingChanged(removeList[i], new MappingEventArgs() { Type = MappingChangedType.DeletePortMapping });
            }

            // The checks run once after all removals instead of once per row.
            PortMappingViewModel.Instance.CheckSystemPortMappings();
            PortMappingViewModel.Instance.CheckHasSameLogicalAddress();
            PortMappingViewModel.Instance.CheckHasSamePhysicalAddress();
        }

        private void OnControllerChanged(ControllerChangedArgs args)
        {
            var str = string.Empty;
            // The filter is removed when the configuration no longer matches, fails CheckConfig,
            // or still has duplicate logic addresses; the CheckConfig message is not used.
            if (!PortMappingViewModel.Instance.IsConfigRightMatch || !PortMappingViewModel.Instance.CheckConfig(ref str) || PortMappingViewModel.Instance.HasSameLogicAddress)
            {
                this.RemoveFilter(this, null);
            }
        }

        /// <summary>
        /// port mapping排序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PortMappingSorting(object sender, DataGridSortingEventArgs e)
        {
            // Marking the event handled suppresses the DataGrid's own sort; the view model sorts
            // instead.
            e.Handled = true;
            // Columns are matched by their localized header text; any column other than the two
            // address columns sorts by description.
            if (e.Column.Header.Equals(ResourceService.GetString("NcConfig.Topology.LogicalAddress")))
            {
                // Each column keeps its own direction, used and then toggled, so the first click
                // sorts ascending and the next descending.
                PortMappingViewModel.Instance.LogicAddressSort(logicSortDirection);

                if (this.logicSortDirection == ListSortDirection.Descending)
                {
                    this.logicSortDirection = ListSortDirection.Ascending;
                }
                else
                {
                    this.logicSortDirection = ListSortDirection.Descending;
                }
            }
            else if (e.Column.Header.Equals(ResourceService.GetString("NcConfig.Topology.PhysicalAddress")))
            {
                PortMappingViewModel.Instance.PhysicalAddressSort(physicalSortDirection);

                if (this.physicalSortDirection == ListSortDirection.Descending)
                {
                    this.physicalSortDirection = ListSortDirection.Ascending;
                }
                else
                {
                    this.physicalSortDirection = ListSortDirection.Descending;
                }
            }
            else
            {
                PortMappingViewModel.Instance.DescSort(descSortDirection);

                if (this.descSortDirection == ListSortDirection.Descending)
                {
                    this.descSortDirection = ListSortDirection.Ascending;
                }
                else
                {
                    this.descSortDirection = ListSortDirection.Descending;
                }
            }
        }
    }
}
