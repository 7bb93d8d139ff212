using System;
using System.Runtime.InteropServices;
using System.Threading;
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

        [Fact]
        public void ButtonPressRunsItsScriptOnce()
        {
            NcStudio.Startup.Boot(BootFolder.CopySample());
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
            handset.Dispose();
        }

        private static int Count(string name)
        {
            return Convert.ToInt32(Scripts.Lua.DoString("return HandsetTest." + name)[0]);
        }

        private static bool WaitFor(Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++) Thread.Sleep(20);
            return done();
        }
    }
}
