/*
 * Checks that HoldTimeConfig sends MCC's emergency-stop time for two axes on a simulated board,
 * once when initialised and again when the time changes. The Axes table is resized for the test
 * and restored in the finally block.
 */
using System;
using System.Linq;
using System.Threading;
using Bravevia.MotionControl;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Tests.Device;
using ControllerApp;
using DeviceDriver;
using Xunit;

namespace Bravevia.Tests.ControllerApp
{
    [Collection("Phoenix")]
    public class ControllerAppTests
    {
        /// <summary>
        /// HoldTimeConfig hands MCC's emergency-stop time of each axis on the board to its HoldTime
        /// app, at once and on every change; the app's packet reaches the simulated board.
        /// </summary>
        [Fact]
        public void HoldTimeConfigPushesTheEstopTimeToTheBoard()
        {
            var device = DeviceTests.OpenBehindChecks("LD22E-04");
            var board = SimulatedDriver.Current.Board(0, 0);
            Controller ctrl = device.Adapter.Buses[0].Controllers[0];
            int axes = Axes.Instance.Length;
            // Both axes point at this controller, with target indexes 3 and 4, which the packet is
            // expected to carry.
            Axes.Instance.Resize(2);
            try
            {
                for (int i = 0; i < 2; i++)
                {
                    Axes.Instance[i].ControlIndex = ctrl.CtrlNo;
                    Axes.Instance[i].TargetIndex = i + 3;
                }
                MCC.Instance.EstopTime = 300;
                HoldTimeConfig.Instance.Initialization(ctrl);
                Assert.True(HoldTimeConfig.Instance.Enable);
                AssertHoldPacket(board, 300);

                MCC.Instance.EstopTime = 500;
                AssertHoldPacket(board, 500);
            }
            finally
            {
                Axes.Instance.Resize(axes);
                device.Close();
            }
        }

        private static void AssertHoldPacket(SimulatedBoard board, int ms)
        {
            // Takes the most recent written packet whose bytes 1 and 2 are 0x32 and 0.
            Func<byte[]> last = () => board.Written.LastOrDefault(p => p[1] == 0x32 && p[2] == 0);
            // Waits up to 5000 ms for the int at offset 4 to equal the expected time.
            Assert.True(SpinWait.SpinUntil(() => last() != null && BitConverter.ToInt32(last(), 4) == ms, 5000));
            byte[] packet = last();
            // Each axis takes 5 bytes: an index byte then a 4-byte time, at offsets 3..7 and
            // 8..12, so packet[0] is 3 + 2 × 5 = 13.
            Assert.Equal(3 + 2 * 5, packet[0]);
            Assert.Equal(new[] { 3, 4 }, new int[] { packet[3], packet[8] });
            Assert.Equal(ms, BitConverter.ToInt32(packet, 9));
        }
    }
}
