/*
 * Keeps eight sensor data items and refreshes them by passing each index to
 * Instance.RetrieveValues. The serial port helper is taken from global configuration on first read
 * of PortHelper, which also subscribes UpdateValues to its receive event. Timing limits are read
 * from global configuration on every access.
 */
using System.Collections.Generic;
using Bravevia.Phoenix.Framework;

namespace ExternalDeviceMonitor
{
    partial class ExternalDeviceManage
    {
        const string LOG_WARNING_FLAG = "Warning";
        const string LOG_ERROR_FLAG = "Error";
        const int NUM_OF_SENSORS = 8;

        public List<ExternalDeviceDataItem> ExternalDeviceDataItems;
        private static SerialPortHelper portHelper;

        private static int maxIgnoreTime
        {
            get { return Phoenix.G.ExternalDeviceMonitor.MaxIgnoreTime; }
        }

        private static int hpPlaceTime
        {
            get { return Phoenix.G.ExternalDeviceMonitor.HpPlaceTime; }
        }

        public int HPLowOverWarningTime { get; set; }
        public int HPLowOverEStopTime { get; set; }

        public static SerialPortHelper PortHelper
        {
            get
            {
                // The cached helper makes the subscription happen once, so received data is not
                // delivered to UpdateValues twice.
                if (portHelper == null)
                {
                    portHelper = Phoenix.G.SerialPortHelper;
                    portHelper.OnComReceiveDataHandler += UpdateValues;
                }
                return portHelper;
            }
        }

        public ExternalDeviceManage()
        {
            ExternalDeviceDataItems = new List<ExternalDeviceDataItem>();
            // Builds one item per sensor, for indexes 0 through 7, the range Update walks.
            for (int i = 0; i < NUM_OF_SENSORS; i++)
            {
                ExternalDeviceDataItems.Add(new ExternalDeviceDataItem());                
            }
        }

        public void Update()
        {
            for (int i = 0; i < NUM_OF_SENSORS; i++)
            {
                Instance.RetrieveValues(i);
            }
        }
    }
}
