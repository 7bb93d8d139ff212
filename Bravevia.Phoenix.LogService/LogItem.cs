namespace Bravevia.Phoenix.LogService
{
    /// <summary>
    /// 日志条目: one row of the Log table, or one entry as it is written.
    /// </summary>
    public class LogItem
    {
        public LogType Type { get; internal set; }

        /// <summary>
        /// Information, Warning, Error, Inner or a flag added with Log.AddFlag.
        /// </summary>
        public string Flag { get; internal set; }

        /// <summary>
        /// The alarm id of StateIn / StateOut entries; empty for events.
        /// </summary>
        public string StateId { get; internal set; }

        public string Text { get; internal set; }

        public string Source { get; internal set; }

        /// <summary>
        /// yyyy-MM-dd HH:mm:ss, local time.
        /// </summary>
        public string CreateTime { get; internal set; }

        /// <summary>
        /// Written before this process opened the log (an earlier run).
        /// </summary>
        public bool IsHistory { get; internal set; }
    }

    public enum LogType
    {
        Event,
        StateIn,
        StateOut,
        ErrorEvent,
        ErrorState,
        FinishState
    }

    /// <summary>
    /// A log entry as a list shows it; the list may rewrite Text.
    /// </summary>
    public class LogElement
    {
        public LogElement()
        {
        }

        public LogElement(LogItem item)
        {
            Type = item.Type;
            Flag = item.Flag;
            StateId = item.StateId;
            Text = item.Text;
            Source = item.Source;
            CreateTime = item.CreateTime;
            IsHistoryLog = item.IsHistory;
        }

        public LogType Type { get; set; }

        public string Flag { get; set; }

        public string StateId { get; set; }

        public string Text { get; set; }

        public string Source { get; set; }

        public string CreateTime { get; set; }

        public bool IsHistoryLog { get; set; }
    }

    /// <summary>
    /// A flag that Log.Write may be given (e.g. "NcCore"); TraceStack keeps the call stack of
    /// its entries in the StackTrace column.
    /// </summary>
    public class LogFlag
    {
        public string Flag { get; set; }

        public bool TraceStack { get; set; }
    }

    /// <summary>
    /// 文本日志 of the service adapters (062): each line is an Inner entry of the log.
    /// </summary>
    public static class CLogHelper
    {
        public static void WriteLog(string message)
        {
            Log.Inner(message);
        }
    }
}
