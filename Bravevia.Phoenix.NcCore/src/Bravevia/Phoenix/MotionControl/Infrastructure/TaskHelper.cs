/*
 * Task helpers: a lazily created factory on the default scheduler, and extension methods that
 * start a task on FIFOTaskScheduler.Current and trace its id.
 */
using System.Threading.Tasks;
using Bravevia.Phoenix.NcCore;

namespace Bravevia.Phoenix.MotionControl.Infrastructure
{
    internal static class TaskHelper
    {
        public static TaskFactory defaultFactory;
        public static TaskFactory DefaultFactory
        {
            // Created on the first read; because the field is public, a value assigned to it
            // directly is returned instead.
            get { return defaultFactory ?? (defaultFactory = new TaskFactory(TaskScheduler.Default)); }
        } 
        /// <summary>
        /// 安排并启动任务
        /// </summary>
        /// <param name="task"></param>
        /// <param name="taskInfo"></param>
        public static void ScheduleAndStart(this Task task, string taskInfo = null)
        {
            task.Start(FIFOTaskScheduler.Current);
            // Written only when Tracing is enabled, and a null taskInfo prints as empty text.
            Tracing.Info(string.Format("{0} Scheduled,TaskId:{1}",taskInfo, task.Id));
        }
        /// <summary>
        /// 安排并启动任务（拥有返回值）
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="task"></param>
        /// <param name="taskInfo"></param>
        public static T ScheduleAndStart<T>(this Task<T> task, string taskInfo = null)
        {
            task.Start(FIFOTaskScheduler.Current);
            Tracing.Info(string.Format("{0} Scheduled,TaskId:{1}",taskInfo, task.Id));
            // Blocks the caller until the task finishes; a faulted task makes Result throw
            // AggregateException.
            return task.Result;
        }
    }
}
