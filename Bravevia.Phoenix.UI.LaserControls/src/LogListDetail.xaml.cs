/*
 * Code-behind for a log detail window whose only logic is closing the window when its button is
 * clicked.
 */
using System.Windows;
using System.Windows.Controls;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.UI.LaserControls.Model;


namespace Bravevia.Phoenix.UI.LaserControls
{
    /// <summary>
    /// LogListDetail.xaml 的交互逻辑
    /// </summary>
    public partial class LogListDetail : Window
    {
        public LogListDetail()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
