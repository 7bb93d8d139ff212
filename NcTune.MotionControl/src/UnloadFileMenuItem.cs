/*
 * Menu command that unloads the file from the current channel's Auto part. It follows the current
 * channel through ChannelManager's change event. IsEnabled requires a Track part, an Auto part and
 * an Idle state, and it also caches the Track and Auto references. Run writes through those
 * references, so it relies on IsEnabled having been read for the current channel.
 */
using ICSharpCode.Core;
using NcTune.Delegate;

namespace NcTune
{
    public class UnloadFileMenuItem : AbstractCheckableMenuCommand
    {
        private Track track;
        private Auto auto;
        private Channel channel;

        public UnloadFileMenuItem()
        {
            channel = ChannelManager.CurrentChannel;

            ChannelManager.CurrentChannelChanged += OnChannelChanged;
        }

        public override bool IsChecked
        {
            get { return false; }
        }

        public override bool IsEnabled
        {
            get
            {
                if (channel == null)
                {
                    return false;
                }

                track = channel["Track"] as Track;
                if (track == null)
                {
                    return false;
                }

                auto = channel["Auto"] as Auto;
                if (auto == null)
                {
                    return false;
                }

                if (channel.State != ChannelState.Idle)
                {
                    return false;
                }

                return true;
            }
        }

        public override void Run()
        {
            // Track is stopped before Auto is told to unload, the same order LoadFileMenuItem uses
            // before loading.
            track.Stop = true;
            auto.Unload = true;
        }

        private void OnChannelChanged(object o, ChannelChangedEventArgs e)
        {
            channel = e.NewChannel;
        }
    }
}
