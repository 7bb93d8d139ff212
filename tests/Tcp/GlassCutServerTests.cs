/*
 * Runs GlassCutServer against a fake label printer on loopback. The server listens, and the
 * Printer helper connects as a client. The helper records every byte it receives and answers DLE
 * EOT status queries on the same stream. The test checks, in order, that the polled states match
 * those answers, that a bitmap arrives as one exact ESC/POS byte sequence, that the states fall
 * back once the printer disconnects, and that stopping the server logs and closes a
 * still-connected printer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Bravevia.Phoenix.LogService;
using PrintAdapter;
using Xunit;

namespace Bravevia.Tests.Tcp
{
    public class GlassCutServerTests
    {
        /// <summary>
        /// Polls up to 100 times at 50 ms, about five seconds, and returns the condition's final
        /// value, so the caller asserts on a fresh result even after a timeout.
        /// </summary>
        static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++) Thread.Sleep(50);
            return condition();
        }

        // A label printer on 127.0.0.1: keeps what it is sent, and answers the status queries
        // DLE EOT n (printer ok, paper taken, no paper).
        class Printer
        {
            /// <summary>
            /// Written by the Serve thread and read by the test thread, so both sides lock on the
            /// list itself.
            /// </summary>
            public readonly List<byte> Printed = new List<byte>();
            public readonly TcpClient Client = new TcpClient();
            public volatile bool Ended;

            public Printer(int port)
            {
                Client.Connect(IPAddress.Loopback, port);
                // A background thread so that a read still blocked after the test cannot keep the
                // process alive.
                new Thread(Serve) { IsBackground = true }.Start();
            }

            void Serve()
            {
                var s = Client.GetStream();
                var buf = new byte[4096];
                int n;
                try
                {
                    while ((n = s.Read(buf, 0, buf.Length)) > 0)
                    {
                        for (int i = 0; i < n; i++)
                        {
                            // A query is only recognised when DLE, EOT and n all arrive in the
                            // same Read. If one is split across reads, its bytes are recorded as
                            // printed data instead.
                            if (buf[i] == 16 && i + 2 < n && buf[i + 1] == 4)
                            {
                                s.WriteByte(buf[i + 2] == 2 ? (byte)0x20 : (byte)0x12);
                                // Skips EOT and n so that they are not recorded as printed bytes.
                                i += 2;
                            }
                            else lock (Printed) Printed.Add(buf[i]);
                        }
                    }
                }
                catch (Exception) { }
                // Reached when the server closes the connection (Read returns 0) or the stream
                // throws, so the test can wait on this flag.
                Ended = true;
            }
        }

        [Fact]
        public void PictureIsPrintedToTheNewestPrinterAndItsStateIsPolled()
        {
            // Binding to port 0 lets the OS pick a free port. The listener is released at once so
            // that the server can listen on that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            // 16 x 3 dots: a black row, a row black from dot 8, a white row.
            string picture = Path.Combine(Path.GetTempPath(), "label" + Guid.NewGuid().ToString("N") + ".bmp");
            using (var bitmap = new Bitmap(16, 3))
            {
                for (int y = 0; y < 3; y++)
                    for (int x = 0; x < 16; x++)
                        bitmap.SetPixel(x, y, y == 0 || (y == 1 && x >= 8) ? Color.Black : Color.White);
                bitmap.Save(picture);
            }

            var server = new GlassCutServer { RemotePort = (ushort)port, TimerPeriod = 300 };
            server.Start = true;
            try
            {
                var printer = new Printer(port);
                // The printer answers 0x12 to any n other than 2 and 0x20 to n = 2. The server
                // reports these as NORMAL, NOPAPER and TAKEN.
                Assert.True(WaitFor(() => server.PrinterState == (int)PrinterStateEnum.NORMAL));
                Assert.True(WaitFor(() => server.PaperState == (int)PaperStateEnum.NOPAPER));
                Assert.Equal((int)GetPaperStateEnum.TAKEN, server.GetPaperState);

                server.PrintPicture = picture;

                // Reset and left margin 6 mm (48 dots), paper return 3 mm (24), one raster block
                // of 64-byte rows patched to its 3 rows, then the cut.
                var expected = new List<byte> { 27, 64, 29, 76, 48, 0, 27, 75, 24, 29, 118, 48, 0, 64, 0, 3, 0 };
                // At 16 dots wide each row needs only 2 bytes, and the rest of each 64-byte row
                // stays zero. Row 0 is fully black, so bytes 0 and 1 are 0xFF. Row 1 is black only
                // on dots 8 to 15, so only byte 65 is 0xFF. Row 2 is all zero.
                var rows = new byte[3 * 64];
                rows[0] = rows[1] = 0xFF;
                rows[64 + 1] = 0xFF;
                expected.AddRange(rows);
                expected.AddRange(new byte[] { 29, 12 });
                // Waits only for the expected count. The exact comparison after it also fails if
                // extra bytes have already arrived.
                Assert.True(WaitFor(() => { lock (printer.Printed) return printer.Printed.Count >= expected.Count; }));
                lock (printer.Printed) Assert.Equal(expected, printer.Printed);

                // Without a printer the states fall back.
                printer.Client.Close();
                // Closing the client side makes the server lose its printer, which it reports as
                // UNKNOWN paper and ABNORMAL printer.
                Assert.True(WaitFor(() => server.PaperState == (int)PaperStateEnum.UNKNOWN && server.PrinterState == (int)PrinterStateEnum.ABNORMAL));

                // Stopping with a printer connected logs that it left, by its address, and ends its connection.
                var second = new Printer(port);
                Assert.True(WaitFor(() => server.PrinterState == (int)PrinterStateEnum.NORMAL));
                var logged = new List<string>();
                // The handler is attached only around Stop, so logged holds only what stopping
                // produced.
                Log.LogItemDelegate log = item => { lock (logged) logged.Add(item.Text); };
                Log.LogItemCallBack += log;
                server.Stop = true;
                Log.LogItemCallBack -= log;
                // The printer's local endpoint is the address the server sees for it, so this
                // finds the line naming that printer.
                lock (logged) Assert.Contains(logged, text => text.EndsWith(second.Client.Client.LocalEndPoint.ToString()));
                Assert.True(WaitFor(() => second.Ended));
            }
            finally
            {
                // Runs again on the success path too, and covers a failed assertion that left the
                // server running.
                server.Stop = true;
                File.Delete(picture);
            }
        }
    }
}
