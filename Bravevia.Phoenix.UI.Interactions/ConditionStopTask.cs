using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace Bravevia.Phoenix.UI.Interactions
{
    /// <summary>
    /// Runs a start action, then polls a stop condition until it holds, the timeout passes or
    /// StopAsync is called, and runs the stop action once.
    /// </summary>
    public class ConditionStopTask
    {
        private readonly Action<object> stop;
        private readonly object stopArgs;
        private readonly CancellationTokenSource cancel = new CancellationTokenSource();
        private int stopped;

        private ConditionStopTask(Action<object> stop, object stopArgs)
        {
            this.stop = stop;
            this.stopArgs = stopArgs;
        }

        /// <summary>The polling; done once the stop action has run.</summary>
        public Task Task { get; private set; }

        /// <param name="timeout">ms; negative waits without limit.</param>
        /// <param name="interval">ms between two looks at the condition.</param>
        public static ConditionStopTask Run(Action<object> start, Action<object> stop, Func<bool> stopCondition,
            object startArgs, object stopArgs, int timeout, int interval)
        {
            var task = new ConditionStopTask(stop, stopArgs);
            start(startArgs);
            task.Task = Task.Run(async () =>
            {
                var watch = Stopwatch.StartNew();
                try
                {
                    while (!task.cancel.IsCancellationRequested && !stopCondition()
                        && (timeout < 0 || watch.ElapsedMilliseconds < timeout))
                    {
                        await Task.Delay(interval, task.cancel.Token);
                    }
                }
                catch (TaskCanceledException)
                {
                }
                task.DoStop();
            });
            return task;
        }

        public Task StopAsync()
        {
            cancel.Cancel();
            return Task;
        }

        private void DoStop()
        {
            if (Interlocked.Exchange(ref stopped, 1) == 0) stop(stopArgs);
        }
    }
}
