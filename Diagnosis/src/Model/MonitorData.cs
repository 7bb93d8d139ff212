using System;
using System.ComponentModel;
using System.Reflection;
using Bravevia.Phoenix.Framework;

namespace Diagnosis.Model
{
    /// <summary>
    /// Base of the rows of the diagnosis grids: raises PropertyChanged for the values Update reads.
    /// </summary>
    public abstract class MonitorData : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Member of a kernel monitor record, by name (property or field); null when it has none.
        /// </summary>
        internal static object ReadMember(object source, string name)
        {
            if (source == null)
                return null;
            var type = source.GetType();
            var property = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            if (property != null && property.GetIndexParameters().Length == 0)
                return property.GetValue(source, null);
            var field = type.GetField(name, BindingFlags.Public | BindingFlags.Instance);
            return field != null ? field.GetValue(source) : null;
        }

        public abstract void Update();
    }

    /// <summary>
    /// A value pinned in the console: its path and its value on the last refresh.
    /// </summary>
    public class PinData : MonitorData
    {
        public PinData(string path)
        {
            Path = path;
            Update();
        }

        public string Path { get; private set; }

        public object Value { get; private set; }

        public override void Update()
        {
            object value;
            Value = Phoenix.TryGetObject(Path, out value) ? value : null;
            NotifyPropertyChanged("Value");
        }
    }

    /// <summary>
    /// A variable of the PLC (a record of #PLC.Monitor.PlcInfos): name, access, atomicity,
    /// the networks (levels) that use it and its current value.
    /// </summary>
    public class PlcInfo : MonitorData
    {
        private readonly object info;

        public PlcInfo(object info)
        {
            this.info = info;
            Name = Convert.ToString(ReadMember(info, "Name"));
            CanRead = Convert.ToBoolean(ReadMember(info, "CanRead"));
            CanWrite = Convert.ToBoolean(ReadMember(info, "CanWrite"));
            IsMajor = Convert.ToBoolean(ReadMember(info, "IsMajor"));
            Update();
        }

        public string Name { get; private set; }

        public bool CanRead { get; private set; }

        public bool CanWrite { get; private set; }

        public bool IsMajor { get; private set; }

        public NLevel Level { get; private set; }

        public object Value { get; private set; }

        public NLevel GetCurrentLevel()
        {
            return Level;
        }

        public override void Update()
        {
            Level = (NLevel)Convert.ToInt32(ReadMember(info, "Level") ?? 0);
            Value = ReadMember(info, "Value");
            NotifyPropertyChanged("Level");
            NotifyPropertyChanged("Value");
        }
    }

    /// <summary>
    /// A global of the PLC (a record of #PLC.Monitor.GlobalInfos): name and current value.
    /// </summary>
    public class GlobalInfo : MonitorData
    {
        private readonly object info;

        public GlobalInfo(object info)
        {
            this.info = info;
            Name = Convert.ToString(ReadMember(info, "Name"));
            Update();
        }

        public string Name { get; private set; }

        public object Value { get; private set; }

        public override void Update()
        {
            Value = ReadMember(info, "Value");
            NotifyPropertyChanged("Value");
        }
    }

    /// <summary>
    /// One sample of a PLC timer's scan time (#PLC.Monitor.&lt;Type&gt;ScanPerfTime, ms) against its
    /// overflow limit (#PLC.Monitor.&lt;Type&gt;ScanPerfOverflowTime).
    /// </summary>
    public class PlcTimerScanPerf
    {
        public PlcTimerScanPerf(TimerType type)
        {
            Type = type;
            Time = DateTime.Now.ToString("HH:mm:ss.fff");
            object value;
            ScanTime = Phoenix.TryGetObject("#PLC.Monitor." + type + "ScanPerfTime", out value) ? Convert.ToDouble(value) : 0;
            IsOverflow = Phoenix.TryGetObject("#PLC.Monitor." + type + "ScanPerfOverflowTime", out value) && ScanTime >= Convert.ToDouble(value);
        }

        public TimerType Type { get; private set; }

        public string Time { get; private set; }

        public double ScanTime { get; private set; }

        public bool IsOverflow { get; private set; }
    }

    /// <summary>
    /// A cached accessor of the object tree: its path, accessor kind and value.
    /// </summary>
    public class PropertyData : MonitorData
    {
        public PropertyData(string path, PropertyType type)
        {
            Path = path;
            PropertyType = type;
            Update();
        }

        public string Path { get; private set; }

        public PropertyType PropertyType { get; private set; }

        public object Value { get; private set; }

        public override void Update()
        {
            object value;
            Value = Phoenix.TryGetObject(Path, out value) ? value : null;
            NotifyPropertyChanged("Value");
        }
    }

    /// <summary>
    /// A memory snapshot file of the Lua diagnosis.
    /// </summary>
    public class FileInfo
    {
        public FileInfo(string path)
        {
            FilePath = path;
            FileName = System.IO.Path.GetFileName(path);
        }

        public string FilePath { get; private set; }

        public string FileName { get; private set; }

        public override string ToString()
        {
            return FileName;
        }
    }

    public class FilterAccessCriteria
    {
        public bool All { get; set; }
        public bool Read { get; set; }
        public bool Write { get; set; }
    }

    public class FilterAtomicCriteria
    {
        public bool All { get; set; }
        public bool Atomic { get; set; }
        public bool NonAtomic { get; set; }
    }

    public class FilterNetworkCriteria
    {
        public bool All { get; set; }
        public bool Critical { get; set; }
        public bool Normal { get; set; }
        public bool Idle { get; set; }
    }

    public class FilterPropertyDataCriteria
    {
        public bool All { get; set; }
        public bool Top { get; set; }
        public bool Property { get; set; }
        public bool Index { get; set; }
        public bool Array { get; set; }
        public bool Dynamic { get; set; }
        public bool Expando { get; set; }
        public bool Unknown { get; set; }
    }
}
