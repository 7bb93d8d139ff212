/*
 * Workbench pad that creates its CenterView on the first Control request and returns that same
 * instance on every later request.
 */
namespace NcTune.Center
{
    using ICSharpCode.Core;
    using ICSharpCode.SharpDevelop;
    using ICSharpCode.SharpDevelop.Gui;
    using ICSharpCode.SharpDevelop.Workbench;

    public class CenterPad : AbstractPadContent
    {
        CenterView view;
        public override object Control
        {
            get
            {
                if (view == null)
                {
                    view = new CenterView();
                }

                return view;
            }
        }
    }
}
