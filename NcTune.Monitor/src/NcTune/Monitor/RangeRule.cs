/*
 * WPF validation rule that accepts an integer between Min and Max inclusive. Validate parses the
 * text as an int and returns a localized message for a format error, an overflow or an
 * out-of-range value. Min and Max both start at 0, so they must be set for any other value to
 * pass.
 */
namespace NcTune.Monitor
{
    using System;
    using System.Globalization;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;

    using ICSharpCode.Core;
    using System.Resources;

    public class RangeRule : ValidationRule
    {
        private int min;
        private int max;

        public int Min
        {
            get
            {
                return min;
            }

            set
            {
                if (min != value)
                {
                    min = value;
                }
            }
        }

        public int Max
        {
            get
            {
                return max;
            }

            set
            {
                if (max != value)
                {
                    max = value;
                }
            }
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            int user = 0;
            string valueString = value.ToString();
            try
            {
                // Empty text skips parsing and counts as 0, so it passes only when Min ≤ 0 ≤ Max.
                if (valueString.Length > 0)
                {
                    user = int.Parse(valueString);
                }
            }
            catch (FormatException)
            {
                return new ValidationResult(false, ResourceService.GetString("NcTune.Monitor.ControlPad.FormatException"));
            }
            catch (OverflowException)
            {
                return new ValidationResult(false, ResourceService.GetString("NcTune.Monitor.ControlPad.OverflowException"));
            }

            // For example, with Min 1 and Max 100, "0" and "101" fail and "100" passes; Min and
            // Max are formatted into the failure message.
            if (user < Min || user > Max)
            {
                return new ValidationResult(false, string.Format(ResourceService.GetString("NcTune.Monitor.ControlPad.ValidationFailed"), Min, Max));
            }

            return ValidationResult.ValidResult;
        }
    }
}
