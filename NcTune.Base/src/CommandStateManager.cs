/*
 * Throttles WPF command re-evaluation: once hooked to the application's major timer, it counts
 * ticks and, after at least 300 ms worth, posts CommandManager.InvalidateRequerySuggested through
 * PostMajor so CanExecute states are queried again.
 */
using System;
using System.Windows.Input;
using ICSharpCode.Core;
using Bravevia.Phoenix.Framework;
using Runtime = Bravevia.Phoenix.Framework.Runtime;

namespace NcTune
{

    /// <summary>
    /// 状态更新管理类。通过内部计时器循环更新命令启用状态
    /// 此类为静态类，无法实例化，所有方法和属性应采用静态方式调用，使用的计时器为全局唯一
    /// </summary>
    [Obsolete("请使用CommandStateUpdateCommand")]
    public static class CommandStateManager
    {
        /// <summary>
        /// 计时器滴答计数
        /// </summary>
        private static uint tickCount = 0;

        /// <summary>
        /// 设置有效性发生了变化
        /// 刷新所有状态
        /// </summary>
        public static void OnPropertyChanged()
        {
            // Removing before adding keeps exactly one subscription however often this method is
            // called.
            Runtime.Instance.Application.MajorTimer.Tick -= MajorTimer_Tick;
            Runtime.Instance.Application.MajorTimer.Tick += MajorTimer_Tick;
        }

        /// <summary>
        /// 主计时器事件响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void MajorTimer_Tick(object sender, EventArgs e)
        {
            tickCount++;
            // Elapsed time is ticks times interval; with a 100 ms interval, ticks 1 and 2 (100,
            // 200) return early and tick 3 (300) resets the count and posts the refresh.
            if (tickCount * Runtime.Instance.Application.MajorTimer.Interval < 300)
            {//更新时间300ms
                return;
            }

            tickCount = 0;

            Runtime.Instance.Application.PostMajor((o) =>
            {
                CommandManager.InvalidateRequerySuggested();
            }, null);
        }
    }
}
