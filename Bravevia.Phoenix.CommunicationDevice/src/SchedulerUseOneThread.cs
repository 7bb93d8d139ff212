/*
 * Runs tasks one at a time on a single long-running worker and picks the next one by priority:
 * RealTime first, then High and Low interleaved by a ratio, then Idle. StartNewTask records a
 * task's priority in TaskInfoManager, keyed by task id, before starting the task here. QueueTask
 * reads that entry, queues the task and signals the countdown the worker waits on. After
 * cancellation, a continuation drains what is still queued.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Bravevia.Phoenix.CommunicationDevice
{
    public class SchedulerUseOneThread : TaskScheduler
    {
        /// <summary>
        /// Length of one High/Low cycle; with 4, three High tasks run for each Low task while both
        /// queues have work. It must be non-zero because PlanNextTask takes a modulo by it.
        /// </summary>
        private readonly int _rateAboutHighToLow;
        private int _ExeCounterNormal = 0;
        private CancellationToken _cancellationToken;

        public event Action<bool> EventErrorStatusChange;

        /// <summary>
        /// The priority must be stored before Start, because Start calls QueueTask, which looks the
        /// priority up by task id; a task started any other way arrives with None.
        /// </summary>
        public Task<T> StartNewTask<T>(EnumTaskPriority priority, Func<T> function, CancellationToken cancellationToken)
        {
            var task = new Task<T>(function, cancellationToken);
            TaskInfoManager.SetPriority(task, priority);
            task.Start(this);
            return task;
        }

        //AccessType使用
        private ConcurrentQueue<Task>[] _queueArr = new ConcurrentQueue<Task>[]
        {
            null,
            new ConcurrentQueue<Task>(),
            new ConcurrentQueue<Task>(),
            new ConcurrentQueue<Task>(),
            new ConcurrentQueue<Task>(),
        };

        /// <summary>
        /// Tracks queued tasks not yet taken, so the worker sleeps while every queue is empty and
        /// calls PlanNextTask only when something can be dequeued.
        /// </summary>
        private CountDownBlockZero _countdown = new CountDownBlockZero();


        public SchedulerUseOneThread(CancellationToken cancellationToken, int RateAboutHighToLow)
        {
            this._cancellationToken = cancellationToken;
            this._rateAboutHighToLow = RateAboutHighToLow;

            StartThread();
        }


        private void StartThread()
        {
            var t = Task.Factory.StartNew(() =>
            {
                EventErrorStatusChange?.Invoke(false);
                while (!_cancellationToken.IsCancellationRequested)
                {
                    Log("_countdown.Wait() enter");
                    // Cancellation here throws OperationCanceledException for the token passed to
                    // StartNew, which ends the task as cancelled rather than faulted.
                    this._countdown.Wait(_cancellationToken);//Countdown计数器，不会让它外求取规划
                    Log("_countdown.Wait() quit");

                    var next = PlanNextTask(out var priority);
                    Log($"Plan Execute ID:{next.Id}  {priority}");
                    if (!base.TryExecuteTask(next))
                    {
                        Console.WriteLine($"StartThread() Execute ID:{next.Id} Fail");
                    }
                }
            }, _cancellationToken, TaskCreationOptions.LongRunning, TaskScheduler.Default);

            //主线程撤销退出后，Queue仍可能有数据
            t.ContinueWith((_) =>
            {
                if (!_cancellationToken.IsCancellationRequested)
                {
                    return;
                }

                // Each false from CountDownUntil0 stands for one task still queued, so every
                // remaining task runs in priority order on this continuation's thread.
                while (!this._countdown.CountDownUntil0())
                {
                    var next = PlanNextTask(out var priority);
                    Log($"开始执行撤销后任务:Plan Execute ID:{next.Id}  {priority}");
                    if (!base.TryExecuteTask(next))
                    {
                        Console.WriteLine($"StartThread() Execute ID:{next.Id} Fail");
                    }
                }
            });

            t.ContinueWith(_ =>
            {
                // An error is reported when the worker faulted, or when it ended with no
                // cancellation requested; a normal shutdown raises nothing.
                if (_.IsFaulted || (!_.IsCanceled && !_cancellationToken.IsCancellationRequested))
                {
                    EventErrorStatusChange?.Invoke(true);
                }
                Log($"SchedulerUseOneThread的主线程已经异常退出!!!!!!!!!");
            });
        }

        //TaskScheduler覆盖方法------------------
        protected override void QueueTask(Task task)
        {
            // Reading the priority also removes its entry from TaskInfoManager.
            var priority = task.GetPriority();

            //出现未设定优先级的线程，使用默认Scheduler执行
            if (priority == EnumTaskPriority.None)
            {
                Log($"发现未设定优先级的线程{task.Id},将以默认规划器运行");
                Task.Factory.StartNew(() => base.TryExecuteTask(task)
                , _cancellationToken, task.CreationOptions, TaskScheduler.Default);

                return;
            }

            // The priority's numeric value is the queue index, RealTime 1 through Idle 4; slot 0
            // stays null because None never gets here.
            this._queueArr[(int)priority].Enqueue(task);
            this._countdown.Signal(1);

            Log($"QueueTask() Task.id:{task.Id} Enqueue {priority}");
        }

        protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
        {
            return false;//不支持嵌套线程
        }

        protected override IEnumerable<Task> GetScheduledTasks()
        {
            throw new NotImplementedException();
        }
        //---------------------------------------


        private Task Dequeue(EnumTaskPriority priority)
        {
            if (!_queueArr[(int)priority].TryDequeue(out Task task))
            {
                return null;
            }

            return task;
        }

        private bool TryDequeue(EnumTaskPriority priority, out Task rst)
        {
            return _queueArr[(int)priority].TryDequeue(out rst);
        }

        /// <summary>
        /// RealTime wins whenever any is queued. If only one of High and Low has work, that one is
        /// taken; if both do, the counter decides. With a rate of 3, counter values 0 and 1 pick
        /// High and 2 picks Low, giving High, High, Low. The counter also advances when only one
        /// queue has work, so the cycle's position carries over. Idle runs only when the other
        /// queues are empty.
        /// </summary>
        private Task PlanNextTask(out EnumTaskPriority priority)
        {
            priority = EnumTaskPriority.RealTime;
            if (TryDequeue(priority, out var rst))
            {
                return rst;
            }


            // Both flags are true when that queue is empty.
            bool isHighOk = _queueArr[(int)EnumTaskPriority.High].IsEmpty;
            bool isLowOk = _queueArr[(int)EnumTaskPriority.Low].IsEmpty;

            if (isHighOk && isLowOk)
            {
                priority = EnumTaskPriority.Idle;
                if (_queueArr[(int)EnumTaskPriority.Idle].IsEmpty)
                {
                    throw new NotImplementedException("不应该到达当前区域, _countdown通过计数会防止对_queue的出队超过入队数量.");
                }
            }
            else if (isHighOk && isLowOk == false)
            {
                priority = EnumTaskPriority.Low;
            }
            else if (isHighOk == false && isLowOk)
            {
                priority = EnumTaskPriority.High;
            }
            else if (_ExeCounterNormal % _rateAboutHighToLow == _rateAboutHighToLow - 1)     //_rateAboutHighToLow个一组，Low一个，High_ratIO个
            {
                priority = EnumTaskPriority.Low;
            }
            else
            {
                priority = EnumTaskPriority.High;
            }

            if (priority == EnumTaskPriority.High || priority == EnumTaskPriority.Low)
            {
                this._ExeCounterNormal++;
            }

            if (TryDequeue(priority, out rst))
            {
                return rst;
            }

            throw new NotImplementedException("不应该到达当前区域, 不应该取失败");
        }

        static internal void Log(string msg)
        {
        }
    }

    static class TaskInfoManager
    {
        /// <summary>
        /// Maps task id to priority from SetPriority until the first GetPriority, which removes the
        /// entry, so a second lookup returns None; TryAdd keeps the first priority set for an id.
        /// </summary>
        static ConcurrentDictionary<int, EnumTaskPriority> _dict = new ConcurrentDictionary<int, EnumTaskPriority>();

        public static void SetPriority(this Task task, EnumTaskPriority priority)
        {
            _dict.TryAdd(task.Id, priority);
        }

        public static EnumTaskPriority GetPriority(this Task task)
        {
            if (_dict.TryRemove(task.Id, out EnumTaskPriority rst))
            {
                return rst;
            }
            else
            {
                return EnumTaskPriority.None;
            }
        }
    }
}
