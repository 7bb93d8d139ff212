/*
 * Loads the control's XAML-defined visuals, then gives each instance a new MonitorViewModel as its
 * binding source.
 */
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace NcTune.Monitor
{
    /// <summary>
    /// MonitorView.xaml 的交互逻辑
    /// </summary>
    public partial class MonitorView : UserControl
    {
        public MonitorView()
        {
            // Loads the XAML markup and creates its named elements before the data context is set.
            InitializeComponent();
            this.DataContext = new MonitorViewModel();
        }
    }
}
