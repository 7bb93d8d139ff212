/*
 * Writes default upper limits and warning and emergency-stop thresholds into eight channels of the
 * shared global external-device monitor, then returns at once on any later call while its
 * IsInitialized flag stays set.
 */
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Log;

namespace ExternalDeviceMonitor
{
    internal partial class ExternalDeviceManage
    {
        /// <summary>
        /// 初始化数据
        /// </summary>
        public static void Initialize()
        {
            //初始化数据
            if (Phoenix.G.ExternalDeviceMonitor.IsInitialized) return;

            // The flag is set before any value is written, so a second call returns at the guard
            // above.
            Phoenix.G.ExternalDeviceMonitor.IsInitialized = true;

            var monitor = Phoenix.G.ExternalDeviceMonitor;

            // On high-side channels the warning sits below the stop value, here 50 then 60, so a
            // rising reading warns before it stops.
            monitor[0].UpperLimit = 60;
            monitor[0].WarningValueH = 50;
            monitor[0].EStopValueH = 60;

            monitor[1].UpperLimit = 35;
            monitor[1].WarningValueH = 22.5;
            monitor[1].EStopValueH = 25;

            monitor[2].UpperLimit = 250;
            monitor[2].WarningValueH = 200;
            monitor[2].EStopValueH = 210;

            monitor[3].UpperLimit = 450;
            monitor[3].WarningValueH = 400;
            monitor[3].EStopValueH = 410;
            // Only channel 3 gets both bands: warnings at 400 and 300, stops at 410 and 290.
            monitor[3].WarningValueL = 300;
            monitor[3].EStopValueL = 290;

            monitor[4].UpperLimit = 150;
            // Low-side channels reverse the order: warning 5 sits above stop 0, so a falling
            // reading warns first.
            monitor[4].WarningValueL = 5;
            monitor[4].EStopValueL = 0;

            monitor[5].UpperLimit = 1;
            monitor[5].WarningValueL = 0.6;
            monitor[5].EStopValueL = 0.4;

            monitor[6].UpperLimit = 1;
            monitor[6].WarningValueL = 0.4;
            monitor[6].EStopValueL = 0.3;

            monitor[7].UpperLimit = 100;
            monitor[7].WarningValueH = 60;
            // Here the stop value equals the upper limit of 100.
            monitor[7].EStopValueH = 100;
        }
    }
}
