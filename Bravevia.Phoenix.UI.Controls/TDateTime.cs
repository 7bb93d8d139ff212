using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace Bravevia.Phoenix.UI.Controls
{
    public static class TDateTime
    {
        public delegate void DateTimeOKHandler(string dateTime);

        /// <summary>
        /// Drop-down picker of a date and a time of day. OK raises DateTimeOK with the chosen
        /// moment as "yyyy-MM-dd HH:mm:ss".
        /// </summary>
        public class TDateTimeView : UserControl
        {
            public const string Format = "yyyy-MM-dd HH:mm:ss";

            private readonly System.Windows.Controls.Calendar calendar = new System.Windows.Controls.Calendar();
            private readonly TextBox time = new TextBox { Width = 70, Margin = new Thickness(2) };

            public event DateTimeOKHandler DateTimeOK;

            /// <param name="text">The moment shown first; now when it does not parse.</param>
            public TDateTimeView(string text)
            {
                DateTime dt;
                if (!DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out dt)) dt = DateTime.Now;
                calendar.SelectedDate = dt.Date;
                calendar.DisplayDate = dt.Date;
                time.Text = dt.ToString("HH:mm:ss");

                var ok = new Button { Content = "OK", Margin = new Thickness(2), MinWidth = 50 };
                ok.Click += (s, e) => OnOK();
                var row = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
                row.Children.Add(time);
                row.Children.Add(ok);
                var panel = new StackPanel { Background = System.Windows.Media.Brushes.White };
                panel.Children.Add(calendar);
                panel.Children.Add(row);
                Content = panel;
            }

            private void OnOK()
            {
                TimeSpan tod;
                if (!TimeSpan.TryParse(time.Text, CultureInfo.InvariantCulture, out tod) || tod < TimeSpan.Zero || tod.TotalDays >= 1)
                {
                    time.Focus();
                    time.SelectAll();
                    return;
                }
                DateTime date = calendar.SelectedDate ?? DateTime.Today;
                DateTimeOK?.Invoke((date.Date + tod).ToString(Format, CultureInfo.InvariantCulture));
            }
        }
    }
}
