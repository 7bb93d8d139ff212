/*
 * Runs position adjustment for a comma-separated list of axis indexes, one run at a time, and
 * queues requests that arrive while a run is busy. Setting Adjust either claims the isRunning flag
 * and starts a background run, or, when the flag is already set, puts the value in adjustMaps and
 * arms a 100 ms timer. TimerTicket drains that queue once isRunning is cleared, feeding each entry
 * back through Adjust. A run shows a lock form (or raises AdjustLockForm), disables feedback,
 * adjusts and re-references every homed axis, records AdjustState, and in its finally re-enables
 * feedback, closes the form, raises AdjustEnded and clears isRunning. Initialization must run
 * before Adjust because it supplies the axes and the timer.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.MotionControl.Core;

namespace ControllerApp
{
    public class Increment
    {

        /// <summary>
        /// Busy flag used with Interlocked: 0 idle, 1 a run in progress; it is cleared only at the
        /// end of the run's finally block.
        /// </summary>
        private int isRunning;

        /// <summary>
        /// True while the timer is armed to drain the queue; read and written under locker.
        /// </summary>
        private bool isWaiting;

        /// <summary>
        /// Pending axis maps in arrival order, without duplicates.
        /// </summary>
        private List<string> adjustMaps;
        public Increment()
        {
            adjustMaps = new List<string>();
            locker = new object();
        }

        private static Increment instance;
        /// <summary>
        /// When subscribed, replaces the built-in lock form: called with true when a run starts and
        /// false when it ends.
        /// </summary>
        public event AdjustEventhandler AdjustLockForm;
        /// <summary>
        /// 位置调整
        /// </summary>
        public static Increment Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Increment();
                }
                return instance;
            }
        }

        private Axes axes;
        private object locker;
        private System.Threading.Timer timer;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="axes"></param>
        public void Initialization(Axes axes)
        {
            this.axes = axes;
            this.AdjustState = IncCorrectState.Idle;
            // Due time and period of -1 create the timer disarmed; it is only armed when a request
            // is queued.
            this.timer = new System.Threading.Timer((o) => this.TimerTicket(), null, -1, -1);
        }

        /// <summary>
        /// 位置调整状态
        /// </summary>
        public IncCorrectState AdjustState
        {
            get;
            private set;
        }

        /// <summary>
        /// 位置调整
        /// </summary>
        public delegate void AdjustEventhandler(bool isWorking);

        /// <summary>
        /// 位置调整
        /// </summary>
        public string Adjust
        {
            set
            {
                // CompareExchange returns the previous value, so 1 means another run already holds
                // the flag and this request must wait.
                if (System.Threading.Interlocked.CompareExchange(ref isRunning, 1, 0) == 1)
                {
                    //当有调整的实时才有必要排队 当调整状态还没有变为调整中时应该插队到上一个调整的后面 调整中的再重复调整则影响无论后面产生任何调整请求都是以更新值为准 并且需要重新补偿
                    if (AdjustState > IncCorrectState.Correcting || value != AdjustMap)//调整状态非正在调整 或者 调整值和正在调整的值不一致
                    {
                        lock (locker)
                        {
                            // Remove then Add moves a repeated request to the tail, e.g. queue
                            // ["1","2"] plus "1" becomes ["2","1"].
                            if (adjustMaps.Contains(value))
                            {
                                adjustMaps.Remove(value);
                            }
                            adjustMaps.Add(value);
                            //操作已经完成 开始定时处理队列里的请求
                            if (!isWaiting)
                            {
                                isWaiting = true;
                                // First drain attempt after 100 ms, then every 100 ms until the
                                // queue is empty.
                                this.timer.Change(100, 100);
                            }
                        }
                    }
                    return;
                }
                AdjustStarting?.Invoke(this, null);
                // Receives the lock form handle from LockForm.Show on the UI callback; the finally
                // block passes it to LockForm.Close.
                int result = -1;
                Bravevia.Phoenix.Framework.Runtime.Instance.Application.PostMajor((o) =>
                {
                    if (AdjustLockForm != null)
                    {
                        AdjustLockForm(true);
                        return;
                    }
                    result = Bravevia.Phoenix.Framework.LockForm.Show(null, -1, string.Format(Localizer.LS("APP.Increment", "位置调整中...")));
                }, null);
                // State and map are set before the task starts, so the contention check above
                // compares against this run.
                this.AdjustState = IncCorrectState.Correcting;
                this.AdjustMap = value;
                Task.Factory.StartNew(() =>
                {
                    // Every entry must parse as an int; a bad entry throws and the run ends as
                    // Failed.
                    string[] indexs = this.AdjustMap.Split(',');
                    try
                    {
                        // Feedback stays off for all listed axes for the whole run and is switched
                        // back on in finally.
                        this.SetFeedbackEnable(indexs, false);
                        List<Axis> axes = new List<Axis>();
                        for (int i = 0; i < indexs.Length; i++)
                        {
                            var axis = this.axes[int.Parse(indexs[i])];
                            // Axes that cannot correct their position (never homed) are skipped
                            // with a warning and take no further part in the run.
                            if (!axis.CanCorrectPos)
                            {
                                Log.Warning(string.Format(Localizer.LS("App.Inc_NeverHomed", "{0}轴未执行过回机械原点，无法进行位置调整！"), axis.Name));
                                continue;
                            }
                            // Offset = FeedBackPulse − HomePosition/(FeedBackPerPulse·direction) −
                            // BaseFeedbackPulse; e.g. 10500 − 5.0/(0.001·1) − 500 = 5000 pulses.
                            // The cast truncates toward zero, and a direction of −1 flips the sign
                            // of the home term.
                            axis.DoAdjust(axis.FeedBackPulse - (long)(axis.HomePosition / (axis.FeedBackPerPulse * (int)axis.EncoderDirection)) - axis.BaseFeedbackPulse);
                            axes.Add(axis);
                        }

                        // With no usable axis the run ends Idle; the finally block still restores
                        // feedback and closes the form.
                        if (axes.Count == 0)
                        {
                            this.AdjustState = IncCorrectState.Idle;
                            return;
                        }
                        System.Threading.Thread.Sleep(150);//延迟读取以确认重置全局坐标
                        bool b = true;
                        foreach (var axis in axes)
                        {
                            // One failing axis marks the whole run Failed, but the remaining axes
                            // are still referenced.
                            if (axis.DoSetReference())
                            {
                                Log.Information(string.Format(Localizer.LS("APP.Inc_AdjustResult", "{0}轴位置调整成功。"), axis.Name));
                            }
                            else
                            {
                                Log.Warning(string.Format(Localizer.LS("APP.Inc_AdjustResultFaild","{0}轴位置调整失败！"), axis.Name));
                                b = false;
                            }
                        }
                        this.AdjustState = b ? IncCorrectState.Correctted : IncCorrectState.Failed;
                        return;
                    }
                    catch (Exception ex)
                    {
                        this.AdjustState = IncCorrectState.Failed;
                        Log.Warning(ex.Message);
                        return;
                    }
                    finally
                    {
                        // A failure to re-enable feedback overrides any earlier result with
                        // Failed.
                        try
                        {
                            SetFeedbackEnable(indexs, true);
                        }
                        catch
                        {
                            this.AdjustState = IncCorrectState.Failed;
                        }
                        Bravevia.Phoenix.Framework.Runtime.Instance.Application.SendMajor((o) =>
                        {
                            if (AdjustLockForm != null)
                            {
                                AdjustLockForm(false);
                                return;
                            }
                            LockForm.Close(result);
                        }, null);
                        AdjustEnded?.Invoke(this, null);
                        // Released last, so queued requests start only after the form is closed
                        // and AdjustEnded has been raised.
                        isRunning = 0;
                    }
                });
            }
        }

        /// <summary>
        /// 调整开始时
        /// </summary>
        public event EventHandler AdjustStarting;
        /// <summary>
        /// 调整完成时
        /// </summary>
        public event EventHandler AdjustEnded;

        /// <summary>
        /// 调整值
        /// </summary>
        public string SetDatum { set { } }

        /// <summary>
        /// 调整轴列表
        /// </summary>
        public string AdjustMap { get; private set; }

        private void TimerTicket()
        {
            // While a run is active the tick does nothing and the next tick retries 100 ms later.
            if (this.isRunning != 0)
            {
                return;
            }
            lock (this.locker)
            {
                // An empty queue disarms the timer and clears isWaiting, so the next queued
                // request re-arms it.
                if (this.adjustMaps.Count == 0)
                {
                    this.isWaiting = false;
                    this.timer.Change(-1, -1);
                    return;
                }
                string key = this.adjustMaps[0];
                this.adjustMaps.RemoveAt(0);
                // Sends the oldest entry through the Adjust setter; with isRunning at 0 the setter
                // normally claims the flag and starts a run, and Monitor locks are reentrant if it
                // queues instead.
                this.Adjust = key;
            }
        }

        private void SetFeedbackEnable(string[] indexs, bool enable)
        {
            for (int i = 0; i < indexs.Length; i++)
            {
                // Indexes are parsed again here, so a bad entry stops the loop partway and leaves
                // earlier axes already changed.
                this.axes[int.Parse(indexs[i])].EnableFeedBack = enable;
            }
        }

    }
}
