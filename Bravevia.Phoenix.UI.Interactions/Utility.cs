using System.Globalization;

namespace Bravevia.Phoenix.UI.Interactions
{
    public class Utility
    {
        public static Utility Instance { get; } = new Utility();

        /// <summary>
        /// A decimal number's text without trailing zeros after the point ("1.500" gives "1.5",
        /// "2.000" gives "2"); other text is given back as it is.
        /// </summary>
        public string DecimalTrimZero(string text)
        {
            if (string.IsNullOrEmpty(text) || text.IndexOf('.') < 0) return text;
            decimal d;
            if (!decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return text;
            text = text.TrimEnd('0');
            return text.EndsWith(".") ? text.Substring(0, text.Length - 1) : text;
        }
    }
}
