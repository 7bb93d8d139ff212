// Stand-in for the kernel's start-up: makes the simulated controller's axes and channels and
// registers them in Phoenix.G under the keys the parts read ("#Mcc", "#Axes", "#Servos",
// "#Channels[i]", "#Chi", hence "#Ch0.Auto", "#AutoOption" (Ch0's), "#Valve" and "#DataCollector").
using System.Linq;
using Bravevia.Phoenix.Framework;

namespace Bravevia.Phoenix.MotionControl.Core
{
    public static class Kernel
    {
        public static Channel.Channel[] Channels { get; private set; }

        /// <summary>
        /// One channel per entry, with that many axes (consecutive controller axes), e.g.
        /// Register(3) gives Ch0 with axes X, Y, Z. Call it once the framework has booted.
        /// </summary>
        public static Channel.Channel[] Register(params int[] axesPerChannel)
        {
            Axes.Instance.Resize(axesPerChannel.Sum());
            Channels = new Channel.Channel[axesPerChannel.Length];
            int first = 0;
            for (int i = 0; i < axesPerChannel.Length; i++)
            {
                var axes = Enumerable.Range(first, axesPerChannel[i]).Select(a => Axes.Instance[a]).ToArray();
                for (int a = 0; a < axes.Length; a++)
                {
                    if (a < 9) axes[a].Name = "XYZABCUVW"[a].ToString();
                }
                first += axesPerChannel[i];
                Channels[i] = new Channel.Channel(i, "Ch" + i, axes);
                G.AddObject("Channels[" + i + "]", Channels[i]);
                G.AddObject("Ch" + i, Channels[i]);
            }
            G.AddObject("Mcc", MCC.Instance);
            G.AddObject("Axes", Axes.Instance);
            G.AddObject("Servos", new BusServo.ServoManager(Axes.Instance.Length));
            G.AddObject("DataCollector", new DataCollector(Axes.Instance.Length));
            G.AddObject("AutoOption", Channels[0].AutoOption);
            G.AddObject("Valve", new Valve());
            return Channels;
        }
    }

    /// <summary>The water-jet valves and pumps as the handwheel's LEDs show them, and the valve screens' flags.</summary>
    public class Valve
    {
        public bool WaterPump { get; set; }

        public bool OilPump { get; set; }

        public bool HighPressure { get; set; }

        /// <summary>A valve dialog is open (a scanned file is not imported meanwhile).</summary>
        public bool IsOpenDlg { get; set; }

        /// <summary>An imported valve library is to be taken as the current one.</summary>
        public bool IsImport { get; set; }
    }
}
