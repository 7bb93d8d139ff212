/*
 * A WPF validation rule that accepts text only when it parses as a double within Min..Max. Both
 * bounds are first converted with UnitService.MetricToSLU using the "mm/min" unit. Parse failures
 * and out-of-range values return localized error messages instead of throwing.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using ICSharpCode.Core;
using Bravevia.Phoenix.Framework;

namespace NcTune
{
    public class IncStepRangeRule : ValidationRule
    {
        private double min;
        public double Min {
            get {
                return min;
            }
            set {
                if (min != value) {
                    min = value;
                }
            }
        }

        private double max;
        public double Max {
            get {
                return max;
            }
            set {
                if (max != value) {
                    max = value;
                }
            }
        }


        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            double result = 0.0;
            string stringValue = value.ToString();

            try {
                if (stringValue.Length > 0) {
                    // Parsing uses the thread's current culture, not the cultureInfo argument. An
                    // empty string skips parsing and leaves result at 0.0, so blank input passes
                    // only when 0 lies within the converted range.
                    result = double.Parse(stringValue);
                }
            } catch (FormatException) {
                return new ValidationResult(false, ResourceService.GetString("NcTune.MotionControl.ControlPad.FormatException"));
            } catch (OverflowException) {
                return new ValidationResult(false, ResourceService.GetString("NcTune.MotionControl.ControlPad.OverflowException"));
            }

            if (result < UnitService.MetricToSLU(Min, "mm/min") || result > UnitService.MetricToSLU(Max, "mm/min")) {
                // The message is formatted with the raw Min and Max, and the whole text is then
                // passed through UnitService.MetricToSLU_Msg.
                return new ValidationResult(false, UnitService.MetricToSLU_Msg(string.Format(ResourceService.GetString("NcTune.MotionControl.ControlPad.ValidationFailed"), Min, Max)));
            }

            return ValidationResult.ValidResult;
        }
    }
}
