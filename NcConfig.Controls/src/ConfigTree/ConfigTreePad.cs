/*
 * Workbench pad whose content is one ConfigTreePanel, created with the pad and returned on every
 * Control request.
 */
using ICSharpCode.SharpDevelop.Workbench;
using System.Windows;

namespace NcConfig.Controls.ConfigTree
{
    public class ConfigTreePad : AbstractPadContent
    {
        readonly ConfigTreePanel configTreePanel = new ConfigTreePanel();

        public override object Control
        {
            get
            {
                return configTreePanel;
            }
        }
    }
}
