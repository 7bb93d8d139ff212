using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace NcTune.Monitor
{
    /// <summary>
    /// UserControl1.xaml 的交互逻辑
    /// </summary>
    public partial class UserControl1 : UserControl
    {
        public UserControl1()
        {
            InitializeComponent();
            // Each panel gets its own view model; bindings refresh once it's set.
            this.DataContext = new MonitorViewModel();
        }
    }
}
