/*
 * Turns an enum value into the text of the DescriptionAttribute on its member for display; values
 * that are not enums yield null, and converting back is not supported.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Data;

namespace Diagnosis
{
    public class EnumToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!(value is Enum)) return null;
            // Reflection finds the enum field whose name equals the value's text and reads that
            // field's DescriptionAttribute, so each displayed member needs one.
            var description = value.GetType().GetField(value.ToString()).GetCustomAttribute<DescriptionAttribute>().Description;
            return description;

        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
