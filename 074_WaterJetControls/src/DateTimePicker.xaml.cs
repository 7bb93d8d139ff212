using System;
using System.Windows;
using System.Windows.Controls;
using Bravevia.Phoenix.UI.Controls;

namespace WaterJetControls
{
    [System.Drawing.ToolboxBitmap(typeof(DateTimePicker), "DateTimePicker.bmp")]
    public partial class DateTimePicker : System.Windows.Controls.UserControl
    {
        public DateTimePicker()
        {
            InitializeComponent();
        }

        /// <summary>
        /// timestr = yyyy-MM-dd HH:mm:ss
        /// </summary>
        public DateTimePicker(string txt)
            : this()
        {
            this.tbDateTime.Text = txt;
        }

        private void BtnPopup_Click(object sender, RoutedEventArgs e)
        {
            Console.WriteLine("popChoice.IsOpen_:" + popChoice.IsOpen);
            // A second click closes the open pop-up instead of building a new view.
            if (popChoice.IsOpen)
            {
                popChoice.IsOpen = false;
                return;
            }

            var dtView = new TDateTime.TDateTimeView(tbDateTime.Text);
            dtView.DateTimeOK += (string dateTimeStr) =>
            {
                tbDateTime.Text = dateTimeStr;
                DateTime = Convert.ToDateTime(dateTimeStr);
                popChoice.IsOpen = false;
            };

            popChoice.Child = dtView;
            popChoice.IsOpen = true;

            Console.WriteLine("popChoice.IsOpen:" + popChoice.IsOpen);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded overwrites any text passed to the constructor. It runs again each time the
            // control is re-added to the tree.
            DateTime dt = DateTime.Now;
            tbDateTime.Text = dt.ToString("yyyy-MM-dd HH:mm:ss");
            DateTime = dt;
        }

        /// <summary>
        /// This class sets it only on Loaded and on confirm, not from constructor text.
        /// </summary>
        public DateTime DateTime { get; set; }
    }
}
