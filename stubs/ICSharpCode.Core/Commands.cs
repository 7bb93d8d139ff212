// Stand-in for SharpDevelop 5's command base classes in ICSharpCode.Core (AbstractCommand,
// AbstractMenuCommand, AbstractCheckableMenuCommand, ICheckableMenuCommand), written from the
// add-in parts' commands (they override Run, IsEnabled and IsChecked).
using System;
using System.Windows.Input;

namespace ICSharpCode.Core
{
    public abstract class AbstractCommand : ICommand
    {
        public object Owner { get; set; }

        public abstract void Run();

        public virtual bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            Owner = parameter;
            Run();
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }
    }

    public abstract class AbstractMenuCommand : AbstractCommand
    {
        public virtual bool IsEnabled { get; set; } = true;

        public override bool CanExecute(object parameter)
        {
            Owner = parameter;
            return IsEnabled;
        }
    }

    public interface ICheckableMenuCommand : ICommand
    {
        event EventHandler IsCheckedChanged;
        bool IsChecked(object parameter);
    }

    /// <summary>
    /// A menu command with a check mark. Run toggles IsChecked unless the subclass overrides it.
    /// </summary>
    public abstract class AbstractCheckableMenuCommand : AbstractMenuCommand, ICheckableMenuCommand
    {
        bool isChecked;

        public virtual bool IsChecked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                IsCheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler IsCheckedChanged;

        bool ICheckableMenuCommand.IsChecked(object parameter)
        {
            Owner = parameter;
            return IsChecked;
        }

        public override void Run()
        {
            IsChecked = !IsChecked;
        }
    }
}
