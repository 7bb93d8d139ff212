using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Bravevia.MotionControl;
using Bravevia.Tests.Device;
using Simulator;
using Xunit;

namespace Bravevia.Tests.Simulator
{
    /// <summary>
    /// The board simulator on the other side of Device.dll's simulated device: an output the
    /// host sets on an EX35A reaches the simulator over its pipes and shows on FormEX35.
    /// </summary>
    [Collection("Phoenix")]
    public class SimulatorTests
    {
        [Fact]
        public void Ex35FormShowsAnOutputSetOnTheBoard()
        {
            Process xvfb = StartDisplay();
            try
            {
                Program.EX35 = new EX35();
                Program.EX35.Start("EX35A");
                Assert.True(SpinWait.SpinUntil(() => Program.EX35.UpPort.m_ReadPipe != null, 5000));
                var device = DeviceTests.OpenBehindChecks("EX35A");
                var ex35 = (EX35A)device.Adapter.Buses[0].Controllers[0];
                Assert.True(SpinWait.SpinUntil(() => Program.EX35.UpPort.IsConnected, 5000));

                var form = new FormEX35();
                var y05 = (CheckBox)form.Controls.Find("Y05", true)[0];
                var comm = (CheckBox)form.Controls.Find("Comm", true)[0];
                Assert.False(y05.Checked);

                ex35.Y05 = true;
                Assert.True(SpinWait.SpinUntil(() => Program.EX35.OutPorts[5], 5000));
                typeof(FormEX35).GetMethod("OnTimerTick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(form, new object[] { null, EventArgs.Empty });

                Assert.True(y05.Checked);
                Assert.False(((CheckBox)form.Controls.Find("Y04", true)[0]).Checked);
                Assert.True(comm.Checked);
                form.Dispose();
                device.Close();
            }
            finally
            {
                if (xvfb != null)
                    xvfb.Kill();
            }
        }

        /// <summary>
        /// An SV_ON reply carries the axis state: the servo on, and an alarm the form has set.
        /// </summary>
        [Fact]
        public void SvOnReplyReportsTheServoOnAndItsAlarm()
        {
            var axis = new Axis { Alarm = true };
            var servo = new MIIServo(axis, 1, 0);
            byte[] package = new byte[8 + M2Cmd.FrameLength];
            package[1] = 9 + M2Cmd.FrameLength;
            package[8] = (byte)BUS_CMD.CMD_SV_ON;

            var reply = new M2Cmd { CmdData = servo.ProcessMIIServoCmd(new M2DownPackage(package)).ToArray() };

            Assert.True(axis.Enable);
            Assert.Equal(255, reply.Alarm);
            Assert.Equal(0x0D, reply.Status & 0x0F); // ALM, CMDRDY and SVON
        }

        /// <summary>
        /// WinForms under Mono needs an X display: without one, a private Xvfb serves the test.
        /// </summary>
        private static Process StartDisplay()
        {
            if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")) || Path.DirectorySeparatorChar == '\\')
                return null;
            int n = 90;
            while (File.Exists("/tmp/.X11-unix/X" + n) || File.Exists("/tmp/.X" + n + "-lock"))
                n++;
            Process xvfb = Process.Start(new ProcessStartInfo("Xvfb", ":" + n + " -nolisten tcp") { UseShellExecute = false });
            Assert.True(SpinWait.SpinUntil(() => File.Exists("/tmp/.X11-unix/X" + n), 10000));
            Environment.SetEnvironmentVariable("DISPLAY", ":" + n);
            return xvfb;
        }
    }
}
