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
            if (DateTime.TryParse(txt, out DateTime dt))
                DateTime = dt;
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
            // Loaded fills in the current time only when no text is set. It runs again each time the
            // control is re-added to the tree.
            if (string.IsNullOrEmpty(tbDateTime.Text))
            {
                DateTime dt = DateTime.Now;
                tbDateTime.Text = dt.ToString("yyyy-MM-dd HH:mm:ss");
                DateTime = dt;
            }
        }

        /// <summary>
        /// This class sets it from constructor text, on Loaded when no text is set, and on confirm.
        /// </summary>
        public DateTime DateTime { get; set; }
    }
}
