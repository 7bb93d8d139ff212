using System;
using System.Runtime.InteropServices;
using System.Threading;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.UI.Interactions;
using Bravevia.Tests.Framework;
using Xunit;

namespace Bravevia.Tests.Handset
{
    [Collection("Phoenix")]
    public class HandsetTests
    {
        // The handwheel stand-in's simulated button bytes (stubs/PHBX).
        [DllImport("PHBX.dll")]
        private static extern void PHBXSim_SetInput(byte b0, byte b1, byte b2, byte b3);

        [DllImport("PHBX.dll")]
        private static extern int PHBXSim_GetOutput();

        [Fact]
        public void ButtonPressRunsItsScriptOnce()
        {
            // No UI thread here: the major thread's work runs one piece at a time, as on the UI thread,
            // since the actions post their scripts to it and the main Lua state takes one caller at once.
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new OneAtATimeContext());
            NcStudio.Startup.Boot(BootFolder.CopySample());
            SynchronizationContext.SetSynchronizationContext(previous);
            Scripts.Lua.DoString(@"
                HandsetSelect = { 'WHB05P' }
                Handset = { { Name = 'WHB05P', Version = 1,
                              ButtonCodeMap = { Start = { { 7 } }, Stop = { { 3, 9 } } },
                              LEDCodeMap = { Water = { { 1 } } },
                              FunctionMap = { Start = 'HandsetTest.Start', Stop = 'HandsetTest.Stop' } } }
                HandsetTest = { starts = 0, stops = 0 }
                function HandsetTest.Start() HandsetTest.starts = HandsetTest.starts + 1 end
                function HandsetTest.Stop() HandsetTest.stops = HandsetTest.stops + 1 end");

            var handset = new global::Handset.Handset();
            handset.Initialize(Scripts.Lua);
            handset.IsReConnect = true;
            Assert.True(handset.IsConnected);
            Assert.Equal("WHB05P", handset.HandsetBase.Name);

            PHBXSim_SetInput(7, 0, 0, 0);
            handset.Read = true;
            handset.Read = true;          // held: no second run
            PHBXSim_SetInput(9, 3, 0, 0);  // the Stop pair, pressed together
            handset.Read = true;
            PHBXSim_SetInput(0, 0, 0, 0);
            handset.Read = true;

            Assert.True(WaitFor(() => Count("starts") == 1 && Count("stops") == 1));
            Thread.Sleep(100);
            Assert.Equal(1, Count("starts"));

            // The LEDs show the machine's state: the water pump's LED (code 1) once it runs.
            global::Bravevia.Phoenix.Framework.Phoenix.G.Valve.WaterPump = true;
            handset.Write = true;
            Assert.Equal(1, PHBXSim_GetOutput());
            handset.Dispose();
        }

        // Read on the major thread, where the actions run their scripts: one Lua state, one thread.
        private static int Count(string name)
        {
            int count = 0;
            Runtime.Instance.Application.SendMajor(t => count = Convert.ToInt32(Scripts.Lua.DoString("return HandsetTest." + name)[0]), null);
            return count;
        }

        private sealed class OneAtATimeContext : SynchronizationContext
        {
            private readonly object gate = new object();

            public override void Post(SendOrPostCallback d, object state)
            {
                ThreadPool.QueueUserWorkItem(_ => { lock (gate) d(state); });
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                lock (gate) d(state);
            }
        }

        private static bool WaitFor(Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++) Thread.Sleep(20);
            return done();
        }
    }
}
