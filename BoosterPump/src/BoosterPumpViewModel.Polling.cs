/*
 * Reads booster pump parameters through Param and publishes converted readings to the shared
 * Phoenix.G.BoosterPump state. UpdateData needs repeated calls, since its per-second bookkeeping
 * depends on lastTime persisting between calls. It picks parameter ids and conversions by
 * OilPumpType, WaterPressType and OilTPressType.
 */
using System;
using System.Windows;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.MotionControl.BusServo;
using Bravevia.Phoenix.Log;

namespace BoosterPump

{
    public partial class BoosterPumpViewModel : System.ComponentModel.INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// 增压泵参数
        /// </summary>
        private void UpdateData()
        {
            // With no Param nothing is read and no shared state changes.
            if (Param == null)
                return;
            
            // Only OilPumpType 0, or OilPumpType 1 with OilPumpConnectType 0, proceeds; any other
            // combination skips the whole update.
            if (!(Phoenix.G.BoosterPump.OilPumpType == 0 ||
                  (Phoenix.G.BoosterPump.OilPumpType == 1 &&
                   Phoenix.G.BoosterPump.OilPumpConnectType == 0)))
            {
                return;
            }

            DateTime newTime = DateTime.Now;
            // While lastTime is null, this call starts the one-second clock; for pump type 1 it
            // also sets SendPressureAndFlowCommand to 4 and calls OpenProtect(true).
            if (lastTime == null)
            {
                lastTime = newTime;
                if (Phoenix.G.BoosterPump.OilPumpType == 1)
                {
                    Instance.SendPressureAndFlowCommand = 4;
                    OpenProtect(true);
                }
            }
            
            // On the first call the difference is zero, so this is false; since lastTime only
            // advances when this fires, it is true at most about once per second.
            bool reportEvent = newTime - lastTime >= TimeSpan.FromSeconds(1);
            if (reportEvent)
            {
                lastTime = newTime;
            }

            Instance.Model.UpdatePercent();

            if (Phoenix.G.BoosterPump.OilPumpType == 1)
            {
                int value = -1;
                // Bits 1 and 2 of the value give the left and right in-place flags, e.g. 6 sets
                // both true and 2 sets only left.
                if (Param.GetParamValueById(11147, ref value, true))
                {
                    int leftInPlaceIndex = 1;
                    int rightInPlaceIndex = 2;
                    Phoenix.G.BoosterPump.LeftInPlace = (value & 1 << leftInPlaceIndex) != 0;
                    Phoenix.G.BoosterPump.RightInPlace = (value & 1 << rightInPlaceIndex) != 0;
                }
            }
            
            if (reportEvent)
            {
                // The count gathered since the last report is moved into a sliding window and
                // reset; removing the oldest entry once Count reaches 60 keeps 59 one-second
                // entries, whose sum becomes TurnLeftCount.
                Instance.Model.LeftCount.Add(Phoenix.G.BoosterPump.TurnLeftCountTemp);
                Phoenix.G.BoosterPump.TurnLeftCountTemp = 0;
                if (Instance.Model.LeftCount.Count >= 60)
                    Instance.Model.LeftCount.RemoveAt(0);
                int turnLeftCount = 0;
                foreach (int n in Instance.Model.LeftCount)
                    turnLeftCount += n;
                Phoenix.G.BoosterPump.TurnLeftCount = turnLeftCount;
                // Same sliding window as the left side, for right turns.
                Instance.Model.RightCount.Add(Phoenix.G.BoosterPump.TurnRightCountTemp);
                Phoenix.G.BoosterPump.TurnRightCountTemp = 0;
                if (Instance.Model.RightCount.Count >= 60)
                    Instance.Model.RightCount.RemoveAt(0);
                int turnRightCount = 0;
                foreach (int n in Instance.Model.RightCount)
                    turnRightCount += n;
                Phoenix.G.BoosterPump.TurnRightCount = turnRightCount;
            }
            int value1 = 0;
            // Parameter ids differ between pump type 0 and the other accepted type; the value is
            // only stored when the read succeeds.
            if (Param.GetParamValueById(0 == Phoenix.G.BoosterPump.OilPumpType ? 270336 : 10819, ref value1, true))
                Phoenix.G.BoosterPump.SpindleSpeed = value1;
            
            int value2 = 0;
            if (Param.GetParamValueById(0 == Phoenix.G.BoosterPump.OilPumpType ? 151824 : 10818, ref value2, true))
                Phoenix.G.BoosterPump.OilPressure = value2 / 100;
            
            int waterPressMinReadValue = 0; //输出压力最小值
            // The result of the read is ignored, so a failed read leaves 0, which is then scaled
            // by 0.01.
            Param.GetParamValueById(10830, ref waterPressMinReadValue, true);
            double waterPressMin = waterPressMinReadValue * 0.01;
            double waterPressElectricMin = Phoenix.G.BoosterPump.WaterPressElectricMin;
            double waterPressValueMix = Phoenix.G.BoosterPump.WaterPressValueMix;
            double waterPressElectricMax = Phoenix.G.BoosterPump.WaterPressElectricMax;
            double waterPressValueMax = Phoenix.G.BoosterPump.WaterPressValueMax;
            if (Phoenix.G.BoosterPump.WaterPressType == 1)
            {
                double waterPress = waterPressMin * 2; //输出压力
                // Linear map from the electric range to the value span with a floor at
                // WaterPressValueMix; e.g. raw 500 gives 5.0, doubled to 10.0, and with electric 4
                // to 20 and span 40 gives (10-4)*40/16 = 15.
                Phoenix.G.BoosterPump.WaterPressure = waterPress <= waterPressElectricMin
                    ? waterPressValueMix
                    : (waterPress - waterPressElectricMin)*(waterPressValueMax - waterPressValueMix) / (waterPressElectricMax - waterPressElectricMin);
            }
            else
            {
                // Here the scaled reading is multiplied by a tenth of the value span, e.g. 5.0
                // with span 40 gives 20.
                Phoenix.G.BoosterPump.WaterPressure = waterPressMin * (waterPressValueMax - waterPressValueMix) / 10;
            }
            
            int oilTMinValue = 0; 
            // As with water pressure, a failed read leaves 0; the raw value is scaled by 0.1.
            Param.GetParamValueById(11155, ref oilTMinValue, true);
            double oilTMin = oilTMinValue * 0.1; //输出温度
            double oilTElectricMin = Phoenix.G.BoosterPump.OilTElectricMin; 
            double oilTValueMix = Phoenix.G.BoosterPump.OilTValueMix;
            double oilTElectricMax = Phoenix.G.BoosterPump.OilTElectricMax;
            double oilTValueMax = Phoenix.G.BoosterPump.OilTValueMax;
            if (Phoenix.G.BoosterPump.OilTPressType == 0)
            {
                // Type 0 halves the reading and scales by a tenth of the span, e.g. raw 200 gives
                // 20.0, then 10, and with span 100 gives 100.
                double oilTemperature = oilTMin / 2; //输出温度
                Phoenix.G.BoosterPump.OilTemperature = oilTemperature * (oilTValueMax - oilTValueMix) / 10;
            }
            else
            {
                double oilTemperature = oilTMin;
                // Other types use the same floored linear mapping as water pressure type 1.
                Phoenix.G.BoosterPump.OilTemperature = oilTemperature <= oilTElectricMin
                    ? oilTValueMix
                    : (oilTemperature - oilTElectricMin)*(oilTValueMax - oilTValueMix) / (oilTElectricMax - oilTElectricMin);
            }
            
            
            if (Phoenix.G.BoosterPump.OilPumpType == 1)
            {
                int value = -1;
                if (Param.GetParamValueById(10835, ref value, true))
                {
                    // The low ten bits map to X01 through X10, bit i to X(i+1), e.g. 5 sets X01
                    // and X03 true and the rest false.
                    for (int i = 0; i < 10; i++)
                    {
                        Phoenix.SetObject($"Phoenix.G.BoosterPump.X{(i + 1):00}", (value & 1 << i) != 0);
                    }
                }
            }
        }
        
    }
}
