using System;
using System.Windows.Input;

namespace NcTune
{
    /// <summary>
    /// Sets one axis's offset in a row of the offset grid (the public offset or one work
    /// coordinate system) to 0; the parameter is the axis name.
    /// </summary>
    public class WorkCoorClearCommand : ICommand
    {
        private readonly Channel channel;
        private readonly OffsetEntity entity;

        public WorkCoorClearCommand(Channel channel, OffsetEntity entity)
        {
            this.channel = channel;
            this.entity = entity;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return channel.State == ChannelState.Idle;
        }

        public void Execute(object parameter)
        {
            ParameterContext context;
            string axisName = parameter as string;
            if (axisName == null || !entity.OffsetDics.TryGetValue(axisName, out context) || context == null) return;
            PhoenixDelegate.Set(context.Path, 0.0);
            context.Update();
            context.DataAccessor.ParameterInfo.Save();
        }
    }

    /// <summary>Makes the work coordinate system named by the parameter (e.g. "G55") the current one.</summary>
    public class SetWorkCoorCommand : ICommand
    {
        private readonly Channel channel;
        private readonly WorkCoorDataContext dataContext;

        public SetWorkCoorCommand(Channel channel, WorkCoorDataContext dataContext)
        {
            this.channel = channel;
            this.dataContext = dataContext;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return dataContext.CanChangeWorkCoorType;
        }

        public void Execute(object parameter)
        {
            string name = parameter as string;
            if (string.IsNullOrEmpty(name) || !CanExecute(parameter)) return;
            dataContext.WorkCoorType = name;
        }
    }
}
