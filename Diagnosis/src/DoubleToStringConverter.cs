/*
 * Formats a bound double as display text, using the binding's converter parameter as the numeric
 * format string when one is given and six fixed decimals otherwise; converting back is not
 * supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Diagnosis
{
    /// <summary>
    /// 解决浮点数寄存器传输过程的精度问题（保留小数点后六位，方便用户阅读）
    /// </summary>
    public class DoubleToStringConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Example: 1.5 with no parameter gives "1.500000", and a parameter of "F2" gives
            // "1.50".
            var format = parameter == null ? "F6" : parameter.ToString();
            //atof转换以C结构体风格为标准
            return ((double)value).ToString(format, CultureInfo.GetCultureInfo("en-us"));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
