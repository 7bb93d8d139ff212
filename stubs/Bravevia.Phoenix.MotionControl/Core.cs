// Stand-in for the motion-control core (Bravevia.Phoenix.MotionControl.Core): the controller's
// axes and the MCC interpolator with its command block (NCCMD_MCC). Nothing is driven here: the
// axes are memory, the velocities are those the simulated channel last set.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Bravevia.Phoenix.MotionControl.Core
{
    /// <summary>A named module of the kernel.</summary>
    public class ModuleBase
    {
        public string Name { get; set; }
    }

    /// <summary>Counting direction of an encoder.</summary>
    public enum EncoderDirection
    {
        Negative = -1,
        Positive = 1
    }

    /// <summary>State of an encoder position correction.</summary>
    public enum IncCorrectState
    {
        Idle,
        Correcting,
        Correctted,
        Failed
    }

    /// <summary>Reading a value that may not be read now.</summary>
    public class GetForbidException : Exception
    {
        public GetForbidException(string message) : base(message)
        {
        }
    }

    /// <summary>One axis of the controller.</summary>
    public class Axis : ModuleBase
    {
        private long adjustPulse;

        public Axis()
        {
            Name = string.Empty;
        }

        public int GroupIndex { get; set; }

        public int EncoderType { get; set; }

        /// <summary>mm per command pulse.</summary>
        public double PerPulse { get; set; } = 0.001;

        public int CommandPPR { get; set; } = 10000;

        public int ReducerRatioNum { get; set; } = 1;

        public int ReducerRatioDen { get; set; } = 1;

        public double BackLash { get; set; }

        public int EncoderPPR { get; set; } = 10000;

        public bool IsCheckLimit { get; set; } = true;

        public double ActiveUpperLimit { get; set; } = 10000;

        public double ActiveLowerLimit { get; set; } = -10000;

        public double Velocity
        {
            get { return MCC.Instance.GetVelocity(Index); }
        }

        public double MaxVelocity { get; set; } = 1000;

        public double DeviceMaxVelocity { get; set; } = 2000;

        public int MaxPpc { get; set; } = 2000;

        public int RotateMode { get; set; }

        public long BaseAbsPulse { get; set; }

        public bool IsBasePulseValid { get; set; }

        public bool Activated { get; set; } = true;

        public bool SafeAxis { get; set; }

        public bool IsHomed { get; set; }

        public double HomePosition { get; set; }

        public int CommMode { get; set; }

        public double ThreadPitch { get; set; } = 10;

        public int EncodeDigit { get; set; } = 17;

        public int GearRatioNum { get; set; } = 1;

        public int GearRatioDen { get; set; } = 1;

        /// <summary>mm per feedback pulse.</summary>
        public double FeedBackPerPulse { get; set; } = 0.001;

        public EncoderDirection EncoderDirection { get; set; } = EncoderDirection.Positive;

        /// <summary>Feedback pulses that count as position 0.</summary>
        public long BaseFeedbackPulse { get; set; }

        /// <summary>Encoder count: the position in feedback pulses above BaseFeedbackPulse.</summary>
        public long FeedBackPulse
        {
            get { return (long)Math.Round(Position / FeedBackPerPulse) * (int)EncoderDirection + BaseFeedbackPulse; }
        }

        public bool EnableFeedBack { get; set; } = true;

        /// <summary>The position may be corrected from the encoder (the axis has been homed once).</summary>
        public bool CanCorrectPos
        {
            get { return IsHomed; }
        }

        /// <summary>Takes a correction (in feedback pulses) to apply with DoSetReference.</summary>
        public void DoAdjust(long pulse)
        {
            adjustPulse = pulse;
        }

        /// <summary>Moves the encoder reference by the correction taken by DoAdjust.</summary>
        public bool DoSetReference()
        {
            if (EnableFeedBack) return false;
            BaseFeedbackPulse += adjustPulse;
            adjustPulse = 0;
            return true;
        }

        /// <summary>Axis number in the MCC.</summary>
        public int Index { get; set; }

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
        private int estopTime = 100;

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

        /// <summary>Interpolation period in seconds.</summary>
        public double T { get; set; } = 0.001;

        /// <summary>Kind of the controller board the MCC drives (0 = none, simulated).</summary>
        public int ControllerType { get; set; }

        /// <summary>Interpolation period of channel ch in seconds.</summary>
        public double GetT(int ch)
        {
            return T;
        }

        /// <summary>Time (ms) the axes keep holding after an emergency stop.</summary>
        public int EstopTime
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
