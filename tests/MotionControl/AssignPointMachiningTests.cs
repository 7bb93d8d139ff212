/*
 * AssignPointMachining is run on a channel of the simulated kernel, and each test waits for its
 * AssignPointFinished event before checking the outcome. The first test locates a point on a
 * three-block program without moving, then locates it again and machines to it. The second test
 * shows that with no point given, nothing is loaded or started.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Channel.Motions;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Tests.Framework;
using Xunit;

namespace Bravevia.Tests.MotionControl
{
    [Collection("Phoenix")]
    public class AssignPointMachiningTests
    {
        [Fact]
        public void LocateStopsAtTheBlockOfTheGivenPointAndLocateAndMachineMovesThere()
        {
            Runtime.Boot(BootFolder.CopySample());
            var channel = Kernel.Register(2)[0];
            var assign = new AssignPointMachining("AssignPointMachining", channel.Auto);
            assign.Initialize();
            // The point (10, 5) lies on the second block, which runs from (10, 0) to (10, 10),
            // hence line number 1 below.
            assign.FilePath = SimulatedRun.WriteFile("G1 X10 Y0", "G1 X10 Y10", "G1 X0 Y10");
            assign.AssignPointIn = new[] { 10.0, 5.0 };
            using (var finished = new AutoResetEvent(false))
            {
                assign.AssignPointFinished += () => finished.Set();
                // Y is recorded to show that Locate alone leaves the axes where they were.
                double y = channel.Axes[1].Position;

                assign.Locate = true;
                Assert.True(finished.WaitOne(10000));
                Assert.True(assign.FindResult);
                Assert.Equal(1, channel.Auto.Statistics.CurrentLineNo);
                Assert.Equal(10.0, channel.Auto.ResumePoint[0], 6);
                Assert.Equal(5.0, channel.Auto.ResumePoint[1], 1);
                Assert.Equal(y, channel.Axes[1].Position);

                // The AutoResetEvent cleared itself on the first wait, so this wait needs a fresh
                // AssignPointFinished.
                assign.LocateAndMachine = true;
                Assert.True(finished.WaitOne(10000));
                Assert.True(assign.FindResult);
                var watch = Stopwatch.StartNew();
                while (channel.Auto.State != TaskState.Idle && watch.ElapsedMilliseconds < 10000) Thread.Sleep(10);
                Assert.Equal(10.0, channel.Axes[0].Position, 6);
                Assert.Equal(5.0, channel.Axes[1].Position, 1);
            }
        }

        [Fact]
        public void LocateWithoutAGivenPointNeitherLoadsTheFileNorStartsARun()
        {
            Runtime.Boot(BootFolder.CopySample());
            var channel = Kernel.Register(2)[0];
            var assign = new AssignPointMachining("AssignPointMachining", channel.Auto);
            assign.Initialize();
            assign.FilePath = SimulatedRun.WriteFile("G1 X10 Y0");
            bool started = false;
            // Any TaskStarting would set the flag, so the flag staying false shows that no run
            // began.
            channel.Auto.TaskStarting += simu => started = true;
            using (var finished = new AutoResetEvent(false))
            {
                assign.AssignPointFinished += () => finished.Set();
                assign.Locate = true;
                Assert.True(finished.WaitOne(10000));
                Assert.False(assign.FindResult);
                Assert.False(started);
                Assert.NotEqual(assign.FilePath, channel.Auto.FilePath);
            }
        }
    }
}
