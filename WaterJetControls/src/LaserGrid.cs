/*
 * A Grid that can stay hidden for Delay milliseconds after it loads. A background task then passes
 * a callback that makes it visible to Runtime.Instance.Application.SendMajor. Refresh walks the
 * logical tree once, caches every ILaserElement it finds and refreshes each cached element.
 * Closing the owning window clears that cache, so a later Refresh scans the tree again.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Bravevia.Phoenix.Framework;

namespace WaterJetControls
{
    public class LaserGrid : Grid
    {
        private List<ILaserElement> elements = new List<ILaserElement>();

        public LaserGrid()
        {
            // Removing the handler before adding it keeps it from being attached twice.
            this.Loaded -= new RoutedEventHandler(this.Loaded_Handler);
            this.Loaded += new RoutedEventHandler(this.Loaded_Handler);
        }

        public int Delay { get; set; }

        private void Loaded_Handler(object sender, RoutedEventArgs e)
        {
            // A Delay of zero or less leaves visibility alone and hooks no window event.
            if (this.Delay <= 0)
                return;
            this.Visibility = Visibility.Hidden;
            Window window = Window.GetWindow((DependencyObject)this);
            if (window != null)
            {
                window.Closed -= new EventHandler(this.OnWindowClosed);
                window.Closed += new EventHandler(this.OnWindowClosed);
            }
            Task.Run((Action)(() =>
            {
                // The task sleeps off the thread pool, so the UI thread is not blocked while the
                // grid stays hidden.
                Thread.Sleep(this.Delay);
                Runtime.Instance.Application.SendMajor((SendOrPostCallback)(t =>
                {
                    this.Visibility = Visibility.Visible;
                }), (object)null);
            }));
        }

        private void OnWindowClosed(object s, EventArgs e)
        {
            ((Window)s).Closed -= new EventHandler(this.OnWindowClosed);
            this.elements.Clear();
        }

        public void Refresh()
        {
            // Only an empty cache triggers a scan, so elements added after the first scan are not
            // picked up. If the tree holds no elements, every call rescans it.
            if (this.elements.Count == 0)
                this.GetLogicChild((FrameworkElement)this);
            foreach (var laserElement in this.elements)
                laserElement.Refresh();
        }

        public void GetLogicChild(FrameworkElement parent)
        {
            foreach (object child in LogicalTreeHelper.GetChildren(parent))
            {
                // A matched element is cached without searching its own children.
                // Non-FrameworkElement children, such as strings, are skipped.
                if (child is ILaserElement laserElement)
                    this.elements.Add(laserElement);
                else if (child is FrameworkElement)
                    this.GetLogicChild((FrameworkElement)child);
            }
        }
    }
}
