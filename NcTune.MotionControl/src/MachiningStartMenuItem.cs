/*
 * A menu command that starts or continues the program on the current channel, tracking
 * ChannelManager's current channel through its change event. Its Run follows the same three-way
 * logic as InnerControlViewModel.Start.
 */
using ICSharpCode.Core;
using NcTune.Delegate;
using NcTune.DialogBox;
using NcTune.DialogBox.ContinueWithoutAdvAuto;
using Bravevia.Phoenix.LogService;
namespace NcTune
{
    public class MachiningStartMenuItem :AbstractCheckableMenuCommand
    {
        private Auto auto;
        private Channel channel;
        public MachiningStartMenuItem() {
            channel = ChannelManager.CurrentChannel;
            ChannelManager.CurrentChannelChanged += new System.EventHandler<NcTune.Delegate.ChannelChangedEventArgs>(OnChannelChanged);
        }
        /// <summary>
        /// Each read looks up the channel's Auto component and stores it in the auto field, which
        /// Run then uses. The command is enabled only in Idle or Hold.
        /// </summary>
        public override bool IsEnabled {
            get {
                if (channel == null) return false;
                auto = channel["Auto"] as Auto;
                if (auto == null) return false;

                if (channel.State == ChannelState.Idle || channel.State == ChannelState.Hold) {
                    return true;
                }
                return false;
            }
        }

        public override bool IsChecked {
            get {
                return false;
            }
        }

        /// <summary>
        /// Run uses the auto field filled by the most recent IsEnabled read rather than looking it
        /// up again.
        /// </summary>
        public override void Run()
        {
            if (channel.State == ChannelState.Hold) {
                auto.Continue = true;
                return;
            } 
            // In simulation only the confirmation dialog stands between the request and
            // StartOrContinue; no homing, mode or file checks are made.
            if (auto.IsSimulation) {
                if (ContinueWithoutAdvAuto.IsAlwaysShowTheMessage) {
                    var result = Input.ShowDialog("NcTune", new ContinueWithoutAdvAuto(), null);
                    if (result != "Yes") {
                        return;
                    }
                }
                auto.StartOrContinue = true;
            } else {

                if (Delegate.ModeManager.IsNeedBackHome(channel) && !Delegate.ModeManager.IsHomed(channel)) {
                    Log.Warning(
                        ResourceService.GetString("NcTune.MotionControl.NeelBackHome"));
                    return;
                }

                // The mode switch precedes the file check, so a missing program still leaves the
                // channel in Auto; only the dialog answer "Yes" proceeds.
                if (channel.Mode != "Auto") {
                    if (!Delegate.ModeManager.ToAuto(channel)) {
                        return;
                    }

                }

                if (string.IsNullOrEmpty(auto.FilePath)) {
                    Log.Warning(
                        ResourceService.GetString("NcTune.MotionControl.NotLoadFile"));
                    return;
                }
                if (ContinueWithoutAdvAuto.IsAlwaysShowTheMessage) {
                    var result = Input.ShowDialog("NcTune", new ContinueWithoutAdvAuto(), null);
                    if (result != "Yes") {
                        return;
                    }
                }
                auto.StartOrContinue =true;
            }
        }
        private void OnChannelChanged(object o, ChannelChangedEventArgs e) {
            channel = e.NewChannel;
        }
    }
}
