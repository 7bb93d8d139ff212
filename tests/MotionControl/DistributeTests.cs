/*
 * A Distribute work is configured from a Lua table of source axes and destination lists, then run
 * through a post-process pipeline on one command's displacements. The pipeline is also checked to
 * accept work again after RemoveAll.
 */
using Bravevia.Phoenix.MotionControl.Core;
using PostProcess;
using Xunit;
using Engine = LuaNet.NLua;
using Pipeline = PostProcess.PostProcess;

namespace Bravevia.Tests.MotionControl
{
    public class DistributeTests
    {
        [Fact]
        public unsafe void AxisIsMappedAndNegatedFromTheLuaTable()
        {
            using (var lua = new Engine())
            {
                lua.DoString("Post = { Distribute = { [0] = { 3 }, [1] = { 4, 9 } }, Sync = {} }");
                var distribute = new Distribute();
                distribute.Initialize(lua, "Post.Distribute", "Post.Sync");
                distribute.Switch = 2;

                var post = new Pipeline();
                post.AddWork(distribute);
                var cmd = new NCCMD_MCC();
                cmd.Displacement[0] = 5;
                cmd.Displacement[4] = 7;
                post.Adjust(&cmd, 6);

                // Under Switch 2, source axis 0's 5 reaches axis 3 negated while the source keeps
                // it.
                Assert.Equal(5, cmd.Displacement[0]);
                Assert.Equal(-5, cmd.Displacement[3]);
                // a source that does not move leaves its destination alone
                Assert.Equal(7, cmd.Displacement[4]);

                // Switch 3 moves the displacement: the source stays still.
                distribute.Switch = 3;
                // Starting from 5 at axis 0 and -5 at axis 3, the source ends at 0 and axis 3 ends
                // at +5.
                post.Adjust(&cmd, 6);
                Assert.Equal(0, cmd.Displacement[0]);
                Assert.Equal(5, cmd.Displacement[3]);
            }
        }

        [Fact]
        public void WorkCanBeAddedAfterRemoveAll()
        {
            var post = new Pipeline();
            post.AddWork(new Distribute());
            post.RemoveAll();
            Assert.True(post.AddWork(new Distribute()));
        }
    }
}
