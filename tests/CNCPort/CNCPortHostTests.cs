using System;
using System.Net;
using System.Net.Sockets;
using Bravevia.Phoenix.Framework;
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
        public void StartLaunchesTheCncPortModuleOverPhoenix()
        {
            // The program runs in its own folder, where CNCPort.dll lands; the ports are settings.
            string cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            CNC.RepBindingString = "tcp://127.0.0.1:" + FreePort();
            CNC.PubBindingString = "tcp://127.0.0.1:" + FreePort();
            CNC.Simulator = "false";
            NcStudio.Startup.Boot(BootFolder.CopySample());
            G.AddObject("Device0.RegInfo.DeviceNo", "DEV0042-7");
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
            }
            finally
            {
                NcStudio.Startup.Terminate();
                Environment.CurrentDirectory = cwd;
            }
        }
    }
}
