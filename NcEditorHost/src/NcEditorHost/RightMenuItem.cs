using System.Windows.Controls;

namespace NcEditorHost
{
    /// <summary>
    /// Item of the editor's context menu: its Lua action and state functions and where the click goes.
    /// </summary>
    public class RightMenuItem : MenuItem
    {
        public object ActionFunction { get; set; }

        public object StateFunction { get; set; }

        public TargetType FunctionTargetType { get; set; }

        public MenuItemState ItemState { get; set; }
    }
}
