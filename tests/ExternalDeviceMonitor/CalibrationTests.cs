/*
 * Feeds simulated sensor-module replies to ExternalDeviceManage and checks how a raw reading on
 * channel 0 becomes the shown value. This is tested first with the default linear scale and then
 * after a two-point calibration. Sensor and Monitor give the shape read from
 * Phoenix.G.ExternalDeviceMonitor: eight sensors by index plus a monitor-wide state. Frame builds
 * a reply that CRC.IsValidData accepts. Update must run after the monitor is registered, so the
 * manager picks up the enabled sensor.
 */
using System;
using System.IO;
using System.Linq;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Tests.Framework;
using ExternalDeviceMonitor;
using Xunit;

namespace Bravevia.Tests.ExternalDeviceMonitor
{
    [Collection("Phoenix")]
    public class CalibrationTests
    {
        /// <summary>The sensor settings the machine keeps at Phoenix.G.ExternalDeviceMonitor.</summary>
        public class Sensor
        {
            public bool IsEnabled { get; set; }
            /// <summary>
            /// -1 means no channel is assigned; PartsTests reads this default back for sensor 7.
            /// </summary>
            public int Passageway { get; set; } = -1;
            public int MonitorState { get; set; }
            public double SensorValue { get; set; }
            public double ShowValue { get; set; }
            public double LowerLimit { get; set; }
            public double UpperLimit { get; set; }
            public double UpperValue { get; set; } = 1;
            public double WarningValueH { get; set; } = 1000;
            public double EStopValueH { get; set; } = 1000;
            public double WarningValueL { get; set; }
            public double EStopValueL { get; set; }
            public double Slope { get; set; } = 1;
            public double Constant { get; set; }
        }

        public class Monitor
        {
            /// <summary>
            /// Eight sensors, all created with the defaults above.
            /// </summary>
            private readonly Sensor[] sensors = Enumerable.Range(0, 8).Select(i => new Sensor()).ToArray();
            public Sensor this[int index] => sensors[index];
            public int MaxIgnoreTime { get; set; }
            public int HpPlaceTime { get; set; }
            public int MonitorState { get; set; }
        }

        /// <summary>A module reply (station 1, function 4, 16 data bytes) with channel 0 at raw.</summary>
        private static byte[] Frame(int raw)
        {
            var frame = new byte[21];
            frame[0] = 1;
            frame[1] = 4;
            frame[2] = 16;
            // Channel 0's raw value is stored big-endian in bytes 3 and 4. All other channels stay
            // zero.
            frame[3] = (byte)(raw >> 8);
            frame[4] = (byte)raw;
            // The CRC covers bytes 0 to 18 and is stored low byte first in bytes 19 and 20.
            ushort crc = CRC.GetCRC(frame, 19);
            frame[19] = (byte)crc;
            frame[20] = (byte)(crc >> 8);
            return frame;
        }

        [Fact]
        public void TwoPointCalibrationMapsTheReadingsOntoTheTypedValues()
        {
            Runtime.Boot(BootFolder.CopySample());
            Log.DbPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "Log.db");
            var monitor = new Monitor();
            var pressure = monitor[0];
            pressure.IsEnabled = true;
            pressure.Passageway = 0;
            pressure.UpperLimit = 60;
            pressure.UpperValue = 4000;
            G.AddObject("ExternalDeviceMonitor", monitor);
            ExternalDeviceManage.Instance.Update();

            byte[] low = Frame(1000), high = Frame(3000);
            Assert.True(CRC.IsValidData(low));
            // Flipping a bit after the CRC was computed makes the frame invalid. The frame is then
            // rebuilt clean for the reads.
            low[4] ^= 1;
            Assert.False(CRC.IsValidData(low));
            low = Frame(1000);

            ExternalDeviceManage.UpdateValues(low);
            // Before calibration the scale is linear: raw 1000 out of UpperValue 4000, spread over
            // UpperLimit 60, gives 1000 / 4000 × 60 = 15.
            Assert.Equal(15, pressure.ShowValue);

            // The gauge reads 10 at raw 1000 and 50 at raw 3000.
            ExternalDeviceManage.CalcMeasureCoefficient(0, 10, 50, 1000, 3000);
            ExternalDeviceManage.UpdateValues(low);
            Assert.Equal(10, pressure.ShowValue, 6);
            ExternalDeviceManage.UpdateValues(high);
            Assert.Equal(50, pressure.ShowValue, 6);
            // Both shown values lie between the default low limits of 0 and the default high
            // limits of 1000, so the monitor state stays 0.
            Assert.Equal(0, monitor.MonitorState);
        }
    }
}
