/*
 * Channel tracing on top of LogService under the flag "NcCore". Info is gated by Enable, which the
 * static constructor sets once from an environment variable. The Log overloads write whatever the
 * value of Enable, tagging each entry with the thread id and local time to the millisecond.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Bravevia.Phoenix.LogService;

namespace Bravevia.Phoenix.NcCore
{

    internal class Tracing
    {
        const string Flag = "NcCore";
        static bool _enable;

        /// <summary>
        /// 是否启动(多边形插补配置为数据点后影响性能)
        /// </summary>
        internal static bool Enable { get { return _enable; } }

        /// <summary>
        /// Runs before first use of any Tracing member, so the flag is registered before anything
        /// is written under it.
        /// </summary>
        static Tracing()
        {
            LoadEnvironment();
            Bravevia.Phoenix.LogService.Log.AddFlag(new LogFlag {Flag = Flag, TraceStack = true});
        }

        /// <summary>
        /// 信息输出
        /// </summary>
        /// <param name="msg"></param>
        public static void Info(string msg)
        {
            if (!Enable) return;

            Trace.WriteLine(
                string.Format("threadId: {0},\t{1},\t{2:HH:mm:ss.fff}", Thread.CurrentThread.ManagedThreadId, msg, DateTime.Now));
            // Log formats its own timestamp, so it can differ slightly from the one in the trace
            // line.
            Log(msg);
        }

        public static void Log(string msg)
        {
            var logInfo = string.Format("threadId: {0},\t{1},\t{2:HH:mm:ss.fff}", Thread.CurrentThread.ManagedThreadId, msg, DateTime.Now);
            Bravevia.Phoenix.LogService.Log.Write(Flag, logInfo,"Channel Auto");
        }

        /// <summary>
        /// 输出日志，按关键字筛选
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="key">关键字</param>
        public static void Log(string msg,string key)
        {
            var logInfo = string.Format("threadId: {0},\t{1},\t{2:HH:mm:ss.fff}", Thread.CurrentThread.ManagedThreadId, msg, DateTime.Now);
            // Appends key to the category, so key "Axis" gives "Channel Auto,Axis".
            Bravevia.Phoenix.LogService.Log.Write(Flag, logInfo, "Channel Auto,"+key);
        }

        static void LoadEnvironment()
        {
            // An unset variable or text other than true or false (any case) leaves _enable false;
            // it is read only once per process.
            bool.TryParse(Environment.GetEnvironmentVariable("NCSTUDIO_NCCORE_CHANNEL_TRACING"), out _enable);            
        }
    }
}
