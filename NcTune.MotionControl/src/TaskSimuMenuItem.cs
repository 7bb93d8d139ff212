/*
 * Menu command that puts the current channel's Auto part into simulation. It tracks the current
 * channel through ChannelManager's change event. IsChecked and IsEnabled both re-read and cache
 * the Auto part, and Run writes through that cached reference. The item shows as checked while
 * Auto reports simulation. It is enabled only for an Idle channel that has an Auto part.
 */
using ICSharpCode.Core;
using NcTune.Delegate;
using Bravevia.Phoenix.LogService;

namespace NcTune
{
    public class TaskSimuMenuItem : AbstractCheckableMenuCommand
    {
        private Channel channel;
        private Auto auto;
        public TaskSimuMenuItem()
        {
            channel = ChannelManager.CurrentChannel;

            ChannelManager.CurrentChannelChanged += OnChannelChanged;
        }

        public override bool IsChecked
        {
            get
            {
                // Reads the Auto part of the current channel; unchecked if there is none.
                auto = channel == null ? null : channel["Auto"] as Auto;
                return auto != null && auto.IsSimulation;
            }
        }

        public override bool IsEnabled
        {
            get
            {
                if (channel == null)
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
            if (Delegate.ModeManager.IsNeedBackHome(channel) && !Delegate.ModeManager.IsHomed(channel))
            {
                Log.Warning(ResourceService.GetString("NcTune.MotionControl.NeelBackHome"));
                return;
            }
            // A loaded file path is required. A null, empty or whitespace-only path logs a warning
            // and stops before any mode change.
            if (string.IsNullOrWhiteSpace(auto.FilePath))
            {
                Log.Warning(ResourceService.GetString("NcTune.MotionControl.CancelOperation"));
                return;
            }
            // ToAuto is called only when the mode text is not already "Auto". If ToAuto returns
            // false, the simulation switch is left unset.
            if (channel.Mode != "Auto" && !Delegate.ModeManager.ToAuto(channel))
            {
                return;
            }
            auto.SimuSwitch = true;
        }

        private void OnChannelChanged(object o, ChannelChangedEventArgs e)
        {
            channel = e.NewChannel;
        }
    }
}
