using Bravevia.Phoenix.Framework;

namespace ExternalDeviceMonitor
{
    /// <summary>
    /// The monitor's settings at Phoenix.G.ExternalDeviceMonitor: the serial port, the timings
    /// and one sensor per analog channel ([0]..[7]); Save/Load keep the [Param] values in
    /// ExternalDeviceMonitor.xml (the sensors in ExternalDeviceMonitor.N.xml).
    /// </summary>
    public class ExternalDeviceMonitorSetting : SerializableObjectBase
    {
        /// <summary>
        /// The array is fixed at eight sensors, so the indexer below accepts only 0..7 and throws
        /// IndexOutOfRangeException for any other index.
        /// </summary>
        private readonly ExternalDeviceSensor[] sensors = new ExternalDeviceSensor[8];

        public ExternalDeviceMonitorSetting()
        {
            for (int i = 0; i < sensors.Length; i++)
            {
                // Name is a constant getter, so it can be read in the constructor. The sensors are
                // named ExternalDeviceMonitor.0 to ExternalDeviceMonitor.7.
                sensors[i] = new ExternalDeviceSensor { Name = Name + "." + i };
            }
        }

        public string Name { get { return "ExternalDeviceMonitor"; } }

        public ExternalDeviceSensor this[int index] { get { return sensors[index]; } }

        [Param("ExternalDeviceMonitor")]
        public string PortName { get; set; } = "COM1";

        [Param("ExternalDeviceMonitor")]
        public int BoudRate { get; set; } = 9600;

        [Param("ExternalDeviceMonitor")]
        public int MaxIgnoreTime { get; set; }

        [Param("ExternalDeviceMonitor")]
        public int HpPlaceTime { get; set; }

        [Param("ExternalDeviceMonitor")]
        public bool IsInitialized { get; set; }

        /// <summary>
        /// This has no [Param], so Save/Load leave it out. It holds only the current run's state.
        /// </summary>
        public int MonitorState { get; set; }

        public override bool Load
        {
            set
            {
                // The base values load first, then the same value goes to every sensor, so one
                // Load covers all nine files.
                base.Load = value;
                foreach (var sensor in sensors) sensor.Load = value;
            }
        }
    }

    /// <summary>
    /// One sensor: its channel, scaling, limits and live readings.
    /// </summary>
    public class ExternalDeviceSensor : SerializableObjectBase
    {
        public string Name { get; set; }

        [Param("ExternalDeviceMonitor")]
        public bool IsEnabled { get; set; }

        /// <summary>The analog channel 0..7; -1: none.</summary>
        [Param("ExternalDeviceMonitor")]
        public int Passageway { get; set; } = -1;

        [Param("ExternalDeviceMonitor")]
        public double LowerLimit { get; set; }

        [Param("ExternalDeviceMonitor")]
        public double UpperLimit { get; set; }

        /// <summary>The raw reading at UpperLimit (a reading is two bytes).</summary>
        [Param("ExternalDeviceMonitor")]
        public double UpperValue { get; set; } = 65535;

        [Param("ExternalDeviceMonitor")]
        public double WarningValueH { get; set; }

        [Param("ExternalDeviceMonitor")]
        public double EStopValueH { get; set; }

        [Param("ExternalDeviceMonitor")]
        public double WarningValueL { get; set; }

        [Param("ExternalDeviceMonitor")]
        public double EStopValueL { get; set; }

        [Param("ExternalDeviceMonitor")]
        public double Slope { get; set; } = 1;

        [Param("ExternalDeviceMonitor")]
        public double Constant { get; set; }

        /// <summary>
        /// These three carry no [Param]. They are live readings and are never stored with the
        /// settings.
        /// </summary>
        public int MonitorState { get; set; }

        public double SensorValue { get; set; }

        public double ShowValue { get; set; }
    }
}
