using System.Collections.Generic;

namespace NcTune
{
    /// <summary>A controller axis, key "#Axes[index]".</summary>
    public class Axis
    {
        public Axis(int index)
        {
            Index = index;
            BaseKey = string.Format("#Axes[{0}]", index);
        }

        public int Index { get; private set; }

        public string BaseKey { get; private set; }

        public string Name => PhoenixDelegate.Get<string>(BaseKey, "Name");

        public AxisType Type => PhoenixDelegate.Get<AxisType>(BaseKey, "Type");

        public bool IsHomed => PhoenixDelegate.Get<bool>(BaseKey, "IsHomed");

        /// <summary>Command position (mm).</summary>
        public double Position => PhoenixDelegate.Get<double>(BaseKey, "Position");

        /// <summary>How the axis is driven (0: pulse; otherwise over a bus, whose data can be collected).</summary>
        public int CommMode => PhoenixDelegate.Get<int>(BaseKey, "CommMode");

        /// <summary>Feedback (encoder) position (mm).</summary>
        public double Feedback => PhoenixDelegate.Get<double>(BaseKey, "Feedback");
    }

    /// <summary>Linear axes move in mm, rotary axes in degrees.</summary>
    public enum AxisType
    {
        Linear,
        Rotate
    }

    /// <summary>All controller axes ("#Axes").</summary>
    public class Axes : List<Axis>
    {
        private static Axes instance;

        private Axes()
        {
            int count = PhoenixDelegate.Get<int>("#Axes", "Length");
            for (int i = 0; i < count; i++) Add(new Axis(i));
        }

        public static Axes Instance => instance ?? (instance = new Axes());

        public int Length => Count;
    }
}
