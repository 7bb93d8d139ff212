using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NcConfig.Utilities
{
}

namespace NcConfig.Topology.AddIns.MappingPath
{
}

namespace Topology.Utils
{
}

namespace NcConfig
{
    /// <summary>Helpers of the device editors over port addresses, collections and WPF trees.</summary>
    public static class NcConfigExtensions
    {
        /// <summary>Compares two port addresses, optionally ignoring case (null equals null).</summary>
        public static bool Equals(string a, string b, bool ignoreCase)
        {
            return string.Equals(a, b, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);
        }

        /// <summary>
        /// True when one of the words stands in the text as a whole word, ignoring case (e.g.
        /// "Axis0_Home" holds "Axis0_Home" but "Axis01" does not hold "Axis0").
        /// </summary>
        public static bool IsMatchWholeWord(this string text, params string[] words)
        {
            if (string.IsNullOrEmpty(text) || words == null) return false;
            return words.Any(w => !string.IsNullOrEmpty(w) && Regex.IsMatch(text, @"(?<![\w])" + Regex.Escape(w) + @"(?![\w])", RegexOptions.IgnoreCase));
        }

        /// <summary>
        /// A logical address without its object prefix ("Phoenix.G.", "G." or "#"), e.g.
        /// "#Axes[0].Home" gives "Axes[0].Home".
        /// </summary>
        public static string RemoveAddressPrefix(this string address)
        {
            if (address == null) return null;
            foreach (var prefix in new[] { Phoenix.Prefix_G, Phoenix.Brief_Prefix_G, Phoenix.Prefix_Sharp })
            {
                if (address.StartsWith(prefix, StringComparison.Ordinal)) return address.Substring(prefix.Length);
            }
            return address;
        }

        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source.ToList())
            {
                action(item);
            }
        }

        /// <summary>Orders the items with the comparer (stable).</summary>
        public static IOrderedEnumerable<T> OrderBy<T>(this IEnumerable<T> source, IComparer<T> comparer)
        {
            return source.OrderBy(x => x, comparer);
        }

        /// <summary>The first descendant of type T in the visual tree, depth first, or null.</summary>
        public static T FindVisualChild<T>(this DependencyObject parent) where T : DependencyObject
        {
            if (parent == null) return null;
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                var found = child as T ?? FindVisualChild<T>(child);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>The cell of the grid's current cell, or null when it has none or it is not generated.</summary>
        public static DataGridCell GetCurrentCell(this DataGrid grid)
        {
            DataGridCellInfo info = grid.CurrentCell;
            if (info.Column == null || info.Item == null) return null;
            var content = info.Column.GetCellContent(info.Item);
            return content?.Parent as DataGridCell;
        }
    }

    /// <summary>
    /// Letters of Chinese names for grouping, sorting and searching port names. The GB2312 level-1
    /// characters are stored in pinyin order, so the area code gives each one's initial letter;
    /// other characters stand for themselves.
    /// </summary>
    public static class PingYinHelper
    {
        private static readonly int[] areaCodes = { 45217, 45253, 45761, 46318, 46826, 47010, 47297, 47614, 47614, 48119, 49062, 49324, 49896, 50371, 50614, 50622, 50906, 51387, 51446, 52218, 52218, 52218, 52698, 52980, 53689, 54481, 55290 };
        private const string letters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

        /// <summary>The initial letter of each character (upper case), e.g. "主轴" gives "ZZ".</summary>
        public static string GetFirstSpell(string text)
        {
            if (string.IsNullOrEmpty(text)) return string.Empty;
            var sb = new StringBuilder();
            foreach (char c in text) sb.Append(Initial(c));
            return sb.ToString().ToUpperInvariant();
        }

        /// <summary>
        /// The spelling of the text with each Chinese character as its initial letter, separated by
        /// spaces; Latin letters and digits are kept.
        /// </summary>
        public static string ConvertToAllSpell(string text)
        {
            if (string.IsNullOrEmpty(text)) return string.Empty;
            var sb = new StringBuilder();
            foreach (char c in text)
            {
                if (c < 128) sb.Append(c);
                else sb.Append(' ').Append(Initial(c)).Append(' ');
            }
            return sb.ToString().Trim();
        }

        private static string Initial(char c)
        {
            if (c < 128) return c.ToString();
            byte[] bytes;
            try
            {
                bytes = Encoding.GetEncoding(936).GetBytes(c.ToString());
            }
            catch (Exception)
            {
                return c.ToString();
            }
            if (bytes.Length < 2) return c.ToString();
            int code = bytes[0] * 256 + bytes[1];
            if (code < areaCodes[0] || code > 55289) return c.ToString();
            for (int i = 0; i < letters.Length; i++)
            {
                int next = i + 1 < areaCodes.Length ? areaCodes[i + 1] : 55290;
                if (code >= areaCodes[i] && code < next) return letters[i].ToString();
            }
            return c.ToString();
        }
    }
}

namespace NcConfig.ConfigHelper
{
    /// <summary>Names of the machine's topology.</summary>
    public static class TopologyHelper
    {
        /// <summary>The machine's axis letters, in the order of the axis indices.</summary>
        public const string AxisLetters = "XYZABCUVW";

        /// <summary>
        /// The axis name of a logical port node: an axis index ("0" gives "X") or an axis letter
        /// itself; "" for other nodes.
        /// </summary>
        public static string GetAxesName(string name)
        {
            if (string.IsNullOrEmpty(name)) return string.Empty;
            int index;
            if (int.TryParse(name, out index)) return index >= 0 && index < AxisLetters.Length ? AxisLetters[index].ToString() : string.Empty;
            return name.Length == 1 && AxisLetters.IndexOf(char.ToUpperInvariant(name[0])) >= 0 ? name.ToUpperInvariant() : string.Empty;
        }
    }
}
