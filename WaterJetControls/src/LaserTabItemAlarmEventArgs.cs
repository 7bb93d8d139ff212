/*
 * Routed event arguments with no data of their own, raised as the alarm signal LaserLogBaseView
 * handles.
 */
using Bravevia.Phoenix.Localization;
using System.Windows;

namespace WaterJetControls
{
    public class LaserTabItemAlarmEventArgs : RoutedEventArgs
    {
        public LaserTabItemAlarmEventArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source)
        {
        }
    }
}
