using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace NcTune.BusAdjust
{
    /// <summary>
    /// Shows the progress of a drive parameter import, export or factory reset (one drive, or all
    /// when service is null) and closes when it is no longer running.
    /// </summary>
    public class ServoParamProgress : Window
    {
        private readonly DispatcherTimer timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(200) };

        public ServoParamProgress(ServoManager servos, ServoServices service, int action)
        {
            var bar = new ProgressBar { Minimum = 0, Maximum = 100, Height = 20, Width = 300, Margin = new Thickness(10) };
            Content = bar;
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = false;
            Owner = ICSharpCode.SharpDevelop.NcAdapter.NcAdapter.NcTunesWindow;
            timer.Tick += (s, e) =>
            {
                double progress;
                if (!servos.CalclateProgress(service, action, out progress))
                {
                    timer.Stop();
                    Close();
                    return;
                }
                bar.Value = progress;
            };
            Loaded += (s, e) => timer.Start();
        }
    }
}
