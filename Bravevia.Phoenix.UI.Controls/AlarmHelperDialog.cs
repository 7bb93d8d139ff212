/*
 * Builds the alarm helper windows in code. The base window lays out a two-column grid of rows,
 * each a label beside a read-only, wrapping text box, and adds the time and description rows. The
 * derived window's constructor runs after the base one, so its reason and solution rows come below
 * them.
 */
using System.Windows;
using System.Windows.Controls;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// 报警助手 for an alarm without a number: when it came and what it says.
    /// </summary>
    public class CNoNumberAlarmHelperDialog : Window
    {
        private readonly Grid grid = new Grid { Margin = new Thickness(8) };

        public CNoNumberAlarmHelperDialog()
        {
            Title = "报警助手";
            Width = 480;
            SizeToContent = SizeToContent.Height;
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            GenerationTime = AddRow("时间");
            decription = AddRow("描述");
            Content = grid;
        }

        public TextBox GenerationTime { get; private set; }

        public TextBox decription { get; private set; }

        /// <summary>
        /// Each call puts its row at the current row count, so rows appear in call order: time 0,
        /// description 1, reason 2, solution 3. The label sits in the auto-width column 0 and the
        /// box fills column 1.
        /// </summary>
        protected TextBox AddRow(string label)
        {
            int row = grid.RowDefinitions.Count;
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            var name = new TextBlock { Text = label, Margin = new Thickness(2, 4, 8, 4) };
            var text = new TextBox { IsReadOnly = true, TextWrapping = TextWrapping.Wrap, Margin = new Thickness(2) };
            Grid.SetRow(name, row);
            Grid.SetRow(text, row);
            Grid.SetColumn(text, 1);
            grid.Children.Add(name);
            grid.Children.Add(text);
            return text;
        }
    }

    /// <summary>
    /// 报警助手 for a numbered alarm: also its reason and solution.
    /// </summary>
    public class CAlarmHelperDialog : CNoNumberAlarmHelperDialog
    {
        public CAlarmHelperDialog()
        {
            Reason = AddRow("原因");
            Solution = AddRow("解决方法");
        }

        public TextBox Reason { get; private set; }

        public TextBox Solution { get; private set; }
    }
}
