using ICSharpCode.SharpDevelop.Workbench;

namespace NcTune
{
    /// <summary>The pad that shows the work coordinate view (nothing else shows it).</summary>
    public class WorkCoorPad : AbstractPadContent
    {
        WorkCoorView view;

        public override object Control
        {
            get { return view ?? (view = new WorkCoorView()); }
        }
    }
}
