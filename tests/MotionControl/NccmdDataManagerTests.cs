/*
 * The manager's RecordCmd is hooked to a channel's NccmdDispatch so that every dispatched record
 * is queued. Each GetMergedNccmdString call then folds queued position records into one returned
 * point, and Item2 is null once the queue is empty. The tests check that a fold ends where an axis
 * turns, that arc points stay on their circles, and that a long straight run is cut into several
 * folds.
 */
using System;
using System.Linq;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.UI.TrackControlAdapter;
using Bravevia.Tests.Framework;
using NccmdDataManager;
using Xunit;
using Manager = NccmdDataManager.NccmdDataManager;

namespace Bravevia.Tests.MotionControl
{
    [Collection("Phoenix")]
    public class NccmdDataManagerTests
    {
        [Fact]
        public void RecordedRunIsMergedWhileEveryAxisKeepsItsDirection()
        {
            // 047 NcStudioMessenger.AppendTask: each dispatched record goes to RecordCmd, the track
            // takes GetMergedNccmdString().Item2.
            var channel = SimulatedRun.NewChannel(2);
            channel.Auto.StepLength = 1000;
            var manager = new Manager { Channel = channel };
            channel.Auto.NccmdDispatch += manager.RecordCmd;
            // From (0, 0), X rises and Y never falls up to (3, 2). The step to (2, 4) reverses X,
            // so the first fold ends at (3, 2). The second fold runs through (2, 4) to (1, 5),
            // where both axes keep their new directions.
            SimulatedRun.Run(channel, SimulatedRun.WriteFile("G1 X1 Y1", "X2 Y2", "X3 Y2", "X2 Y4", "G0 X1 Y5"));
            Assert.Equal(NCCMD_STATE.AUTO, manager.state);

            var first = (NccmdPosData)manager.GetMergedNccmdString().Item2;
            Assert.Equal(new[] { 3.0, 2.0 }, first.AxisPos);
            Assert.Equal(MotionType.MOVE | MotionType.LINEAR, first.MotionType);
            var second = (NccmdPosData)manager.GetMergedNccmdString().Item2;
            Assert.Equal(new[] { 1.0, 5.0 }, second.AxisPos);
            Assert.Equal(4, manager.CurrentLineNo);
            Assert.Null(manager.GetMergedNccmdString().Item2);
        }

        [Fact]
        public void ArcsRunOnTheirCircleAndCountTheirLength()
        {
            NcStudio.Startup.Boot(BootFolder.CopySample());
            var channel = Kernel.Channels[0];
            var manager = new Manager { Channel = channel };
            channel.Auto.NccmdDispatch += manager.RecordCmd;
            // The G2 has its centre at (0, 0), and the G3 with R10 takes the short arc about (10,
            // 10). Each arc is a quarter of a radius-10 circle, so each is 5π long.
            SimulatedRun.Run(channel, SimulatedRun.WriteFile("G0 X0 Y10 Z0", "G2 X10 Y0 I0 J-10", "G3 X20 Y10 R10"));

            Assert.Equal(5 * Math.PI, channel.Auto.Statistics.G02Length, 6);
            Assert.Equal(5 * Math.PI, channel.Auto.Statistics.G03Length, 6);
            Assert.Equal(new[] { 20.0, 10.0 }, channel.Axes.Take(2).Select(a => Math.Round(a.Position, 6)));
            int arcs = 0;
            for (NccmdPosData p; (p = (NccmdPosData)manager.GetMergedNccmdString().Item2) != null; )
            {
                if (p.MotionType == MotionType.MOVE) continue;
                double centre = p.MotionType.HasFlag(MotionType.ARC_CWTO) ? 0 : 10;
                Assert.Equal(10, Math.Sqrt(Math.Pow(p.AxisPos[0] - centre, 2) + Math.Pow(p.AxisPos[1] - centre, 2)), 6);
                arcs++;
            }
            Assert.True(arcs > 10);
        }

        [Fact]
        public void AtMost150PointsAreFoldedIntoOne()
        {
            var manager = new Manager { Channel = SimulatedRun.NewChannel(1) };
            foreach (var x in Enumerable.Range(0, 200))
            {
                // Points go straight into the queue, bypassing RecordCmd. Since x only rises, no
                // turn ends a fold; the first call still stops at 151 and the second takes the
                // rest up to 199.
                manager.datas.Enqueue(new NccmdPosData { AxisPos = new double[] { x } });
            }
            manager.datas.Enqueue(new NccmdStringData { CmdStr = "M3" });

            var merged = manager.GetMergedNccmdString();
            Assert.Empty(merged.Item1);
            Assert.Equal(151.0, ((NccmdPosData)merged.Item2).AxisPos[0]);
            Assert.Equal(199.0, ((NccmdPosData)manager.GetMergedNccmdString().Item2).AxisPos[0]);
        }
    }
}
