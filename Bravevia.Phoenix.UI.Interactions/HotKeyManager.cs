using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Bravevia.Phoenix.UI.Interactions
{
    /// <summary>
    /// A key (with modifiers) and what its press and its release do.
    /// </summary>
    public class HotKey
    {
        public Key Key { get; set; }

        public ModifierKeys Modifiers { get; set; }

        public Action KeyDown { get; set; }

        public Action KeyUp { get; set; }
    }

    /// <summary>
    /// The element whose window takes the hot keys, and the hot keys.
    /// </summary>
    public class HotKeyStartInfo
    {
        public FrameworkElement Element { get; set; }

        public List<HotKey> HotKeys { get; } = new List<HotKey>();
    }

    /// <summary>
    /// Watches the keys of the window that holds an element while the element is loaded, and runs
    /// the matching hot key on press (not on auto-repeat) and on release.
    /// </summary>
    public class HotKeyManager
    {
        private Window window;

        public HotKeyManager(FrameworkElement element)
            : this(new HotKeyStartInfo { Element = element })
        {
        }

        public HotKeyManager(HotKeyStartInfo info)
        {
            Info = info;
            info.Element.Loaded += (s, e) => Attach();
            info.Element.Unloaded += (s, e) => Detach();
            if (info.Element.IsLoaded) Attach();
        }

        public HotKeyStartInfo Info { get; private set; }

        protected virtual void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            var hotKey = Find(e);
            if (hotKey == null) return;
            e.Handled = true;
            if (!e.IsRepeat && hotKey.KeyDown != null) hotKey.KeyDown();
        }

        protected virtual void Window_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            var hotKey = Find(e);
            if (hotKey == null) return;
            e.Handled = true;
            if (hotKey.KeyUp != null) hotKey.KeyUp();
        }

        private HotKey Find(KeyEventArgs e)
        {
            Key key = e.Key == Key.System ? e.SystemKey : e.Key;
            return Info.HotKeys.FirstOrDefault(h => h.Key == key && h.Modifiers == Keyboard.Modifiers);
        }

        private void Attach()
        {
            Detach();
            window = Window.GetWindow(Info.Element);
            if (window == null) return;
            window.PreviewKeyDown += Window_PreviewKeyDown;
            window.PreviewKeyUp += Window_PreviewKeyUp;
        }

        private void Detach()
        {
            if (window == null) return;
            window.PreviewKeyDown -= Window_PreviewKeyDown;
            window.PreviewKeyUp -= Window_PreviewKeyUp;
            window = null;
        }
    }
}
