/*
 * Holds the record of one processing run: board size, timing, price and counts, plus strings
 * derived from them for display. DateTime.MinValue marks an unset time, which makes the formatted
 * times, the interval and the duration empty or zero.
 */
using System;

namespace ProcessStatistic
{
    public class ProcessPara
    {
        private const string DefaultDateFormat = "yyyy-MM-dd HH:mm:ss";

        public int ID { get; set; }

        public double Length { get; set; }

        public double Width { get; set; }

        public double Thickness { get; set; }

        public string SizeDescribe => string.Format("{0}*{1}*{2}", Length, Width, Thickness);

        /// <summary>
        /// Length times width divided by 1,000,000; for example, 1000 by 500 gives 0.5.
        /// </summary>
        public double Area => Length * Width / 1000000.0;

        public DateTime StartTime { get; set; }

        public string StartTimeStr => StartTime == DateTime.MinValue ? string.Empty : StartTime.ToString(DefaultDateFormat);

        public DateTime EndTime { get; set; }

        public string EndTimeStr => EndTime == DateTime.MinValue ? string.Empty : EndTime.ToString(DefaultDateFormat);

        public double UnitPrice { get; set; }

        /// <summary>
        /// Unit price times Area, to two decimals; a unit price of 20 at an area of 0.5 gives
        /// "10.00".
        /// </summary>
        public string Price => (UnitPrice * Area).ToString("#0.00");

        public string BarCode { get; set; } = string.Empty;

        public string Status { get; set; } = string.Empty;

        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// The gap from RecentEndTime to this StartTime; it is empty unless both are set, and
        /// negative if StartTime is the earlier of the two.
        /// </summary>
        public string Interval => RecentEndTime == DateTime.MinValue || StartTime == DateTime.MinValue ? string.Empty : (StartTime - RecentEndTime).ToString();

        public DateTime RecentEndTime { get; set; } = DateTime.MinValue;

        public string ProcessTimeConsumingStr => GetFormatConsuming(ConsumingFormatType.Span);

        public string ProcessTimeSecondsConsuming => GetFormatConsuming(ConsumingFormatType.Seconds);

        public string ProcessTimeMinutesConsuming => GetFormatConsuming(ConsumingFormatType.Minutes);

        /// <summary>
        /// EndTime minus StartTime, or a zero span when either is unset; all three formatted
        /// durations use this value.
        /// </summary>
        public TimeSpan ProcessTimeConsuming => EndTime == DateTime.MinValue || StartTime == DateTime.MinValue ? default(TimeSpan) : EndTime - StartTime;

        public int ProcessedCount { get; set; }

        public int TargetCount { get; set; }

        public int HoleCount { get; set; }

        public int SlotCount { get; set; }

        private string GetFormatConsuming(ConsumingFormatType type)
        {
            var tsPro = ProcessTimeConsuming;
            switch (type)
            {
                case ConsumingFormatType.Span:
                    return tsPro.ToString();

                case ConsumingFormatType.Seconds:
                    // Uses default number formatting, so fractional seconds keep all their digits.
                    return tsPro.TotalSeconds.ToString();

                case ConsumingFormatType.Minutes:
                    // Rounds to one decimal place; 90 seconds gives "1.5".
                    return tsPro.TotalMinutes.ToString("F1");

                default:
                    return tsPro.ToString();
            }
        }

        private enum ConsumingFormatType
        {
            Span,
            Seconds,
            Minutes
        }
    }
}
