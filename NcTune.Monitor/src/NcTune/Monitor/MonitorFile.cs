using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using NcTune.Delegate;

namespace NcTune.Monitor
{
    /// <summary>
    /// Writes what the data collector collects to a CSV file (one line per sample: time in ms,
    /// then the four items of each chosen axis), every 10 ms until Stop or until MaxCollectTime
    /// seconds have passed. The file goes to %TEMP%\Bravevia\NcStudio\Monitor.
    /// </summary>
    public class MonitorFile
    {
        private const int SampleInterval = 10;
        private readonly MonitorDelegate monitor;
        private readonly object sync = new object();
        private Timer timer;
        private StreamWriter writer;
        private bool[] flags;
        private DateTime startTime;

        public MonitorFile(MonitorDelegate monitor)
        {
            this.monitor = monitor;
            MaxCollectTime = 10;
        }

        /// <summary>The longest collection, in seconds.</summary>
        public int MaxCollectTime { get; set; }

        /// <summary>The file of the last collection; null before the first.</summary>
        public string FilePath { get; private set; }

        /// <summary>How far the collection is (0-100) of MaxCollectTime.</summary>
        public double ProgressValue
        {
            get
            {
                lock (sync)
                {
                    if (writer == null || MaxCollectTime <= 0) return 0;
                    return Math.Min(100, (DateTime.Now - startTime).TotalSeconds * 100 / MaxCollectTime);
                }
            }
        }

        /// <param name="flags">Which axes to write, by axis index.</param>
        public void Start(bool[] flags)
        {
            Stop();
            string dir = Path.Combine(Path.GetTempPath(), "Bravevia", "NcStudio", "Monitor");
            Directory.CreateDirectory(dir);
            lock (sync)
            {
                this.flags = flags;
                FilePath = Path.Combine(dir, string.Format("Monitor_{0:yyyyMMdd_HHmmss}.csv", DateTime.Now));
                writer = new StreamWriter(FilePath, false, Encoding.UTF8);
                var header = new StringBuilder("Time(ms)");
                for (int i = 0; i < flags.Length; i++)
                {
                    if (!flags[i]) continue;
                    for (int k = 0; k < 4; k++) header.AppendFormat(",Axis{0}.Item{1}({2})", i, k, monitor.Axes[i].Items[k].Option);
                }
                writer.WriteLine(header);
                startTime = DateTime.Now;
                timer = new Timer(Sample, null, 0, SampleInterval);
            }
        }

        public void Stop()
        {
            lock (sync)
            {
                if (timer != null) timer.Dispose();
                timer = null;
                if (writer != null) writer.Dispose();
                writer = null;
            }
        }

        private void Sample(object state)
        {
            lock (sync)
            {
                if (writer == null) return;
                double elapsed = (DateTime.Now - startTime).TotalMilliseconds;
                var line = new StringBuilder(elapsed.ToString("F0", CultureInfo.InvariantCulture));
                for (int i = 0; i < flags.Length; i++)
                {
                    if (!flags[i]) continue;
                    for (int k = 0; k < 4; k++) line.Append(',').Append(Convert.ToString(monitor.Axes[i].Items[k].Value, CultureInfo.InvariantCulture));
                }
                writer.WriteLine(line);
                if (elapsed < MaxCollectTime * 1000.0) return;
            }
            Stop();
            monitor.Stop();
        }
    }
}
