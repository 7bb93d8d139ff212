/*
 * Tests Jiggle, the fine adjustment that adds an axis offset to a channel. Each assignment of P or
 * N on an axis entry raises CodeRead, but only while the channel is in Auto mode and in the
 * Running state. A simulated program run shows that every adjustment moves the axis by that
 * entry's current Distance, and that the offset stays after the lines that follow.
 */
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Tests.Framework;
using Bravevia.Tests.MotionControl;
using Bravevia.Tocs;
using Xunit;

namespace Bravevia.Tests.Tocs
{
    /// <summary>
    /// Boot, Axes.Instance and Kernel are process-wide, so these tests share a collection to keep
    /// them from running in parallel with the others that touch them.
    /// </summary>
    [Collection("Phoenix")]
    public class JiggleTests
    {
        [Fact]
        public void FineAdjustRunsOnlyDuringAnAutoRun()
        {
            NcStudio.Startup.Boot(BootFolder.CopySample());
            // The axis count is saved so that the finally block can restore it for later tests in
            // the collection.
            int axes = Axes.Instance.Length;
            Axes.Instance.Resize(3);
            try
            {
                var channel = new Channel(0, "Ch0", Enumerable.Range(0, 3).Select(i => Axes.Instance[i]).ToArray());
                var jiggle = new Jiggle("Jiggle");
                channel.AddMotion(jiggle);
                Assert.True(jiggle.Initialization());
                int steps = 0;
                // Counts the steps that Jiggle actually takes.
                jiggle.CodeRead += p => steps++;

                // Manual mode and Auto mode on Hold both must not step, even with P or N set.
                channel.Mode = "Manual";
                channel.State = ChannelState.Running;
                jiggle[2].P = true;
                Assert.Equal(0, steps);

                channel.Mode = "Auto";
                channel.State = ChannelState.Hold;
                jiggle[2].N = true;
                Assert.Equal(0, steps);

                // Setting N to true counts even though it was already true, and setting P to false
                // does not count. So N and the second P give 2 steps.
                channel.State = ChannelState.Running;
                jiggle[2].N = true;
                jiggle[2].P = false;
                jiggle[2].P = true;
                Assert.Equal(2, steps);
                jiggle.Dispose();
            }
            finally
            {
                Axes.Instance.Resize(axes);
            }
        }

        [Fact]
        public void EachFineAdjustMovesByItsAxisDistanceAndStaysForTheRestOfTheRun()
        {
            NcStudio.Startup.Boot(BootFolder.CopySample());
            var channel = Kernel.Channels[0];
            var z = ((Jiggle)channel["Jiggle"])[2];
            channel.Auto.SleepInterval = 20;
            // Fifty lines, G1 X1 Z-1 to G1 X50 Z-1, so without adjustment X ends at 50 and Z at
            // -1.
            channel.Auto.LoadFile = SimulatedRun.WriteFile(Enumerable.Range(1, 50).Select(i => "G1 X" + i + " Z-1").ToArray());
            channel.Auto.Start = true;
            var watch = Stopwatch.StartNew();
            while (channel.State != ChannelState.Running && watch.ElapsedMilliseconds < 10000) Thread.Sleep(10);

            // Every true assignment counts, even repeats: +0.2 +0.2 -0.2 with Distance 0.2, then
            // +0.05, which makes +0.25 and leaves Z at -0.75.
            z.Distance = 0.2;
            z.P = true;
            z.P = true;
            z.N = true;
            z.Distance = 0.05;
            z.P = true;
            while (channel.State != ChannelState.Ready && watch.ElapsedMilliseconds < 10000) Thread.Sleep(10);
            // Checks that the run stopped normally and did not time out or abort.
            Assert.True(channel.Auto.IsStoppedNormal);
            Assert.Equal(50, channel.Axes[0].Position, 6);
            Assert.Equal(-1 + 0.2 + 0.05, channel.Axes[2].Position, 6);
        }
    }
}

