/*
 * Drives a DebugServer over loopback TCP as if it were a debugged Lua thread, and records what the
 * server reports through an IDebugCallback. The client writes JSON messages ended by a separator
 * string, and the server answers with one JSON object per line. One session is walked in order:
 * attach, break point list and run, a break point hit, a locals request, locals arriving in
 * pieces, then detach when the connection closes.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Newtonsoft.Json.Linq;
using Xunit;
using ZuaEditor;
using ZuaTools;

namespace Bravevia.Tests.ZuaEditor
{
    public class DebugSessionTests
    {
        /// <summary>
        /// Ends every message the client sends; the server's replies are read as lines instead.
        /// </summary>
        private const string Sep = "__debugger_k0204__";

        /// <summary>Records what the sessions report; one break point at main.lua:3.</summary>
        private class Callback : IDebugCallback
        {
            /// <summary>
            /// Callbacks only add to this queue, and the test takes from it with a timeout, so it
            /// can wait for each report in turn.
            /// </summary>
            public readonly BlockingCollection<string> Events = new BlockingCollection<string>();
            public ThreadInfo Thread;
            public HitBreakPointInfo Hit;
            public Dictionary<string, ResponseVariableInfo> Vars;

            public void OnClientAttach(ThreadInfo threadInfo) { Thread = threadInfo; Events.Add("attach"); }
            public void OnClientDetach(Guid sid) { Events.Add("detach"); }
            public void OnClientSendMsg(Guid sid, int type, string msg) { Events.Add("print:" + msg); }
            public BreakPointInfo OnGetBreakPointInfo(out bool modified)
            {
                modified = true;
                var file = new BreakPointInFile { fileName = "main.lua" };
                file.breakDatas.Add(new BreakPointInLine { line = 3 });
                return new BreakPointInfo { file };
            }
            public void OnHitBreakPoint(HitBreakPointInfo hitBpInfo) { Hit = hitBpInfo; Events.Add("hit"); }
            public void OnClientError(Guid sid, string error, string detail) { Events.Add("error:" + detail); }
            /// <summary>
            /// A copy of the dictionary is stored, so the assertions read the entries as they were
            /// at the callback.
            /// </summary>
            public void OnUpdateVars(int type, Dictionary<string, ResponseVariableInfo> varDict) { Vars = new Dictionary<string, ResponseVariableInfo>(varDict); Events.Add("vars"); }
            public void NotifyChanged() { }
        }

        /// <summary>
        /// Waits up to five seconds for the next report and fails the test with 'no event' if none
        /// comes.
        /// </summary>
        private static string Next(BlockingCollection<string> events)
        {
            string e;
            Assert.True(events.TryTake(out e, 5000), "no event");
            return e;
        }

        private static JObject Read(StreamReader reader)
        {
            return JObject.Parse(reader.ReadLine());
        }

        /// <summary>
        /// Variable values are sent as base64 of their UTF-8 text.
        /// </summary>
        private static string B64(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }

        [Fact]
        public void ThreadAttachesStopsAtABreakPointAndSendsItsLocals()
        {
            var callback = new Callback();
            // Port 0 lets the system pick a free port, which the test reads through server.Port.
            var server = new DebugServer(IPAddress.Loopback, 0, callback);
            server.Start();
            try
            {
                using (var client = new TcpClient("127.0.0.1", server.Port))
                using (var stream = client.GetStream())
                using (var reader = new StreamReader(stream, Encoding.UTF8))
                {
                    Action<string> send = text => { var b = Encoding.UTF8.GetBytes(text); stream.Write(b, 0, b.Length); stream.Flush(); };

                    send("{\"event\":1,\"data\":{\"version\":\"5.4\",\"desc\":\"main\",\"addr\":\"127.0.0.1:50001\"}}" + Sep);
                    Assert.Equal("attach", Next(callback.Events));
                    // Only the port part of the attach address ends up in ThreadInfo.addr.
                    Assert.Equal("50001", callback.Thread.addr);
                    JObject bps = Read(reader);
                    Assert.Equal((int)DebugEventType.S2C_SetBreakPoints, (int)bps["event"]);
                    Assert.Equal(3, (int)bps["data"][0]["breakDatas"][0]["line"]);
                    // The break point list from OnGetBreakPointInfo comes first and the run
                    // command second.
                    Assert.Equal((int)DebugEventType.S2C_RUN, (int)Read(reader)["event"]);

                    send("{\"event\":2,\"data\":{\"elasped\":1.5,\"stack\":[{\"src\":\"main.lua\",\"currentline\":3}]}}" + Sep);
                    Assert.Equal("hit", Next(callback.Events));
                    Assert.Equal(3, callback.Hit.stacks[0].currentline);
                    JObject req = Read(reader);
                    Assert.Equal((int)DebugEventType.S2C_ReqVar, (int)req["event"]);
                    Assert.Equal((int)VariableReqType.reqLocals, (int)req["data"]["type"]);

                    // The locals come in two messages, the second split across two writes.
                    send("{\"event\":3,\"data\":{\"FrameId\":0,\"Type\":0,\"IsComplete\":0,\"Vars\":[{\"Name\":\"s\",\"ValueType\":\"string\",\"ValueStr\":\"" + B64("hi") + "\"}]}}" + Sep
                        + "{\"event\":3,\"data\":{\"FrameId\":0,\"Type\":0,\"IsComplete\":1,");
                    send("\"Vars\":[{\"Name\":\"1\",\"ValueType\":\"number\",\"ValueStr\":\"" + B64("7") + "\"}]}}" + Sep);
                    // The first vars report already holds the variables of both parts; the string
                    // value comes back quoted, and the numeric name 1 comes back as [1].
                    Assert.Equal("vars", Next(callback.Events));
                    Assert.Equal("\"hi\"", callback.Vars["s"].ValueStr);
                    Assert.Equal("7", callback.Vars["[1]"].ValueStr);
                }
                // Leaving the using blocks closes the connection, which the server reports as a
                // detach.
                Assert.Equal("detach", Next(callback.Events));
            }
            finally
            {
                // Stopping in finally shuts the listener even when an assertion fails.
                server.Stop();
            }
        }
    }
}
