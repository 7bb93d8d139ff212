/*
 * Implements a WPF command from delegates: Execute runs the stored action, CanExecute consults an
 * optional predicate, and RaiseCanExecuteChanged tells bound controls to re-query whether the
 * command is enabled.
 */
using System;
using System.Windows.Input;

namespace WaterPreVelocityPlanningParam
{

    /// <summary>
    /// Command
    /// </summary>
    public class BaseCommand : ICommand
    {
        //执行的动作
        public Action<object> ExecuteAction { set; get; }

        //判断是否可以执行
        public Func<object, bool> CanExecuteFunc { set; get; }

        public BaseCommand(Action<object> executeAction, Func<object, bool> canExecuteFunc)
        {
            this.ExecuteAction = executeAction;
            this.CanExecuteFunc = canExecuteFunc;
        }

        /// <summary>
        /// Leaves CanExecuteFunc null, so CanExecute reports true for every parameter.
        /// </summary>
        public BaseCommand(Action<object> executeAction)
        {
            this.ExecuteAction = executeAction;
        }

        //判断是否可以执行
        public bool CanExecute(object parameter)
        {
            if (this.CanExecuteFunc == null)
                return true;

            return this.CanExecuteFunc(parameter);
        }

        //执行事件
        public event EventHandler CanExecuteChanged;

        //执行
        public void Execute(object parameter)
        {
            // A null action makes Execute do nothing instead of throwing.
            if (this.ExecuteAction == null)
                return;

            this.ExecuteAction(parameter);
        }

        //通知按钮状态改变
        public void RaiseCanExecuteChanged(object parameter)
        {
            // Passes the given parameter as the event's sender; nothing happens when no handler is
            // attached.
            if (CanExecuteChanged != null)
                this.CanExecuteChanged(parameter, EventArgs.Empty);
        }
    }
}
