/*
 * Exposes one channel's Auto statistics as read-only properties tagged with Category, DisplayName
 * and ReadOnly for property-browsing controls. Every getter reads the live statistics at the
 * moment it is called. Length values are rounded to three decimals. When UnitService reports unit
 * system 1, they are first converted from millimetres and rounded to four decimals instead.
 * Coordinate arrays are turned into bracketed, comma-separated text with three decimals per
 * element by ArrayToString.
 */
using System;
using System.ComponentModel;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;

namespace NcTune
{
    /// <summary>
    /// 统计类
    /// </summary>
    public class StatisticsInfo
    {
        /// <summary>
        /// Captured once in the constructor. Nothing is cached beyond this reference, so each
        /// getter reflects the current statistics values.
        /// </summary>
        private Statistics statistics;
        private Channel channel;

        public StatisticsInfo(Channel channel)
        {
            this.channel = channel;
            // The channel must be non-null and must have an Auto part. Otherwise the indexer or
            // the Statistics read throws, and no instance is created.
            Auto auto = channel["Auto"] as Auto;
            this.statistics = auto.Statistics;

        }

        /// <summary>
        /// 是否可以统计
        /// </summary>
        [Category("AddIns.Pad.Statistics")]
        [DisplayName("AddIns.Statistics.CanStatistics")]
        [ReadOnly(true)]
        public bool CanStatistics
        {
            get { return this.statistics.CanStatistics; }
        }

        /// <summary>
        /// 走完的次数
        /// </summary>
        [Category("AddIns.Pad.Statistics")]
        [DisplayName("AddIns.Statistics.CompletedCount")]
        [ReadOnly(true)]
        public int CompletedCount
        {
            get { return this.statistics.CompletedCount; }
        }

        /// <summary>
        /// 统计的当前轴线的行号
        /// </summary>
        [Category("AddIns.Pad.Statistics")]
        [DisplayName("AddIns.Statistics.CurrentLineNo")]
        [ReadOnly(true)]
        public int CurrentLineNo
        {
            // The explicit cast narrows the statistics' line number to int for display.
            get { return (int)this.statistics.CurrentLineNo; }
        }

        /// <summary>
        /// 切割长度(单位值与系统有关，英制使用的在度量值的基础上进行英制转换)
        /// </summary>
        [Category("AddIns.Pad.Statistics")]
        [DisplayName("AddIns.Statistics.CuttingLength")]
        [ReadOnly(true)]
        public double CuttingLength
        {
            get
            {
                // With the value left in millimetres the result keeps three decimals; for example,
                // 12.34567 becomes 12.346. The converted value keeps one extra place.
                int digitsAfterPoint = 3;
                double cuttingLength = statistics.CuttingLength;
                // Any unit system value other than 1 leaves the stored millimetre value
                // unconverted.
                if (UnitService.UnitSystem == 1)
                {
                    digitsAfterPoint++;
                    cuttingLength = UnitService.MetricToSLU(cuttingLength, "mm");
                }
                // Math.Round with no mode argument rounds exact midpoints to the even digit.
                return Math.Round(cuttingLength, digitsAfterPoint);
            }
        }

        /// <summary>
        /// 切割最大坐标值
        /// </summary>
        [Category("AddIns.Pad.Statistics")]
        [DisplayName("AddIns.Statistics.CuttingMax")]
        [ReadOnly(true)]
        public string CuttingMax
        {
            // Returns empty text when the statistics value is null or not an array.
            get { return ArrayToString(this.statistics.CuttingMax); }
        }

        /// <summary>
        /// 切割最小坐标值
        /// </summary>
        [Category("AddIns.Pad.Statistics")]
        [DisplayName("AddIns.Statistics.CuttingMin")]
        [ReadOnly(true)]
        public string CuttingMin
        {
            get { return ArrayToString(statistics.CuttingMin); }
        }

        /// <summary>
        /// 切割幅度
        /// </summary>
        [Category("AddIns.Pad.Statistics")]
        [DisplayName("AddIns.Statistics.CuttingScope")]
        [ReadOnly(true)]
        public string CuttingScope
        {
            get { return ArrayToString(this.statistics.CuttingScope); }
        }

        /// <summary>
        /// 切割时间
        /// </summary>
        [Category("AddIns.Pad.Statistics")]
        [DisplayName("AddIns.Statistics.CuttingTimeString")]
        [ReadOnly(true)]
        public string CuttingTimeString
        {
            get { return this.statistics.CuttingTimeString; }
        }

        /// <summary>
        /// 加工时间
        /// </summary>
        [Category("AddIns.Pad.Statistics")]
        [DisplayName("AddIns.Statistics.ElapsedTime")]
        [ReadOnly(true)]
        public string ElapsedTimeString
        {
            get { return statistics.ElapsedTimeString; }
        }

        /// <summary>
        /// 统计开始时间
        /// </summary>
        [Category("AddIns.Pad.Statistics")]
        [DisplayName("AddIns.Statistics.StartTime")]
        [ReadOnly(true)]
        public DateTime StartTime
        {
            get { return statistics.StartTime; }
        }

        /// <summary>
        /// 统计结束时间
        /// </summary>
        [Category("AddIns.Pad.Statistics")]
        [DisplayName("AddIns.Statistics.EndTime")]
        [ReadOnly(true)]
        public DateTime EndTime
        {
            get { return statistics.EndTime; }
        }

        /// <summary>
        /// G00长度(单位值与系统有关，英制使用的在度量值的基础上进行英制转换)
        /// </summary>
        [Category("AddIns.Pad.Statistics")]
        [DisplayName("AddIns.Statistics.G00Length")]
        [ReadOnly(true)]
        public double G00Length
        {
            get
            {
                // Same rule as CuttingLength: three places for the stored value, or four after
                // conversion when UnitSystem is 1. G01 to G03 below repeat it.
                int digitsAfterPoint = 3;
                double g00 = statistics.G00Length;
                if (UnitService.UnitSystem == 1)
                {
                    digitsAfterPoint++;
                    g00 = UnitService.MetricToSLU(g00, "mm");
                }
                return Math.Round(g00, digitsAfterPoint);
            }
        }

        /// <summary>
        /// G01长度(单位值与系统有关，英制使用的在度量值的基础上进行英制转换)
        /// </summary>
        [Category("AddIns.Pad.Statistics")]
        [DisplayName("AddIns.Statistics.G01Length")]
        [ReadOnly(true)]
        public double G01Length
        {
            get
            {
                int digitsAfterPoint = 3;
                double g01 = statistics.G01Length;
                if (UnitService.UnitSystem == 1)
                {
                    digitsAfterPoint++;
                    g01 = UnitService.MetricToSLU(g01, "mm");
                }
                return Math.Round(g01, digitsAfterPoint);
            }
        }

        /// <summary>
        /// G02长度(单位值与系统有关，英制使用的在度量值的基础上进行英制转换)
        /// </summary>
        [Category("AddIns.Pad.Statistics")]
        [DisplayName("AddIns.Statistics.G02Length")]
        [ReadOnly(true)]
        public double G02Length
        {
            get
            {
                int digitsAfterPoint = 3;
                double g02 = statistics.G02Length;
                if (UnitService.UnitSystem == 1)
                {
                    digitsAfterPoint++;
                    g02 = UnitService.MetricToSLU(g02, "mm");
                }
                return Math.Round(g02, digitsAfterPoint);
            }
        }

        /// <summary>
        /// G03长度(单位值与系统有关，英制使用的在度量值的基础上进行英制转换)
        /// </summary>
        [Category("AddIns.Pad.Statistics")]
        [DisplayName("AddIns.Statistics.G03Length")]
        [ReadOnly(true)]
        public double G03Length
        {
            get
            {
                int digitsAfterPoint = 3;
                double g03 = statistics.G03Length;
                if (UnitService.UnitSystem == 1)
                {
                    digitsAfterPoint++;
                    g03 = UnitService.MetricToSLU(g03, "mm");
                }
                return Math.Round(g03, digitsAfterPoint);
            }
        }

        /// <summary>
        /// 是否能使用代码进行加工过程统计
        /// </summary>
        [Category("AddIns.Pad.Statistics")]
        [DisplayName("AddIns.Statistics.IsInNcCoding")]
        [ReadOnly(true)]
        public bool IsInNcCoding
        {
            get { return this.statistics.IsInNcCoding; }
        }

        /// <summary>
        /// 空运动最大坐标值
        /// </summary>
        [Category("AddIns.Pad.Statistics")]
        [DisplayName("AddIns.Statistics.MotionMax")]
        [ReadOnly(true)]
        public string MotionMax
        {
            get { return ArrayToString(this.statistics.MotionMax); }
        }

        /// <summary>
        /// 空运动最小坐标值
        /// </summary>
        [Category("AddIns.Pad.Statistics")]
        [DisplayName("AddIns.Statistics.MotionMin")]
        [ReadOnly(true)]
        public string MotionMin
        {
            get { return ArrayToString(this.statistics.MotionMin); }
        }

        /// <summary>
        /// 空运动幅度
        /// </summary>
        [Category("AddIns.Pad.Statistics")]
        [DisplayName("AddIns.Statistics.MotionScope")]
        [ReadOnly(true)]
        public string MotionScope
        {
            get { return ArrayToString(this.statistics.MotionScope); }
        }

        /// <summary>
        /// 进度
        /// </summary>
        [Category("AddIns.Pad.Statistics")]
        [DisplayName("AddIns.Statistics.Percent")]
        [ReadOnly(true)]
        public int Percent
        {
            get { return this.statistics.Percent; }
        }


        /// <summary>
        /// 加工时间
        /// </summary>
        [Category("AddIns.Pad.Statistics")]
        [DisplayName("AddIns.Statistics.ProcessTimeString")]
        [ReadOnly(true)]
        public string ProcessTimeString
        {
            get { return this.statistics.ProcessTimeString; }
        }

        /// <summary>
        /// 剩余时间
        /// </summary>
        [Category("AddIns.Pad.Statistics")]
        [DisplayName("AddIns.Statistics.RemainingTime")]
        [ReadOnly(true)]
        public string RemainingTimeString
        {
            get { return this.statistics.RemainingTimeString; }
        }

        /// <summary>
        /// Expects a one-dimensional array; Array.GetValue with a single index throws for arrays of
        /// more dimensions. An empty array gives "[]".
        /// </summary>
        private string ArrayToString(object obj)
        {
            var array = obj as Array;
            if (obj==null||array == null)
            {
                return string.Empty;
            }

            string result = "[";

            for (int i = 0; i < array.Length; i++)
            {
                // The separator is written before the element is tested. A null or unparsable
                // element therefore leaves an empty slot: {1.5, null, 2} gives "[1.500, , 2.000]".
                if (i != 0) result += ", ";

                var valueO = array.GetValue(i);
                double value;
                // Each element is turned into text and parsed back as double. Any element type
                // whose text parses is accepted. Both this parse and the format below use the
                // current culture.
                if (valueO != null && double.TryParse(valueO.ToString(), out value))
                {
                    var temp = value;
                    // F3 always writes exactly three decimals, so 2 appears as 2.000 and 1.23456
                    // as 1.235.
                    result += string.Format("{0:F3}", temp);
                }

            }
            result += "]";
            return result;
        }
    }
}
