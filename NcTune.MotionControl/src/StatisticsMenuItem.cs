/*
 * Menu command that walks the workbench's pad descriptors and brings to the front every pad whose
 * class name is NcTune.StatisticsPad.
 */
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;

namespace NcTune
{
    public class StatisticsMenuItem : AbstractMenuCommand
    {
        public override void Run()
        {
            foreach (PadDescriptor item in SD.Workbench.PadContentCollection)
            {
                if (item.Class == "NcTune.StatisticsPad")
                {
                    item.BringPadToFront();
                }
            }
        }
    }
}
