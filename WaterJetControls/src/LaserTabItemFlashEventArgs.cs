/*
 * Routed event arguments whose IsFlash tells LaserFlashTabItem to start or stop blinking.
 */
using System.Windows;

namespace WaterJetControls
{
    public class LaserTabItemFlashEventArgs : RoutedEventArgs
    {
        public LaserTabItemFlashEventArgs(RoutedEvent routedEvent, object source) :
            base(routedEvent, source)
        {

        }

        public bool IsFlash { set; get; }
    }
}
