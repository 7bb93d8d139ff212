/*
 * Menu command that lets the user pick a file and passes its path to the current channel's Auto
 * part. It follows the current channel through ChannelManager's change event. IsEnabled checks for
 * the channel's Track and Auto parts and also caches them. Run writes through those cached
 * references, so it assumes IsEnabled has already been read for the same channel.
 */
using ICSharpCode.Core;
using NcTune.Delegate;
using System.Windows.Forms;

namespace NcTune
{
    public class LoadFileMenuItem : AbstractCheckableMenuCommand
    {
        private Track track;
        private Auto auto;
        private Channel channel;

        public LoadFileMenuItem()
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
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.RestoreDirectory = true;
            // The dialog's filter text comes from the resource service, so the accepted file types
            // are set in resources rather than in code.
            ofd.Filter = ResourceService.GetString("NcTune.MotionControl.Menu.FileFilter");

            DialogResult result = ofd.ShowDialog();
            if (result == DialogResult.OK)
            {
                // Track is stopped before the new path goes to Auto. If the user cancels the
                // dialog, neither part is touched.
                track.Stop = true;
                auto.LoadFile = ofd.FileName;
            }
        }

        private void OnChannelChanged(object o, ChannelChangedEventArgs e)
        {
            channel = e.NewChannel;
        }

    }
}
