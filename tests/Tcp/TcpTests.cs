/*
 * Exercises TcpSvr and TcpCli against each other on loopback. Server and client events push what
 * they see into BlockingCollections, and the test thread takes from them with five-second
 * timeouts. This covers connection, sending from the server, a request and reply on one session,
 * datagram splitting at CRLF by the server's resolver, and the exit type reported on a normal
 * close.
 */
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Bravevia.Tcp;
using Xunit;

namespace Bravevia.Tests.Tcp
{
    public class TcpTests
    {
        [Fact]
        public void ServerAndPrinterClientExchangeOnLoopback()
        {
            // Binding to port 0 picks a free port. The listener is stopped so that TcpSvr can bind
            // the same port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            // The server as 062's GlassCutServer sets it up.
            var svr = new TcpSvr(IPAddress.Parse("127.0.0.1"), port, 50, new Coder(Coder.EncodingMothord.ASCII), "")
            {
                Resovlver = new DatagramResolver("\r\n")
            };
            // The server's events are raised off the test thread, so thread-safe collections hand
            // their data over, and TryTake fails the assertion instead of hanging.
            var connected = new BlockingCollection<Session>();
            var datagrams = new BlockingCollection<string>();
            var closed = new BlockingCollection<Session.ExitType>();
            svr.ClientConnect += (s, e) => connected.Add(e.Client);
            svr.RecvData += (s, e) => datagrams.Add(e.Client.Datagram);
            svr.ClientClose += (s, e) => closed.Add(e.Client.TypeOfExit);
            svr.Start();

            // A printer on a client: answers the paper status query (DLE EOT 2) with "no paper".
            var printer = new TcpCli(new Coder(Coder.EncodingMothord.ASCII), "");
            var printed = new BlockingCollection<string>();
            printer.ReceivedDatagram += (s, e) =>
            {
                // The printer client has no resolver, so a 3-byte query sent in one write is
                // assumed to arrive as one whole datagram.
                if (e.Client.Datagram == "\x10\x04\x02") printer.SendText("\x20");
                else printed.Add(e.Client.Datagram);
            };
            try
            {
                printer.Connect("127.0.0.1", port);
                Assert.True(printer.IsConnected);
                Assert.True(connected.TryTake(out var session, 5000));

                svr.SendBytes(session, new byte[] { 0x1D, 0x56, 0x42 });   // cut
                Assert.True(printed.TryTake(out var cut, 5000));
                Assert.Equal("\x1D\x56\x42", cut);

                // SendAndReceive fills this buffer through the ref parameter. Its single byte
                // receives the 0x20 reply.
                byte[] reply = new byte[1];
                Assert.True(svr.SendAndReceive(session, new byte[] { 16, 4, 2 }, ref reply));
                Assert.Equal(0x20, reply[0]);

                // Datagrams are cut at CRLF; the unfinished rest waits for its end.
                printer.SendText("OK\r\nPA");
                printer.SendText("PER\r\n");
                Assert.True(datagrams.TryTake(out var first, 5000));
                Assert.True(datagrams.TryTake(out var second, 5000));
                Assert.Equal(new[] { "OK", "PAPER" }, new[] { first, second });

                printer.Close();
                // Closing from the client side is expected to be reported as NormalExit, not as an
                // error exit.
                Assert.True(closed.TryTake(out var exit, 5000));
                Assert.Equal(Session.ExitType.NormalExit, exit);
            }
            finally
            {
                svr.Stop();
            }
        }
    }
}
