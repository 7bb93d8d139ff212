/*
 * Presents the points of the shared FitParam object in the data grid FpGrid and lets the user
 * insert, delete, reset and edit them. Edits are made to FitParam.PointList. The grid shows a
 * separate ObservableCollection copy, which is rebuilt only when UpdateRandom or ForceRefresh
 * changes. After a change, Refresh sorts PointList by X and writes a new random number to
 * UpdateGridRandom. The rows at X 0 and 100 are fixed ends: their X cannot be edited and they
 * cannot be deleted, and cell edits are checked so that X and Y both stay in row order.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace WaterJetControls
{
    public partial class FitGrid : UserControl
    {
        private static readonly DependencyProperty FitParamNameProperty = DependencyProperty.Register("FitParamName", typeof(String), typeof(WaterJetControls.FitGrid));
        /// <summary>
        /// UpdateRandom and ForceRefresh share the PropertyChanged callback, and WPF raises it only
        /// when the new value differs from the old one, so callers must write a different value
        /// each time to force the grid's copy to be rebuilt.
        /// </summary>
        private static readonly DependencyProperty UpdateRandomProperty =
            DependencyProperty.Register("UpdateRandom", typeof(double), typeof(WaterJetControls.FitGrid),
            new PropertyMetadata(0.0, new PropertyChangedCallback(PropertyChanged)));

        private static readonly DependencyProperty ForceRefreshProperty =
            DependencyProperty.Register("ForceRefresh", typeof(int), typeof(WaterJetControls.FitGrid),
            new PropertyMetadata(0, new PropertyChangedCallback(PropertyChanged)));

        /// <summary>
        /// The callback writes the value into SlaveColumn.Header. It does not run for the localized
        /// default, only when a different value is set.
        /// </summary>
        private static readonly DependencyProperty SlaveHeaderProperty =
            DependencyProperty.Register("SlaveHeader", typeof(String), typeof(WaterJetControls.FitGrid),
            new PropertyMetadata(Bravevia.Phoenix.Localization.Localizer.LS("UI.PowerTxt", "功率"), new PropertyChangedCallback(SlaveHeaderChaneged)));
        /// <summary>
        /// DEFAULTSANDVALUE is the Y given to the X=100 end by ClearPoint. MAXSANDVALUE is the
        /// upper limit for any typed cell value, in the X column as well as the Y column.
        /// </summary>
        private const double DEFAULTSANDVALUE = 425.0;
        private const double MAXSANDVALUE = 1000.0;

        /// <summary>
        /// The grid's ItemsSource. It holds copies of the Point structs, so editing it never
        /// changes PointList directly.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<Point> list = new System.Collections.ObjectModel.ObservableCollection<Point>();
        public FitGrid()
        {
            InitializeComponent();
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // Fills the copy only when it is empty, so running initialization again does not
            // duplicate rows.
            if (list.Count == 0)
            {
                foreach (var t in FitParam.GetObjects().PointList)
                {
                    list.Add(t);
                }
            }

            FpGrid.ItemsSource = list;
        }

        public string FitParamName
        {
            get { return (string)GetValue(FitParamNameProperty); }
            set { SetValue(FitParamNameProperty, value); }
        }

        public double UpdateRandom
        {
            get { return (double)GetValue(UpdateRandomProperty); }
            set { SetValue(UpdateRandomProperty, value); }
        }

        public int ForceRefresh
        {
            get { return (int)GetValue(ForceRefreshProperty); }
            set { SetValue(ForceRefreshProperty, value); }
        }

        public string SlaveHeader
        {
            get { return (string)GetValue(SlaveHeaderProperty); }
            set { SetValue(SlaveHeaderProperty, value); }
        }

        private static void SlaveHeaderChaneged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var g = d as FitGrid;
            if (g != null)
            {
                g.SlaveColumn.Header = e.NewValue;
            }
        }

        /// <summary>
        /// Discards the grid's copy and refills it from PointList in its current order, then asks
        /// FitParam to recompute its sand-water ratio.
        /// </summary>
        private static void PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var p = d as FitGrid;
            if (p != null)
            {
                var c = FitParam.GetObjects();
                p.list.Clear();
                foreach (var t in c.PointList)
                {
                    p.list.Add(new Point(t.X, t.Y));
                }

                c.RefreshSandWaterRatio();
            }
        }

        /// <summary>
        /// Inserts the midpoint of the selected row and the row after it. It assumes PointList has
        /// at least two points, as ClearPoint leaves it. For example, (0,0) and (100,425) give
        /// (50,212), because the integer cast drops .5.
        /// </summary>
        private void InsertPoint(object sender, System.Windows.RoutedEventArgs e)
        {
            var param = FitParam.GetObjects();
            var points = param.PointList;
            int ncount = points.Count;

            int idx = FpGrid.SelectedIndex;
            // With no selection or the last row selected, there is no following row, so the last
            // two rows are used.
            if (idx < 0 || idx == (ncount - 1))
            {
                idx = ncount - 2;
            }

            int x = (int)((points[idx + 1].X + points[idx].X) / 2);
            int y = (int)((points[idx + 1].Y + points[idx].Y) / 2);

            // A midpoint X that already exists ends the method without inserting or reselecting.
            // For example, rows at X 50 and 51 give 50.
            foreach (var s in points)
            {
                if (s.X == x)
                {
                    return;
                }
            }

            var pt = new Point(x, y);
            if (!param.PointList.Contains(pt))
            {
                param.PointList.Add(pt);
                Refresh();
            }

            // After Refresh sorts by X, the new point lies between rows idx and idx+1, so it takes
            // index idx+1.
            FpGrid.SelectedIndex = idx + 1;
            FpGrid.BringIntoView();
        }

        /// <summary>
        /// Removes the selected row unless its X is 0 or 100, so the two fixed ends always remain.
        /// </summary>
        public void DeletePoint(object sender, System.Windows.RoutedEventArgs e)
        {
            var param = FitParam.GetObjects();
            var points = param.PointList;
            int idx = FpGrid.SelectedIndex;
            if (idx >= 0)
            {
                if (points[idx].X != 0.0)
                {
                    if (points[idx].X != 100.0)
                    {
                        param.PointList.RemoveAt(idx);
                        Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Resets the curve to the two ends, (0,0) and (100, DEFAULTSANDVALUE), and sets
        /// WaterPerMin back to "3.7".
        /// </summary>
        public void ClearPoint(object sender, System.Windows.RoutedEventArgs e)
        {
            var param = FitParam.GetObjects();
            var points = param.PointList;
            param.PointList.Clear();

            Point pt = new Point(0, 0);
            Point ptHeige = new Point(100, DEFAULTSANDVALUE);
            param.PointList.Add(pt);
            param.PointList.Add(ptHeige);
            param.WaterPerMin = "3.7";
            Refresh();
        }
        /// <summary>
        /// Sorting keeps the order that the edit checks and InsertPoint rely on when they index
        /// PointList by grid row. SelectedPoint.X is set to -1, which no row can hold because typed
        /// values are limited to 0..1000.
        /// </summary>
        private void Refresh()
        {
            var param = FitParam.GetObjects();
            param.PointList.Sort((a1, b1) => a1.X.CompareTo(b1.X));

            param.SelectedPoint.X = -1;
            var r = new Random();
            param.UpdateGridRandom = r.NextDouble();
        }

        /// <summary>
        /// Acts as a command, so the assigned value is ignored. CommitEdit runs first so that a
        /// cell still being edited passes through FpGrid_CellEditEnding into PointList before
        /// SaveToFile.
        /// </summary>
        public bool ConfirmSave
        {
            set
            {
                FpGrid.CommitEdit();
                FitParam.GetObjects().SaveToFile();
            }
        }

        /// <summary>
        /// Acts as a command with the value ignored. It hands the discard to FitParam.Refresh, not
        /// to this control's Refresh.
        /// </summary>
        public bool CacelSave
        {
            set
            {
                FitParam.GetObjects().Refresh();
            }
        }

        private void ShowCheckMsgBox(string titleName)
        {
            Bravevia.Phoenix.UI.Interactions.Controls.Input.Lua_ShowOK(string.Format(Bravevia.Phoenix.Localization.Localizer.LS("UI.CheckData", "数据非单调递增，请检查数据的合法性！")),
                titleName, Bravevia.Phoenix.Localization.Localizer.LS("UI.Controls.OK", "确定"), "Error");
        }

        /// <summary>
        /// Validates a committed cell edit and applies it by replacing the selected point in
        /// PointList with an edited copy. Grid row indexes are used directly on PointList, so both
        /// are taken to be in the same sorted order.
        /// </summary>
        private void FpGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            if (e.EditAction != DataGridEditAction.Commit) return;
            var selectedPoint = (System.Windows.Point)FpGrid.SelectedItem;
            //获取显示列的编号
            var columnIndex = e.Column.DisplayIndex;
            TextBox tb = e.EditingElement as TextBox;
            string textValue = tb.Text;
            int integerValue = -1;
            bool success = Int32.TryParse(textValue, out integerValue);
            string text = string.Empty;
            string caption = "NcStudio";
            var titleName = "";
            if (!string.IsNullOrWhiteSpace(titleName))
            {
                caption = titleName;
            }
            if (tb == null)
            {
                return;
            }

            // Display index 1 is the X column. The X of the fixed ends is never changed here;
            // FpGrid_PreparingCellForEdit also blocks it.
            if (columnIndex == 1)
            {
                if (selectedPoint.X == 0 || selectedPoint.X == 100)
                {
                    return;
                }
            }

            // Both columns accept only integers from 0 to 1000. On bad input the cell text is
            // restored from the point and the UI.InvalidData message is shown.
            if (!success || integerValue < 0 || integerValue > MAXSANDVALUE)
            {
                //重新设置原数据
                if (columnIndex == 1)
                {
                    tb.Text = selectedPoint.X.ToString();
                }
                else
                {
                    tb.Text = selectedPoint.Y.ToString();
                }

                Bravevia.Phoenix.UI.Interactions.Controls.Input.Lua_ShowOK(string.Format(Bravevia.Phoenix.Localization.Localizer.LS("UI.InvalidData", "无效数据，请检查数据的合法性！")),
                    caption, Bravevia.Phoenix.Localization.Localizer.LS("UI.Controls.OK", "确定"), "Error");
                return;
            }

            bool hasMatch = false;
            var param = FitParam.GetObjects();
            if (columnIndex == 1)
            {
                // X values 0 and 100 belong to the fixed ends, so another row may not take them.
                if (integerValue == 0 || integerValue == 100)
                {
                    tb.Text = selectedPoint.X.ToString();
                    ShowCheckMsgBox(caption);
                    return;
                }

                foreach (var p in param.PointList)
                {
                    int x = (int)p.X;
                    if (integerValue == x)
                    {
                        hasMatch = true;
                        break;
                    }
                }
            }

            // An X equal to another row's X is rejected. An X equal to the row's own X changes
            // nothing and returns early.
            if (hasMatch)
            {
                if (integerValue != (int)selectedPoint.X)
                {
                    tb.Text = selectedPoint.X.ToString();
                    ShowCheckMsgBox(caption);
                }
                return;
            }

            // The new value must lie between the neighbouring rows' values; equal values are
            // allowed. The first row is checked only against the row below it, and the last row
            // only against the row above it. For example, with Y values 0, 212, 425, changing 212
            // to 300 is accepted, but 500 keeps 212 and shows the message.
            if (columnIndex == 1)
            {
                Point pt = new Point();
                pt.Y = selectedPoint.Y;
                int idx = FpGrid.SelectedIndex;
                int count = FpGrid.Items.Count;
                if (idx == 0)
                {
                    if (integerValue > param.PointList[idx + 1].X)
                    {
                        pt.X = selectedPoint.X;
                        ShowCheckMsgBox(caption);
                    }
                    else
                    {
                        pt.X = integerValue;
                    }
                }
                else if (idx == count - 1)
                {
                    if (integerValue < param.PointList[count - 2].X)
                    {
                        pt.X = selectedPoint.X;
                        ShowCheckMsgBox(caption);
                    }
                    else
                    {
                        pt.X = integerValue;
                    }
                }
                else if (integerValue < param.PointList[idx - 1].X ||
                         integerValue > param.PointList[idx + 1].X)
                {
                    pt.X = selectedPoint.X;
                    ShowCheckMsgBox(caption);
                }
                else
                {
                    pt.X = integerValue;
                }

                // In the rejected case, pt equals the old point. Removing selectedPoint then
                // deletes one of the two equal copies, so the row count and values stay unchanged.
                param.PointList.Add(pt);
            }
            else
            {
                Point pt = new Point();
                pt.X = selectedPoint.X;
                int idx = FpGrid.SelectedIndex;
                int count = FpGrid.Items.Count;
                if (idx == 0)
                {
                    if (integerValue > param.PointList[idx + 1].Y)
                    {
                        pt.Y = selectedPoint.Y;
                        ShowCheckMsgBox(caption);
                    }
                    else
                    {
                        pt.Y = integerValue;
                    }
                }
                else if (idx == count - 1)
                {
                    if (integerValue < param.PointList[count - 2].Y)
                    {
                        pt.Y = selectedPoint.Y;
                        ShowCheckMsgBox(caption);
                    }
                    else
                    {
                        pt.Y = integerValue;
                    }
                }
                else if (integerValue < param.PointList[idx - 1].Y ||
                         integerValue > param.PointList[idx + 1].Y)
                {
                    pt.Y = selectedPoint.Y;
                    ShowCheckMsgBox(caption);
                }
                else
                {
                    pt.Y = integerValue;
                }

                param.PointList.Add(pt);
            }

            // Remove deletes the first equal Point, which is the original row, because pt was
            // appended at the end. The sort then puts the edited point back in X order.
            param.PointList.Remove(selectedPoint);
            param.PointList.Sort((x, y) => x.X.CompareTo(y.X));
            Refresh();
        }

        /// <summary>
        /// Shows a 1-based row number in each row header.
        /// </summary>
        private void itemInfoDataGrid_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            e.Row.Header = (e.Row.GetIndex() + 1);
        }

        /// <summary>
        /// Cancels editing of the X cell on the rows at X 0 and 100.
        /// </summary>
        private void FpGrid_PreparingCellForEdit(object sender, DataGridPreparingCellForEditEventArgs e)
        {
            var selectedPoint = (Point)FpGrid.SelectedItem;
            if (e.Column.DisplayIndex == 1)
            {
                if (selectedPoint.X == 0 || selectedPoint.X == 100)
                {
                    FpGrid.CancelEdit();
                }
            }
        }

        /// <summary>
        /// Clicking the grid commits a pending cell edit, so it goes through FpGrid_CellEditEnding.
        /// </summary>
        private void FpGrid_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            FpGrid.CommitEdit();
        }
    }
}
