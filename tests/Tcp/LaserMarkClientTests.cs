/*
 * Drives LaserMarkClient and ScanCodeClient against TcpListeners on loopback, which stand in for
 * the devices. Each test starts the client, accepts its connection and then talks on the accepted
 * stream. For the marker, replies such as "S|B", "S|R|len;width" and "S|E" are written as raw
 * ASCII, and the test waits for the client's status and size properties to change.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LaserMarkAdapter;
using Xunit;

namespace Bravevia.Tests.Tcp
{
    public class LaserMarkClientTests
    {
        /// <summary>
        /// Polls up to 100 times at 50 ms, about five seconds, and returns a final check of the
        /// condition.
        /// </summary>
        static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++) Thread.Sleep(50);
            return condition();
        }

        [Fact]
        public void RepliesOfTheMarkerSetStatusAndSize()
        {
            var marker = new TcpListener(IPAddress.Loopback, 0);
            marker.Start();
            // Port 0 gave the listener a free port, and the client is pointed at it before Start.
            var client = new LaserMarkClient { RemotePort = ((IPEndPoint)marker.LocalEndpoint).Port };
            try
            {
                client.Start = true;
                // Blocks until Start has made the client connect. A client that never connects
                // would hang the test here.
                using (var peer = marker.AcceptTcpClient())
                {
                    var stream = peer.GetStream();
                    // Sends the text with no terminator, so each reply stands alone only because
                    // the test waits between writes.
                    Action<string> reply = text => { var b = Encoding.ASCII.GetBytes(text); stream.Write(b, 0, b.Length); };

                    // "B" gives status 1, "R" gives 0 and "E" gives 2. Only "R" may carry a
                    // length;width pair.
                    reply("S|B");
                    Assert.True(WaitFor(() => client.LaserStatus == 1));
                    reply("S|R|120.5;80");
                    // Since the width is set last, once it reads 80 the status and the length
                    // 120.5 from the same reply are already in place.
                    Assert.True(WaitFor(() => client.CurrentWith == 80));   // the width is set last
                    Assert.Equal(0, client.LaserStatus);
                    Assert.Equal(120.5, client.CurrentLength);
                    reply("S|E");
                    Assert.True(WaitFor(() => client.LaserStatus == 2));

                    // "R" without a size keeps the last size; other first fields are ignored.
                    reply("S|R");
                    Assert.True(WaitFor(() => client.LaserStatus == 0));
                    reply("X|E");
                    // An ignored reply changes nothing that could be waited for, so a fixed delay
                    // gives the client time to have acted on it.
                    Thread.Sleep(200);
                    Assert.Equal(0, client.LaserStatus);
                    Assert.Equal(120.5, client.CurrentLength);
                }
            }
            finally
            {
                client.Stop = true;
                marker.Stop();
            }
        }

        [Fact]
        public void ScanClientStopsOnlyWhenSetTrue()
        {
            var scanner = new TcpListener(IPAddress.Loopback, 0);
            scanner.Start();
            var client = new ScanCodeClient { RemotePort = ((IPEndPoint)scanner.LocalEndpoint).Port };
            try
            {
                client.Start = true;
                using (var peer = scanner.AcceptTcpClient())
                {
                    // Setting Stop to false must leave the connection open, and the pause gives a
                    // wrong disconnect time to show.
                    client.Stop = false;
                    Thread.Sleep(200);
                    Assert.True(client.IsConnected);
                    client.Stop = true;
                    Assert.True(WaitFor(() => !client.IsConnected));
                }
            }
            finally
            {
                scanner.Stop();
            }
        }
    }
}
