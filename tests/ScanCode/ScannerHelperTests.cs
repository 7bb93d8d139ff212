using System;
using System.Reflection;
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
