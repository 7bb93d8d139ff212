/*
 * A window that shows one log record. The eight-argument constructor sizes and titles it, then
 * fills either the alarm grid or the information grid depending on alarmType. Escape closes the
 * window in both constructors.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.Framework;

namespace WaterJetControls
{
    /// <summary>
    /// LaserLogDetail.xaml 的交互逻辑
    /// </summary>
    public partial class LaserLogDetail : Window
    {
        public LaserLogDetail()
        {
            this.InitializeComponent();
            // Removing first keeps a single Escape handler.
            this.KeyDown -= OnEscapeDown;
            this.KeyDown += OnEscapeDown;
        }

        public LaserLogDetail(int alarmType, string createTime, string flag = null, string type = null,
            string content = null, string source = null, string reason = null, string solution = null)
        {
            // Takes the main window's icon, so Application.Current.MainWindow has to be set before
            // this constructor runs.
            this.Icon = Application.Current.MainWindow.Icon;
            this.InitializeComponent();

            this.KeyDown -= OnEscapeDown;
            this.KeyDown += OnEscapeDown;

            // alarmType 1 or 2 gives the 650 by 450 alarm layout with the alarm title. Any other
            // value, such as the 0 that LaserLogBaseView passes, gives 450 by 400 and the log
            // title.
            if (alarmType == 1 || alarmType == 2)   //报警详情
            {
                this.Height = 450;
                this.Width = 650;
                this.Title = Localizer.LS("UI.AlarmHeplerDialog", "报警详情");
            }
            else
            {
                this.Height = 400;
                this.Width = 450;
                this.Title = Localizer.LS("UI.Controls.Xaml_LogInfo", "日志详情");
            }

            // Type 1 fills time, description, reason and solution, and swaps the information grid
            // for the alarm grid.
            if (alarmType == 1)
            {
                this.alarmTime.Text = createTime;
                this.alarmDecription.Text = content;
                this.alarmReason.Text = reason;
                this.alarmSolution.Text = solution;

                this.InformationGrid.Visibility = Visibility.Collapsed;
                this.AlarmGrid.Visibility = Visibility.Visible;
            }
            else if (alarmType == 2)
            {
                // Type 2 shows only time and description, and collapses the reason and solution
                // labels and fields.
                this.alarmTime.Text = createTime;
                this.alarmDecription.Text = content;

                this.InformationGrid.Visibility = Visibility.Collapsed;
                this.AlarmGrid.Visibility = Visibility.Visible;
                this.reasonDes.Visibility = Visibility.Collapsed;
                this.alarmReason.Visibility = Visibility.Collapsed;
                this.solutionDes.Visibility = Visibility.Collapsed;
                this.alarmSolution.Visibility = Visibility.Collapsed;
            }
            else
            {
                // Other types show the five plain fields; flag, type, content and source default
                // to null when not passed.
                this.txtTime.Text = createTime;
                this.txtFlag.Text = flag;
                this.txtType.Text = type;
                this.txtContent.Text = content;
                this.txtSource.Text = source;
            }
        }

        private void OnEscapeDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }
    }
}
