/*
 * Copies the monitoring settings and current readings of one external device from the global
 * Phoenix.G.ExternalDeviceMonitor collection into the matching display item in
 * ExternalDeviceDataItems, pairing the two by the same index.
 */
using System.Windows;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Log;
using Bravevia.Phoenix.Localization;

namespace ExternalDeviceMonitor
{
    partial class ExternalDeviceManage
    {
        /// <summary>
        /// The index must be valid for both collections, because it addresses each of them directly
        /// without a range check.
        /// </summary>
        public void RetrieveValues(int index)
        {
            ExternalDeviceDataItem item = ExternalDeviceDataItems[index];
            // Copies thresholds, limits, raw and shown values, slope and constant field by field;
            // any field not listed here stays unchanged on the item.
            item.Passageway = Phoenix.G.ExternalDeviceMonitor[index].Passageway;
            item.MonitorState = Phoenix.G.ExternalDeviceMonitor[index].MonitorState;
            item.IsEnabled = Phoenix.G.ExternalDeviceMonitor[index].IsEnabled;
            item.EStopValueH = Phoenix.G.ExternalDeviceMonitor[index].EStopValueH;
            item.EStopValueL = Phoenix.G.ExternalDeviceMonitor[index].EStopValueL;
            item.WarningValueH = Phoenix.G.ExternalDeviceMonitor[index].WarningValueH;
            item.WarningValueL = Phoenix.G.ExternalDeviceMonitor[index].WarningValueL;
            item.UpperLimit = Phoenix.G.ExternalDeviceMonitor[index].UpperLimit;
            item.LowerLimit = Phoenix.G.ExternalDeviceMonitor[index].LowerLimit;
            item.UpperValue = Phoenix.G.ExternalDeviceMonitor[index].UpperValue;
            item.SensorValue = Phoenix.G.ExternalDeviceMonitor[index].SensorValue;
            item.ShowValue = Phoenix.G.ExternalDeviceMonitor[index].ShowValue;
            item.Slope = Phoenix.G.ExternalDeviceMonitor[index].Slope;
            item.Constant = Phoenix.G.ExternalDeviceMonitor[index].Constant;
        }
    }

}
