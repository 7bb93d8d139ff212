// Stand-in for the kernel's bus-servo service (Bravevia.Phoenix.MotionControl.BusServo): the
// parameters of each servo drive on the field bus. There is no drive here: the values live in
// memory (0 until written), and backup, restore and factory reset finish at once. Each drive
// answers on the simulated bus (connected until its slave is lost), describes the parameters
// ParamServoID names, and ParamExcuted tells when a refresh, import, export or reset is done.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Bravevia.Phoenix.MotionControl.BusServo
{
    /// <summary>When a written parameter takes effect.</summary>
    public enum EffectType
    {
        Now,
        Restart,
        RestartPower
    }

    /// <summary>Parameter ids named by the drive's manual.</summary>
    public enum ParamServoID
    {
        逆变单元_伺服Y03_速率控制选择_270370_BIN = 270370
    }

    public class ServoParamInfo
    {
        public int ID { get; set; }

        public string IDStr
        {
            get { return ID.ToString(CultureInfo.InvariantCulture); }
        }

        public string Name { get; set; }

        public string Unit { get; set; }

        public int Min { get; set; } = int.MinValue;

        public int Max { get; set; } = int.MaxValue;

        public string RangeStr
        {
            get { return string.Format("[{0}, {1}]", Min, Max); }
        }

        public bool Visibility { get; set; } = true;

        public EffectType Effect { get; set; }
    }

    /// <summary>The parameters of one drive.</summary>
    public class ServoParam
    {
        private readonly Dictionary<int, int> values = new Dictionary<int, int>();

        public ServoParam()
        {
            Params = new Dictionary<int, ServoParamInfo>();
            foreach (ParamServoID id in Enum.GetValues(typeof(ParamServoID)))
            {
                Params[(int)id] = new ServoParamInfo { ID = (int)id, Name = id.ToString() };
            }
        }

        public event EventHandler ParamValueChanged;

        /// <summary>An operation is done: 0 refresh, 1 import, 2 export, 3 factory reset.</summary>
        internal event Action<int> ParamExcuted;

        /// <summary>The drive's parameter descriptions by id.</summary>
        public Dictionary<int, ServoParamInfo> Params { get; private set; }

        public bool IsBusy
        {
            get { return false; }
        }

        /// <summary>The value of a parameter as text.</summary>
        public string this[int id]
        {
            get
            {
                int value = 0;
                GetParamValueById(id, ref value, false);
                return value.ToString(CultureInfo.InvariantCulture);
            }
            set { SetParamValueById(id, int.Parse(value, CultureInfo.InvariantCulture)); }
        }

        /// <param name="fromDevice">Read from the drive rather than the cache (the same here).</param>
        public bool GetParamValueById(int id, ref int value, bool fromDevice)
        {
            int v;
            value = values.TryGetValue(id, out v) ? v : 0;
            return true;
        }

        public bool SetParamValueById(int id, int value)
        {
            ServoParamInfo info;
            if (Params.TryGetValue(id, out info) && (value < info.Min || value > info.Max)) return false;
            values[id] = value;
            ParamValueChanged?.Invoke(this, EventArgs.Empty);
            return true;
        }

        public bool SetParamValueById(ParamServoID id, int value)
        {
            return SetParamValueById((int)id, value);
        }

        /// <summary>Reads every parameter from the drive again.</summary>
        public bool Refrash
        {
            set { if (value) ParamExcuted?.Invoke(0); }
        }

        /// <summary>Restores the factory values.</summary>
        public bool ToFactory
        {
            set
            {
                if (!value) return;
                Clear();
                ParamExcuted?.Invoke(3);
            }
        }

        internal void Clear()
        {
            values.Clear();
            ParamValueChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Writes the parameters to a file, one "id=value" a line.</summary>
        public string ExportEx
        {
            set
            {
                File.WriteAllLines(value, values.Select(v => v.Key + "=" + v.Value));
                ParamExcuted?.Invoke(2);
            }
        }

        /// <summary>Reads the parameters from a file written by ExportEx.</summary>
        public string ImportEx
        {
            set
            {
                foreach (var line in File.ReadAllLines(value).Select(l => l.Split('=')).Where(l => l.Length == 2))
                {
                    SetParamValueById(int.Parse(line[0], CultureInfo.InvariantCulture), int.Parse(line[1], CultureInfo.InvariantCulture));
                }
                ParamExcuted?.Invoke(1);
            }
        }

        /// <summary>State of the last import: 0 done, 1 running; progress in percent.</summary>
        public int GetImportState(ref int progress, ref int error)
        {
            progress = 100;
            error = 0;
            return 0;
        }

        public int GetExportState(ref int progress, ref int error)
        {
            progress = 100;
            error = 0;
            return 0;
        }

        public int GetFactoryResetState(ref int progress)
        {
            progress = 100;
            return 0;
        }
    }

    /// <summary>The drive of one axis.</summary>
    public class Servo
    {
        public Servo(int axisIndex)
        {
            AxisIndex = axisIndex;
            Param = new ServoParam();
            Comm = new ServoComm();
        }

        public int AxisIndex { get; private set; }

        public ServoParam Param { get; private set; }

        public ServoComm Comm { get; private set; }
    }

    /// <summary>The drive's link on the (simulated) field bus.</summary>
    public class ServoComm
    {
        public bool IsBusAxisEnabled { get; set; } = true;

        public bool IsSlaveLost { get; set; }

        public bool IsConnected
        {
            get { return IsBusAxisEnabled && !IsSlaveLost; }
        }
    }

    /// <summary>The drives of all axes ("#Servos"), by axis.</summary>
    public class ServoManager
    {
        private readonly Servo[] servos;

        public event EventHandler ParamValueChanged;

        /// <summary>An operation is done on the drive of the named axis, or on all (empty name): 0 refresh, 1 import, 2 export, 3 factory reset, 4 import all, 5 export all, 6 factory reset all.</summary>
        public event Action<string, int> ParamExcuted;

        public ServoManager(int numOfAxes)
        {
            servos = Enumerable.Range(0, numOfAxes).Select(i => new Servo(i)).ToArray();
            foreach (var servo in servos)
            {
                servo.Param.ParamValueChanged += (s, e) => ParamValueChanged?.Invoke(s, e);
                int axis = servo.AxisIndex;
                servo.Param.ParamExcuted += action => ParamExcuted?.Invoke(Core.Axes.Instance[axis].Name, action);
            }
        }

        /// <summary>Some drive answers on the bus.</summary>
        public bool IsDriverConnected
        {
            get { return servos.Any(s => s.Comm.IsConnected); }
        }

        public bool RefrashAll
        {
            set
            {
                if (value) ParamExcuted?.Invoke(string.Empty, 0);
            }
        }

        /// <summary>Writes the parameters of every connected drive to one file, "axis:id=value" a line.</summary>
        public string ExportAll
        {
            set
            {
                var lines = new List<string>();
                foreach (var servo in servos.Where(s => s.Comm.IsConnected))
                {
                    foreach (var id in servo.Param.Params.Keys)
                    {
                        lines.Add(servo.AxisIndex + ":" + id + "=" + servo.Param[id]);
                    }
                }
                File.WriteAllLines(value, lines);
                ParamExcuted?.Invoke(string.Empty, 5);
            }
        }

        /// <summary>Reads a file written by ExportAll into the connected drives.</summary>
        public string ImportAll
        {
            set
            {
                foreach (var line in File.ReadAllLines(value).Select(l => l.Split(':', '=')).Where(l => l.Length == 3))
                {
                    int axis = int.Parse(line[0], CultureInfo.InvariantCulture);
                    if (axis < servos.Length && servos[axis].Comm.IsConnected) servos[axis].Param[int.Parse(line[1], CultureInfo.InvariantCulture)] = line[2];
                }
                ParamExcuted?.Invoke(string.Empty, 4);
            }
        }

        public bool FactoryResetAll
        {
            set
            {
                if (!value) return;
                foreach (var servo in servos.Where(s => s.Comm.IsConnected))
                {
                    servo.Param.Clear();
                }
                ParamExcuted?.Invoke(string.Empty, 6);
            }
        }

        public Servo this[int axisIndex]
        {
            get { return servos[axisIndex]; }
        }

        public int Length
        {
            get { return servos.Length; }
        }
    }
}
