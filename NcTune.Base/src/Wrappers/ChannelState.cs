using System;

namespace NcTune
{
    /// <summary>
    /// A channel's state as NcTune sees it: the kernel's values and names (Channel converts the
    /// kernel's state by number and by name). Idle is NcTune's name for the state at rest, where
    /// a task, a mode change or a manual motion may start: the kernel calls it Ready.
    /// </summary>
    public enum ChannelState
    {
        Invalid = -1,
        Ready = 1,
        Idle = Ready,
        Running = 2,
        Hold = 3,
        Stop = 4,
        Reset = 5,
        EStop = 7,
        Fault = 8
    }

    public class ChannelStateChangedEventArgs : EventArgs
    {
        public ChannelStateChangedEventArgs(ChannelState oldValue, ChannelState newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public ChannelState OldValue { get; private set; }

        public ChannelState NewValue { get; private set; }
    }

    public class ChannelModeChangedEventArgs : EventArgs
    {
        public ChannelModeChangedEventArgs(string oldValue, string newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public string OldValue { get; private set; }

        public string NewValue { get; private set; }
    }
}
