/*
 * A menu command that pauses the current channel. It follows ChannelManager's current channel
 * through the change event, is never checked, and is enabled only while that channel is Running.
 */
using ICSharpCode.Core;
using NcTune.Delegate;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Framework;

namespace NcTune
{
    public class MachiningPauseMenuItem : AbstractCheckableMenuCommand
    {
        private Channel channel;
        public MachiningPauseMenuItem() {
            channel = NcTune.Delegate.ChannelManager.CurrentChannel;
            NcTune.Delegate.ChannelManager.CurrentChannelChanged += new System.EventHandler<NcTune.Delegate.ChannelChangedEventArgs>(OnChannelChanged);
        }
        public override bool IsChecked {
            get {
                return false;
            }
        }

        public override bool IsEnabled {
            get {
                if (channel == null) return false;
                if (channel.State != ChannelState.Running) return false;
                return true;
            }
        }

        /// <summary>
        /// Sets the channel's Pause request; it assumes a channel is present, which IsEnabled
        /// requires.
        /// </summary>
        public override void Run()
        {
            channel.Pause = true;
        }
        private void OnChannelChanged(object o, ChannelChangedEventArgs e) {
            channel = e.NewChannel;
        }
    }
}
