/*
 * Hosts the monitor view in a workbench pad and provides a menu command to show it. The pad
 * creates its MonitorView on the first read of Control and returns that same instance afterwards.
 * The command scans the pad descriptors and brings to front each one whose class name matches
 * MonitorPad.
 */
namespace NcTune.Monitor
{
    using ICSharpCode.Core;
    using ICSharpCode.SharpDevelop;
    using ICSharpCode.SharpDevelop.Gui;
    using ICSharpCode.SharpDevelop.NcAdapter;
    using ICSharpCode.SharpDevelop.Workbench;

    using NcTune.Delegate;
    using NcTune.Properties;


    public class MonitorPad : AbstractPadContent
    {
        private MonitorView view;

        public override object Control
        {
            get
            {
                if (view == null)
                {
                    view = new MonitorView();
                }

                return view;
            }
        }
    }

    public class MonitorMenuItem : AbstractMenuCommand
    {
        public override void Run()
        {
            foreach (PadDescriptor pad in SD.Workbench.PadContentCollection)
            {
                if (pad.Class == typeof(MonitorPad).FullName)
                {
                    pad.BringPadToFront();
                }
            }
        }
    }
}
