/*
 * Wraps one motion-control channel, addressed by the key "#Channels[n]", and reads or writes its
 * values through PhoenixDelegate with that key and a property path, so each property access is a
 * new lookup and nothing is cached. The constructor builds the Axis wrappers and the mode helper
 * objects. It then fetches the underlying channel object and re-raises its state and mode events
 * with this wrapper as sender. The string indexer gives access to the helper objects by name.
 */
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Channel;

namespace NcTune
{
    public class Channel
    {
        public string BaseKey { get; private set; } = string.Empty;
        private Bravevia.Phoenix.MotionControl.Channel.Channel obj;
        public Axis[] Axes;

        public Channel(int index)
        {
            // Index must be set first because BaseKey is formatted from it, and every later lookup
            // depends on BaseKey; for example, index 2 gives "#Channels[2]".
            Index = index;
            BaseKey = string.Format("#Channels[{0}]", Index);

            var axesCount = PhoenixDelegate.Get<int>(BaseKey, "Axes.Length");
            this.Axes = new Axis[axesCount];

            for (int i = 0; i < axesCount; i++)
            {
                // Each Axis is built from the Index value read for slot i, not from i itself.
                var axisIndex = PhoenixDelegate.Get<int>(BaseKey, string.Format("Axes[{0}].Index", i), i);
                this.Axes[i] = new Axis(axisIndex);
            }

            // Each helper gets this wrapper and is created before the underlying object is looked
            // up, so all of them exist even when that lookup returns null.
            this.Auto = new Auto(this);
            this.Jog = new Jog(this);
            this.Increase = new Increase(this);
            this.Handwheel = new Handwheel(this);
            this.Tools = new Tools(this);
            this.WorkCoor = new WorkCoor(this);
            this.Track = new Track(this);

            var obj = PhoenixDelegate.Get<Bravevia.Phoenix.MotionControl.Channel.Channel>(BaseKey);
            this.obj = obj;
            // With no underlying object, the constructor stops here and ModeChanged and
            // StateChanged never fire. The properties still work, because they read and write
            // through PhoenixDelegate.
            if (obj == null)
            {
                return;
            }

            obj.StateChanged += (target, e) =>
            {
                ChannelState oldValue;
                ChannelState newValue;
                // Both values are converted to ChannelState through their text. If either
                // conversion fails, the change is dropped and no event is raised.
                if (!System.Enum.TryParse(e.OldValue.ToString(), out oldValue) || !System.Enum.TryParse(e.NewValue.ToString(), out newValue))
                {
                    return;
                }

                var args = new ChannelStateChangedEventArgs(oldValue, newValue);
                // The sender is this wrapper, not the underlying channel object.
                StateChanged?.Invoke(this, args);
            };

            obj.ModeChanged += (target, e) =>
            {
                var args = new ChannelModeChangedEventArgs(e.OldValue, e.NewValue);
                ModeChanged?.Invoke(this, args);
            };
        }

        public int Index { get; private set; }
        public ChannelState State
        {
            get
            {
                // State is read as an int and mapped to ChannelState through its decimal text.
                // Invalid is returned only when that parse fails.
                var a = PhoenixDelegate.Get<int>(BaseKey, "State");
                ChannelState state;
                if (!System.Enum.TryParse(a.ToString(), out state))
                {
                    return ChannelState.Invalid;
                }
                return state;
            }
            set => PhoenixDelegate.Set(BaseKey, "State", value);
        }
        public string Name => PhoenixDelegate.Get<string>(BaseKey, "Name").ToString();
        public string Mode { get => PhoenixDelegate.Get<string>(BaseKey, "Mode").ToString(); set => PhoenixDelegate.Set(BaseKey, "Mode", value); }
        public bool NeedStartBackHome => PhoenixDelegate.Get<bool>(BaseKey, "NeedStartBackHome");
        public bool IsHomed => PhoenixDelegate.Get<bool>(BaseKey, "IsHomed");
        /// <summary>
        /// Stop and Pause are write-only; setting them sends the value under the channel key.
        /// </summary>
        public bool Stop
        {
            set => PhoenixDelegate.Set(BaseKey, "Stop", value);
        }
        public bool Pause
        {
            set => PhoenixDelegate.Set(BaseKey, "Pause", value);
        }

        public event System.EventHandler<ChannelModeChangedEventArgs> ModeChanged;
        public event System.EventHandler<ChannelStateChangedEventArgs> StateChanged;

        public Auto Auto { get; }
        public Jog Jog { get; }
        public Increase Increase { get; }
        public Handwheel Handwheel { get; }
        public Tools Tools { get; }
        public Track Track { get; }
        public WorkCoor WorkCoor { get; }

        public object DrillTap => PhoenixDelegate.Get<object>(BaseKey, "DrillTap");
        public object QEC => PhoenixDelegate.Get<object>(BaseKey, "QEC");

        public object this[string index]
        {
            get
            {
                // The match is case-sensitive. Any other name, including DrillTap and QEC, returns
                // null.
                switch (index)
                {
                    case "Axes":
                        return Axes;
                    case "Auto":
                        return Auto;
                    case "Jog":
                        return Jog;
                    case "Increase":
                        return Increase;
                    case "Handwheel":
                        return Handwheel;
                    case "Tools":
                        return Tools;
                    case "Track":
                        return Track;
                    case "WorkCoor":
                        return WorkCoor;
                    default:
                        return null;
                }
            }
        }
    }
}
