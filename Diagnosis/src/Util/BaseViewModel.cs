using System;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Threading;
using Bravevia.Phoenix.Framework;

namespace Diagnosis.Util
{
    public class BaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public class RelayCommand : ICommand
    {
        private readonly Action<object> execute;
        private readonly Predicate<object> canExecute;

        /// <summary>
        /// A null canExecute makes the command always executable.
        /// </summary>
        public RelayCommand(Action<object> execute, Predicate<object> canExecute = null)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            // Handlers go to CommandManager.RequerySuggested, which WPF raises on input and focus
            // changes and which holds them weakly.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return canExecute == null || canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            execute(parameter);
        }
    }

    /// <summary>
    /// The one refresh timer of the diagnosis pages (every 500 ms on the UI thread).
    /// </summary>
    public class GeneralTimer
    {
        private static GeneralTimer instance;
        private readonly DispatcherTimer timer;

        private GeneralTimer()
        {
            // The DispatcherTimer ticks on the dispatcher of the thread that first reads Instance.
            // It starts at once and is never stopped here.
            timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(500) };
            // The DispatcherTimer is the sender, and subscribers run in subscription order on each
            // 500 ms tick.
            timer.Tick += (s, e) => Tick?.Invoke(s, e);
            timer.Start();
        }

        public static GeneralTimer Instance
        {
            // The instance is created lazily without locking, so the first read should come from
            // the UI thread.
            get { return instance ?? (instance = new GeneralTimer()); }
        }

        public event EventHandler Tick;
    }

    /// <summary>
    /// The diagnosis pages' host: TimerClose is raised when the pages close and their refreshes stop.
    /// </summary>
    public static class PageManager
    {
        public static event EventHandler TimerClose;

        public static void CloseTimer()
        {
            // The sender is null because the event is static.
            TimerClose?.Invoke(null, EventArgs.Empty);
        }
    }

    public static class PathValueExtensions
    {
        /// <summary>
        /// Value at a Phoenix path ("#PLC.Monitor.X" or "Phoenix.G.X").
        /// </summary>
        public static object GetPathValue(this string path)
        {
            return Phoenix.GetObject(path);
        }

        public static void SetPathValue(this string path, object value)
        {
            Phoenix.SetObject(path, value);
        }
    }
}
