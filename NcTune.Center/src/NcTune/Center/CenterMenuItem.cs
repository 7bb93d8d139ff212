/*
 * Menu commands that bring the centering pad to the front. Each command reads the current channel
 * when it is built and follows ChannelManager.CurrentChannelChanged, so it is enabled only while a
 * channel exists. Run scans the workbench pads for the one whose Class is NcTune.Center.CenterPad.
 * The two submenu variants also set that pad's InnerCenterViewModel.SelectedIndex before bringing
 * it forward: 0 for two-point and 1 for three-point.
 */
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Gui;
using NcTune.Delegate;

namespace NcTune.Center
{
    public class CenterMenuItem : AbstractCheckableMenuCommand
    {
        Channel channel;
        public CenterMenuItem()
        {
            channel = ChannelManager.CurrentChannel;
            ChannelManager.CurrentChannelChanged += OnChannelChanged;
        }
        /// <summary>
        /// Always false, so the item never shows a check mark even though it derives from the
        /// checkable command base.
        /// </summary>
        public override bool IsChecked
        {
            get
            { return false; }
        }
        public override bool IsEnabled
        {
            get {
                if (channel == null) return false;
                return true;
            }
        }
        /// <summary>
        /// Every pad whose Class matches is brought forward. Nothing happens when no such pad is
        /// registered.
        /// </summary>
        public override void Run()
        {
            foreach (PadDescriptor pad in SD.Workbench.PadContentCollection)
            {
                if (pad.Class == string.Format("NcTune.Center.CenterPad"))
                {
                    pad.BringPadToFront();
                }
            }
        }
        /// <summary>
        /// Keeps IsEnabled in step with channel switches. A null NewChannel disables the item.
        /// </summary>
        void OnChannelChanged(object o, ChannelChangedEventArgs e)
        {
            channel = e.NewChannel;
        }
    }

    public class TwoPointCenterSubMenuItem : AbstractMenuCommand
    {
        Channel channel;
        public TwoPointCenterSubMenuItem()
        {
            channel = ChannelManager.CurrentChannel;
            ChannelManager.CurrentChannelChanged += OnChannelChanged;
        }
        public override bool IsEnabled
        {
            get
            {
                if (channel == null) return false;
                return true;
            }
        }
        public override void Run()
        {
            foreach (PadDescriptor pad in SD.Workbench.PadContentCollection)
            {
                // The cast chain reaches the InnerCenterViewModel through CenterPad.Control and
                // the CenterView's DataContext. Index 0 pairs with ThreePointCenterSubMenuItem's
                // index 1.
                if (pad.Class == string.Format("NcTune.Center.CenterPad"))
                {
                    ((((pad.PadContent as CenterPad).Control as CenterView).DataContext) as InnerCenterViewModel).SelectedIndex = 0;
                    pad.BringPadToFront();
                }
            }
        }
        void OnChannelChanged(object o, ChannelChangedEventArgs e)
        {
            channel = e.NewChannel;
        }
    }

    public class ThreePointCenterSubMenuItem : AbstractMenuCommand
    {
        Channel channel;
        public ThreePointCenterSubMenuItem()
        {
            channel = ChannelManager.CurrentChannel;
            ChannelManager.CurrentChannelChanged += OnChannelChanged;
        }
        public override bool IsEnabled
        {
            get
            {
                if (channel == null) return false;
                return true;
            }
        }
        public override void Run()
        {
            foreach (PadDescriptor pad in SD.Workbench.PadContentCollection)
            {
                if (pad.Class == string.Format("NcTune.Center.CenterPad"))
                {
                    ((((pad.PadContent as CenterPad).Control as CenterView).DataContext) as InnerCenterViewModel).SelectedIndex = 1;
                    pad.BringPadToFront();
                }
            }
        }
        void OnChannelChanged(object o, ChannelChangedEventArgs e)
        {
            channel = e.NewChannel;
        }
    }
}
