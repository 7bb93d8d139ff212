/*
 * Exposes booster pump readings from the shared Phoenix.G.BoosterPump state as percentages of
 * their configured limits, along with a history log collection and a date range for display. The
 * four percent properties are recomputed on every read but raise no change events themselves.
 * UpdatePercent must therefore be called after new readings arrive so that bound views re-read
 * them. StartTime and EndTime default to the last thirty days and notify when set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Bravevia.Phoenix.Framework;

namespace BoosterPump
{
    public class BoosterPumpModel : INotifyPropertyChanged
    {
        /// <summary>
        /// 历史纪录
        /// </summary>
        public ObservableCollection<Logs> LogItems { get; set; } = new ObservableCollection<Logs>();

        /// <summary>
        /// Ctor
        /// </summary>
        public BoosterPumpModel()
        {
        }

        /// <summary>
        /// 水压百分比
        /// </summary>
        public double WaterPercent => 100 * (Phoenix.G.BoosterPump.WaterPressure -
                                             Phoenix.G.BoosterPump.WaterPressureLowerLimit) /
                                      (Phoenix.G.BoosterPump.WaterPressureUpperLimit -
                                       Phoenix.G.BoosterPump.WaterPressureLowerLimit);

        /// <summary>
        /// 料桶温度百分比
        /// </summary>
        public double OilTempPercent => 100 * Phoenix.G.BoosterPump.OilTemperature / Phoenix.G.BoosterPump.OilTemperatureUpperLimit;

        /// <summary>
        /// 出料压力百分比
        /// </summary>
        public double OilPressurePercent => 100 * (Phoenix.G.BoosterPump.OilPressure - Phoenix.G.BoosterPump.OilPressureLowerLimit) /
                                            (Phoenix.G.BoosterPump.OilPressureUpperLimit - Phoenix.G.BoosterPump.OilPressureLowerLimit);

        /// <summary>
        /// 变频马达转速最高值百分比
        /// </summary>
        public double SpindleSpeedPercent => 100 * Phoenix.G.BoosterPump.SpindleSpeed / Phoenix.G.BoosterPump.MaxSpindleSpeed;

        /// <summary>
        /// Has no initializer, so it stays null until a caller assigns it.
        /// </summary>
        public List<int> LeftCount { get; set; }

        public List<int> RightCount { get; set; }

        /// <summary>
        /// Evaluated once per instance at construction: midnight thirty days before the current
        /// date.
        /// </summary>
        private DateTime _startTime = DateTime.Today.AddDays(-30);

        /// <summary>
        /// 开始
        /// </summary>
        public DateTime StartTime
        {
            get => _startTime;
            set
            {
                _startTime = value;
                // The string must match the property name exactly, or bound views will not
                // refresh; the event fires even when the new value equals the old one.
                OnPropertyChanged("StartTime");
            }
        }

        /// <summary>
        /// Midnight of the construction day, so readings later that day fall after it.
        /// </summary>
        private DateTime _endTime = DateTime.Today;

        /// <summary>
        /// 结束
        /// </summary>
        public DateTime EndTime
        {
            get => _endTime;
            set
            {
                _endTime = value;
                OnPropertyChanged("EndTime");
            }
        }

        /// <summary>
        /// Raises change events for all four computed percentages. For example, water pressure 3
        /// with limits 1 and 5 reads as 100*(3-1)/(5-1) = 50.
        /// </summary>
        public void UpdatePercent()
        {
            OnPropertyChanged("WaterPercent");
            OnPropertyChanged("OilTempPercent");
            OnPropertyChanged("OilPressurePercent");
            OnPropertyChanged("SpindleSpeedPercent");
        }

        /// <summary>
        /// Notify when property changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// On Property Changed
        /// </summary>
        /// <param name="propertyName"></param>
        public void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the null-conditional call does nothing; handlers run on the
            // calling thread.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
