/*
 * Workbench pad whose content is a StatisticsPadView. The view is created on the first read of
 * Control and reused for every later read.
 */
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Workbench;

namespace NcTune
{
    public class StatisticsPad : AbstractPadContent
    {
        private StatisticsPadView view;

        public override object Control
        {
            get
            {
                if (view == null)
                {
                    view = new StatisticsPadView();
                }
                return (object)view;
            }
        }
    }
}
