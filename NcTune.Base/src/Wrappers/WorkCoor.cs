using System;
using System.Collections.Generic;

namespace NcTune
{
    /// <summary>
    /// The work coordinate systems of a channel, key "&lt;channel&gt;.WorkCoor": the current
    /// system (WorkCoorType, e.g. "G54"), each system's offsets and the public offset.
    /// </summary>
    public class WorkCoor
    {
        private static readonly string[] Names = { "G54", "G55", "G56", "G57", "G58", "G59" };
        private readonly object core;

        public WorkCoor(Channel channel)
        {
            Channel = channel;
            BaseKey = channel.BaseKey + ".WorkCoor";
            Coors = new Dictionary<string, Coor>();
            foreach (var name in Names) Coors[name] = new Coor(this, BaseKey + ".Coors[\"" + name + "\"]");
            var kernel = PhoenixDelegate.Get<Bravevia.Phoenix.MotionControl.Channel.WorkCoor>(BaseKey);
            core = kernel;
            if (kernel != null)
            {
                kernel.WorkCoorTypeChanged += (s, e) => WorkCoorTypeChanged?.Invoke(this, new WorkCoorTypeEventArgs(e.OldValue, e.NewValue));
            }
        }

        public event EventHandler<WorkCoorTypeEventArgs> WorkCoorTypeChanged;

        public Channel Channel { get; private set; }

        public string BaseKey { get; private set; }

        public Dictionary<string, Coor> Coors { get; private set; }

        public string WorkCoorType
        {
            get { return PhoenixDelegate.Get<string>(BaseKey, "WorkCoorType"); }
            set { PhoenixDelegate.Set(BaseKey, "WorkCoorType", value); }
        }

        /// <summary>The current system; "G54" when none is named.</summary>
        public Coor Current
        {
            get
            {
                Coor coor;
                return Coors.TryGetValue(WorkCoorType ?? "G54", out coor) ? coor : Coors["G54"];
            }
        }

        /// <summary>The public (common) offset of each axis, written in place.</summary>
        public double[] PublicOffsetEx => PhoenixDelegate.Get<double[]>(BaseKey, "PublicOffsetEx");
    }

    /// <summary>One work coordinate system: the offset of each axis, written in place.</summary>
    public class Coor
    {
        public Coor(WorkCoor owner, string baseKey)
        {
            Owner = owner;
            BaseKey = baseKey;
        }

        public WorkCoor Owner { get; private set; }

        public string BaseKey { get; private set; }

        /// <summary>
        /// Where each axis of the channel is in this system: its machine position less this
        /// system's offset and the public offset.
        /// </summary>
        public double[] WorkCoor
        {
            get
            {
                var axes = Owner.Channel.Axes;
                double[] offset = OffsetEx, common = Owner.PublicOffsetEx;
                var pos = new double[axes.Length];
                for (int i = 0; i < pos.Length; i++)
                {
                    pos[i] = axes[i].Position - (offset != null && i < offset.Length ? offset[i] : 0) - (common != null && i < common.Length ? common[i] : 0);
                }
                return pos;
            }
        }

        public double[] Offset => PhoenixDelegate.Get<double[]>(BaseKey, "Offset");

        public double[] OffsetEx => PhoenixDelegate.Get<double[]>(BaseKey, "OffsetEx");
    }

    public class WorkCoorTypeEventArgs : EventArgs
    {
        public WorkCoorTypeEventArgs(string oldValue, string newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public string OldValue { get; private set; }

        public string NewValue { get; private set; }
    }
}
