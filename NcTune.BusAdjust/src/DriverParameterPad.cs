/*
 * Hosts the driver parameter view in a workbench pad, and provides a menu command that brings that
 * pad to the front; the command is disabled while the controller type is zero.
 */
using System;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Workbench;
using ICSharpCode.Core;

namespace NcTune
{
	public class DriverParameterPad : AbstractPadContent
	{
		private BusAdjust.DriverParameterView view = null;

		public override object Control {
			get {
				// The view is built from the servo manager and channels on first access, then
				// reused.
				if(view == null) {
					var servo = ServoManager.Instance;
					var chans = NcTune.Delegate.ChannelManager.Channels;
					view = new BusAdjust.DriverParameterView(servo,chans);
				}
				return view;
			}
		}
	}
	
	public class DriverParameterMenuItem : AbstractMenuCommand
	{
		public override bool IsEnabled {
			get {
                if (Bravevia.Phoenix.Framework.Phoenix.G.Mcc.ControllerType == 0) return false;
				return base.IsEnabled;
			}
		}

		public override void Run()
		{
			PadDescriptor pd = SD.Workbench.GetPad(typeof(DriverParameterPad));
			// If no pad is registered, the command does nothing.
			if(pd != null) {
				pd.BringPadToFront();
			}
		}
	}
}
