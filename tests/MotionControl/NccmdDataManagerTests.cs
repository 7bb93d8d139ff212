using System.Linq;
using Bravevia.Phoenix.UI.TrackControlAdapter;
using NccmdDataManager;
using Xunit;
using Manager = NccmdDataManager.NccmdDataManager;

namespace Bravevia.Tests.MotionControl
{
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
        public void AtMost150PointsAreFoldedIntoOne()
        {
            var manager = new Manager { Channel = SimulatedRun.NewChannel(1) };
            foreach (var x in Enumerable.Range(0, 200))
            {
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
