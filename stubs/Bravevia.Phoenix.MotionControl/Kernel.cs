// Stand-in for the kernel's start-up: makes the simulated controller's axes and channels and
// registers them in Phoenix.G under the keys the parts read ("#Mcc", "#Axes", "#Servos",
// "#Channels[i]", "#Chi", hence "#Ch0.Auto", and "#DataCollector").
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
            return Channels;
        }
    }
}
