using System.Collections.Generic;

namespace NcTune
{
    /// <summary>Jog (continuous manual motion) of a channel, key "&lt;channel&gt;.Jog"; jog[i] is axis i.</summary>
    public class Jog : Dictionary<int, InnerJog>
    {
        public Jog(Channel channel)
        {
            Channel = channel;
            BaseKey = channel.BaseKey + ".Jog";
            for (int i = 0; i < channel.Axes.Length; i++) Add(i, new InnerJog(BaseKey, i));
        }

        public Channel Channel { get; private set; }

        public string BaseKey { get; private set; }

        public bool Turbo
        {
            get { return PhoenixDelegate.Get<bool>(BaseKey, "Turbo"); }
            set { PhoenixDelegate.Set(BaseKey, "Turbo", value); }
        }
    }

    /// <summary>Jog of one axis: P / N start (true) or stop (false) the motion in + / - direction.</summary>
    public class InnerJog
    {
        public InnerJog(string jogKey, int index)
        {
            BaseKey = string.Format("{0}[{1}]", jogKey, index);
        }

        public string BaseKey { get; private set; }

        public bool P { set { PhoenixDelegate.Set(BaseKey, "P", value); } }

        public bool N { set { PhoenixDelegate.Set(BaseKey, "N", value); } }
    }

    /// <summary>Step (increment) of one axis, key "&lt;channel&gt;.Increase[i]": P / N step by Distance.</summary>
    public class InnerIncrease
    {
        public InnerIncrease(string increaseKey, int index)
        {
            BaseKey = string.Format("{0}[{1}]", increaseKey, index);
        }

        public string BaseKey { get; private set; }

        public double Distance
        {
            get { return PhoenixDelegate.Get(BaseKey, "Distance", 0.0); }
            set { PhoenixDelegate.Set(BaseKey, "Distance", value); }
        }

        public bool P { set { PhoenixDelegate.Set(BaseKey, "P", value); } }

        public bool N { set { PhoenixDelegate.Set(BaseKey, "N", value); } }
    }

    public class TaskStateChangedArgs : System.EventArgs
    {
        public Bravevia.Phoenix.MotionControl.Channel.Motions.TaskState OldValue { get; set; }

        public Bravevia.Phoenix.MotionControl.Channel.Motions.TaskState NewValue { get; set; }
    }

    /// <summary>Tool data of a channel, key "&lt;channel&gt;.Tools".</summary>
    public class Tools
    {
        public Tools(Channel channel)
        {
            Channel = channel;
            BaseKey = channel.BaseKey + ".Tools";
            Current = new Tool(BaseKey + ".Current");
        }

        public Channel Channel { get; private set; }

        public string BaseKey { get; private set; }

        public Tool Current { get; private set; }
    }

    public class Tool
    {
        public Tool(string baseKey)
        {
            BaseKey = baseKey;
        }

        public string BaseKey { get; private set; }

        /// <summary>The tool offset of each axis; zeros when the channel has no tool data.</summary>
        public double[] Offset => PhoenixDelegate.Get<double[]>(BaseKey, "Offset") ?? new double[8];
    }

    /// <summary>The track the channel records, key "&lt;channel&gt;.Track".</summary>
    public class Track
    {
        public Track(Channel channel)
        {
            Channel = channel;
            BaseKey = channel.BaseKey + ".Track";
        }

        public Channel Channel { get; private set; }

        public string BaseKey { get; private set; }

        public bool Stop { set { PhoenixDelegate.Set(BaseKey, "Stop", value); } }
    }
}
