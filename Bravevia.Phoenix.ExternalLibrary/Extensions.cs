using System;
using System.Collections.Generic;
using System.Text;

namespace Bravevia.Phoenix.ExternalLibrary
{
    public static class Extensions
    {
        /// <summary>Runs the action on each item, in order.</summary>
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (T item in source)
            {
                action(item);
            }
        }

        /// <summary>
        /// Replaces every occurrence of oldValue, found with the given comparison, by newValue
        /// (e.g. "C:\Nc\Tocs\A".Replace(@"c:\nc", "", OrdinalIgnoreCase) gives @"\Tocs\A").
        /// </summary>
        public static string Replace(this string str, string oldValue, string newValue, StringComparison comparison)
        {
            if (oldValue == null) throw new ArgumentNullException("oldValue");
            if (oldValue.Length == 0) throw new ArgumentException("String cannot be of zero length.", "oldValue");
            var sb = new StringBuilder();
            int last = 0;
            int index = str.IndexOf(oldValue, comparison);
            while (index >= 0)
            {
                sb.Append(str, last, index - last).Append(newValue);
                last = index + oldValue.Length;
                index = str.IndexOf(oldValue, last, comparison);
            }
            return sb.Append(str, last, str.Length - last).ToString();
        }
    }
}
