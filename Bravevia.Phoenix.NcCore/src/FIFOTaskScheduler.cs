using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Bravevia.Phoenix.NcCore
{
    /// <summary>
    /// Runs the tasks given to it one at a time, in the order they were scheduled, on one
    /// background thread of its own.
    /// </summary>
    internal sealed class FIFOTaskScheduler : TaskScheduler
    {
        private static readonly FIFOTaskScheduler current = new FIFOTaskScheduler();

        /// <summary>
        /// The one scheduler that TaskHelper.ScheduleAndStart queues on (hides TaskScheduler.Current).
        /// </summary>
        public new static FIFOTaskScheduler Current
        {
            get { return current; }
        }

        private readonly BlockingCollection<Task> tasks = new BlockingCollection<Task>();
        private readonly Thread thread;

        private FIFOTaskScheduler()
        {
            thread = new Thread(() =>
            {
                foreach (var task in tasks.GetConsumingEnumerable())
                {
                    TryExecuteTask(task);
                }
            });
            thread.IsBackground = true;
            thread.Name = "FIFOTaskScheduler";
            thread.Start();
        }

        protected override void QueueTask(Task task)
        {
            tasks.Add(task);
        }

        /// <summary>
        /// Only the scheduler's own thread runs inline a task it waits on (else ScheduleAndStart&lt;T&gt;
        /// called from a scheduled task would wait for ever); other threads' tasks keep their order.
        /// </summary>
        protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
        {
            return Thread.CurrentThread == thread && TryExecuteTask(task);
        }

        protected override IEnumerable<Task> GetScheduledTasks()
        {
            return tasks.ToArray();
        }

        public override int MaximumConcurrencyLevel
        {
            get { return 1; }
        }
    }
}
