/*
 * Declares the sensor kinds and the three monitor states used by ExternalDeviceManage, plus a
 * plain data holder for one monitored point's enable flag, channel, latest readings, range, high
 * and low thresholds and timing counters.
 */
using Bravevia.Phoenix.Log;

namespace ExternalDeviceMonitor
{
    partial class ExternalDeviceManage
    {
        /// <summary>
        /// Members take consecutive values 0 to 7 from OilTemperature, because only the first value
        /// is set explicitly.
        /// </summary>
        private enum SensorType
        {
            OilTemperature = 0,//油温
            OilPressure,//液压油低压
            LowPressure,//低压煲
            HighPressure,//高压煲
            Sand,//料斗液位
            AirPressure,//空压机
            WaterPressure,//水压
            MotorTemperature,//电机热保
        }

        /// <summary>
        /// The implicit values NORMAL 0, WARNING 1 and ESTOP 2 line up with the integer codes
        /// stored in ExternalDeviceDataItem.MonitorState.
        /// </summary>
        public enum MonitorStateType
        {
            NORMAL,
            WARNING,
            ESTOP
        }
    }
    class ExternalDeviceDataItem
    {
        public ExternalDeviceDataItem()
        {

        }

        public bool IsEnabled { get; set; } //每种传感器是否使能
        public int Passageway { get; set; }//AI通道号
        public int MonitorState { get; set; }  //监控点状态， 正常：0 报警：1 急停：2
        public double SensorValue { get; set; }//传感器采样值，检测值（目前最新检测到的值） 
        public double ShowValue { get; set; }//显示值
        public double LowerLimit { get; set; }//量程下限
        public double UpperLimit { get; set; }//量程上限
        public double UpperValue { get; set; }//表压上限
        public double WarningValueH { get; set; }//高报警阈值
        public double EStopValueH { get; set; }//高急停阈值
        public double WarningValueL { get; set; }//低报警阈值
        public double EStopValueL { get; set; }//低急停阈值

        //报警参数
        public double Slope { get; set; }//斜率
        public double Constant { get; set; }// 常量
        public int OverWarningTime { get; set; } //越限报警定时计数器
        public int OverEStopTime { get; set; }//越限急停定时计数器
    }

}
