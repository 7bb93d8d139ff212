/*
 * Loads the inverter types from DeviceConfig.xml and the saved inverters from DeviceSetting.xml,
 * then runs two repeating timers against CurDevice. On each tick the read timer takes one
 * parameter from the current device's ReadControls and passes it to ReadData, and the write timer
 * does the same with WriteControls and WriteData. The queues are shared with other threads, so
 * both take items under a lock on the list. Nothing is read or written while IsEditing is set,
 * CurDevice is null, or the device is not connected.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Timers;
using System.Xml.Linq;
using Bravevia.Phoenix.Framework;

namespace ModBus
{
    /// <summary>Files of one inverter type, per language.</summary>
    public class DeviceConfig
    {
        public string ParamFile { get; set; }
        public string ParamFile_Eng { get; set; }
        public string AlarmFile { get; set; }
        public string AlarmFile_Eng { get; set; }
        public string ControlFile { get; set; }
    }

    /// <summary>
    /// The inverters in use (saved in &lt;ActiveConfigDir&gt;\ModBus\DeviceSetting.xml), the
    /// inverter types known (ModBus\DeviceConfig.xml, file names relative to that folder), and
    /// the two timers that read the current device's parameters and write the edited ones.
    /// </summary>
    public class DeviceManager
    {
        /// <summary>
        /// Milliseconds; each tick moves at most one parameter, so each queue drains at up to ten
        /// parameters a second.
        /// </summary>
        public const int READ_INTERVAL = 100;
        public const int WRITE_INTERVAL = 100;
        private static DeviceManager instance;

        private DeviceManager()
        {
            Devices = new DeviceViewModel[MaxDeviceCount];
            ReadTimer = new Timer(READ_INTERVAL) { AutoReset = true };
            WriteTimer = new Timer(WRITE_INTERVAL) { AutoReset = true };
            // No SynchronizingObject is set, so Elapsed fires on thread-pool threads and ticks can
            // overlap; this is why ReadNext and WriteNext lock the lists.
            ReadTimer.Elapsed += (s, e) => ReadNext();
            WriteTimer.Elapsed += (s, e) => WriteNext();
        }

        public static DeviceManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new DeviceManager();
                    // Types are read before settings and the timers start last, so the first tick
                    // already sees the loaded devices.
                    instance.ReadDeviceConfig();
                    instance.ReadDeviceSetting();
                    instance.ReadTimer.Start();
                    instance.WriteTimer.Start();
                }
                return instance;
            }
        }

        public int MaxDeviceCount { get; } = 8;

        public DeviceViewModel[] Devices { get; private set; }

        public ObservableCollection<DeviceViewModel> UsedDevices { get; } = new ObservableCollection<DeviceViewModel>();

        public DeviceViewModel CurDevice { get; set; }

        public Dictionary<string, DeviceConfig> DeviceConfigs { get; } = new Dictionary<string, DeviceConfig>();

        /// <summary>While the settings window is open the timers leave the devices alone.</summary>
        public bool IsEditing { get; set; }

        public Timer ReadTimer { get; private set; }

        public Timer WriteTimer { get; private set; }

        private static string ConfigDir
        {
            get { return Path.Combine((string)Phoenix.G.Setting.ActiveConfigDir, "ModBus"); }
        }

        private static string SettingFile
        {
            get { return Path.Combine(ConfigDir, "DeviceSetting.xml"); }
        }

        public void ReadDeviceConfig()
        {
            DeviceConfigs.Clear();
            string file = Path.Combine(ConfigDir, "DeviceConfig.xml");
            if (!File.Exists(file)) return;
            // An empty or missing attribute gives null rather than the folder itself; for example,
            // ParamFile="A.csv" becomes <ConfigDir>\ModBus\A.csv.
            Func<XElement, string, string> path = (e, name) =>
            {
                string v = (string)e.Attribute(name);
                return string.IsNullOrEmpty(v) ? null : Path.Combine(ConfigDir, v);
            };
            foreach (var e in XElement.Load(file).Elements("Device"))
            {
                // If a Name appears twice, the later Device element replaces the earlier one.
                DeviceConfigs[(string)e.Attribute("Name")] = new DeviceConfig
                {
                    ParamFile = path(e, "ParamFile"), ParamFile_Eng = path(e, "ParamFile_Eng"),
                    AlarmFile = path(e, "AlarmFile"), AlarmFile_Eng = path(e, "AlarmFile_Eng"), ControlFile = path(e, "ControlFile"),
                };
            }
        }

        public void ReadDeviceSetting()
        {
            UsedDevices.Clear();
            // Empties every slot, so a device dropped from the file does not stay reachable by its
            // old number.
            Array.Clear(Devices, 0, Devices.Length);
            if (File.Exists(SettingFile))
            {
                var list = (List<DeviceViewModel>)new System.Xml.Serialization.XmlSerializer(typeof(List<DeviceViewModel>)).Deserialize(new StringReader(File.ReadAllText(SettingFile)));
                // Only the first MaxDeviceCount (8) entries are kept; DeviceNo is renumbered by
                // position (0..7), so any saved number is ignored and always indexes Devices
                // safely.
                foreach (var dev in list.Take(MaxDeviceCount))
                {
                    dev.DeviceNo = UsedDevices.Count;
                    dev.Init();
                    UsedDevices.Add(dev);
                    Devices[dev.DeviceNo] = dev;
                }
            }
            // This is null when there is no file or the list is empty, which makes both timers
            // idle.
            CurDevice = UsedDevices.FirstOrDefault();
        }

        public void SaveDeviceSetting()
        {
            Directory.CreateDirectory(ConfigDir);
            var writer = new StringWriter();
            new System.Xml.Serialization.XmlSerializer(typeof(List<DeviceViewModel>)).Serialize(writer, UsedDevices.ToList());
            File.WriteAllText(SettingFile, writer.ToString());
        }

        private void ReadNext()
        {
            // Copied once, so a change of CurDevice during the tick cannot mix two devices.
            var dev = CurDevice;
            if (IsEditing || dev == null || !dev.IsConnected || dev.ModbusRtu == null) return;
            ParamViewModel param;
            lock (dev.ReadControls)
            {
                if (dev.ReadControls.Count == 0) return;
                // Taken from the end, so reads run newest first: with [A,B,C], C is read first.
                param = dev.ReadControls[dev.ReadControls.Count - 1];
                dev.ReadControls.RemoveAt(dev.ReadControls.Count - 1);
            }
            dev.ModbusRtu.ReadData(dev, FunctionCodeFlag.ReadHoldingRegisters, param);
        }

        private void WriteNext()
        {
            var dev = CurDevice;
            if (IsEditing || dev == null || !dev.IsConnected || dev.ModbusRtu == null) return;
            ParamViewModel param;
            lock (dev.WriteControls)
            {
                if (dev.WriteControls.Count == 0) return;
                // Taken from the front, so writes reach the device in the order they were queued.
                param = dev.WriteControls[0];
                dev.WriteControls.RemoveAt(0);
            }
            dev.ModbusRtu.WriteData(dev, FunctionCodeFlag.WriteSingleRegisters, param);
        }
    }
}
