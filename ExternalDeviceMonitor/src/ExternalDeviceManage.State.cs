/*
 * Mirrors each sensor's values and state from ExternalDeviceDataItems into
 * Phoenix.G.ExternalDeviceMonitor at the same index, and logs when a sensor's state escalates.
 * ChangeState logs before storing the new state, so the log checks compare against the previous
 * state.
 */
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;

namespace ExternalDeviceMonitor
{
    internal partial class ExternalDeviceManage
    {
        public void UpdateShowValue(int index)
        {
            Phoenix.G.ExternalDeviceMonitor[index].SensorValue = ExternalDeviceDataItems[index].SensorValue;
            Phoenix.G.ExternalDeviceMonitor[index].ShowValue = ExternalDeviceDataItems[index].ShowValue;
        }

        public void ChangeState(int index, MonitorStateType state, bool isHighValue = true)
        {
            // A warning is logged only on a change from NORMAL to WARNING, so moving from ESTOP
            // back to WARNING logs nothing.
            if (state == MonitorStateType.WARNING && ExternalDeviceDataItems[index].MonitorState == (int)MonitorStateType.NORMAL)
            {
                Log.Warning(GetMessage(index, false, isHighValue), (string)null);
            }
            else if (state == MonitorStateType.ESTOP && ExternalDeviceDataItems[index].MonitorState != (int)MonitorStateType.ESTOP)
            {
                Log.Error(GetMessage(index, true, isHighValue), (string)null);
            }

            // Both copies are written only when the state differs, so repeating the same state is
            // a no-op.
            if (ExternalDeviceDataItems[index].MonitorState != (int)state)
            {
                ExternalDeviceDataItems[index].MonitorState = (int)state;
                Phoenix.G.ExternalDeviceMonitor[index].MonitorState = (int)state;
            }
        }

        private static string GetMessage(int index, bool isEstop, bool isHigh)
        {
            string message = string.Empty;
            if (isHigh)
            {
                // isHigh picks the high or low suffix and isEstop picks error or warning text, so
                // a high ESTOP appends messageEstopH.
                message = sensorNames[index] + (isEstop ? messageEstopH : messageWarningH);
            }
            else
            {
                message = sensorNames[index] + (isEstop ? messageEstopL : messageWarningL);
            }
            return message;
        }
    }
}
