using System;
using System.Windows.Input;

namespace Bravevia.Phoenix.UI.Interactions
{
    /// <summary>
    /// Runs an action once, on the next release of the left mouse button or of a key anywhere in
    /// the application (input seen after WPF has routed it).
    /// </summary>
    public static class HookManager
    {
        public static void WhenMouseLeftKeyUpDo(Action action)
        {
            Once(e => e is MouseButtonEventArgs m && m.ChangedButton == MouseButton.Left && m.ButtonState == MouseButtonState.Released, action);
        }

        public static void WhenKeyboardKeyUpDo(Action action, Key key)
        {
            Once(e => e is KeyEventArgs k && k.IsUp && k.Key == key, action);
        }

        private static void Once(Func<InputEventArgs, bool> match, Action action)
        {
            var manager = InputManager.Current;
            ProcessInputEventHandler handler = null;
            handler = (s, e) =>
            {
                if (!match(e.StagingItem.Input)) return;
                manager.PostProcessInput -= handler;
                action();
            };
            manager.PostProcessInput += handler;
        }
    }
}
