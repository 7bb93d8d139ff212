using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using ScanCode;
using Xunit;

namespace Bravevia.Tests.ScanCode
{
    /// <summary>
    /// Mono's SerialPort lacks ReceivedBytesThreshold, so SerialPortHelper cannot be made here; its
    /// twin ScannerHelper drops repeats the same way and is driven through the scanner's own event.
    /// </summary>
    public class ScannerHelperTests
    {
        private static readonly BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        // A pseudo-terminal pair stands for the scanner's serial line.
        [DllImport("libc")] private static extern int posix_openpt(int flags);
        [DllImport("libc")] private static extern int grantpt(int fd);
        [DllImport("libc")] private static extern int unlockpt(int fd);
        [DllImport("libc")] private static extern IntPtr ptsname(int fd);
        [DllImport("libc")] private static extern IntPtr write(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc")] private static extern int close(int fd);

        [Fact]
        public void ACodeSentOnTheScannersLineReachesTheHelper()
        {
            int line = posix_openpt(2 | 0x100);   // O_RDWR | O_NOCTTY
            Assert.True(line >= 0 && grantpt(line) == 0 && unlockpt(line) == 0);
            var helper = ScannerHelper.Instance;
            var scanner = (CScanCode)typeof(ScannerHelper).GetField("scanner", Private).GetValue(helper);
            scanner.PortName = Marshal.PtrToStringAnsi(ptsname(line));
            var lastScanTime = typeof(ScannerHelper).GetField("lastScanTime", Private);
            DateTime before = DateTime.Now.AddSeconds(-1);
            typeof(ScannerHelper).GetField("isFirstScan", Private).SetValue(helper, false);
            lastScanTime.SetValue(helper, before);
            helper.StartScanner();
            try
            {
                Assert.True(helper.IsOpen);
                var code = Encoding.ASCII.GetBytes("A2\r\n");
                write(line, code, (IntPtr)code.Length);

                // Taken as a new scan (its import needs the WPF application's dispatcher).
                for (int i = 0; i < 100 && (DateTime)lastScanTime.GetValue(helper) == before; i++) Thread.Sleep(20);
                Assert.NotEqual(before, (DateTime)lastScanTime.GetValue(helper));
            }
            finally
            {
                helper.StopScanner();
                close(line);
            }
        }

        [Fact]
        public void ACodeWithin80msOfTheLastScanIsDroppedAndALaterOneGoesToTheImporter()
        {
            var helper = ScannerHelper.Instance;
            var scanner = (CScanCode)typeof(ScannerHelper).GetField("scanner", Private).GetValue(helper);
            var raise = (EventHandler<string>)typeof(CScanCode).GetField("DataReceived", Private).GetValue(scanner);
            int finished = 0;
            helper.ScanFinished += (s, code) => finished++;
            typeof(ScannerHelper).GetField("isFirstScan", Private).SetValue(helper, false);

            typeof(ScannerHelper).GetField("lastScanTime", Private).SetValue(helper, DateTime.Now);
            raise(scanner, "A1");
            Assert.Equal(0, finished);

            // 200 ms later the code is handed to FileHandler.Import, which needs the WPF
            // application's dispatcher (there is none here).
            typeof(ScannerHelper).GetField("lastScanTime", Private).SetValue(helper, DateTime.Now.AddMilliseconds(-200));
            Assert.ThrowsAny<Exception>(() => raise(scanner, "A1"));
        }
    }
}
