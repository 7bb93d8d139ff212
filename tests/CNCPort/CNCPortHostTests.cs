/*
 * Boots a sample folder, starts the CNC port and the communication devices with Launch, and talks
 * to the port over a ZeroMQ REQ socket. The CNC module's static endpoints, simulator switch and
 * params file are set before Boot and Launch, and the Phoenix.G entries and device configuration
 * files are written after Boot, which fixes the active configuration folder, but before Launch. A
 * Modbus test slave feeds a pump pressure that is expected to reach Phoenix.G.Pump.Pressure. The
 * finally block shuts the host down first, then the slave, and then restores the working
 * directory.
 */
using System;
using System.IO;
using System.Threading;
using Bravevia.Phoenix.Framework;
using Bravevia.Tests.CommunicationDevice;
using Bravevia.Tests.Framework;
using Newtonsoft.Json.Linq;
using Xunit;
using ZeroMQ;
using CNC = CNCPort.CNC;

namespace Bravevia.Tests.CNCPort
{
    [Collection("Phoenix")]
    public class CNCPortHostTests
    {
        [Fact]
        public void StartLaunchesTheCncPortAndTheCommunicationDevicesOverPhoenix()
        {
            // The program runs in its own folder, where CNCPort.dll lands; the ports are settings.
            string cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // FreePort releases each port before returning it, so another listener could take it
            // before the CNC port binds; the shared collection keeps the parallel tests away.
            CNC.RepBindingString = "tcp://127.0.0.1:" + CNCPortTests.FreePort();
            CNC.PubBindingString = "tcp://127.0.0.1:" + CNCPortTests.FreePort();
            // With the simulator off, the INIT reply carries an rc taken from Device0's
            // registration, not a simulated uuid as in CNCPortTests.
            CNC.Simulator = "false";
            CNC.ParamsFile = "CNCPortParams.json";   // the sample beside the module: Phoenix.G.Ch0.Auto.TaskFilePath
            NcStudio.Startup.Boot(BootFolder.CopySample());
            // The boot's Device0 stays unopened (its licence checks refuse): its registration stands in here.
            G.AddObject("Device0", null);
            // "DEV0042-7" yields rc "7", the part after the '-', which the INIT assertion below
            // checks.
            G.AddObject("Device0.RegInfo.DeviceNo", "DEV0042-7");
            // Pressure starts at 0.0, so the poll at the end can only succeed once the slave's
            // value has been copied in.
            G.AddObject("Pump.Pressure", 0.0);

            // A communication device in the active configuration: a Modbus TCP pump whose pressure
            // (float in registers 2..3) is copied to Phoenix.G.Pump.Pressure.
            var slave = new CdmDeviceManagerTests.TestSlave();
            // ActiveConfigDir is known only after Boot, which is why these files are written here.
            string cdm = Path.Combine(Runtime.Instance.Setting.ActiveConfigDir, "CdmConfigs");
            Directory.CreateDirectory(Path.Combine(cdm, "CdmDictDir"));
            File.WriteAllText(Path.Combine(cdm, "CdmConfig.xml"),
                "<CdmDeviceManagerConfig><CacheFreshBasePeriod>50</CacheFreshBasePeriod><DeviceArr>" +
                "<CdmDeviceConfigItem Key=\"Pump\" Enabled=\"true\"><IsMasterMode>true</IsMasterMode>" +
                "<CncDictConfigArr><Dict>cnc.xml</Dict></CncDictConfigArr><SchedulerLowTaskRate>4</SchedulerLowTaskRate>" +
                "<Peripheral><AttachInfo>127.0.0.1:" + slave.Port + "</AttachInfo><DictConfigArr><Dict>modbus.xml</Dict></DictConfigArr></Peripheral>" +
                "</CdmDeviceConfigItem></DeviceArr></CdmDeviceManagerConfig>");
            File.WriteAllText(Path.Combine(cdm, "CdmDictDir", "cnc.xml"),
                "<CncDictConfig><ItemArr><Item><Key>Pressure</Key><MonitorDataSource>Peripheral</MonitorDataSource>" +
                "<PhoenixAddress>Phoenix.G.Pump.Pressure</PhoenixAddress><DataType>double</DataType></Item></ItemArr></CncDictConfig>");
            File.WriteAllText(Path.Combine(cdm, "CdmDictDir", "modbus.xml"),
                "<ModbusDictConfig><ItemArr><Item><Key>Pressure</Key><DataType>float</DataType><Address>2</Address></Item></ItemArr></ModbusDictConfig>");
            // The slave's thread reads the registers under the same lock; register 3 stays 0,
            // giving 0x4020_0000.
            lock (slave.Registers) slave.Registers[2] = 0x4020;   // 2.5f
            try
            {
                NcStudio.Startup.Launch();
                // Without a receive timeout, a lost reply would block the test for good; five
                // seconds turns it into a failure.
                using (var req = new ZSocket(new ZContext(), ZSocketType.REQ))
                {
                    req.ReceiveTimeout = TimeSpan.FromSeconds(5);
                    req.Connect(CNC.RepBindingString);
                    var init = CNCPortTests.Ask(req, "{'ID':'ADP_REQ_INIT','IP':'127.0.0.1','Port':'6001'}");

                    // The register code is the end of the device number in Phoenix.G.
                    Assert.Equal("CNC_REP_INIT", (string)init["ID"]);
                    Assert.Equal("7", (string)init["rc"]);

                    // A script's answer carries the call flag that the main Lua state holds.
                    LuaRuntime.MainLua.DoString("WHstatus_InterfaceCallFlag = false");
                    // An unknown script name still gets a CNC_REP_SCRIPT reply rather than
                    // REP_UNKNOWN.
                    var script = CNCPortTests.Ask(req, "{'ID':'ADP_REQ_SCRIPT','Script':'NoSuchScript'}");
                    Assert.Equal("CNC_REP_SCRIPT", (string)script["ID"]);
                    Assert.False((bool)script["InterfaceCallFlag"]);

                    // The adapter loads channel 0's job file, then reads which one is loaded.
                    string job = Path.Combine(Runtime.Instance.Setting.ActiveConfigDir, "job.nc");
                    File.WriteAllText(job, "G01 X10\n");
                    // The request is built as a JObject so that the backslashes in the Windows
                    // path are escaped in the JSON.
                    var write = CNCPortTests.Ask(req, new JObject { ["ID"] = "ADP_REQ_WRITE", ["Items"] = new JArray(new JObject { ["key"] = "Phoenix.G.Ch0.Auto.TaskFilePath", ["value"] = job }) }.ToString());
                    Assert.Equal("success", (string)write["Items"][0]["value"]);
                    // Phoenix.G.NoSuch is asked for alongside, yet only the first item's value is
                    // checked.
                    var read = CNCPortTests.Ask(req, "{'ID':'ADP_REQ_READ','Items':[{'key':'Phoenix.G.Ch0.Auto.TaskFilePath'},{'key':'Phoenix.G.NoSuch'}]}");
                    Assert.Equal(job, (string)read["Items"][0]["value"]);
                }

                Func<object> pressure = () => global::Bravevia.Phoenix.Framework.Phoenix.GetObject("Phoenix.G.Pump.Pressure");
                // Polls for up to 100 × 50 ms (five seconds); Equals compares the boxed double
                // with 2.5 by value.
                for (int i = 0; i < 100 && !Equals(pressure(), 2.5); i++) Thread.Sleep(50);
                Assert.Equal(2.5, pressure());
            }
            finally
            {
                NcStudio.Startup.Terminate();
                slave.Dispose();
                Environment.CurrentDirectory = cwd;
            }
        }
    }
}
