using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace NcTune.Center
{
    /// <summary>
    /// The centring pad's view, in its plainest form: a tab for the two-point centre (record the
    /// first edge, then centre on the second, per axis) and one for the three-point centre (record
    /// P1, P2, centre at P3), and the centring spindle switch. Its DataContext follows the
    /// InnerCenterViewModel of the current channel (CenterViewModel.DataContext), one way.
    /// </summary>
    public class CenterView : UserControl
    {
        public CenterView()
        {
            var tabs = new TabControl();
            tabs.SetBinding(Selector.SelectedIndexProperty, new Binding("SelectedIndex") { Mode = BindingMode.TwoWay });
            tabs.Items.Add(new TabItem
            {
                Header = "2",
                Content = Panel(
                    Row("X1", "TwoPointX1", "TwoPointRecordCommand", 0), Row("X2", "TwoPointX2", "TwoPointCenterCommand", 0),
                    Row("Y1", "TwoPointY1", "TwoPointRecordCommand", 1), Row("Y2", "TwoPointY2", "TwoPointCenterCommand", 1))
            });
            tabs.Items.Add(new TabItem
            {
                Header = "3",
                Content = Panel(
                    Row("P1", "ThreePointX1", "ThreePointRecordCommand", 0), Row("P2", "ThreePointX2", "ThreePointRecordCommand", 1),
                    Row("P3", "ThreePointX3", "ThreePointCircleCommand", null))
            });
            var spindle = new CheckBox { Content = "S" };
            spindle.SetBinding(ToggleButton.IsCheckedProperty, new Binding("IsStartCenter") { Mode = BindingMode.OneWay });
            spindle.SetBinding(ButtonBase.CommandProperty, new Binding("StartCenterCommand"));
            var root = new DockPanel();
            DockPanel.SetDock(spindle, Dock.Bottom);
            root.Children.Add(spindle);
            root.Children.Add(tabs);
            Content = root;

            Binding b = new Binding("DataContext") { Source = new CenterViewModel(), Mode = BindingMode.OneWay };
            SetBinding(DataContextProperty, b);
        }

        private static StackPanel Panel(params UIElement[] rows)
        {
            var panel = new StackPanel();
            foreach (var row in rows) panel.Children.Add(row);
            return panel;
        }

        private static UIElement Row(string label, string valuePath, string commandPath, object parameter)
        {
            var value = new TextBlock { MinWidth = 80, Margin = new Thickness(4) };
            value.SetBinding(TextBlock.TextProperty, new Binding(valuePath));
            var button = new Button { Content = label, MinWidth = 40, Margin = new Thickness(4), CommandParameter = parameter };
            button.SetBinding(ButtonBase.CommandProperty, new Binding(commandPath));
            var row = new StackPanel { Orientation = Orientation.Horizontal };
            row.Children.Add(button);
            row.Children.Add(value);
            return row;
        }
    }
}
