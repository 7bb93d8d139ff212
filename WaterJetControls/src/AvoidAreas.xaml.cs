/*
 * Edits the area list held by AvoidAreasParam.GetObjects() through the ApGrid data grid, which
 * OnInitialized binds to that list. Handlers insert, delete or clear areas, or copy the first two
 * axes of Phoenix.G.Position into the selected area. Setting ConfirmSave commits pending grid
 * edits and saves; setting CacelSave calls Refresh instead. The assigned value is ignored.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.CompilerServices;
using Bravevia.Phoenix.Framework;

namespace WaterJetControls
{
    /// <summary>
    /// AvoidAreas.xaml 的交互逻辑
    /// </summary>
    public partial class AvoidAreas : UserControl
    {
        public AvoidAreas()
        {
            InitializeComponent();
        }
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            ApGrid.ItemsSource = AvoidAreasParam.GetObjects().AreaList;
        }
        private void InsertArea(object sender, RoutedEventArgs e)
        {
            var param = AvoidAreasParam.GetObjects();
            int total = param.AreaList.Count;
            int index = ApGrid.SelectedIndex;
            Area area = new Area();
            // With no selection or with the last row selected, the new area is appended. Otherwise
            // it is inserted before the selected row: with 5 rows and row 2 selected, it becomes
            // row 2 and the old row 2 moves to 3.
            if (index < 0 || index == total - 1)
            {
                param.AreaList.Add(area);
            }
            else
            {
                param.AreaList.Insert(index, area);
            }
            // Selects the new area: index total is the appended row, and index is the inserted
            // one.
            ApGrid.SelectedIndex = (index < 0 || index == total - 1) ? total : index;
            ApGrid.BringIntoView();
        }
        private void DeleteArea(object sender, RoutedEventArgs e)
        {
            var param = AvoidAreasParam.GetObjects();
            int total = param.AreaList.Count;
            int index = ApGrid.SelectedIndex;
            if (index >= 0)
            {
                param.AreaList.RemoveAt(index);
                // After removing the last row, the selection moves up one. Otherwise it stays on
                // the same index, which now holds the following row. Deleting the only row gives
                // -1, which means no selection.
                ApGrid.SelectedIndex = (index == total - 1 ? index - 1 : index);
            }
        }
        private void ClearArea(object sender, RoutedEventArgs e)
        {
            var param = AvoidAreasParam.GetObjects();
            param.AreaList.Clear();
        }
        public bool ConfirmSave
        {
            set
            {
                ApGrid.CommitEdit();
                var param = AvoidAreasParam.GetObjects();
                param.SaveToFile();
            }
        }
        public bool CacelSave
        {
            set
            {
                var param = AvoidAreasParam.GetObjects();
                param.Refresh();
            }
        }
        private void itemInfoDataGrid_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Row headers show one-based numbers.
            e.Row.Header = e.Row.GetIndex() + 1;
        }
        private void SetPoint_Start(object sender, RoutedEventArgs e)
        {
            var param = AvoidAreasParam.GetObjects();
            var list = param.AreaList;
            int index = ApGrid.SelectedIndex;
            if (index >= 0)
            {
                Area area = list[index];
                Area.Point start = new Area.Point();
                // Axis 0 is used as X and axis 1 as Y. A new Point is assigned so that Area raises
                // its change notification.
                start.X = (double)Phoenix.G.Position.Axes[0];
                start.Y = (double)Phoenix.G.Position.Axes[1];
                area.Start = start;
            }
        }
        private void SetPoint_End(object sender, RoutedEventArgs e)
        {
            var param = AvoidAreasParam.GetObjects();
            var list = param.AreaList;
            int index = ApGrid.SelectedIndex;
            if (index >= 0)
            {
                Area area = list[index];
                Area.Point end = new Area.Point();
                end.X = (double)Phoenix.G.Position.Axes[0];
                end.Y = (double)Phoenix.G.Position.Axes[1];
                area.End = end;
            }
        }
    }
}
