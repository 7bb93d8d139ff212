using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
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
        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        [Fact]
        public void StartLaunchesTheCncPortAndTheCommunicationDevicesOverPhoenix()
        {
            // The program runs in its own folder, where CNCPort.dll lands; the ports are settings.
            string cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            CNC.RepBindingString = "tcp://127.0.0.1:" + FreePort();
            CNC.PubBindingString = "tcp://127.0.0.1:" + FreePort();
            CNC.Simulator = "false";
            NcStudio.Startup.Boot(BootFolder.CopySample());
            // The boot's Device0 stays unopened (its licence checks refuse): its registration stands in here.
            G.AddObject("Device0", null);
            G.AddObject("Device0.RegInfo.DeviceNo", "DEV0042-7");
            G.AddObject("Pump.Pressure", 0.0);

            // A communication device in the active configuration: a Modbus TCP pump whose pressure
            // (float in registers 2..3) is copied to Phoenix.G.Pump.Pressure.
            var slave = new CdmDeviceManagerTests.TestSlave();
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
            lock (slave.Registers) slave.Registers[2] = 0x4020;   // 2.5f
            try
            {
                NcStudio.Startup.Launch();
                using (var req = new ZSocket(new ZContext(), ZSocketType.REQ))
                {
                    req.ReceiveTimeout = TimeSpan.FromSeconds(5);
                    req.Connect(CNC.RepBindingString);
                    Assert.True(req.Send(new ZFrame("{'ID':'ADP_REQ_INIT','IP':'127.0.0.1','Port':'6001'}"), out _));
                    var init = JObject.Parse(req.ReceiveFrame().ReadString());

                    // The register code is the end of the device number in Phoenix.G.
                    Assert.Equal("CNC_REP_INIT", (string)init["ID"]);
                    Assert.Equal("7", (string)init["rc"]);
                }

                Func<object> pressure = () => global::Bravevia.Phoenix.Framework.Phoenix.GetObject("Phoenix.G.Pump.Pressure");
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
