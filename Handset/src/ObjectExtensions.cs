using System;
using System.Globalization;

namespace Handset
{
    internal static class ObjectExtensions
    {
        /// <summary>
        /// Converts a Lua value (numbers come as double, keys as double or string) to T.
        /// </summary>
        public static T To<T>(this object value)
        {
            return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }
    }
}
