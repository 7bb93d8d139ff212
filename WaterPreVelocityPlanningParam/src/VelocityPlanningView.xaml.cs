/*
 * Code-behind that gives the control its own view model and, on button click, saves the shared
 * parameter instance, closing the host window on success or showing the error.
 */
using System.Windows;
using System.Windows.Controls;

namespace WaterPreVelocityPlanningParam
{
    /// <summary>
    /// VelocityPlanningView.xaml 的交互逻辑
    /// </summary>
    public partial class VelocityPlanningView : UserControl
    {
        public VelocityPlanningView()
        {
            InitializeComponent();
            this.DataContext = new VelocityPlanningViewModel();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            string _error;
            // Success comes from the return value; on failure _error holds the message.
            if (VelocityPlanningParam.Instance.SaveData(out _error))
            {
                ((VelocityPlanningViewModel)DataContext).ErrorMessage = "";
                Window.GetWindow(this).Close();
            }
            else
            {
                ((VelocityPlanningViewModel)DataContext).ErrorMessage = _error;
            }
        }
    }
}
