/*
 * ICommand classes that start driver-parameter operations on a ServoManager for the view model:
 * refresh, import from file, export to file and factory reset. Each chooses its scope from
 * owner.SelectedBusAxis: null or a negative Index means every driver, through manager-wide
 * properties, and otherwise the driver at that index, through its Param object. Operations are
 * started by assigning properties, either flags or file paths, rather than by calling methods.
 * Import, export and reset raise owner.Tag just before that assignment and lower it in finally,
 * which is the window in which the view shows its progress dialog. BusAxisEntity pairs an axis
 * index with a display string for the axis selection.
 */
using ICSharpCode.Core;
using Microsoft.Win32;
using NcTune.DialogBox;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Bravevia.Phoenix.LogService;

namespace NcTune.BusAdjust
{
    /// <summary>
    /// 参数页面命令类
    /// </summary>
    public class RefreshCommand : ICommand
    {
        #region ICommand Members

        public event EventHandler CanExecuteChanged;

        DriverParameterViewModel owner;
        ServoManager servos;

        public RefreshCommand(DriverParameterViewModel owner, ServoManager servos)
        {
            this.owner = owner;
            this.servos = servos;
        }

        /// <summary>
        /// Refresh is always enabled; the connection check happens only in Execute, which logs a
        /// warning instead.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // A missing selection or a negative index means all drivers, which needs only the
            // manager-wide connection. A specific index checks that driver's own link.
            if (owner.SelectedBusAxis == null || owner.SelectedBusAxis.Index < 0)
            {
                if (!servos.IsDriverConnected)
                {
                    Log.Warning(ResourceService.GetString("NcTune.BusAdjust.DriverNotLink"));
                    return;
                }
                // Setting the flag only requests the refresh; the manager does the reading.
                servos.RefrashAll = true;
            }
            else
            {
                int index = owner.SelectedBusAxis.Index;
                if (!servos[index].Comm.IsConnected)
                {
                    Log.Warning(ResourceService.GetString("NcTune.BusAdjust.DriverNotLink"));
                    return;
                }
                servos[index].Param.Refrash = true;
            }
        }

        #endregion
    }
    /// <summary>
    /// 导入参数
    /// </summary>
    public class ImportCommand : ICommand
    {
        #region ICommand Members

        public event EventHandler CanExecuteChanged;

        DriverParameterViewModel owner;
        ServoManager servos;

        public ImportCommand(DriverParameterViewModel owner, ServoManager servos)
        {
            this.owner = owner;
            this.servos = servos;
        }

        /// <summary>
        /// Applies the same checks as Execute, minus the logging, so the command is disabled
        /// whenever Execute would refuse.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            if (!owner.CanAllCannelExecute())
            {
                return false;
            }
            if (owner.SelectedBusAxis == null || owner.SelectedBusAxis.Index < 0)
            {
                if (!servos.IsDriverConnected)
                {
                    return false;
                }
            }
            else
            {
                int index = owner.SelectedBusAxis.Index;
                if (!servos[index].Comm.IsConnected)
                {
                    return false;
                }
            }
            return true;
        }

        public void Execute(object parameter)
        {
            try
            {
                // The checks are repeated because Execute can be invoked without a prior
                // CanExecute call, and the state may change in between.
                if (!owner.CanAllCannelExecute())
                {
                    Log.Warning(ResourceService.GetString("NcTune.BusAdjust.CanNotOperationNow"));
                    return;
                }
                if (owner.SelectedBusAxis == null || owner.SelectedBusAxis.Index < 0)
                {
                    if (!servos.IsDriverConnected)
                    {
                        Log.Warning(ResourceService.GetString("NcTune.BusAdjust.DriverNotLink"));
                        return;
                    }
                }
                else
                {
                    int index = owner.SelectedBusAxis.Index;
                    if (!servos[index].Comm.IsConnected)
                    {
                        Log.Warning(ResourceService.GetString("NcTune.BusAdjust.DriverNotLink"));
                        return;
                    }
                }
                //提示导入参数文件路径
                OpenFileDialog dlg = new OpenFileDialog()
                {
                    Title = ResourceService.GetString("NcTune.BusAdjust.ImportParameter"),
                    RestoreDirectory = true,
                    Filter = "*.dat | *.dat"
                };
                // Cancelling the dialog leaves everything untouched; the finally block still
                // lowers Tag.
                if (dlg.ShowDialog() == true)
                {
                    // Tag goes up only after a file is chosen and immediately before the path is
                    // handed over.
                    owner.Tag = true;
                    if (owner.SelectedBusAxis == null || owner.SelectedBusAxis.Index < 0)
                    {
                        // Assigning the chosen path to the manager-wide property imports for all
                        // drivers; the per-axis branch hands it to that driver's parameter object
                        // instead.
                        servos.ImportAll = dlg.FileName;
                    }
                    else
                    {
                        int index = owner.SelectedBusAxis.Index;
                        servos[index].Param.ImportEx = dlg.FileName;
                    }
                }
            }
            finally
            {
                // Runs on every exit, including early returns, cancellation and exceptions, so Tag
                // never stays raised after this method.
                owner.Tag = false;
            }
        }

        #endregion
    }
    /// <summary>
    /// 导出参数
    /// </summary>
    public class ExportCommand : ICommand
    {
        #region ICommand Members

        public event EventHandler CanExecuteChanged;

        DriverParameterViewModel owner;
        ServoManager servos;

        public ExportCommand(DriverParameterViewModel owner, ServoManager servos)
        {
            this.owner = owner;
            this.servos = servos;
        }

        /// <summary>
        /// The same gating as import: channels must allow the operation and the chosen scope must
        /// be connected.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            if (!owner.CanAllCannelExecute())
            {
                return false;
            }
            if (owner.SelectedBusAxis == null || owner.SelectedBusAxis.Index < 0)
            {
                if (!servos.IsDriverConnected)
                {
                    return false;
                }
            }
            else
            {
                int index = owner.SelectedBusAxis.Index;
                if (!servos[index].Comm.IsConnected)
                {
                    return false;
                }
            }
            return true;
        }

        public void Execute(object parameter)
        {
            try
            {
                if (!owner.CanAllCannelExecute())
                {
                    Log.Warning(ResourceService.GetString("NcTune.BusAdjust.CanNotOperationNow"));
                    return;
                }
                if (owner.SelectedBusAxis == null || owner.SelectedBusAxis.Index < 0)
                {
                    if (!servos.IsDriverConnected)
                    {
                        Log.Warning(ResourceService.GetString("NcTune.BusAdjust.DriverNotLink"));
                        return;
                    }
                }
                else
                {
                    int index = owner.SelectedBusAxis.Index;
                    if (!servos[index].Comm.IsConnected)
                    {
                        Log.Warning(ResourceService.GetString("NcTune.BusAdjust.DriverNotLink"));
                        return;
                    }
                }

                //提示导出参数文件路径
                SaveFileDialog dlg = new SaveFileDialog()
                {
                    RestoreDirectory = true,
                    Title = ResourceService.GetString("NcTune.BusAdjust.ExportParameter"),
                    FileName = string.Format("ServoParams_{0}.dat", System.DateTime.Now.ToLongDateString()),
                    Filter = "*.dat | *.dat"
                };
                if (dlg.ShowDialog() == true)
                {
                    owner.Tag = true;
                    if (owner.SelectedBusAxis == null || owner.SelectedBusAxis.Index < 0)
                    {
                        // Assigning the chosen path to the manager-wide property exports all
                        // drivers' parameters; the per-axis branch gives it to that driver's
                        // parameter object.
                        servos.ExportAll = dlg.FileName;
                    }
                    else
                    {
                        int index = owner.SelectedBusAxis.Index;
                        servos[index].Param.ExportEx = dlg.FileName;
                    }
                }
            }
            finally
            {
                owner.Tag = false;
            }
        }
        #endregion
    }
    /// <summary>
    /// 恢复出厂参数命令
    /// </summary>
    public class FactoryResetCommand : ICommand
    {
        #region ICommand Members

        public event EventHandler CanExecuteChanged;

        DriverParameterViewModel owner;
        ServoManager servos;

        public FactoryResetCommand(DriverParameterViewModel owner, ServoManager servos)
        {
            this.owner = owner;
            this.servos = servos;
        }

        public bool CanExecute(object parameter)
        {
            if (!owner.CanAllCannelExecute())
            {
                return false;
            }
            if (owner.SelectedBusAxis == null || owner.SelectedBusAxis.Index < 0)
            {
                if (!servos.IsDriverConnected)
                {
                    return false;
                }
            }
            else
            {
                int index = owner.SelectedBusAxis.Index;
                // For a single axis, enablement depends only on that driver's parameter object not
                // being busy; its connection is checked later in Execute.
                return !servos[index].Param.IsBusy;
            }
            return true;
        }

        public void Execute(object parameter)
        {
            try
            {
                if (!owner.CanAllCannelExecute())
                {
                    Log.Warning(ResourceService.GetString("NcTune.BusAdjust.CanNotOperationNow"));
                    return;
                }
                // The user must confirm before any connection check or reset happens. Any answer
                // other than OK returns with nothing changed.
                if (CustomMessageBox.ShowOKCancel(ResourceService.GetString("NcTune.BusAdjust.ConfirmResetFactor")) != MessageBoxResult.OK)
                {
                    return;
                }
                if (owner.SelectedBusAxis == null || owner.SelectedBusAxis.Index < 0)
                {
                    if (!servos.IsDriverConnected)
                    {
                        Log.Warning(ResourceService.GetString("NcTune.BusAdjust.DriverNotLink"));
                        return;
                    }
                    // Tag is raised only after confirmation and the connection check pass, and
                    // just before the reset flag is set.
                    owner.Tag = true;
                    servos.FactoryResetAll = true;
                }
                else
                {
                    int index = owner.SelectedBusAxis.Index;
                    if (!servos[index].Comm.IsConnected)
                    {
                        Log.Warning(ResourceService.GetString("NcTune.BusAdjust.DriverNotLink"));
                        return;
                    }
                    owner.Tag = true;
                    // Setting the flag on the selected driver's parameter object requests a reset
                    // of that axis alone.
                    servos[index].Param.ToFactory = true;
                }
            }
            finally
            {
                owner.Tag = false;
            }
        }
        #endregion
    }

    /// <summary>
    /// 总线轴号+字符串实体类
    /// </summary>
    public class BusAxisEntity : INotifyPropertyChanged
    {
        string value = string.Empty;

        /// <summary>
        /// A negative index is what the commands treat as all drivers.
        /// </summary>
        public BusAxisEntity(int index, string value)
        {
            this.Index = index;
            this.value = value;
        }

        public string Value
        {
            get
            {
                return value;
            }
            // Assigning Value does not raise PropertyChanged, so bound controls do not see the new
            // text.
            set
            {
                this.value = value;
            }
        }

        #region PropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        public int Index
        {
            get;
            set;
        }
        #endregion

    }
}
