/*
 * Splits a path relative to Phoenix.G into name and index steps, and joins steps back into a
 * normal form: dots before names, no spaces, and string indexes in double quotes. Phoenix builds
 * its cache keys and event paths from the joined form.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// One step of a Phoenix path: a member name or an index ([0], ["key"]).
    /// </summary>
    internal class PathSegment
    {
        public string Name;
        public object Index;

        public bool IsIndex
        {
            get { return Name == null; }
        }

        public override string ToString()
        {
            if (!IsIndex) return Name;
            return Index is string ? "[\"" + Index + "\"]" : "[" + Convert.ToString(Index, CultureInfo.InvariantCulture) + "]";
        }

        /// <summary>
        /// Splits a path relative to Phoenix.G, e.g. Ch0.Axes[0].LowerLimit.
        /// </summary>
        public static List<PathSegment> Parse(string relative)
        {
            var list = new List<PathSegment>();
            int pos = 0;
            foreach (Match m in Token.Matches(relative))
            {
                // Each match must start where the last one ended, so unmatched characters fail. A
                // name needs a leading dot exactly when it is not the first segment, so ".Ch0" and
                // "Ch0 Axes" are rejected but "Ch0[0]" is accepted.
                if (m.Index != pos || (m.Groups[2].Success && m.Groups[1].Success != list.Count > 0))
                    throw new ArgumentException("Invalid Phoenix path: " + relative);
                pos = m.Index + m.Length;
                if (m.Groups[2].Success)
                {
                    list.Add(new PathSegment { Name = m.Groups[2].Value });
                }
                else
                {
                    string idx = m.Groups[3].Value;
                    // Quoted indexes lose their quotes and stay strings; others become long, and a
                    // number beyond long's range throws OverflowException.
                    list.Add(new PathSegment
                    {
                        Index = idx[0] == '"' || idx[0] == '\'' ? (object)idx.Substring(1, idx.Length - 2) : long.Parse(idx, CultureInfo.InvariantCulture)
                    });
                }
            }
            // "Ch0.Axes[0].LowerLimit" gives Ch0, Axes, index 0 and LowerLimit. Unmatched trailing
            // text or an empty path fails here.
            if (pos != relative.Length || list.Count == 0)
                throw new ArgumentException("Invalid Phoenix path: " + relative);
            return list;
        }

        public static string Join(IEnumerable<PathSegment> segments)
        {
            var sb = new StringBuilder();
            foreach (var s in segments)
            {
                if (!s.IsIndex && sb.Length > 0) sb.Append('.');
                sb.Append(s);
            }
            return sb.ToString();
        }

        private static readonly Regex Token = new Regex(@"\s*(?:(\.)?\s*([A-Za-z_\p{L}]\w*)|\[\s*(-?\d+|""[^""]*""|'[^']*')\s*\])\s*");
    }
}
