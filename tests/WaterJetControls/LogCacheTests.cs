/*
 * Writes five tagged entries to a fresh log database and checks what SystemLogCache shows for two
 * settings of its page size and shown flags.
 */
using System;
using System.IO;
using System.Linq;
using Bravevia.Phoenix.LogService;
using WaterJetControls;
using Xunit;

namespace Bravevia.Tests.WaterJetControls
{
    /// <summary>
    /// Runs apart from the parallel tests, so no other entry lands in its log store meanwhile.
    /// </summary>
    [Collection("Phoenix")]
    public class LogCacheTests
    {
        [Fact]
        public void SystemLogCacheLoadsTheNewestPageOfTheShownFlagsWithoutExcludedSources()
        {
            // A new database path per run keeps entries from earlier runs out of the results.
            Log.DbPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "Log.db");
            string run = Guid.NewGuid().ToString("N").Substring(0, 8);
            Log.Warning("w1 " + run, "Pump");
            Log.Information("i1 " + run, "Pump");
            Log.Warning("w2 " + run, "Lua");
            Log.Error("e1 " + run, "Pump");
            Log.Warning("w3 " + run, "Pump");

            var cache = new SystemLogCache { LogLimit = 2, ExcludeSources = "Lua" };
            cache.DisplayTypes = "Warning,Error";

            // The Lua warning is excluded and the Information entry is not shown, leaving w3, e1
            // and w1; newest first with a limit of 2 drops w1.
            Assert.Equal(new[] { "w3 " + run, "e1 " + run }, cache.LogCollection.Select(e => e.Text).ToArray());
            Assert.True(cache.HasAlarm);

            cache.LogLimit = 10;
            cache.DisplayTypes = "Warning";
            // With only Warning shown and a limit of 10, both Pump warnings return, still without
            // the Lua one.
            Assert.Equal(new[] { "w3 " + run, "w1 " + run }, cache.LogCollection.Select(e => e.Text).ToArray());
        }
    }
}
