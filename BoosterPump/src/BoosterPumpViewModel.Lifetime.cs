/*
 * Lazily creates one shared view model with its model; Initialize gives that model empty left and
 * right count lists and starts a timer. Each tick calls UpdateData only while the booster pump is
 * enabled, and Dispose detaches the tick handler. Initialize and Dispose act on Instance, not on
 * the object they are called on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.BusServo;
using Bravevia.Phoenix.Log;
using Bravevia.Phoenix.Localization;
using System.Timers;
using System.Windows.Controls;

namespace BoosterPump
{
    /// <summary>   增压泵的ViewModel </summary>
    public partial class BoosterPumpViewModel : INotifyPropertyChanged, IDisposable
    {
        private static BoosterPumpViewModel _instance = null;

        /// <summary>   定时器 </summary>
        public Timer Timer { get; set; }

        /// <summary>   Model定义 </summary>
        public BoosterPumpModel Model { get; set; }

        /// <summary>
        /// 起始伺服ID
        /// </summary>
        public int ServoIDBase
        {
            // Reads and writes the servo ID base entry at the oil pump axis index, so this value
            // is shared global state and is not stored here.
            get { return Phoenix.G.Servos.ServoIDBase[Phoenix.G.BoosterPump.OilPumpAxis.Index]; }
            set { Phoenix.G.Servos.ServoIDBase[Phoenix.G.BoosterPump.OilPumpAxis.Index] = value; }
        }
        /// <summary>
        /// 唯一实例
        /// </summary>
        public static BoosterPumpViewModel Instance
        {
            get
            {
                if (_instance == null)
                {                    
                    // Built on first access, together with a fresh model.
                    _instance = new BoosterPumpViewModel
                    {
                        Model = new BoosterPumpModel()
                    };
                }
                return _instance;
            }
        }
        /// <summary>   构造函数 </summary>
        public BoosterPumpViewModel()
        {
        }

        /// <summary>
        ///     <para>VM初始化，创建计数列表并启动定时器。</para>
        /// </summary>
        /// <returns>无。</returns>
        public void Initialize()
        {
            Instance.Model.LeftCount = new List<int>();
            Instance.Model.RightCount = new List<int>();
            // Elapsed fires on a thread-pool thread every REFRESH_INTERVAL milliseconds, so
            // UpdateData does not run on the UI thread.
            Instance.Timer = new Timer(REFRESH_INTERVAL);
            Instance.Timer.Elapsed += TimerElapsed;
            Instance.Timer.Start();
        }

        /// <summary>   VM释放，VM自身要实现disposable ，用于取消事件注册（在View的Cleanup中调用也可以）。 </summary>
        /// <returns>  无</returns>
        public void Dispose()
        {
            // Timer is assigned only in Initialize, so Initialize must run first.
            Instance.Timer.Elapsed -= TimerElapsed;
        }


        private void TimerElapsed(object sender, ElapsedEventArgs e)
        {
            // Ticks keep arriving while the pump is disabled and are ignored.
            if (!Phoenix.G.BoosterPump.IsEnabled)
                return;
            UpdateData();
        }
    }
}
