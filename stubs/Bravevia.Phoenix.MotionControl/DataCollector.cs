// Stand-in for the kernel's data collector ("#DataCollector"): per axis four items, each
// collecting the quantity its Option names. Here Start samples the simulated axes on a timer:
// command position (1, 160), feedback position (3, 161), their difference (2) and the velocity
// (8, 9); other options collect nothing (Value stays null).
using System.Linq;
using System.Threading;

namespace Bravevia.Phoenix.MotionControl.Core
{
    public class DataCollector
    {
        private const int Period = 10;
        private readonly DataCollectorAxis[] axes;
        private readonly Timer timer;
        private readonly object sampling = new object();

        public DataCollector(int numOfAxes)
        {
            axes = Enumerable.Range(0, numOfAxes).Select(i => new DataCollectorAxis()).ToArray();
            timer = new Timer(s => Sample());
        }

        public DataCollectorAxis this[int axisIndex]
        {
            get { return axes[axisIndex]; }
        }

        public bool IsBusy { get; private set; }

        public bool Start
        {
            set
            {
                if (!value) return;
                IsBusy = true;
                timer.Change(0, Period);
            }
        }

        public bool Stop
        {
            set
            {
                if (!value) return;
                // A sample already under way finishes first; none starts after the stop.
                lock (sampling)
                {
                    timer.Change(Timeout.Infinite, Timeout.Infinite);
                    IsBusy = false;
                }
            }
        }

        /// <summary>Every item collects nothing again.</summary>
        public bool Reset
        {
            set
            {
                if (!value) return;
                foreach (var item in axes.SelectMany(a => a.Items))
                {
                    item.Option = 255;
                    item.Value = null;
                }
            }
        }

        private void Sample()
        {
            lock (sampling)
            {
                if (IsBusy) SampleAxes();
            }
        }

        private void SampleAxes()
        {
            for (int i = 0; i < axes.Length && i < Axes.Instance.Length; i++)
            {
                var axis = Axes.Instance[i];
                foreach (var item in axes[i].Items)
                {
                    switch (item.Option)
                    {
                        case 1:
                        case 160:
                            item.Value = axis.Position;
                            break;
                        case 3:
                        case 161:
                            item.Value = axis.Feedback;
                            break;
                        case 2:
                            item.Value = axis.Position - axis.Feedback;
                            break;
                        case 8:
                        case 9:
                            item.Value = axis.Velocity;
                            break;
                    }
                }
            }
        }
    }

    /// <summary>The four items of one axis; Option0 / Option1 are the values of items 0 and 1.</summary>
    public class DataCollectorAxis
    {
        public DataCollectorAxis()
        {
            Items = Enumerable.Range(0, 4).Select(i => new DataCollectorItem()).ToArray();
        }

        public DataCollectorItem[] Items { get; private set; }

        public object Option0
        {
            get { return Items[0].Value; }
        }

        public object Option1
        {
            get { return Items[1].Value; }
        }
    }

    public class DataCollectorItem
    {
        /// <summary>What the item collects; 255 for nothing.</summary>
        public int Option { get; set; } = 255;

        /// <summary>The last collected value; null while nothing is collected.</summary>
        public object Value { get; internal set; }
    }
}
