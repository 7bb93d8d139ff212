/*
 * Routed event arguments whose IsAlarm decides which LaserFlashTabItem selects itself.
 */
using System.Windows;

namespace WaterJetControls
{
    public class LaserTabItemSelectEventArgs : RoutedEventArgs
    {
        public LaserTabItemSelectEventArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source)
        {
        }

        public bool IsAlarm { set; get; }
    }
}
