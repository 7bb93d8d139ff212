using System;
using System.Globalization;
using Bravevia.Phoenix.Framework;

namespace WaterJetControls
{
    /// <summary>
    /// The controls' unit conversion, over the framework's UnitService: values are kept metric and
    /// shown in the system of units the machine is set to (UnitService.UnitSystem 1 = inch).
    /// </summary>
    public static class Unit
    {
        public static bool IsInchSystem()
        {
            return UnitService.UnitSystem == 1;
        }

        /// <summary>Decimals a converted value is shown with.</summary>
        public static int UnitDigits()
        {
            return IsInchSystem() ? 4 : 3;
        }

        public static bool NeedToSLU(string unit)
        {
            return UnitService.NeedToSLU(unit);
        }

        public static string MetricToSLU_Unit(string unit)
        {
            return UnitService.MetricToSLU_Unit(unit);
        }

        public static string MetricToSLU_Msg(string msg)
        {
            return UnitService.MetricToSLU_Msg(msg);
        }

        public static double MetricToSLU(this double value, string unit)
        {
            return UnitService.MetricToSLU(value, unit);
        }

        public static double MetricFromSLU(this double value, string unit)
        {
            return UnitService.MetricFromSLU(value, unit);
        }

        /// <summary>A shown (converted) value typed as text, back in metric.</summary>
        public static double MetricFromSLU(this string text, string unit)
        {
            return MetricFromSLU(double.Parse(text, CultureInfo.CurrentCulture), unit);
        }

        /// <summary>The converted value as shown; empty for none.</summary>
        public static string MetricToSLU_Str(this double? value, string unit)
        {
            return value == null ? string.Empty : Math.Round(MetricToSLU(value.Value, unit), UnitDigits()).ToString(CultureInfo.CurrentCulture);
        }
    }
}
