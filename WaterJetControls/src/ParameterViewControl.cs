/*
 * Grouping support for the parameter list, plus a helper that turns text into uppercase initial
 * letters. ParameterGroupDescription holds ParameterGroupInfo records, each tying a parameter path
 * to a group name and a tag list. It names an item's group by finding the record whose Path equals
 * the item's Path. LaserChineseForPY maps each character to one letter by encoding it with the
 * default encoding and comparing its first two bytes against fixed ranges.
 */
namespace WaterJetControls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Xml.Linq;

    /// <summary>
    /// 参数组信息描述。
    /// </summary>
    public class ParameterGroupDescription : GroupDescription
    {
        /// <summary>
        /// 组描述信息集合。
        /// </summary>
        public List<ParameterGroupInfo> Infos = new List<ParameterGroupInfo>();

        /// <summary>
        /// 获取组名。
        /// </summary>
        /// <param name="item">项。</param>
        /// <param name="level">等级。</param>
        /// <param name="culture">文化。</param>
        /// <returns>返回组名。</returns>
        public override object GroupNameFromItem(object item, int level, System.Globalization.CultureInfo culture)
        {
            // Items of any other type get a null group name, and so do contexts with no matching
            // record.
            if (!(item is LaserParameterContext context))
            {
                return null;
            }

            // Lookup takes the first match, so when paths are duplicated the later records are
            // never used.
            var group = Infos.Find(o => o.Path.Equals(context.Path));
            return group != null ? group.Group : null;
        }

        /// <summary>
        /// 判断名称是否匹配。
        /// </summary>
        /// <param name="groupName">组名。</param>
        /// <param name="itemName">项名称。</param>
        /// <returns>值，是否匹配。</returns>
        public override bool NamesMatch(object groupName, object itemName)
        {
            // Two strings match only with ordinal, case-sensitive equality. Any other pair falls
            // back to object.Equals, so two nulls match.
            if (groupName is string groupNameX && itemName is string itemNameX)
            {
                return string.Equals(groupNameX, itemNameX, StringComparison.Ordinal);
            }
            else
            {
                return object.Equals(groupName, itemName);
            }
        }
    }

    /// <summary>
    /// 参数组信息描述。
    /// </summary>
    public class ParameterGroupInfo
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="paramTags">参数标签。</param>
        public ParameterGroupInfo(string paramTags)
        {
            // A null, empty or whitespace argument keeps the default Tags list ["All"]. Otherwise
            // the split list replaces it: " x, y " gives ["x","y"], and "a,,b" keeps an empty
            // middle entry.
            if (!string.IsNullOrWhiteSpace(paramTags))
            {
                var tags = paramTags.Split(',').ToList();

                for (int i = 0; i < tags.Count; i++)
                {
                    tags[i] = tags[i].Trim();
                }

                Tags = tags;
            }
        }

        /// <summary>
        /// 参数路径。
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// 参数组。
        /// </summary>
        public string Group { get; set; }

        /// <summary>
        /// 参数标签。
        /// </summary>
        public List<string> Tags { get; set; } = new List<string> { "All" };
    }

    /// <summary>
    /// 类 LaserChineseForPY 中文转拼音。
    /// </summary>
    internal static class LaserChineseForPY
    {
        /// <summary>
        /// 获取字符拼音的首字母。
        /// </summary>
        /// <param name="str">字符串。</param>
        /// <returns>返回拼音首字母。</returns>
        internal static string GetFirstCharString(string str)
        {
            // Each character is converted on its own and the results are joined and uppercased. An
            // empty string gives an empty result, and a null one throws when ToCharArray is
            // called.
            string PYValue = string.Empty;
            char[] array = str.ToCharArray();
            foreach (var c in array)
            {
                PYValue += LaserChineseForPY.GetFirstChar(c.ToString());
            }

            return PYValue.ToUpper();
        }

        /// <summary>
        /// 中文转拼音。
        /// </summary>
        /// <param name="c">需要转换的字符。</param>
        /// <returns>值。</returns>
        internal static string GetFirstChar(string c)
        {
            long result;
            byte[] array = System.Text.Encoding.Default.GetBytes(c);
            // A character that encodes to a single byte is returned uppercased as is.
            if (array.Length == 1)
            {
                return c.ToUpper();
            }

            // Only the first two bytes count. For example, bytes 200 and 10 give 200*256+10 =
            // 51210, which lies in the range that returns "Q".
            int i1 = array[0];
            int i2 = array[1];
            result = i1 * 256 + i2;
            if (result >= 45217 && result <= 45252)
            {
                return "A";
            }

            if (result >= 45253 && result <= 45760)
            {
                return "B";
            }

            if (result >= 45761 && result <= 46317)
            {
                return "C";
            }

            if (result >= 46318 && result <= 46825)
            {
                return "D";
            }

            if (result >= 46826 && result <= 47009)
            {
                return "E";
            }

            if (result >= 47010 && result <= 47296)
            {
                return "F";
            }

            if (result >= 47297 && result <= 47613)
            {
                return "G";
            }

            if (result >= 47614 && result <= 48118)
            {
                return "H";
            }

            if (result >= 48119 && result <= 49061)
            {
                return "J";
            }

            if (result >= 49062 && result <= 49323)
            {
                return "K";
            }

            if (result >= 49324 && result <= 49895)
            {
                return "L";
            }

            if (result >= 49896 && result <= 50370)
            {
                return "M";
            }

            if (result >= 50371 && result <= 50613)
            {
                return "N";
            }

            if (result >= 50614 && result <= 50621)
            {
                return "O";
            }

            if (result >= 50622 && result <= 50905)
            {
                return "P";
            }

            if (result >= 50906 && result <= 51386)
            {
                return "Q";
            }

            if (result >= 51387 && result <= 51445)
            {
                return "R";
            }

            if (result >= 51446 && result <= 52217)
            {
                return "S";
            }

            if (result >= 52218 && result <= 52697)
            {
                return "T";
            }

            if (result >= 52698 && result <= 52979)
            {
                return "W";
            }

            if (result >= 52980 && result <= 53680)
            {
                return "X";
            }

            if (result >= 53689 && result <= 54480)
            {
                return "Y";
            }

            if (result >= 54481 && result <= 55289)
            {
                return "Z";
            }

            // A value outside every range, including any gap between ranges, gives "?".
            return "?";
        }
    }
}
