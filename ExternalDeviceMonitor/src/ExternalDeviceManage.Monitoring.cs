/*
 * Turns each frame of raw serial bytes into calibrated readings for the external sensor items, and
 * raises a combined alarm state from them. UpdateValues runs three steps in order: it decodes
 * 16-bit readings into each enabled item's SensorValue, scales and calibrates them into ShowValue,
 * then compares ShowValue with each item's warning and E-stop limits. A reading must stay past a
 * limit for more than a set count of passes before the item's state changes. The worst item state
 * goes to the global monitor settings, which also supply the port settings and store the
 * coefficients from CalcMeasureCoefficient.
 */
using System;
using System.IO.Ports;
using System.Windows.Threading;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Log;
using Bravevia.Phoenix.Localization;

namespace ExternalDeviceMonitor
{
    partial class ExternalDeviceManage
    {
        /// <summary>
        /// Single shared instance whose ExternalDeviceDataItems the static methods below read and
        /// update.
        /// </summary>
        public static ExternalDeviceManage Instance { get; } = new ExternalDeviceManage();
        /// <summary>
        /// Localized labels for the eight sensors, with Chinese fallback text, looked up once when
        /// the type is initialised.
        /// </summary>
        static string[] sensorNames = new string[] {
            Localizer.LS("UI.OilTemperature","油温"),
            Localizer.LS("UI.OilPressure","油压"),
            Localizer.LS("UI.LowPressure","低压"),
            Localizer.LS("UI.HighPressure","高压"),
            Localizer.LS("UI.Sand","砂量"),
            Localizer.LS("UI.AirPressure","气压"),
            Localizer.LS("UI.WaterPressure","水压"),
            Localizer.LS("UI.MotorTemperature","电机温度")
        };
        /// <summary>
        /// Localized texts for going above the upper warning and E-stop limits and below the lower
        /// ones.
        /// </summary>
        static string messageWarningH = Localizer.LS("UI.OverWarningH", "超过警告设定值，请检查!");
        static string messageEstopH = Localizer.LS("UI.OverEstopH", "超过紧停设定值，请检查!");
        static string messageWarningL = Localizer.LS("UI.BelowWarningL", "低于警告设定值，请检查!");
        static string messageEstopL = Localizer.LS("UI.BelowEstopL", "低于紧停设定值，请检查!");


        /// <summary>
        /// Opens the port with the configured name and baud rate only when it is not already open,
        /// so a second call does nothing.
        /// </summary>
        public static void LauchMonitor()
        {
            if (!PortHelper.IsPortOpen)
            {
                PortHelper.OpenPort(Phoenix.G.ExternalDeviceMonitor.PortName, Phoenix.G.ExternalDeviceMonitor.BoudRate);
            }
        }
        /// <summary>
        /// Closes the port only if it is open, so calling this twice or before LauchMonitor does
        /// nothing.
        /// </summary>
        public static void StopMonitor()
        {
            if (PortHelper.IsPortOpen)
            {
                PortHelper.ClosePort();
            }
        }
        #region 采集数值
        /// <summary>
        /// Order matters: the threshold checks read ShowValue, which CalculateShowValue refreshes
        /// from the SensorValue just stored.
        /// </summary>
        public static void UpdateValues(byte[] comIns)
        {
            UpdateSensorValue(comIns);
            CalculateShowValue();
            CheckValueAndNotice();
        }

        private static void UpdateSensorValue(byte[] comIns)
        {
            // Readings are decoded by physical slot first, then each item picks its slot through
            // Passageway, so two items may share a slot and unpicked slots are ignored.
            double[] sensorValues = new double[NUM_OF_SENSORS];
            for (int i = 0; i < NUM_OF_SENSORS; i++)
            {
                // Each reading takes two bytes starting at byte 3, so slot i uses bytes 3+2i and
                // 4+2i, e.g. slot 1 uses bytes 5 and 6.
                sensorValues[i] = GetData(3 + 2 * i, comIns);
            }
            for (int i=0;i<NUM_OF_SENSORS;i++)
            {
                var dataItem = Instance.ExternalDeviceDataItems[i];
                var passageway = dataItem.Passageway;
                // Disabled items and those with an out-of-range Passageway keep their old
                // SensorValue here; CalculateShowValue zeroes it afterwards.
                if (passageway >= 0 && passageway < 8 && dataItem.IsEnabled)
                {
                    dataItem.SensorValue = sensorValues[passageway];
                }
            }


        }

        private static double GetData(int index, byte[] buffer)
        {
            // Unsigned big-endian 16-bit value: bytes 0x01 and 0x2C give 1*256 + 44 = 300.
            return buffer[index] * 256 + buffer[index + 1];
        }
        #endregion

        #region 校准传感器参数
        /// <summary>
        /// Calibrates item index from two reference points, the raw readings taken at each and the
        /// true values entered for them; the readings are scaled as CalculateShowValue does, and
        /// the result goes both to the live item and to Phoenix.G.ExternalDeviceMonitor.
        /// </summary>
        public static void CalcMeasureCoefficient(int index, double lowValue, double highValue,
            double lowSensorValue, double highSensorValue)
        {
            var dataItem = Instance.ExternalDeviceDataItems[index];
            var diff = dataItem.UpperLimit - dataItem.LowerLimit;
            var highTargetValue = highSensorValue / dataItem.UpperValue * diff + dataItem.LowerLimit;
            var lowTargetValue = lowSensorValue / dataItem.UpperValue * diff + dataItem.LowerLimit;
            // The shown value is scaled * slope + constant, so the two points map the scaled
            // readings onto the values typed for them. Equal readings divide by zero and store an
            // infinite or NaN slope.
            var slope = (highValue - lowValue) / (highTargetValue - lowTargetValue);
            // Example: limits 0-100 and UpperValue 1000 scale readings 200 and 800 to 20 and 80;
            // with entered values 10 and 70 the slope is 60/60 = 1 and the constant is 70 - 80 =
            // -10.
            var constant = highValue - highTargetValue * slope;
            dataItem.Slope = slope;
            dataItem.Constant = constant;
            Phoenix.G.ExternalDeviceMonitor[index].Slope = slope;
            Phoenix.G.ExternalDeviceMonitor[index].Constant = constant;

        }
        #endregion

        #region 计算测量值
        private static void CalculateShowValue()
        {           
            for (int i = 0; i < NUM_OF_SENSORS; i++)
            {
                var dataItem = Instance.ExternalDeviceDataItems[i];
                var passageway = dataItem.Passageway;
                if (dataItem.IsEnabled && passageway >= 0 && passageway < 8)
                {
                    var diff = dataItem.UpperLimit - dataItem.LowerLimit;
                    // Maps the raw reading linearly onto LowerLimit..UpperLimit with UpperValue as
                    // full scale: raw 500 of 1000 with limits 0-100 gives 50.
                    var calculateValue = dataItem.SensorValue / dataItem.UpperValue * diff + dataItem.LowerLimit;
                    // Calibration is applied after scaling and rounded to two decimals; with slope
                    // 1 and constant -10 the 50 above shows as 40.
                    dataItem.ShowValue = Math.Round(calculateValue * dataItem.Slope + dataItem.Constant, 2);
                    Instance.UpdateShowValue(i);
                }
                else
                {
                    // Inactive items show LowerLimit and still push an update, so their display is
                    // refreshed too.
                    dataItem.SensorValue = 0;
                    dataItem.ShowValue = dataItem.LowerLimit;
                    Instance.UpdateShowValue(i);
                }

            }
        }
        #endregion

        #region 检测示值并提示
        private static void CheckValueAndNotice()
        {
            MonitorStateType totalState = MonitorStateType.NORMAL;
            MonitorStateType curState = MonitorStateType.NORMAL;
            // Every item is checked before aggregating so each MonitorState read below is current.
            for (int i = 0; i < NUM_OF_SENSORS; i++)
            {
                CheckState(i);
            }

            // ESTOP outranks WARNING: the first ESTOP ends the scan, a WARNING holds unless an
            // ESTOP follows, and with neither the result stays NORMAL.
            for (int i = 0; i < NUM_OF_SENSORS; i++)
            {
                curState = (MonitorStateType)Instance.ExternalDeviceDataItems[i].MonitorState;
                if (curState == MonitorStateType.ESTOP)
                {
                    totalState = MonitorStateType.ESTOP;
                    break;
                }
                if (curState == MonitorStateType.WARNING)
                {
                    totalState = MonitorStateType.WARNING;
                }
            }
            Phoenix.G.ExternalDeviceMonitor.MonitorState = (int)totalState;
        }



        private static void CheckState(int index)
        {
            var dataItem = Instance.ExternalDeviceDataItems[index];
            // Only Passageway -1 counts as unassigned here; other out-of-range values still go
            // through the limit checks against the LowerLimit shown for them.
            if (!dataItem.IsEnabled || dataItem.Passageway == -1)
            {
                Instance.ChangeState(index, MonitorStateType.NORMAL,true);
                dataItem.OverWarningTime = 0;
                dataItem.OverEStopTime = 0;
                return;
            }
            // Items 0, 1, 2 and 7 alarm on high values, 4, 5 and 6 on low values, and item 3 on
            // high values plus, while Phoenix.G.LD21A.Y05 is true, on low values.
            if (index == 0 || index == 1 || index == 2 || index == 7)
            {
                CheckHighValue(index);
            }
            else if (index == 4 || index == 5 || index == 6)
            {
                CheckLowValue(index);
            }
            else
            {
                CheckHighValue(index);
                // Item 3's low-side check uses its own counters and hpPlaceTime, since
                // CheckHighValue has just updated OverWarningTime and OverEStopTime; an in-range
                // value leaves the state CheckHighValue set.
                if (Phoenix.G.LD21A.Y05 == true)
                {
                    var curValue = dataItem.ShowValue;
                    var estopValue = dataItem.EStopValueL;
                    var warningValue = dataItem.WarningValueL;
                    if (curValue < estopValue)
                    {
                        Instance.HPLowOverEStopTime += 1000;
                        if (Instance.HPLowOverEStopTime <= hpPlaceTime)
                        {
                            return;
                        }

                        Instance.ChangeState(index, MonitorStateType.ESTOP, false);
                    }
                    else if (curValue < warningValue)
                    {
                        Instance.HPLowOverEStopTime = 0;
                        Instance.HPLowOverWarningTime += 1000;
                        if (Instance.HPLowOverWarningTime <= hpPlaceTime)
                        {
                            return;
                        }
                        Instance.ChangeState(index, MonitorStateType.WARNING, false);
                    }
                    else
                    {
                        Instance.HPLowOverWarningTime = 0;
                        Instance.HPLowOverEStopTime = 0;
                    }
                }
                else
                {
                    // While Y05 is false the low-side counters restart, so the delay counts from
                    // zero once it turns true.
                    Instance.HPLowOverWarningTime = 0;
                    Instance.HPLowOverEStopTime = 0;
                }

            }
        }

        /// <summary>
        /// Each pass beyond a limit adds 1000 to the item's counter and the state changes only once
        /// it exceeds maxIgnoreTime; if that were 3000 the fourth such pass would raise the alarm,
        /// and until then the previous state is kept.
        /// </summary>
        private static void CheckHighValue(int index)
        {
            var dataItem = Instance.ExternalDeviceDataItems[index];
            var curValue = dataItem.ShowValue;
            var estopValue = dataItem.EStopValueH;
            var warningValue = dataItem.WarningValueH;
            if (curValue > estopValue)
            {
                dataItem.OverEStopTime += 1000;
                if (dataItem.OverEStopTime <= maxIgnoreTime)
                {
                    return;
                }
                Instance.ChangeState(index, MonitorStateType.ESTOP, true);
            }
            else if (curValue > warningValue)
            {
                // Falling from the E-stop band to the warning band restarts the E-stop count,
                // while the warning count keeps its value.
                dataItem.OverEStopTime = 0;
                dataItem.OverWarningTime += 1000;
                if (dataItem.OverWarningTime <= maxIgnoreTime)
                {
                    return;
                }
                Instance.ChangeState(index, MonitorStateType.WARNING, true);
            }
            else
            {
                // Only an in-range reading clears both counters and returns the item to NORMAL.
                Instance.ChangeState(index, MonitorStateType.NORMAL,true);
                dataItem.OverWarningTime = 0;
                dataItem.OverEStopTime = 0;
            }

        }

        /// <summary>
        /// Mirror of CheckHighValue for values below EStopValueL and WarningValueL, with the same
        /// counting and maxIgnoreTime delay; only its ESTOP and WARNING calls pass false to
        /// ChangeState.
        /// </summary>
        private static void CheckLowValue(int index)
        {
            var dataItem = Instance.ExternalDeviceDataItems[index];
            var curValue = dataItem.ShowValue;
            var estopValue = dataItem.EStopValueL;
            var warningValue = dataItem.WarningValueL;
            if (curValue < estopValue)
            {
                dataItem.OverEStopTime += 1000;
                if (dataItem.OverEStopTime <= maxIgnoreTime)
                {
                    return;
                }
                Instance.ChangeState(index, MonitorStateType.ESTOP, false);
            }
            else if (curValue < warningValue)
            {
                dataItem.OverEStopTime = 0;
                dataItem.OverWarningTime += 1000;
                if (dataItem.OverWarningTime <= maxIgnoreTime)
                {
                    return;
                }
                Instance.ChangeState(index, MonitorStateType.WARNING, false);
            }
            else
            {
                Instance.ChangeState(index, MonitorStateType.NORMAL,true);
                dataItem.OverWarningTime = 0;
                dataItem.OverEStopTime = 0;
            }

        }
        #endregion

    }
}
