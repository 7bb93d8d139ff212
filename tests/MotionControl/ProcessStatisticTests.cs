/*
 * Job records are written to a fresh database file per test and read back through
 * ProcessDataService. The first test lets the recorder watch a channel through one real and one
 * simulated run and expects a single finished job. The second test inserts dated jobs and clears
 * them by day.
 */
using System;
using System.IO;
using System.Linq;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Tests.Framework;
using ProcessStatistic;
using ProcessStatistic.DataService;
using Xunit;

namespace Bravevia.Tests.MotionControl
{
    [Collection("Phoenix")]
    public class ProcessStatisticTests
    {
        [Fact]
        public void FinishedRealJobIsStoredAndSimulationIsNot()
        {
            // The start: framework booted, the kernel's channels registered, then the recorder
            // hooks #Ch0.Auto.
            Runtime.Boot(BootFolder.CopySample());
            var channel = Kernel.Register(2)[0];
            Assert.Same(channel.Auto, Bravevia.Phoenix.Framework.Phoenix.GetObject("#Ch0.Auto"));
            // A fresh file per test keeps the records of earlier runs out of the loads below.
            StatisticDbHelper.DbPath = Path.Combine(Path.GetTempPath(), "ps_" + Guid.NewGuid().ToString("N") + ".db");
            // The instance is only constructed, not kept.
            new ProcessStatisticEx();
            string file = SimulatedRun.WriteFile("G1 X10 Y5", "G0 X0 Y0");

            SimulatedRun.Run(channel, file);
            channel.Auto.IsSimulation = true;
            SimulatedRun.Run(channel, file);
            channel.Auto.IsSimulation = false;

            var service = new ProcessDataService();
            var jobs = service.Load(string.Empty, string.Empty, DateTime.Today, DateTime.Today);
            var job = Assert.Single(jobs);
            Assert.Equal(Path.GetFileName(file), job.Name);
            Assert.Equal("完成加工", job.Status);
            // The second argument filters by name: the first six characters of the file name find
            // the same job, and "other" finds none.
            Assert.Equal(job.ID, service.Load(string.Empty, Path.GetFileName(file).Substring(0, 6), DateTime.MinValue, DateTime.MaxValue).Single().ID);
            Assert.Empty(service.Load(string.Empty, "other", DateTime.MinValue, DateTime.MaxValue));
            Assert.True(StatisticDbHelper.DbSize > 0);
        }

        [Fact]
        public void ClearDataRemovesTheRecordsUpToTheDay()
        {
            StatisticDbHelper.DbPath = Path.Combine(Path.GetTempPath(), "ps_" + Guid.NewGuid().ToString("N") + ".db");
            var service = new ProcessDataService();
            foreach (var day in new[] { 3, 2, 1 })
            {
                var end = DateTime.Today.AddDays(-day).AddHours(12);
                service.Insert(new ProcessPara { Name = "job" + day, StartTime = end.AddMinutes(-30), EndTime = end });
            }

            // Jobs end at noon 3, 2 and 1 days ago. Clearing up to midnight two days ago still
            // removes the job ending at noon that day, so the count is 2 and only job1 is left.
            Assert.Equal(2, service.ClearData(DateTime.Today.AddDays(-2)));
            var left = Assert.Single(service.Load(string.Empty, string.Empty, DateTime.MinValue, DateTime.MaxValue));
            Assert.Equal("job1", left.Name);
        }
    }
}
