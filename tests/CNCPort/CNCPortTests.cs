using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Newtonsoft.Json.Linq;
using Xunit;
using ZeroMQ;
using CNC = CNCPort.CNC;

namespace Bravevia.Tests.CNCPort
{
    // Runs with the other tests of the CNC module's static state (CNCPortHostTests), apart from
    // the parallel tests, whose listeners could take a port FreePort has just let go.
    [Collection("Phoenix")]
    public class CNCPortTests
    {
        internal static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        internal static JObject Ask(ZSocket req, string json)
        {
            Assert.True(req.Send(new ZFrame(json), out _));
            return JObject.Parse(req.ReceiveFrame().ReadString());
        }

        [Fact]
        public void AdapterRequestsAreAnsweredOverRep()
        {
            // The Phoenix tree and Lua as CNCPortHost hands them on.
            var phoenix = new ConcurrentDictionary<string, object>();
            string script = null;
            CNC.CNCDelegate.GetPhoenixDelegate = path => phoenix.TryGetValue(path, out var v) ? v : null;
            CNC.CNCDelegate.SetPhoenixDelegate = (path, v) => phoenix[path] = v;
            CNC.CNCDelegate.AddPhoenixDelegate = (path, v) => phoenix[path] = v;
            CNC.CNCDelegate.CallScriptDelegate = s => { script = s; return new object[0]; };

            var paramsFile = Path.GetTempFileName();
            File.WriteAllText(paramsFile, @"[
 { 'whcname': 'G.Spindle.Speed', 'cncname': '', 'Multiplying': 0.5, 'Access': 'ReadWrite' },
 { 'whcname': 'G.State', 'filter': { '1': 'Running' }, 'Access': 'ReadOnly' },
 { 'whcname': 'StartJob', 'cncname': 'Job.Start()' } ]");
            CNC.ParamsFile = paramsFile;
            CNC.RepBindingString = "tcp://127.0.0.1:" + FreePort();
            CNC.PubBindingString = "tcp://127.0.0.1:" + FreePort();
            CNC.Simulator = "true";
            CNC.SimUUID = "SIM0001";   // no '-' in it
            phoenix["G.Spindle.Speed"] = 100;
            phoenix["G.State"] = 1;

            var port = new global::CNCPort.CNCPort();
            port.Initiate();
            using (var req = new ZSocket(new ZContext(), ZSocketType.REQ))
            {
                try
                {
                    req.ReceiveTimeout = TimeSpan.FromSeconds(5);
                    req.Connect(CNC.RepBindingString);

                    var init = Ask(req, "{'ID':'ADP_REQ_INIT','IP':'127.0.0.1','Port':'6001'}");
                    Assert.Equal("CNC_REP_INIT", (string)init["ID"]);
                    Assert.Equal("SIM0001", (string)init["uuid"]);
                    var reply = new global::CNCPort.CNC_REP_INIT_CLASS();
                    Assert.True(reply.trySetJson<global::CNCPort.CNC_REP_INIT_CLASS>(init.ToString()));
                    Assert.Equal("SIM0001", reply.uuid);
                    Assert.Equal("tcp://127.0.0.1:6001", global::CNCPort.CNCPort.AdapterAddress);

                    // Values go out through the map: multiplied, and filtered to the adapter's words.
                    var read = Ask(req, "{'ID':'ADP_REQ_READ','Items':[{'key':'G.Spindle.Speed'},{'key':'G.State'}]}");
                    Assert.Equal(50.0, (double)read["Items"][0]["value"]);
                    Assert.Equal("Running", (string)read["Items"][1]["value"]);
                    // CncInfo joins the tree after the INIT reply goes out, so it is there by the next reply.
                    Assert.True(phoenix.ContainsKey("CncInfo"));

                    // Written values come back divided; a ReadOnly entry is refused.
                    var write = Ask(req, "{'ID':'ADP_REQ_WRITE','Items':[{'key':'G.Spindle.Speed','value':'300'},{'key':'G.State','value':'Running'}]}");
                    Assert.Equal(600.0, phoenix["G.Spindle.Speed"]);
                    Assert.Equal("success", (string)write["Items"][0]["value"]);
                    Assert.Equal("fail", (string)write["Items"][1]["value"]);
                    Assert.Equal(1, phoenix["G.State"]);
                    // The task file path, not listed here, is written as given, not by the first entry's map.
                    write = Ask(req, "{'ID':'ADP_REQ_WRITE','Items':[{'key':'Phoenix.G.Ch0.Auto.TaskFilePath','value':'D:/job.nc'}]}");
                    Assert.Equal("success", (string)write["Items"][0]["value"]);
                    Assert.Equal("D:/job.nc", phoenix["Phoenix.G.Ch0.Auto.TaskFilePath"]);

                    // A SCRIPT request that does not parse, and an unknown one, still get a reply,
                    // so the REP socket goes on answering.
                    Assert.Equal("REP_UNKNOWN", (string)Ask(req, "{'ID':'ADP_REQ_SCRIPT','RequestTimeStamp':'not a date'}")["ID"]);
                    Assert.Equal("REP_UNKNOWN", (string)Ask(req, "{'ID':'NO_SUCH_REQUEST'}")["ID"]);
                    var run = Ask(req, "{'ID':'ADP_REQ_SCRIPT','Script':'StartJob'}");
                    Assert.Equal("success", (string)run["Items"][0]["value"]);
                    Assert.Equal("Job.Start()", script);
                }
                finally
                {
                    port.Halt();
                    File.Delete(paramsFile);
                }
            }
        }
    }
}
