using System;

namespace NcTune.Delegate
{
    /// <summary>
    /// The machine's channels as NcTune works on them, and the channel the pads and menu commands
    /// act on (CurrentChannel, the first channel until another is chosen).
    /// </summary>
    public static class ChannelManager
    {
        private static Channels channels;
        private static Channel currentChannel;

        public static event EventHandler<ChannelChangedEventArgs> CurrentChannelChanged;

        /// <summary>
        /// The channels registered as "#Channels[i]", read on first use; null while the kernel has
        /// registered none.
        /// </summary>
        public static Channels Channels
        {
            get
            {
                if (channels == null)
                {
                    var loaded = Channels.Load();
                    if (loaded.Count > 0) channels = loaded;
                }
                return channels;
            }
        }

        public static Channel CurrentChannel
        {
            get
            {
                if (currentChannel == null && Channels != null) currentChannel = Channels[0];
                return currentChannel;
            }
            set
            {
                var old = CurrentChannel;
                if (old == value) return;
                currentChannel = value;
                CurrentChannelChanged?.Invoke(null, new ChannelChangedEventArgs(old, value));
            }
        }
    }

    public class ChannelChangedEventArgs : EventArgs
    {
        public ChannelChangedEventArgs(Channel oldChannel, Channel newChannel)
        {
            OldChannel = oldChannel;
            NewChannel = newChannel;
        }

        public Channel OldChannel { get; private set; }

        public Channel NewChannel { get; private set; }
    }
}
