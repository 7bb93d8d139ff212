/*
 * A WPF grid that can stay collapsed for a set delay after loading, and that forwards Refresh to
 * each ILaserElement among its logical descendants, collecting them on first use and forgetting
 * them on unload.
 */
using Bravevia.Phoenix.Framework;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using WaterJetControls;

namespace Bravevia.Phoenix.UI.LaserControls
{
    public class LaserGrid : Grid
    {
        private List<ILaserElement> elements = new List<ILaserElement>();

        public LaserGrid()
        {
            Unloaded += Unloaded_Handler;
            Loaded += Loaded_Handler;
        }

        private void Loaded_Handler(object sender, RoutedEventArgs e)
        {
            // A zero or negative Delay leaves visibility untouched; otherwise a pool thread sleeps
            // Delay milliseconds and then restores visibility through SendMajor.
            if (Delay <= 0) return;
            Visibility = Visibility.Collapsed;
            Task.Run(() =>
            {
                System.Threading.Thread.Sleep(Delay);
                Runtime.Instance.Application.SendMajor(t =>
                {
                    Visibility = Visibility.Visible;
                }, null);
            });
        }

        public int Delay { get; set; }

        private void Unloaded_Handler(object sender, RoutedEventArgs e)
        {
            elements.Clear();
        }

        public void Refresh()
        {
            // An empty list triggers a rescan, so a grid holding no laser elements walks its tree
            // on every call.
            if (elements.Count == 0)
                GetLogicChild(this);

            foreach (var item in elements)
            {
                item.Refresh();
            }
        }

        public void GetLogicChild(FrameworkElement parent)
        {
            var n = LogicalTreeHelper.GetChildren(parent);
            foreach (var item in n)
            {
                // Recursion stops at an ILaserElement, so laser elements nested inside another are
                // not collected.
                var ele = item as ILaserElement;
                if (ele == null)
                {
                    if (item is FrameworkElement)
                        GetLogicChild(item as FrameworkElement);
                }
                else
                    elements.Add(ele);
            }
        }
    }
}
