/*
 * Grid holding the one shared config TreeView, which WPF allows only one parent.
 */
using System.Windows;
using System.Windows.Controls;

namespace NcConfig.Controls.ConfigTree
{
    public class ConfigTreePanel : Grid
    {
        public ConfigTreePanel()
        {
            this.Children.Add(ConfigTreeService.GetConfigTree());
        }
    }
}
