/*
 * Hotkey manager that passes window key-down and key-up events to the base HotKeyManager unless
 * the global Phoenix object "Phoenix.G.NcEditorHost.IsNcStudioHotKeyValid" is false. When that
 * object is missing (null), the keys are still handled.
 */
using System.Windows.Input;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.UI.Interactions;
using Bravevia.Phoenix.UI.Controls;
using System.Windows;

namespace WaterJetControls
{
    public class ManualButtonHotKeyManager : HotKeyManager
    {

        public ManualButtonHotKeyManager(FrameworkElement element)
            : base(element)
        {
        }

        public ManualButtonHotKeyManager(HotKeyStartInfo info)
            : base(info)
        {
        }

        protected override void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            object obj = Phoenix.GetObject("Phoenix.G.NcEditorHost.IsNcStudioHotKeyValid");
            // Only an explicit false suppresses the key; a null value lets the base handler run.
            if (obj != null && !(bool)obj)
            {
                return;
            }

            base.Window_PreviewKeyDown(sender, e);
        }
        
        protected override void Window_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            object obj = Phoenix.GetObject("Phoenix.G.NcEditorHost.IsNcStudioHotKeyValid");
            // Uses the same rule as key-down, so a key press and its release are both either
            // handled or both ignored.
            if (obj != null && !(bool)obj)
            {
                return;
            }
            base.Window_PreviewKeyUp(sender, e);
        }
    }
}
