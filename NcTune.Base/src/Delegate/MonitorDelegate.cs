namespace NcTune.Delegate
{
    /// <summary>
    /// The data collector of the controller (key "#DataCollector"): per axis four items, each
    /// collecting the quantity its Option names (e.g. 160 command, 161 feedback position);
    /// Start/Stop/Reset drive the collection, IsBusy tells whether it runs.
    /// </summary>
    public class MonitorDelegate
    {
        public const string BaseKey = "#DataCollector";

        public MonitorDelegate()
        {
            Axes = new MonitorAxis[NcTune.Axes.Instance.Count];
            for (int i = 0; i < Axes.Length; i++) Axes[i] = new MonitorAxis(string.Format("{0}[{1}]", BaseKey, i));
        }

        public MonitorAxis[] Axes { get; private set; }

        public bool IsBusy => PhoenixDelegate.Get<bool>(BaseKey, "IsBusy");

        public void Start()
        {
            PhoenixDelegate.Set(BaseKey, "Start", true);
        }

        public void Stop()
        {
            PhoenixDelegate.Set(BaseKey, "Stop", true);
        }

        public void Reset()
        {
            PhoenixDelegate.Set(BaseKey, "Reset", true);
        }
    }

    public class MonitorAxis
    {
        public MonitorAxis(string baseKey)
        {
            BaseKey = baseKey;
            Items = new MonitorItem[4];
            for (int i = 0; i < Items.Length; i++) Items[i] = new MonitorItem(string.Format("{0}.Items[{1}]", baseKey, i));
        }

        public string BaseKey { get; private set; }

        public MonitorItem[] Items { get; private set; }
    }

    public class MonitorItem
    {
        public MonitorItem(string baseKey)
        {
            BaseKey = baseKey;
        }

        public string BaseKey { get; private set; }

        /// <summary>What the item collects; 255 for nothing.</summary>
        public int Option
        {
            get { return PhoenixDelegate.Get(BaseKey, "Option", 255); }
            set { PhoenixDelegate.Set(BaseKey, "Option", value); }
        }

        /// <summary>The last collected value; null while nothing is collected.</summary>
        public object Value => PhoenixDelegate.Get<object>(BaseKey, "Value");
    }
}
