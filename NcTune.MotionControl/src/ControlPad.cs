/*
 * Provides the WPF commands and view-model plumbing for manual axis motion on a channel: jogging,
 * fixed steps, a turbo toggle and setting the step ratio. JogCommandInfo and IncreaseCommandInfo
 * bundle one axis index's commands into the start/stop slots of ManualCommandInfo. Jog and step
 * commands first check the channel state and mode, may switch the mode through
 * Delegate.ModeManager, and then write the N or P flag of jog[index] or increase[index].
 * ControlPad creates its view lazily, and ControlMenuItem brings that pad to the front.
 * ControlViewModel keeps one InnerControlViewModel per channel and swaps DataContext when the
 * current channel changes. Each of the four command classes forwards CanExecuteChanged to
 * CommandManager.RequerySuggested, so WPF requeries them on its own schedule.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Workbench;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.UI.Controls.CodeView;
using NcTune.Delegate;
using Bravevia.Phoenix.Framework;

namespace NcTune
{
    /// <summary>
    /// 点动命令
    /// </summary>
    public class JogCommand : ICommand
    {
        #region 变量

        /// <summary>
        /// Direction selector: -1 writes the N flag and 1 writes the P flag. Any other value makes
        /// Execute write nothing after the mode checks.
        /// </summary>
        int dir = 0;
        Jog jog = null;
        /// <summary>
        /// Written directly into the flag, so a start command sets it to true and a stop command
        /// clears it.
        /// </summary>
        bool isStart = false;
        /// <summary>
        /// Position of the axis in the jog indexer; the same index is used for both directions.
        /// </summary>
        int index = 0;
        #endregion

        #region 构造函数
        public JogCommand(Jog jog, int direction, bool isStart, int index)
        {
            dir = direction;
            this.jog = jog;
            this.isStart = isStart;
            this.index = index;
        }
        #endregion

        #region ICommand Member

        /// <summary>
        /// 命令相关的方法要写为永远返回true
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// 实现点动功能
        /// </summary>
        public void Execute(object parameter)
        {

            #region 在各种情况下点动命令执行的情况
            // Case trace: channel in Reset and not in "Jog" mode. A start command returns
            // silently, and a stop command logs a warning and returns.
            Channel channel = jog.Channel;   //必须要有的通道
            if (channel.State == ChannelState.Reset &&   //如果处于运行状态，并且不是手动模式
                channel.Mode != "Jog")
            {
                if (isStart)
                {
                    //如果是开始点动，则退出。
                    return;
                }
                else
                {
                    //如果是停止点动，则发出信息：运行状态时不能执行非停命令。
                    Log.Warning(ResourceService.GetString("NcTune.MotionControl.ControlPad.StateCannotOperation"));
                    return;
                }
            }

            // Past the first check, a channel not in "Jog" mode never lets a stop command write
            // its flag. A start command first tries ModeManager.ToJog and aborts if that returns
            // false.
            if (jog.Channel.Mode != "Jog")
            {
                if (!isStart)
                {
                    return;
                }

                if (!Delegate.ModeManager.ToJog(jog.Channel))
                {
                    return;
                }
            }

            #endregion

            


            // Example: PositiveStart (dir 1, isStart true) sets jog[index].P to true, and
            // PositiveStop (dir 1, isStart false) sets it back to false.
            if (dir == -1)
            {
                jog[index].N = isStart;
            }
            else if (dir == 1)
            {
                jog[index].P = isStart;
            }
        }

        /// <summary>
        /// 实现接口的事件
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add
            {
                CommandManager.RequerySuggested += value;
            }

            remove
            {
                CommandManager.RequerySuggested -= value;
            }
        }

        #endregion
    }

    /// <summary>
    /// 步进命令
    /// </summary>
    public class IncreaseCommand : ICommand
    {
        #region 变量
        int dir = 0;
        Axis target = null;
        Increase increase = null;
        int index = 0;
        #endregion

        #region 构造
        public IncreaseCommand(Axis axis, Increase increase, int direction,int index)
        {
            dir = direction;
            target = axis;
            this.increase = increase;
            this.index = index;
        }
        #endregion

        #region ICommand Member

        /// <summary>
        /// 命令相关的方法要写为永远返回true
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// 实现步进功能
        /// </summary>
        public void Execute(object parameter)
        {
            #region 在各种情况下步进命令执行的情况
            // The Channel comes from the Increase object, not from the stored axis.
            Channel channel = increase.Channel;   //必须要有的通道
            // Stepping is only accepted while the channel is at rest (Idle, where the mode switch
            // below can run); in any other state it only logs a warning.
            if (channel.State != ChannelState.Idle)
            {
                Log.Warning(ResourceService.GetString("NcTune.MotionControl.ControlPad.StateCannotOperation"));
                return;
            }

            // Stepping runs in "Inc" mode. Any other mode is switched through
            // Delegate.ModeManager.ToManual, and a failed switch aborts the step.
            if (increase.Channel.Mode != "Inc") //如果模式不同，则切换
            {
                if (!Delegate.ModeManager.ToManual(increase.Channel))    //如果切换手动失败
                {
                    return;
                }
            }
            #endregion

            // Unlike JogCommand, this class only ever writes true. There is no stop command for a
            // step, so this class never clears the flag.
            if (dir == -1)
            {
                increase[index].N = true;
            }
            else if (dir == 1)
            {
                increase[index].P = true;
            }
        }

        /// <summary>
        /// 实现接口的事件
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add
            {
                CommandManager.RequerySuggested += value;
            }

            remove
            {
                CommandManager.RequerySuggested -= value;
            }
        }

        #endregion
    }

    /// <summary>
    /// 加速命令
    /// </summary>
    public class TurboCommand : ICommand
    {
        #region 变量
        /// <summary>
        /// Shared Jog object whose Turbo flag this command flips.
        /// </summary>
        Jog jog = null;
        #endregion

        #region 构造
        public TurboCommand(Jog jog)
        {
            this.jog = jog;
        }
        #endregion

        #region ICommand Member

        /// <summary>
        /// 命令相关的方法要写为永远返回true
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// 切换加速状态
        /// </summary>
        public void Execute(object parameter)
        {
            // Each execution inverts the flag, so two executions restore the original Turbo value.
            jog.Turbo = !jog.Turbo;
        }

        /// <summary>
        /// 实现接口的事件
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add
            {
                CommandManager.RequerySuggested += value;
            }

            remove
            {
                CommandManager.RequerySuggested -= value;
            }
        }

        #endregion
    }

    /// <summary>
    /// 调整倍率命令。
    /// </summary>
    public class SetManualCommand : ICommand
    {
        Channel channel = null;
        Increase increase = null;

        public SetManualCommand(Channel channel)
        {
            this.channel = channel;
            // The "as" cast leaves increase null when the entry is missing or is not an Increase.
            // CanExecute then reports false for every parameter.
            increase = channel["Increase"] as Increase;
        }
        #region ICommand Member

        /// <summary>
        /// Enabled only when the channel is Idle, a parameter is supplied and the Increase entry
        /// exists. WPF re-evaluates this whenever RequerySuggested fires.
        /// </summary>
        public bool CanExecute(object parameter)
        {

            //如果通道状态不符或者参数不正确。
            if (channel.State != ChannelState.Idle ||
                parameter == null ||
                increase == null)
            {
                return false;
            }


            return true;
        }

        public void Execute(object parameter)
        {

            // TryParse writes 0 here even on failure, but that value is only used inside the
            // success branch.
            int magnifyRatio = 0;
            // If the parameter does not parse as an integer, e.g. "x10", the ratio keeps its
            // previous value. The mode switch below still runs.
            if (int.TryParse(parameter.ToString(), out magnifyRatio))
            {
                // MagnifyRatio is indexed by channel.Index, so every channel keeps its own step
                // ratio (ManualFlag keeps its manual mode).
                Delegate.ModeManager.MagnifyRatio[channel.Index] = magnifyRatio;   //放大倍率
            }

            // Runs whether or not the ratio parsed, and its return value is ignored, so a failed
            // switch goes unreported here.
            Delegate.ModeManager.ToManual(channel);

        }

        /// <summary>
        /// 实现接口的事件
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add
            {
                CommandManager.RequerySuggested += value;
            }

            remove
            {
                CommandManager.RequerySuggested -= value;
            }
        }

        #endregion



    }

    /// <summary>
    /// 抽象的轴手轮子命令类
    /// </summary>
    public class ManualCommandInfo
    {
        /// <summary>
        /// 正方向开始命令
        /// </summary>
        public ICommand PositiveStart { get; set; }

        /// <summary>
        /// 正方向停止命令
        /// </summary>
        public ICommand PositiveStop { get; set; }

        /// <summary>
        /// 负方向开始命令
        /// </summary>
        public ICommand NegativeStart { get; set; }

        /// <summary>
        /// 负方向停止命令
        /// </summary>
        public ICommand NegativeStop { get; set; }
    }

    /// <summary>
    /// 点动命令类
    /// </summary>
    public class JogCommandInfo : ManualCommandInfo
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public JogCommandInfo(Jog jog, int index)
        {
            // Both directions get a start/stop pair that shares one Jog and index. Start commands
            // write true and stop commands write false to the same flag.
            PositiveStart = new JogCommand(jog, 1, true, index);
            NegativeStart = new JogCommand(jog, -1, true, index);
            PositiveStop = new JogCommand(jog, 1, false, index);
            NegativeStop = new JogCommand(jog, -1, false, index);
        }
    }

    /// <summary>
    /// 步进命令类
    /// </summary>
    public class IncreaseCommandInfo : ManualCommandInfo
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public IncreaseCommandInfo(Axis axis, Increase increase, int index)
        {
            PositiveStart = new IncreaseCommand(axis, increase, 1, index);
            NegativeStart = new IncreaseCommand(axis, increase, -1, index);
            // Stepping has nothing to stop, so anything reading these slots gets null and must
            // check for it before executing.
            PositiveStop = null;
            NegativeStop = null;
        }
    }

    /// <summary>
    /// 操作面板
    /// </summary>
    public class ControlPad : AbstractPadContent
    {
        #region 界面交互对象相关属性声明
        ControlPadView view = null;

        /// <summary>
        /// The view is created on first access, and the same instance is returned on every later
        /// access.
        /// </summary>
        public override object Control
        {
            get
            {
                if (view == null)
                {
                    view = new ControlPadView();
                }

                return view;
            }
        }
        #endregion
    }

    #region 打开界面的菜单
    public class ControlMenuItem : ICSharpCode.Core.AbstractMenuCommand
    {
        public override void Run()
        {
            // Every pad whose Class string matches the full type name is brought to the front. If
            // none matches, nothing happens.
            foreach (var current in SD.Workbench.PadContentCollection)
            {

                if (current.Class == "NcTune.ControlPad")
                {
                    current.BringPadToFront();
                }
            }
        }
    }
    #endregion


    /// <summary>
    /// 操作面板的VM，绑定的视图为ControlPadView
    /// </summary>
    public class ControlViewModel : ViewModelBase
    {
        /// <summary>
        /// Auto-property without its own notification. The channel-change handler raises
        /// PropertyChanged after replacing it.
        /// </summary>
        public InnerControlViewModel DataContext { get; private set; }

        /// <summary>
        /// 内部维护通道和对应的所有绑定
        /// </summary>
        private Dictionary<Channel, InnerControlViewModel> entityCollection;

        public ControlViewModel()
        {
            entityCollection = new Dictionary<Channel, InnerControlViewModel>();
            // Subscribed before the first view model is built, so every later channel switch goes
            // through the handler.
            ChannelManager.CurrentChannelChanged += ChannelManager_ChannelChangedEventHandler;

            // A view model is built even when no channel is current, so DataContext is never left
            // null by the constructor.
            InnerControlViewModel viewModel = new InnerControlViewModel(ChannelManager.CurrentChannel);
            // Without a current channel there is no key to keep the view model under.
            if (ChannelManager.CurrentChannel != null)
                entityCollection.Add(ChannelManager.CurrentChannel, viewModel);

            // With a null current channel, this instance is bound but not cached, so a later
            // switch creates a fresh view model.
            DataContext = viewModel;
        }

        /// <summary>
        /// 通道改变事件的处理函数
        /// </summary>
        private void ChannelManager_ChannelChangedEventHandler(object O, ChannelChangedEventArgs e)
        {
            // Each channel gets its view model once and reuses it afterwards. Example: switching A
            // to B to A creates one for B and then returns A's existing instance with its bindings
            // intact.
            Channel channel = e.NewChannel;
            if (entityCollection.ContainsKey(channel))
            {
                DataContext = entityCollection[channel];
            }
            else
            {
                InnerControlViewModel viewModel = new InnerControlViewModel(channel);

                entityCollection.Add(channel, viewModel);
                DataContext = viewModel;
            }

            // Needed because the DataContext setter does not notify, so without this the view
            // would stay bound to the previous channel's view model.
            RaisePropertyChanged("DataContext");
        }
    }
}
