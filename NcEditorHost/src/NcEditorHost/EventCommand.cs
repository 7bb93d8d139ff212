/*
 * Wraps an action as a WPF command that can always run and that casts its parameter to T before
 * calling the action.
 */
using System;
using System.Windows.Input;

namespace NcEditorHost
{
    /// <summary>
    /// Command that runs an action with its parameter.
    /// </summary>
    public class EventCommand<T> : ICommand
    {
        private readonly Action<T> execute;

        public EventCommand(Action<T> execute)
        {
            this.execute = execute;
        }

        /// <summary>
        /// The accessors are empty because CanExecute never changes, so handlers are not kept.
        /// </summary>
        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // Throws when the parameter is not a T. A null parameter also throws when T is a value
            // type.
            execute((T)parameter);
        }
    }

    internal static class NativesMethods
    {
        /// <summary>
        /// Returns the handle of the window that had the focus before.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern IntPtr SetFocus(IntPtr hWnd);
    }
}
