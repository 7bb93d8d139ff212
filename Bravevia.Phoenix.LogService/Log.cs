using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Microsoft.Data.Sqlite;

namespace Bravevia.Phoenix.LogService
{
    /// <summary>
    /// 日志服务. Every entry becomes a row of the SQLite table Log (the callers query it with their
    /// own SQL) and is then handed to LogItemCallBack. Rows that were in the file before this
    /// process first opened it come back with IsHistory set.
    /// </summary>
    public static class Log
    {
        public delegate void LogItemDelegate(LogItem item);

        /// <summary>
        /// Raised on the writing thread after each entry, whether or not it could be stored.
        /// </summary>
        public static event LogItemDelegate LogItemCallBack;

        private const string TimeFormat = "yyyy-MM-dd HH:mm:ss";
        private static readonly object locker = new object();
        private static readonly Dictionary<string, LogFlag> flags = new Dictionary<string, LogFlag>();
        private static readonly List<LogItem> activeAlarms = new List<LogItem>();
        private static string dbPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", "Log.db");
        private static SqliteConnection connection;
        private static long sessionStartId;

        /// <summary>
        /// 日志库文件, by default Log\Log.db beside the program. Setting it closes the open file;
        /// the new one is opened (and created) on the next write or query.
        /// </summary>
        public static string DbPath
        {
            get { return dbPath; }
            set
            {
                lock (locker)
                {
                    connection?.Dispose();
                    connection = null;
                    dbPath = value;
                }
            }
        }

        public static void Information(string text, string source = null)
        {
            Write("Information", text, source);
        }

        public static void Warning(string text, string source = null)
        {
            Write("Warning", text, source);
        }

        public static void Error(string text, string source = null)
        {
            Write("Error", text, source);
        }

        /// <summary>
        /// 内部信息: details for the maintainer rather than the operator.
        /// </summary>
        public static void Inner(string text, string source = null)
        {
            Write("Inner", text, source);
        }

        /// <summary>
        /// An event under any flag, e.g. "Inner" or one registered with AddFlag.
        /// </summary>
        public static void Write(string flag, string text, string source = null)
        {
            Add(LogType.Event, flag, null, text, source);
        }

        /// <summary>
        /// 进入状态 (an alarm is raised): it stays active until StateOut with the same stateId.
        /// </summary>
        public static void StateIn(string flag, string stateId, string text, string source)
        {
            Add(LogType.StateIn, flag, stateId, text, source);
        }

        /// <summary>
        /// 退出状态 (the alarm stateId is cleared).
        /// </summary>
        public static void StateOut(string flag, string stateId, string text, string source)
        {
            Add(LogType.StateOut, flag, stateId, text, source);
        }

        /// <summary>
        /// The states entered and not yet left in this process, oldest first.
        /// </summary>
        public static List<LogItem> GetActiveAlarms()
        {
            lock (locker)
            {
                return new List<LogItem>(activeAlarms);
            }
        }

        /// <summary>
        /// Registers a flag; with TraceStack its entries keep the writer's call stack.
        /// </summary>
        public static void AddFlag(LogFlag flag)
        {
            lock (locker)
            {
                flags[flag.Flag] = flag;
            }
        }

        /// <summary>
        /// The newest count rows, newest first.
        /// </summary>
        public static List<LogItem> Query(int count)
        {
            return Run("select * from Log order by ID desc limit @count", count);
        }

        /// <summary>
        /// Runs a select on the Log table, e.g. "select * from Log where Flag = 'Error' order by ID
        /// desc limit 200". Returns null when the query or the file fails.
        /// </summary>
        public static List<LogItem> Query(string sql)
        {
            return Run(sql, null);
        }

        private static List<LogItem> Run(string sql, int? count)
        {
            try
            {
                lock (locker)
                {
                    using (var command = Open().CreateCommand())
                    {
                        command.CommandText = sql;
                        if (count != null) command.Parameters.AddWithValue("@count", count.Value);
                        using (var reader = command.ExecuteReader())
                        {
                            var items = new List<LogItem>();
                            while (reader.Read()) items.Add(Read(reader));
                            return items;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Log.Query failed: " + ex.Message);
                return null;
            }
        }

        private static void Add(LogType type, string flag, string stateId, string text, string source)
        {
            var item = new LogItem
            {
                Type = type,
                Flag = flag ?? "",
                StateId = stateId ?? "",
                Text = text ?? "",
                Source = source ?? "",
                CreateTime = DateTime.Now.ToString(TimeFormat)
            };
            lock (locker)
            {
                if (type != LogType.Event) activeAlarms.RemoveAll(o => o.StateId == item.StateId);
                if (type == LogType.StateIn) activeAlarms.Add(item);
                LogFlag logFlag;
                string stack = flags.TryGetValue(item.Flag, out logFlag) && logFlag.TraceStack ? Environment.StackTrace : "";
                try
                {
                    using (var command = Open().CreateCommand())
                    {
                        command.CommandText = "insert into Log(Type, Flag, StateId, Text, Source, CreateTime, StackTrace) "
                            + "values(@type, @flag, @stateId, @text, @source, @createTime, @stack)";
                        command.Parameters.AddWithValue("@type", type.ToString());
                        command.Parameters.AddWithValue("@flag", item.Flag);
                        command.Parameters.AddWithValue("@stateId", item.StateId);
                        command.Parameters.AddWithValue("@text", item.Text);
                        command.Parameters.AddWithValue("@source", item.Source);
                        command.Parameters.AddWithValue("@createTime", item.CreateTime);
                        command.Parameters.AddWithValue("@stack", stack);
                        command.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    // A log call must not break its caller: the entry still goes to the listeners.
                    Trace.WriteLine("Log entry not stored: " + ex.Message);
                }
            }
            LogItemCallBack?.Invoke(item);
        }

        private static SqliteConnection Open()
        {
            if (connection != null) return connection;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(dbPath)));
            var opened = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = dbPath }.ToString());
            try
            {
                opened.Open();
                using (var command = opened.CreateCommand())
                {
                    command.CommandText = "create table if not exists Log(ID integer primary key autoincrement, "
                        + "Type text, Flag text, StateId text, Text text, Source text, CreateTime text, StackTrace text);"
                        + "select ifnull(max(ID), 0) from Log";
                    sessionStartId = (long)command.ExecuteScalar();
                }
            }
            catch
            {
                opened.Dispose();
                throw;
            }
            return connection = opened;
        }

        private static LogItem Read(SqliteDataReader reader)
        {
            var row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < reader.FieldCount; i++)
            {
                row[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
            }
            string Column(string name)
            {
                object value;
                return row.TryGetValue(name, out value) && value != null ? Convert.ToString(value) : "";
            }
            LogType type;
            return new LogItem
            {
                Type = Enum.TryParse(Column("Type"), out type) ? type : LogType.Event,
                Flag = Column("Flag"),
                StateId = Column("StateId"),
                Text = Column("Text"),
                Source = Column("Source"),
                CreateTime = Column("CreateTime"),
                IsHistory = Column("ID") != "" && Convert.ToInt64(Column("ID")) <= sessionStartId
            };
        }
    }
}
