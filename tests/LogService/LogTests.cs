/*
 * Tests the static Log API, with each test pointing Log.DbPath at a new Log.db under a GUID
 * folder. They write through Warning, Error, StateIn, StateOut and Write, then check three things:
 * the items handed to LogItemCallBack, the rows returned by SQL text as other modules build it,
 * and the active alarm list. They also cover history marking after DbPath is set again, stack
 * traces kept for a traced flag, and failure returning null while callbacks continue.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Bravevia.Phoenix.LogService;
using Xunit;

namespace Bravevia.Tests.LogService
{
    // Log.DbPath is one static setting: the tests that move it run one at a time.
    [Collection("Phoenix")]
    public class LogTests
    {
        /// <summary>
        /// Returns the path it assigns; the folder itself is not created here.
        /// </summary>
        private static string TempDb()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            return Log.DbPath = Path.Combine(dir, "Log.db");
        }

        [Fact]
        public void WarningIsHandedOnAndFoundByTheSystemLogCacheQuery()
        {
            TempDb();
            // The GUID makes the text unique, so the handler and the query filter only match this
            // write.
            string text = "pump " + Guid.NewGuid();
            var handed = new List<LogItem>();
            Log.LogItemDelegate handler = item => { if (item.Text == text) handed.Add(item); };
            Log.LogItemCallBack += handler;
            try
            {
                Log.Warning(text, "BoosterPump");
            }
            finally
            {
                // Removed in finally so the static event keeps no handler from this test.
                Log.LogItemCallBack -= handler;
            }

            // 074 SystemLogCache with DisplayTypes "Warning" and ExcludeSources "Lua".
            var rows = Log.Query("select * from Log where (Flag = 'Warning') and (Source <> 'Lua') order by ID desc limit 200")
                .Where(o => o.Text == text).ToList();
            Assert.Single(handed);
            var row = Assert.Single(rows);
            // A warning is stored with Type Event, while the query above finds it by Flag
            // 'Warning'.
            Assert.Equal(LogType.Event, row.Type);
            Assert.Equal("BoosterPump", row.Source);
            Assert.Equal("", row.StateId);
            Assert.False(row.IsHistory);
            // Equal CreateTime shows the item handed to the callback and the stored row are the
            // same write.
            Assert.Equal(handed[0].CreateTime, row.CreateTime);
        }

        [Fact]
        public void AlarmStatesAreFoundByTheBoosterPumpAndAlarmCacheQueriesAndLeaveTheActiveList()
        {
            TempDb();
            string id = "BoosterAlarm04";
            Log.StateIn("Warning", id, "water pressure high", null);
            Assert.Contains(Log.GetActiveAlarms(), o => o.StateId == id);

            // 003 BoosterPumpViewModel.QueryLog, as it builds the text.
            string sql = "Select * from log where (StateId = \"BoosterAlarm01\" or StateId = \"BoosterAlarm02\" or StateId = \"BoosterAlarm03\" "
                + " or StateId = \"" + id + "\"  )"
                + string.Format(" and CreateTime between \"{0:yyyy-MM-dd HH:mm:ss}\" and \"{1:yyyy-MM-dd HH:mm:ss}\"", DateTime.Today, DateTime.Today.AddDays(1));
            // The window runs from today's midnight to the next one, so it holds the row written
            // just now.
            var found = Assert.Single(Log.Query(sql));
            Assert.Equal("water pressure high", found.Text);
            Assert.Equal(LogType.StateIn, found.Type);

            Log.StateOut("Information", id, "water pressure normal", null);
            Assert.DoesNotContain(Log.GetActiveAlarms(), o => o.StateId == id);
            // 074 AlarmLogCache: newest first.
            var states = Log.Query("select * from Log where Type in('StateIn', 'StateOut') order by ID desc limit 200");
            // ID descending puts the later StateOut before the StateIn.
            Assert.Equal(new[] { LogType.StateOut, LogType.StateIn }, states.Where(o => o.StateId == id).Select(o => o.Type).ToArray());
        }

        [Fact]
        public void RowsOfAnEarlierRunAreHistory()
        {
            string db = TempDb();
            Log.Error("before restart");
            // Setting the same path again counts as a restart: rows written before it come back
            // with IsHistory true.
            Log.DbPath = db;
            Log.Error("after restart");

            var rows = Log.Query(500).Where(o => o.Text.EndsWith(" restart")).ToList();
            // Query(500) returns newest first, as the asserted order shows.
            Assert.Equal(new[] { "after restart", "before restart" }, rows.Select(o => o.Text));
            Assert.Equal(new[] { false, true }, rows.Select(o => o.IsHistory));
            Assert.True(new LogElement(rows[1]).IsHistoryLog);
        }

        [Fact]
        public void TracedFlagKeepsTheCallStack()
        {
            TempDb();
            // Only the NcCore flag has TraceStack set, so Write under it stores a stack trace that
            // includes this test method's name, and Inner does not.
            Log.AddFlag(new LogFlag { Flag = "NcCore", TraceStack = true });
            Log.Write("NcCore", "traced", "Channel Auto");
            Log.Inner("untraced");

            var rows = Log.Query("select * from Log where StackTrace like '%TracedFlagKeepsTheCallStack%'");
            Assert.Equal("traced", Assert.Single(rows).Text);
        }

        [Fact]
        public void BadQueryOrUnusableFileGivesNullAndLoggingGoesOn()
        {
            TempDb();
            // A failing query gives null, not an exception.
            Assert.Null(Log.Query("select * from NoSuchTable"));

            // GetTempFileName creates a file, so a path under it can't hold a database.
            string blocker = Path.GetTempFileName();
            Log.DbPath = Path.Combine(blocker, "Log.db");
            LogItem handed = null;
            Log.LogItemDelegate handler = item => { if (item.Text == "still shown") handed = item; };
            Log.LogItemCallBack += handler;
            try
            {
                Log.Warning("still shown");
            }
            finally
            {
                Log.LogItemCallBack -= handler;
            }
            Assert.NotNull(handed);
            // With an unusable file, writing still reaches the callback, but queries give null.
            Assert.Null(Log.Query(10));
        }
    }
}
