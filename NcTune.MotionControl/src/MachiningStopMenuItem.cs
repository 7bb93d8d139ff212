/*
 * A menu command that stops the current channel, following ChannelManager's current channel
 * through its change event. It is never checked and is enabled in any state other than Idle and
 * EStop, including Hold.
 */
using ICSharpCode.Core;
using NcTune.Delegate;
using Bravevia.Phoenix.LogService;

namespace NcTune 
{
    public class MachiningStopMenuItem : AbstractCheckableMenuCommand
    {
        private Channel channel;
        public MachiningStopMenuItem() {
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
                if (channel.State == ChannelState.Idle || channel.State == ChannelState.EStop) return false;
                return true;
            }
        }

        /// <summary>
        /// Sets the channel's Stop request; the null check lives only in IsEnabled.
        /// </summary>
        public override void Run()
        {
            channel.Stop = true;
        }
        private void OnChannelChanged(object o, ChannelChangedEventArgs e) {
            channel = e.NewChannel;
        }
    }
}
