/*
 * Holds the shared state of a partial view model for the booster pump's oil pump servo: servo
 * parameters and a servo ID, both found in global servo tables at the oil pump axis index, plus
 * constants and a timestamp.
 */
using Bravevia.Phoenix.Framework;
using System.Timers;
using System;
using Bravevia.Phoenix.MotionControl.BusServo;
using System.ComponentModel;
using Bravevia.Phoenix.MotionControl;

namespace BoosterPump
{
    public partial class BoosterPumpViewModel : INotifyPropertyChanged, IDisposable
    {
        
        #region 声明
        ServoParam _param;
        public ServoParam Param
        {
            // The first read fetches the parameters and stores them, and later reads return that
            // stored object, so a later change of axis index is not picked up.
            get { return _param = _param ?? Phoenix.G.Servos[Phoenix.G.BoosterPump.OilPumpAxis.Index].Param; }
        }

        /// <summary>
        /// Not cached: every read and write goes to the global ServoID array at the current axis
        /// index.
        /// </summary>
        public int ServoID
        {
            get { return Phoenix.G.Servos.ServoID[Phoenix.G.BoosterPump.OilPumpAxis.Index]; }
            set { Phoenix.G.Servos.ServoID[Phoenix.G.BoosterPump.OilPumpAxis.Index] = value; }
        }
        private const int REFRESH_INTERVAL = 50;

        private const int RECONNECT_COUNT = 20;


        #region 存储故障Id，避免重复调用Log.Alarm
        private const string LOG_ID_HP = "BoosterAlarm01"; 
        private const string LOG_ID_LP = "BoosterAlarm02";
        private const string LOG_ID_OVER_SHIFT = "BoosterAlarm03";
        private const string LOG_ID_WHP = "BoosterAlarm04";
        private const string LOG_ID_WLP = "BoosterAlarm05";
        private const string LOG_ID_OHP = "BoosterAlarm06";
        private const string LOG_ID_X04 = "BoosterAlarm07";
        private const string LOG_ID_X05 = "BoosterAlarm08";
        private const string LOG_ID_X06 = "BoosterAlarm09";
        private const string LOG_ID_X07 = "BoosterAlarm10";
        private const string LOG_ID_X08 = "BoosterAlarm11";
        private const string LOG_ID_X09 = "BoosterAlarm12";
        private const string LOG_ID_X10 = "BoosterAlarm13";
        #endregion

        /// <summary>
        /// Static, so every instance shares one value, which stays null until something assigns it.
        /// </summary>
        private static DateTime? lastTime = null;
        #endregion

        
    }
}
