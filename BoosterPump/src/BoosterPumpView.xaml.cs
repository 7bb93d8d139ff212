/*
 * A WPF panel that binds to the shared view model singleton, forwards its button click to the log
 * query, hides the tool selector when no "Phoenix.G.DoubleHead" object can be found at load, and
 * sets Save flags on pump and servo objects when unloaded.
 */
using System.Windows;
using System.Windows.Controls;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.Framework;

namespace BoosterPump
{
    public struct Logs
    {
        public string CreateTime { set; get; }
        public string Text { set; get; }
    } 

    /// <summary>
    /// BoosterPumpView.xaml 的交互逻辑
    /// </summary>
    public partial class BoosterPumpView : UserControl
    {

        public BoosterPumpView()
        {
            InitializeComponent();
            // Every instance binds to the same singleton, so they all share one view model's
            // state.
            this.DataContext = BoosterPumpViewModel.Instance;
        }
     


        private void Button_Click(object sender, RoutedEventArgs e)
        {
            BoosterPumpViewModel.Instance.QueryLog();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            object findTarget;
            // Only the success of the lookup matters here; the found object itself goes unused.
            if (!Phoenix.TryGetObject("Phoenix.G.DoubleHead", out findTarget))
            {
                multiToolSelector.Visibility = Visibility.Collapsed;
            }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Set Save on the group, then on entries 0 and 1, then on the servos.
            Phoenix.G.BoosterPump.Save = true;
            Phoenix.G.BoosterPump[0].Save = true;
            Phoenix.G.BoosterPump[1].Save = true;
            Phoenix.G.Servos.Save = true;
        }
    }
}
