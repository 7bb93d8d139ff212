using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// Converts between metric values, which the controller and its parameters hold, and the
    /// system length unit (SLU) shown to the user. UnitSystem 0 is metric (nothing converts),
    /// 1 is imperial: mm becomes inch, cm inch, m ft, um mil; the time part of a unit such as
    /// "mm/min" or "mm/s^2" is kept. Boot reads it from Setting.UnitSystem.
    /// </summary>
    public static class UnitService
    {
        private static readonly Regex LengthUnit = new Regex(@"^(mm|cm|um|m)(?=$|/)");
        private static readonly Regex ValueWithUnit = new Regex(@"(-?\d+(?:\.\d+)?)\s*((?:mm|cm|um|m)(?:/(?:min|s)(?:\^?2)?)?)(?![A-Za-z])");

        public static int UnitSystem { get; set; }

        private static bool TryFactor(string unit, out double factor, out string sluUnit)
        {
            factor = 1;
            sluUnit = unit;
            if (unit == null) return false;
            Match m = LengthUnit.Match(unit.Trim());
            if (!m.Success) return false;
            string imperial;
            switch (m.Value)
            {
                case "mm": factor = 25.4; imperial = "inch"; break;
                case "cm": factor = 2.54; imperial = "inch"; break;
                case "um": factor = 25.4; imperial = "mil"; break;
                default: factor = 0.3048; imperial = "ft"; break;
            }
            sluUnit = imperial + unit.Trim().Substring(m.Length);
            return true;
        }

        /// <summary>
        /// True when a value in this unit is shown converted under the imperial system.
        /// </summary>
        public static bool NeedToSLU(string unit)
        {
            double factor;
            string slu;
            return TryFactor(unit, out factor, out slu);
        }

        public static double MetricToSLU(double value, string unit)
        {
            double factor;
            string slu;
            if (UnitSystem != 1 || !TryFactor(unit, out factor, out slu)) return value;
            return value / factor;
        }

        public static double MetricFromSLU(double value, string unit)
        {
            double factor;
            string slu;
            if (UnitSystem != 1 || !TryFactor(unit, out factor, out slu)) return value;
            return value * factor;
        }

        public static string MetricToSLU_Unit(string unit)
        {
            double factor;
            string slu;
            if (UnitSystem != 1 || !TryFactor(unit, out factor, out slu)) return unit;
            return slu;
        }

        /// <summary>
        /// Rewrites each "number unit" in a message, e.g. "0~25.4mm" gives "0~1inch" under imperial.
        /// </summary>
        public static string MetricToSLU_Msg(string msg)
        {
            if (UnitSystem != 1 || string.IsNullOrEmpty(msg)) return msg;
            return ValueWithUnit.Replace(msg, m =>
            {
                double v = double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
                string unit = m.Groups[2].Value;
                return Math.Round(MetricToSLU(v, unit), 4).ToString(CultureInfo.InvariantCulture) + MetricToSLU_Unit(unit);
            });
        }
    }
}
