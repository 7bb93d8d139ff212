/*
 * Shows the (X, Y) points of a named fit parameter in a DataGrid and lets the user add, delete,
 * clear and edit them. The grid is bound to a private ObservableCollection that is refilled from
 * FitParam.GetObjects(FitParamName, "").PointList each time UpdateRandom or ForceRefresh changes.
 * The buttons and the cell-edit handler change the shared PointList directly and then call
 * Refresh, which sorts it by X and writes a new random number to UpdateGridRandom. The grid's copy
 * is rebuilt only when one of the two trigger properties changes. Points with X equal to 0 or 100
 * act as fixed endpoints: they cannot be deleted, and their X cannot be edited.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Bravevia.Phoenix.UI.Interactions;

namespace Bravevia.Phoenix.UI.LaserControls
{
    /// <summary>
    /// FitGrid.xaml 的交互逻辑
    /// </summary>
    public partial class FitGrid : UserControl
    {
        /// <summary>
        /// Holds the grid's copy of the points. Entries are Point structs created in
        /// PropertyChanged, so edits in the grid do not reach PointList by themselves; the edit
        /// handler writes them back explicitly.
        /// </summary>
        private ObservableCollection<Point> list = new ObservableCollection<Point>();

        public FitGrid()
        {
            InitializeComponent();
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // fpGrid already exists here because InitializeComponent ran in the constructor.
            fpGrid.ItemsSource = list;
        }

        /// <summary>
        /// The key passed to every FitParam.GetObjects call. It has no change callback, so setting
        /// it alone does not reload the grid.
        /// </summary>
        private static readonly DependencyProperty FitParamNameProperty
                                    = DependencyProperty.Register("FitParamName"
                                                                  , typeof (string)
                                                                  , typeof (FitGrid));

        public string FitParamName
        {
            get { return (string)GetValue(FitParamNameProperty); }
            set { SetValue(FitParamNameProperty, value); }
        }


        /// <summary>
        /// WPF raises the callback only when the value actually changes, so assigning the same
        /// number again does not reload the grid. The default is 0.
        /// </summary>
        private static readonly DependencyProperty UpdateRandomProperty
                                    = DependencyProperty.Register("UpdateRandom"
                                                                  , typeof (double)
                                                                  , typeof (FitGrid)
                                                                  , new PropertyMetadata((double)0
                                                                                     , PropertyChanged));

        public double UpdateRandom
        {
            get { return (double)GetValue(UpdateRandomProperty); }
            set { SetValue(UpdateRandomProperty, value); }
        }

        /// <summary>
        /// Shares the reload callback with UpdateRandom, giving a second way to force a rebuild
        /// with an integer counter.
        /// </summary>
        private static readonly DependencyProperty ForceRefreshProperty
                                    = DependencyProperty.Register("ForceRefresh"
                                                                  , typeof (int)
                                                                  , typeof (FitGrid)
                                                                  , new PropertyMetadata((int)0
                                                                                     , PropertyChanged));
        public int ForceRefresh
        {
            get { return (int)GetValue(ForceRefreshProperty); }
            set { SetValue(ForceRefreshProperty, value); }
        }

        /// <summary>
        /// The default header text is resolved once, when the static field is initialised. The
        /// change callback does not run for this default.
        /// </summary>
        private static readonly DependencyProperty SlaveHeaderProperty
                                        = DependencyProperty.Register("SlaveHeader"
                                                                      , typeof(string)
                                                                      , typeof(FitGrid)
                                                                      , new PropertyMetadata(Localization.Localizer.LS("UI.PowerTxt", "功率")
                                                                                             ,SlaveHeaderChaneged));

        public string SlaveHeader
        {
            get { return (string)GetValue(SlaveHeaderProperty); }
            set { SetValue(SlaveHeaderProperty, value); }
        }
 
        private static void SlaveHeaderChaneged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var k = d as FitGrid;
            if (k != null)  k.SlaveColumn.Header = e.NewValue;
        }

        /// <summary>
        /// Rebuilds the grid's collection. It clears the collection and then adds a fresh Point
        /// copying X and Y for each entry of the current PointList, in list order.
        /// </summary>
        private static void PropertyChanged(DependencyObject d,DependencyPropertyChangedEventArgs e)
        {
            var k = d as FitGrid;
            if (k!=null)
            {
                var par = FitParam.GetObjects(k.FitParamName, "");
                k.list.Clear();
                foreach (var v in par.PointList)
                {
                    k.list.Add(new Point(v.X,v.Y));
                }
            }
        }

        /// <summary>
        /// Inserts the midpoint of the last two points, which are the two largest X values while
        /// Refresh keeps the list sorted. It needs at least two points. Example: (80, 40) and (100,
        /// 60) give (90, 50). The int casts truncate, so X values 95 and 100 give midX 97.
        /// </summary>
        public void AddPoint(object sender,RoutedEventArgs e)
        {
            var par = FitParam.GetObjects(FitParamName, "");
            var points = par.PointList;
            var count = points.Count;
            int midX, midY;
            var lastButOneX = points[count - 2].X;
            var lastX = points[count - 1].X;
            midX = (int)((lastButOneX + lastX) / 2);
            midY = (int)((points[count - 2].Y + points[count - 1].Y) / 2);
            // Gives up if any point already has the midpoint's X. For example, neighbours 99 and
            // 100 give 99, which is already in the list.
            foreach (var t in points)
            {
                if (t.X ==midX) return;
            }
            var midPoint = new Point(midX, midY);
            if (!par.PointList.Contains(midPoint))
            {
                par.PointList.Add(midPoint);
                // Refresh sorts by X, so the appended point moves between its two neighbours.
                Refresh();
            }
        }

        /// <summary>
        /// SelectedIndex indexes PointList directly. This relies on the grid rows and PointList
        /// sharing the same X-sorted order. SelectedIndex is -1 when no row is selected.
        /// </summary>
        public void DeletePoint(object sender, RoutedEventArgs e)
        {
            var par = FitParam.GetObjects(FitParamName, "");
            var points = par.PointList;
            int selectedIndex = fpGrid.SelectedIndex;
            if (selectedIndex >= 0)
            {
                // The endpoints at X 0 and 100 are never removed.
                if (points[selectedIndex].X!=0 && points[selectedIndex].X!=100)
                {
                    par.PointList.RemoveAt(selectedIndex);
                    Refresh();
                }
            }
        }

        public void ClearPoint(object sender, RoutedEventArgs e)
        {
            var par = FitParam.GetObjects(FitParamName, "");
            var points = par.PointList;
            var count = points.Count;
            // Keeps only the first and last points. For example, with 5 points it removes indexes
            // 1 to 3. With exactly 2 points the removal count is 0 and nothing changes.
            par.PointList.RemoveRange(1, count - 2); 
            Refresh();
        }

        /// <summary>
        /// Sorts PointList by X and sets SelectedPoint.X to -1, which lies outside the 0–100 range
        /// that points use. It then stores a new random number in UpdateGridRandom so that anything
        /// watching that value sees a change.
        /// </summary>
        private void Refresh()
        {
            var par = FitParam.GetObjects(FitParamName, "");
            par.PointList.Sort(
                (a1, b1) => a1.X.CompareTo(b1.X));
            par.SelectedPoint.X = -1;
            var rand = new Random();
            par.UpdateGridRandom = rand.NextDouble();
        }

        /// <summary>
        /// Any assignment saves, whatever the value. The property has no getter.
        /// </summary>
        public bool ConfirmSave
        {
            set
            {
                var par = FitParam.GetObjects(FitParamName, "");
                par.SaveDataToPath();
            }
        }

        /// <summary>
        /// Any assignment calls FitParam's Refresh, whatever the value. The property has no getter.
        /// </summary>
        public bool CacelSave
        {
            set
            {
                var par = FitParam.GetObjects(FitParamName, "");
                par.Refresh();
            }
        }

        /// <summary>
        /// Validates a committed cell edit and writes the result back to PointList. Display index 0
        /// is X; any other column is Y. A rejected value is put back into the editor's TextBox. An
        /// accepted edit replaces the selected point in PointList with a new one.
        /// </summary>
        private void fpGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            if (e.EditAction != DataGridEditAction.Commit) return;
            // Assumes the row being edited is the selected row.
            Point selectedPoint = (Point)fpGrid.SelectedItem;
            int columnIndex = e.Column.DisplayIndex;
            var textBox = e.EditingElement as TextBox;
            if (textBox == null) return;
            if (columnIndex == 0)
            {
                // Endpoints at X 0 or 100 keep their X.
                if (selectedPoint.X == 0 || selectedPoint.X == 100)
                {
                    textBox.Text =selectedPoint.X.ToString();
                    return;
                }
            }
            var textValue = textBox.Text;
            int newValue = -1;
            // Only whole numbers from 0 to 100 are accepted. For example, "50.5" or "120" restores
            // the old text.
            if (!int.TryParse(textValue, out newValue) || newValue < 0 || newValue > 100)
            {
                if (columnIndex == 0)
                {
                    textBox.Text = selectedPoint.X.ToString();
                    return;
                }
                textBox.Text = selectedPoint.Y.ToString();
                return;
            }
            bool hasMatch = false;
            var par = FitParam.GetObjects(FitParamName, "");
            if (columnIndex == 0)
            {
                // A new X of 0 or 100 would create a second endpoint, so it is refused.
                if (newValue == 0 || newValue == 100)
                {
                    textBox.Text = selectedPoint.X.ToString();
                    return;
                }
                // An X already used by any point is refused, so no two points share an X.
                foreach (var t in par.PointList)
                {
                    int pointX = (int) t.X;
                    if (newValue == pointX)
                    {
                        hasMatch=true;
                        break;
                    }
                }
            }
            if (hasMatch)
            {
                int selectedX = (int)selectedPoint.X;
                (e.EditingElement as TextBox).Text =selectedX.ToString();
                return;
            }
            if (columnIndex == 0)
            {
                Point newPoint = new Point();
                newPoint.Y = selectedPoint.Y;
                var selectedIndex = fpGrid.SelectedIndex;
                var count = fpGrid.Items.Count;
                // Bounds the new X by its neighbours so that the order does not change. For
                // example, with neighbours at X 20 and 50, entering 60 keeps the old X, while 30
                // is accepted. Out-of-range values are silently replaced by the old one rather
                // than shown as errors.
                if (selectedIndex == 0)
                {
                    if (newValue > par.PointList[selectedIndex+1].X)
                    {
                        newPoint.X = selectedPoint.X;
                    }
                    else
                    {
                        newPoint.X = newValue;
                    }
                }
                else if (selectedIndex == count-1)
                {
                    if (newValue < par.PointList[count-2].X)
                    {
                        newPoint.X = selectedPoint.X;
                    }
                    else
                    {
                        newPoint.X = newValue;
                    }
                }
                else
                {
                    if (newValue < par.PointList[selectedIndex-1].X || newValue > par.PointList[selectedIndex+1].X)  newPoint.X = selectedPoint.X;
                    else newPoint.X = newValue;
                }
                // Adds the new point before the old one is removed further down.
                par.PointList.Add(newPoint);
            }
            else
            {
                Point newPoint = new Point();
                newPoint.X = selectedPoint.X;
                var selectedIndex = fpGrid.SelectedIndex;
                var count = fpGrid.Items.Count;
                // Applies the same neighbour bounds to Y, so Y values stay non-decreasing as X
                // increases. The first point may not exceed the next Y, and the last may not drop
                // below the previous Y.
                if (selectedIndex == 0)
                {
                    if (newValue > par.PointList[selectedIndex + 1].Y)
                    {
                        newPoint.Y = selectedPoint.Y;
                    }
                    else
                    {
                        newPoint.Y = newValue;
                    }
                }
                else if (selectedIndex == count - 1)
                {
                    if (newValue < par.PointList[count-2].Y)
                    {
                        newPoint.Y = selectedPoint.Y;
                    }
                    else
                    {
                        newPoint.Y = newValue;
                    }
                }
                else
                {
                    if (newValue < par.PointList[selectedIndex - 1].Y || newValue > par.PointList[selectedIndex + 1].Y) newPoint.Y = selectedPoint.Y;
                    else newPoint.Y = newValue;
                }
                par.PointList.Add(newPoint);
            }
            // Remove matches by Point value equality and removes the first equal entry. If the
            // edit was rejected and newPoint equals selectedPoint, one of the two identical
            // entries remains.
            par.PointList.Remove(selectedPoint);
            par.PointList.Sort(
                (x, y) => x.X.CompareTo(y.X));
            Refresh();
        }
    }
}
