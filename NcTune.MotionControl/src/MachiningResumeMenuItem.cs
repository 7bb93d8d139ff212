/*
 * Menu command that resumes machining on the current channel. It is enabled only when the channel
 * exists, has an Auto part and is Idle. IsEnabled caches the Auto part, which Run later writes to.
 * Run first refuses to go on when the channel needs homing but is not homed. It may then ask for
 * confirmation through the ContinueWithoutAdvAuto control. Finally it switches the channel to Auto
 * mode and sets Resume.
 */
using ICSharpCode.Core;
using NcTune.Delegate;
using NcTune.DialogBox;
using NcTune.DialogBox.ContinueWithoutAdvAuto;
using Bravevia.Phoenix.LogService;
using NcTune.Delegate;

namespace NcTune
{
    public class MachiningResumeMenuItem : AbstractCheckableMenuCommand
    {
        private Auto auto;
        private Statistics statistics;
        private Channel channel;

        public MachiningResumeMenuItem()
        {
            channel = ChannelManager.CurrentChannel;

            ChannelManager.CurrentChannelChanged += OnChannelChanged;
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

                // The Statistics reference is refreshed together with Auto on every enabled check.
                statistics = auto.Statistics;

                if (channel.State != ChannelState.Idle)
                {
                    return false;
                }

                return true;
            }
        }


        public override bool IsChecked
        {
            get { return false; }
        }

        public override void Run()
        {
            // The warning is logged and the command stops before any prompt or mode change.
            if (Delegate.ModeManager.IsNeedBackHome(channel) && !Delegate.ModeManager.IsHomed(channel))
            {
                Log.Warning(ResourceService.GetString("NcTune.MotionControl.NeelBackHome"));
                return;
            }
            // The prompt is skipped once the user has cleared the control's box, because that
            // static flag persists across runs.
            if (ContinueWithoutAdvAuto.IsAlwaysShowTheMessage)
            {
                var result = Input.ShowDialog("NcTune", new ContinueWithoutAdvAuto(), null);
                // Only the exact text "Yes" goes on; any other result leaves the channel's mode
                // and Resume untouched.
                if (result != "Yes")
                {
                    return;
                }
            }
            Delegate.ModeManager.ToAuto(channel);
            auto.Resume = true;
        }

        private void OnChannelChanged(object o, ChannelChangedEventArgs e)
        {
            channel = e.NewChannel;
        }
    }
}
