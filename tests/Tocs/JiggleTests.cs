using System.Linq;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Tests.Framework;
using Bravevia.Tocs;
using Xunit;

namespace Bravevia.Tests.Tocs
{
    [Collection("Phoenix")]
    public class JiggleTests
    {
        [Fact]
        public void FineAdjustRunsOnlyDuringAnAutoRun()
        {
            NcStudio.Startup.Boot(BootFolder.CopySample());
            int axes = Axes.Instance.Length;
            Axes.Instance.Resize(3);
            try
            {
                var channel = new Channel(0, "Ch0", Enumerable.Range(0, 3).Select(i => Axes.Instance[i]).ToArray());
                var jiggle = new Jiggle("Jiggle");
                channel.AddMotion(jiggle);
                Assert.True(jiggle.Initialization());
                int steps = 0;
                jiggle.CodeRead += p => steps++;

                channel.Mode = "Manual";
                channel.State = ChannelState.Running;
                jiggle[2].P = true;
                Assert.Equal(0, steps);

                channel.Mode = "Auto";
                channel.State = ChannelState.Hold;
                jiggle[2].N = true;
                Assert.Equal(0, steps);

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
    }
}

