/*
 * Menu command that loads the port mapping data, then listens for port property changes and opens
 * a port mapping view the first time a change starts while none is open.
 */
using NcConfig.ConfigHelper;
using Microsoft.Win32;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace NcConfig
{
    public class PortMappingInitCommand : ICSharpCode.Core.AbstractMenuCommand
    {
        public PortMappingInitCommand() { }
        public override void Run()
        {
            PortMappingViewModel.Instance.LoadData();

            //标签变更项激活监控窗口
            BitPort.PortPropertyChanging += BitPortPortPropertyChanging;
        }

        private void BitPortPortPropertyChanging(object sender, PortChangedArgs e)
        {
            // The active view is captured before ShowView so it can be selected again afterwards,
            // leaving the user where they were.
            ICSharpCode.SharpDevelop.Workbench.IViewContent viewContent = ICSharpCode.SharpDevelop.SD.Workbench.ActiveViewContent;
            // A copy of the open views is scanned, and an already open port mapping view stops any
            // further action.
            foreach (ICSharpCode.SharpDevelop.Workbench.IViewContent iViewContent in ICSharpCode.SharpDevelop.SD.Workbench.ViewContentCollection.ToArray())
            {
                if (iViewContent is PortMappingViewContent)
                    return;
            }

            ICSharpCode.SharpDevelop.SD.Workbench.ShowView(new PortMappingViewContent(false));

            if (viewContent != null)
                viewContent.WorkbenchWindow.SelectWindow();
        }
    }
}
