/*
 * Implements a WPF command that opens the ModBusSetting window as a modal dialog. The window is
 * centered on screen and hidden from the taskbar. The command always reports itself as executable.
 */
using System;
using System.Windows.Input;

namespace ModBus
{
    /// <summary>
    /// 设置命令
    /// </summary>
    public class SettingCommand : ICommand
    {
       
        #region ICommand 成员

        /// <summary>
        /// 可执行改变事件
        /// </summary>
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// 可执行
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public bool CanExecute(object parameter)
        {
            // Both branches return true, so the command is enabled whether or not anything
            // subscribes to CanExecuteChanged.
            if (CanExecuteChanged != null)
            {
                //可执行
                return true;
            }

            return true;
        }

        /// <summary>
        /// 执行
        /// </summary>
        /// <param name="parameter"></param>
        public void Execute(object parameter)
        {
            // A non-null parameter that is not a string throws InvalidCastException here. A null
            // parameter passes.
            var param = (string)parameter;
            // ShowDialog blocks until the settings window is closed.
            new ModBusSetting { WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen, ShowInTaskbar = false }.ShowDialog();
        }
        #endregion
    }
}
