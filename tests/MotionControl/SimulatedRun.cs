/*
 * These helpers build a bare kernel channel with indexed axes and write G-code lines to a unique
 * temporary file. They also run a file on a channel, blocking until its TaskEnded event fires or
 * throwing a TimeoutException after 10 s.
 */
using System;
using System.IO;
using System.Threading;
using Bravevia.Phoenix.MotionControl.Core;
using KChannel = Bravevia.Phoenix.MotionControl.Channel.Channel;

namespace Bravevia.Tests.MotionControl
{
    /// <summary>A channel of the simulated kernel with a G-code file to run.</summary>
    internal static class SimulatedRun
    {
        public static KChannel NewChannel(int numOfAxes)
        {
            var axes = new Axis[numOfAxes];
            for (int i = 0; i < numOfAxes; i++) axes[i] = new Axis { Index = i };
            return new KChannel(0, "Ch0", axes);
        }

        public static string WriteFile(params string[] lines)
        {
            string path = Path.Combine(Path.GetTempPath(), "mc_" + Guid.NewGuid().ToString("N") + ".nc");
            // The lines are joined with \n, so the last block has no trailing newline.
            File.WriteAllText(path, string.Join("\n", lines));
            return path;
        }

        /// <summary>Loads and runs the file and waits until the task has ended.</summary>
        public static void Run(KChannel channel, string file)
        {
            using (var ended = new ManualResetEvent(false))
            {
                Action<bool> onEnded = simu => ended.Set();
                // The handler is attached before Start so that a quick end is not missed. It is
                // detached afterwards so that a later end on the same channel does not touch the
                // disposed event.
                channel.Auto.TaskEnded += onEnded;
                channel.Auto.LoadFile = file;
                channel.Auto.Start = true;
                Assert(ended.WaitOne(10000), "task did not end");
                channel.Auto.TaskEnded -= onEnded;
            }
        }

        private static void Assert(bool condition, string message)
        {
            if (!condition) throw new TimeoutException(message);
        }
    }
}
