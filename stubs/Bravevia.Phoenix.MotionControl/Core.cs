// Stand-in for the motion-control core (Bravevia.Phoenix.MotionControl.Core): the controller's
// axes and the MCC interpolator with its command block (NCCMD_MCC). Nothing is driven here: the
// axes are memory, the velocities are those the simulated channel last set.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Bravevia.Phoenix.MotionControl.Core
{
    /// <summary>One axis of the controller.</summary>
    public class Axis
    {
        public Axis()
        {
            Name = string.Empty;
        }

        /// <summary>Axis number in the MCC.</summary>
        public int Index { get; set; }

        public string Name { get; set; }

        /// <summary>Axis type (0 linear, 1 rotary, 2 spindle ...).</summary>
        public int Type { get; set; }

        /// <summary>Commanded machine position.</summary>
        public double Position { get; set; }

        /// <summary>Position during a simulated run.</summary>
        public double SimuPosition { get; set; }

        /// <summary>Position the encoder reports; follows Position here.</summary>
        public double Feedback
        {
            get { return Position; }
        }

        public double LowerLimit { get; set; } = -10000;

        public double UpperLimit { get; set; } = 10000;

        public bool IsLowerHardLimit { get; set; }

        public bool IsUpperHardLimit { get; set; }

        public bool IsLowerSoftLimit
        {
            get { return Position < LowerLimit; }
        }

        public bool IsUpperSoftLimit
        {
            get { return Position > UpperLimit; }
        }

        /// <summary>Controller and slot the axis is wired to.</summary>
        public int ControlIndex { get; set; }

        public int TargetIndex { get; set; }
    }

    /// <summary>All axes of the controller.</summary>
    public class Axes
    {
        private readonly List<Axis> items = new List<Axis>();

        public static Axes Instance { get; } = new Axes();

        public int Length
        {
            get { return items.Count; }
        }

        public Axis this[int index]
        {
            get { return items[index]; }
        }

        /// <summary>Makes the controller have count axes (numbered 0..count-1), keeping the existing ones.</summary>
        public void Resize(int count)
        {
            while (items.Count > count) items.RemoveAt(items.Count - 1);
            while (items.Count < count) items.Add(new Axis { Index = items.Count, Name = "Axis" + items.Count, TargetIndex = items.Count });
        }
    }

    /// <summary>The MCC interpolator.</summary>
    public class MCC
    {
        private double estopTime = 0.1;

        public static MCC Instance { get; } = new MCC();

        public event EventHandler EstopTimeChanged;

        public int NumofAxes
        {
            get { return Axes.Instance.Length; }
        }

        /// <summary>Velocity of axis i (mm/s), as the running task last set it.</summary>
        public double GetVelocity(int i)
        {
            double v;
            return velocities.TryGetValue(i, out v) ? v : 0;
        }

        public void SetVelocity(int i, double v)
        {
            velocities[i] = v;
        }

        private readonly Dictionary<int, double> velocities = new Dictionary<int, double>();

        /// <summary>Interpolation period of channel ch in seconds.</summary>
        public double GetT(int ch)
        {
            return 0.001;
        }

        /// <summary>Time (s) the axes keep holding after an emergency stop.</summary>
        public double EstopTime
        {
            get { return estopTime; }
            set
            {
                if (estopTime == value) return;
                estopTime = value;
                EstopTimeChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    public static class MotionControlCore
    {
        public static MCC MCC
        {
            get { return MCC.Instance; }
        }
    }

    /// <summary>A command block before the MCC runs it: the displacement of each axis.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct NCCMD_MCC
    {
        public const int MaxAxes = 32;
        public int Code;
        public int NumOfAxes;
        public fixed double Displacement[MaxAxes];
    }

    /// <summary>Something that rewrites a command block before it goes to the MCC.</summary>
    public unsafe interface ICmdAdjust
    {
        void Adjust(NCCMD_MCC* cmd, int numOfAxis);
    }
}
