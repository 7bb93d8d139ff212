/*
 * Exposes a channel's automatic motion and its statistics as thin views over the object tree: each
 * property reads or writes its key through PhoenixDelegate on every access, so nothing is cached.
 * Auto derives its key from the channel's key and builds the Statistics wrapper one level below
 * it. The write-only properties work as commands, since setting one writes the value to its key.
 */
using System;

namespace NcTune
{
    /// <summary>The automatic motion of a channel (file task, simulation, code), key "&lt;channel&gt;.Auto".</summary>
    public class Auto
    {
        /// <summary>
        /// The channel must not be null, because its BaseKey is read here. For example, channel key
        /// "#Channels[0]" gives "#Channels[0].Auto" and "#Channels[0].Auto.Statistics".
        /// </summary>
        public Auto(Channel channel)
        {
            Channel = channel;
            BaseKey = channel.BaseKey + ".Auto";
            Statistics = new Statistics(BaseKey + ".Statistics");
        }

        public Channel Channel { get; private set; }

        public string BaseKey { get; private set; }

        public Statistics Statistics { get; private set; }

        /// <summary>The loaded file; null or empty when none is loaded.</summary>
        public string FilePath => PhoenixDelegate.Get<string>(BaseKey, "FilePath");

        public bool IsSimulation
        {
            // The getter reads false both when the key holds nothing and when its value does not
            // convert to bool.
            get { return PhoenixDelegate.Get<bool>(BaseKey, "IsSimulation"); }
            set { PhoenixDelegate.Set(BaseKey, "IsSimulation", value); }
        }

        public bool IsGearEntered
        {
            get { return PhoenixDelegate.Get<bool>(BaseKey, "IsGearEntered"); }
            set { PhoenixDelegate.Set(BaseKey, "IsGearEntered", value); }
        }

        /// <summary>
        /// These setters drop the bool that Set returns, so a member that is not found is not
        /// reported.
        /// </summary>
        public string LoadFile { set { PhoenixDelegate.Set(BaseKey, "LoadFile", value); } }

        public bool Unload { set { PhoenixDelegate.Set(BaseKey, "Unload", value); } }

        public bool StartOrContinue { set { PhoenixDelegate.Set(BaseKey, "StartOrContinue", value); } }

        public bool Continue { set { PhoenixDelegate.Set(BaseKey, "Continue", value); } }

        public bool Resume { set { PhoenixDelegate.Set(BaseKey, "Resume", value); } }

        public bool SimuSwitch { set { PhoenixDelegate.Set(BaseKey, "SimuSwitch", value); } }

        public string Code { set { PhoenixDelegate.Set(BaseKey, "Code", value); } }

        public bool StartCode { set { PhoenixDelegate.Set(BaseKey, "StartCode", value); } }
    }

    /// <summary>What the task of a channel did and where it is (key "&lt;channel&gt;.Auto.Statistics").</summary>
    public class Statistics
    {
        public Statistics(string baseKey)
        {
            BaseKey = baseKey;
        }

        public string BaseKey { get; private set; }

        /// <summary>
        /// Every property below goes through this helper, so a value that is missing or does not
        /// convert gives default(T): 0, false, null, or DateTime.MinValue.
        /// </summary>
        private T Get<T>(string name)
        {
            return PhoenixDelegate.Get<T>(BaseKey, name);
        }

        public bool CanStatistics => Get<bool>("CanStatistics");
        public bool IsInNcCoding => Get<bool>("IsInNcCoding");
        public int CompletedCount => Get<int>("CompletedCount");
        public int CurrentLineNo => Get<int>("CurrentLineNo");
        public int Percent => Get<int>("Percent");
        public double CuttingLength => Get<double>("CuttingLength");
        public double G00Length => Get<double>("G00Length");
        public double G01Length => Get<double>("G01Length");
        public double G02Length => Get<double>("G02Length");
        public double G03Length => Get<double>("G03Length");
        /// <summary>
        /// These arrays read null when nothing is stored, so callers must check before indexing.
        /// </summary>
        public double[] CuttingMax => Get<double[]>("CuttingMax");
        public double[] CuttingMin => Get<double[]>("CuttingMin");
        public double[] CuttingScope => Get<double[]>("CuttingScope");
        public double[] MotionMax => Get<double[]>("MotionMax");
        public double[] MotionMin => Get<double[]>("MotionMin");
        public double[] MotionScope => Get<double[]>("MotionScope");
        public DateTime StartTime => Get<DateTime>("StartTime");
        public DateTime EndTime => Get<DateTime>("EndTime");
        /// <summary>
        /// These time strings read null when nothing is stored.
        /// </summary>
        public string CuttingTimeString => Get<string>("CuttingTimeString");
        public string ElapsedTimeString => Get<string>("ElapsedTimeString");
        public string ProcessTimeString => Get<string>("ProcessTimeString");
        public string RemainingTimeString => Get<string>("RemainingTimeString");
    }
}
