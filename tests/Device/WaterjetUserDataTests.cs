/*
 * Writes the waterjet hour counters through DeviceUserData and reads them back from the adapter's
 * user space. The device is opened behind the licence checks and registered as Device0.
 */
using Bravevia.Phoenix.Framework;
using Bravevia.Tests.Framework;
using Waterjet.DeviceManager;
using Xunit;

namespace Bravevia.Tests.Device
{
    [Collection("Phoenix")]
    public class WaterjetUserDataTests
    {
        [Fact]
        public void HourCountersGoToTheAdapterUserSpaceAndBack()
        {
            Runtime.Boot(BootFolder.CopySample());
            var device = DeviceTests.OpenBehindChecks("EX41A");
            G.AddObject("Device0", device);

            var data = new DeviceUserData();
            data.OpTime = 1234;
            data.HpTime = 56;
            data.WriteSync = true;
            // Zeroing both counters before ReadSync shows that 1234 and 56 come back from the
            // device, not from the object's own fields.
            data.OpTime = 0;
            data.HpTime = 0;
            data.ReadSync = true;
            Assert.Equal(1234u, data.OpTime);
            Assert.Equal(56u, data.HpTime);

            // The window is ten bytes from StartAddr.
            Assert.False(SpruceStore.WriteData(8, new byte[3]));
            device.Close();
        }
    }
}
