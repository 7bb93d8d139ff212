/*
 * Builds one InnerIncrease per channel axis, keyed by axis index from zero, and forwards state
 * changes of the core motion object stored under the same key as TaskStateChangedArgs.
 */
using System;
using System.Collections.Generic;
using Bravevia.Phoenix.MotionControl.Channel.Motions;

namespace NcTune
{
    public class Increase : Dictionary<int, InnerIncrease>
    {
        public event EventHandler<TaskStateChangedArgs> StateChanged;


        public Increase(Channel ch)
        {
            this.Channel = ch;
            // Entries and the core lookup share this key; for example, a channel key of "A" gives
            // "A.Increase".
            this.BaseKey = this.Channel.BaseKey + ".Increase";
            for (int axCount = 0; axCount < this.Channel.Axes.Length; axCount++)
            {
                this.Add(axCount, new InnerIncrease(this.BaseKey, axCount));
            }

            var core = PhoenixDelegate.Get<Bravevia.Phoenix.MotionControl.Channel.Motions.Increase>(BaseKey);
            // Without a core object the axis entries still exist, but StateChanged is never
            // raised.
            if (core == null) return;

            core.StateChanged += (target, arg) =>
            {
                TaskState oldState = TaskState.Unknown;
                TaskState newState = TaskState.Unknown;
                // States are matched by their text form; if either value fails to parse as a
                // TaskState, the change is dropped without notice.
                if (!(Enum.TryParse<TaskState>(arg.OldValue.ToString(), out oldState) &&
                Enum.TryParse<TaskState>(arg.NewValue.ToString(), out newState)))
                {
                    return;
                }

                TaskStateChangedArgs e = new TaskStateChangedArgs();
                e.OldValue = oldState;
                e.NewValue = newState;
                StateChanged?.Invoke(this, e);
            };
        }

        public string BaseKey { get; private set; }

        public Channel Channel { get; }

        [Obsolete]
        public double UserDistance
        {
            get { return PhoenixDelegate.Get(BaseKey, "UserDistance", 5.0); }
        }
    }
}
