using System.Collections.Specialized;
using System.Windows;

namespace WaterJetControls
{
    public delegate void LaserTabItemAlarmEventHandler(object sender, LaserTabItemAlarmEventArgs e);

    /// <summary>
    /// The log view of the alarm cache: each alarm added to its cache raises LaserTabItemAlarm, on
    /// which every log view brings its tab forward.
    /// </summary>
    public class LaserAlarmLogView : LaserLogBaseView
    {
        public static readonly RoutedEvent LaserTabItemAlarmEvent = EventManager.RegisterRoutedEvent(
            "LaserTabItemAlarm", RoutingStrategy.Bubble, typeof(LaserTabItemAlarmEventHandler), typeof(LaserAlarmLogView));

        private LogCacheBase watched;

        public static event LaserTabItemAlarmEventHandler LaserTabItemAlarm;

        protected override void DoBinding()
        {
            if (watched != null) watched.LogCollection.CollectionChanged -= LogCollection_CollectionChanged;
            base.DoBinding();
            watched = LogCache;
            if (watched != null) watched.LogCollection.CollectionChanged += LogCollection_CollectionChanged;
        }

        private void LogCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action != NotifyCollectionChangedAction.Add) return;
            LaserTabItemAlarm?.Invoke(this, new LaserTabItemAlarmEventArgs(LaserTabItemAlarmEvent, this));
        }
    }
}
