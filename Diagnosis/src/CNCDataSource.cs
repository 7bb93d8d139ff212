/*
 * Collects address path strings for the diagnosis scan and checks them against the live Phoenix
 * runtime. On the file side, it reads Lua files from the base and active config directories plus
 * files listed in Lua TOC manifests. CheckPathPhoenix cuts every prefixed path out of each line
 * into a map from path to its file and line occurrences. On the runtime side, paths are resolved
 * through Phoenix accessors and objects. This tells whether a path is missing or null, names an
 * event, passes through a read-only LuaTable member, or is well formed according to
 * IsPathFormatCorrect. No method keeps state between calls.
 */
extern alias NLuaPackage;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl;
using Bravevia.Phoenix.MotionControl.Compiler;
using Bravevia.Phoenix.MotionControl.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using System.IO;
using NLuaPackage::NLua;

namespace Diagnosis
{
    public class CNCDataSource
    {
        /// <summary>
        /// The prefixes come from Phoenix, so paths found in file text are the same strings that
        /// Phoenix.GetAccessor and GetObject later resolve.
        /// </summary>
        internal const string Prefix_G = Phoenix.Prefix_G;
        internal const string Prefix_Sharp = Phoenix.Prefix_Sharp;
        internal const string Brief_Prefix_G = Phoenix.Brief_Prefix_G;
        internal static readonly string DateTimeFormat = "yyyy-MM-dd-HH-mm-ss";
        /// <summary>
        /// Segment separator at which CheckPathIsLuaTableType cuts when it walks from a path to its
        /// parents.
        /// </summary>
        internal static readonly string PathDelim = ".";

        /// <summary>
        /// 过时内置Zua的特殊标志
        /// </summary>
        internal static readonly string ObsoleteZuaTag = "$";

        /// <summary>
        /// Wrapper over Phoenix.GetObject; exceptions from the lookup reach callers, which catch
        /// them in IsInvalidKey and GetErrorKeys.
        /// </summary>
        internal static object GetObject(string item)
        {
            return Phoenix.GetObject(item);
        }

        /// <summary>
        /// 获取所有G变量
        /// </summary>
        internal static Dictionary<string, object> GS()
        {
            // Keeps only keys whose G accessor is a TopAccessor and whose sharp-prefixed path
            // resolves; the stored value is the object behind the sharp path, keyed by the bare
            // name.
            Dictionary<string, object> list = new Dictionary<string, object>();
            foreach (var key in G.GetGKeys())
            {
                object objValue;
                var access = G.GetAccessor(key);

                if (access != null && access is TopAccessor && Phoenix.TryGetObject(CNCDataSource.Prefix_Sharp + key, out objValue))
                {
                    list.Add(key, objValue);
                }
            }
            return list;
        }

        /// <summary>
        /// 获取G变量的名称
        /// </summary>
        internal static List<string> GetGKeys()
        {
            var list = new List<string>();
            // Names are sorted with the default string comparer and returned with the sharp
            // prefix; Address uses this as its memory list.
            foreach (var item in G.GetGKeys().OrderBy(item => item))
            {
                var key = CNCDataSource.Prefix_Sharp + item;
                list.Add(key);
            }
            return list;
        }

        /// <summary>
        /// 从当前环境寻址文件中获取寻址字符串
        /// </summary>
        internal static Dictionary<string, List<GFileInfo>> PathPhoenixFromFiles()
        {
            //程序Zua与配置文件内置的Zua
            var ownListFile = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.lua", SearchOption.AllDirectories);
            var configListFile = Directory.GetFiles(Runtime.Instance.Setting.ActiveConfigDir, "*.lua", SearchOption.AllDirectories);

            // Candidate files are every Lua file below the application base directory and the
            // active config directory, followed by the .ncprog and .target files listed in TOC
            // manifests.
            List<string> listFile = new List<string>();
            listFile.AddRange(ownListFile);
            listFile.AddRange(configListFile);
            listFile.AddRange(CNCDataSource.GetTocFile(new string[] { ".ncprog", ".target" }));

            // Merges in the PLC paths, already unescaped. For a path found in both sets, the PLC
            // occurrences are appended to the same list, so each key keeps all its locations.
            var glist = PathPhoenixFromFiles(listFile);
            var pathlist = PathPhoenixFromPlcFiles();
            foreach (var item in pathlist.Keys)
            {
                if (glist.ContainsKey(item))
                {
                    glist[item].AddRange(pathlist[item]);
                }
                else
                    glist.Add(item, pathlist[item]);
            }
            return glist;
        }

        /// <summary>
        /// 从Plc文件中获取寻址字符串
        /// </summary>
        internal static Dictionary<string, List<GFileInfo>> PathPhoenixFromPlcFiles()
        {
            // PLC paths may contain &quot; in place of a double quote; it is turned back into a
            // quote so these keys take the same form as keys from other files.
            var listFile = CNCDataSource.GetTocFile(new string[] { ".plc" });
            var glist = PathPhoenixFromFiles(listFile);

            var plist = new Dictionary<string, List<GFileInfo>>();
            var marks = "&quot;";
            foreach (var item in glist.Keys)
            {
                if (item.Contains(marks))
                {
                    plist.Add(item.Replace(marks, "\""), glist[item]);
                }
                else
                    plist.Add(item, glist[item]);
            }
            return plist;
        }

        /// <summary>
        /// Reads each file whole and passes on only lines that contain a prefix and do not start,
        /// after trimming, with the Lua comment marker --. Line numbers are 1-based. A comment
        /// after code on the same line is still scanned.
        /// </summary>
        private static Dictionary<string, List<GFileInfo>> PathPhoenixFromFiles(List<string> list)
        {
            Dictionary<string, List<GFileInfo>> glist = new Dictionary<string, List<GFileInfo>>();
            foreach (var file in list)
            {
                var lines = File.ReadAllLines(file);
                int lineNum = 0;
                foreach (var line in lines)
                {
                    lineNum++;
                    if (line.Contains(CNCDataSource.Prefix_G) || line.Contains(CNCDataSource.Prefix_Sharp))
                    {
                        if (!line.Trim().StartsWith("--"))
                        {
                            CheckPathPhoenix(line, file, glist, lineNum);
                        }
                    }
                }
            }
            return glist;
        }

        /// <summary>
        /// Cuts the first path out of line and records it with file and line, then recurses on the
        /// rest of the line to find further paths. The path starts at whichever prefix comes first
        /// and ends at the first delimiter found after its first character, such as a space, =,
        /// comma, bracket-free parenthesis or operator.
        /// </summary>
        private static void CheckPathPhoenix(string line, string file, Dictionary<string, List<GFileInfo>> glist, int lineNumber)
        {
            int gBeginIndex = line.IndexOf(CNCDataSource.Prefix_G);
            int gBeginIndex_2 = line.IndexOf(CNCDataSource.Prefix_Sharp);
            if (gBeginIndex == -1 && gBeginIndex_2 == -1)
            {
                return;
            }
            if (gBeginIndex_2 >= 0)
            {
                if (gBeginIndex < 0)
                {
                    gBeginIndex = gBeginIndex_2;
                }
                if (gBeginIndex_2 < gBeginIndex)
                {
                    gBeginIndex = gBeginIndex_2;
                }
            }
            int length = line.Length;
            int index = line.IndexOfAny(new char[] { ' ', '=', ',', ';', '　', '\t', '/', '\\', '(', ')', '\0', '<', '>', '+', '*' }, gBeginIndex + 1);
            //fixed  ex: G.CNC.DI.u[1]
            if (index == -1)
                index = line.Length;
            string key = line.Substring(gBeginIndex, index - gBeginIndex).Trim();
            // If the cut path holds an index, walks the line from its first [ counting bracket
            // depth and stops at the first position at or past the cut end where depth is back to
            // 0. For a[f(1)] the cut ends at ( and the walk extends the key through the matching
            // ]. For a[1] followed by a space, the stop equals the cut end and the key is
            // unchanged. An unclosed bracket makes the key run to the end of the line.
            var index_2 = key.IndexOf("[");
            if (index_2 != -1)
            {
                int currentDepth = 0;
                int i = gBeginIndex + index_2;
                for (; i < line.Length; i++)
                {
                    if (line[i] == ']')
                        currentDepth--;
                    else if (line[i] == '[')
                        currentDepth++;
                    if (currentDepth == 0 && index_2 >= key.Length)
                        break;
                    index_2++;
                }
                if (i == line.Length)
                    key = line.Substring(gBeginIndex, i - gBeginIndex);
                else if (i > index)
                    key = line.Substring(gBeginIndex, i - gBeginIndex + 1).Trim();
            }
            // A closing quote attached to the path, as when it sits inside a quoted string, is
            // dropped.
            if (key.EndsWith("\""))
                key = key.Substring(0, key.Length - 1);
            if (glist.ContainsKey(key))
            {
                glist[key].Add(new GFileInfo(lineNumber, file));
            }
            else
            {
                var list = new List<GFileInfo>();
                list.Add(new GFileInfo(lineNumber, file));
                glist.Add(key, list);
            }
            // Recursion restarts at the first delimiter, not at the end of an extended key, so
            // paths inside an index expression are recorded too. It stops once that delimiter is
            // the last character or the path ran to the end of the line.
            if (index < length - 1)
            {
                CheckPathPhoenix(line.Substring(index), file, glist, lineNumber);
            }
        }

        /// <summary>
        /// 检测寻址对象是否可用
        /// </summary>
        internal static List<string> GetErrorKeys(List<string> list)
        {
            // Returns null, not an empty list, for empty input, and skips empty keys. Prefixed
            // keys are reported as an invalid address when no accessor exists, or as null when a
            // readable member yields null. Other keys are reported when GetObject gives null. Each
            // entry is the key, a message and \r. A GetForbidException leaves the key out, and any
            // other exception adds its message.
            if (list.Count == 0)
            {
                return null;
            }
            var returnValue = new List<string>();
            foreach (var key in list)
            {
                if (!string.IsNullOrEmpty(key))
                {
                    if (key.Contains(CNCDataSource.Prefix_G) || key.Contains(CNCDataSource.Prefix_Sharp))
                    {
                        try
                        {
                            var mem = Phoenix.GetAccessor(key);
                            if (mem == null)
                            {
                                returnValue.Add(key + " : 无效寻址 \r");
                                continue;
                            }
                            if (mem.CanRead && GetObject(key) == null)
                            {
                                returnValue.Add(key + " : null \r");
                            }
                            continue;
                        }
                        catch (GetForbidException)
                        {
                            continue;
                        }
                        catch (Exception ex)
                        {
                            returnValue.Add(key + " : " + ex.Message + " \r");
                            continue;
                        }
                    }
                    else
                    {
                        try
                        {
                            if (GetObject(key) == null)
                            {
                                returnValue.Add(key + " : null \r");
                            }
                            continue;
                        }
                        catch (GetForbidException)
                        {
                            continue;
                        }
                        catch (Exception ex)
                        {
                            returnValue.Add(key + " : " + ex.Message + " \r");
                        }
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// 检测错误字符是否可用
        /// </summary>
        internal static bool IsInvalidKey(string item)
        {
            // True for an empty key, for a prefixed key with no accessor or whose readable value
            // is null, for an unprefixed key whose object is null, and whenever the lookup throws.
            // A prefixed member that cannot be read is judged by its accessor alone and counts as
            // valid.
            if (string.IsNullOrEmpty(item))
            {
                return true;
            }
            if (item.Contains(CNCDataSource.Prefix_G) || item.Contains(CNCDataSource.Prefix_Sharp))
            {
                try
                {
                    var mem = Phoenix.GetAccessor(item);
                    if (mem == null)
                    {
                        return true;
                    }
                    if (mem.CanRead && GetObject(item) == null)
                    {
                        return true;
                    }
                    return false;
                }
                catch (Exception)
                {
                    return true;
                }
            }
            else
            {
                try
                {
                    if (GetObject(item) == null)
                    {
                        return true;
                    }
                }
                catch (Exception)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 检测事件寻址
        /// </summary>
        internal static bool IsEventPath(string item)
        {
            // Splits at the last dot into parent path and member name, then asks reflection
            // whether the parent object's runtime type has a public event of that name. For
            // example, A.B.Changed checks for an event Changed on the object at A.B. A path
            // without a dot or with an unresolvable parent is not an event.
            var lastPointIndex = item.LastIndexOf('.');
            if (lastPointIndex == -1)
            {
                return false;
            }
            var parentPath = item.Substring(0, lastPointIndex);
            var eventName = item.Substring(lastPointIndex + 1, item.Length - lastPointIndex - 1);
            var parentItem = Phoenix.GetObject(parentPath);
            if (parentItem == null)
            {
                return false;
            }

            if (parentItem.GetType().GetEvent(eventName) == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 检测寻址路径是否可能是列表类型(寻址能进，而最后一个元素是列表类型)
        /// </summary>
        internal static bool CheckPathIsLuaTableType(string objectPath)
        {
            // Walks from the full path towards the root by dropping the last dot segment and asks
            // IsLuatableType at each level, so X.a.b.c tests X.a.b.c, then X.a.b, then X.a and so
            // on. The walk ends at the bare G prefix, at Phoenix.G, or after testing a level with
            // no dot left. Paths starting with neither prefix give false.
            var path = objectPath;
            if (path.StartsWith(CNCDataSource.Prefix_G) || path.StartsWith(CNCDataSource.Prefix_Sharp))
            {
                while (!path.Equals(CNCDataSource.Prefix_G))
                {
                    if (IsLuatableType(path))
                        return true;
                    var cutIndex = path.LastIndexOf(PathDelim);
                    if (cutIndex == -1)
                        break;
                    path = path.Substring(0, cutIndex);
                    if (path.Equals("Phoenix.G"))
                        break;
                }
            }
            return false;
        }

        /// <summary>
        /// Only a resolvable, non-writable member whose member type is named LuaTable counts; a
        /// writable LuaTable member returns false.
        /// </summary>
        private static bool IsLuatableType(string item)
        {
            if (IsInvalidKey(item))
                return false;
            var val = Phoenix.GetAccessor(item);
            if (val == null || val.CanWrite)
            {
                return false;
            }
            if (val.MemberType.Name.Equals("LuaTable"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 检测是否A变量
        /// </summary>
        internal static bool IsSharpVar(string item)
        {
            // True when the key starts with the sharp prefix and its character at index 1 is a
            // digit from 0 to 9.
            return item.StartsWith(CNCDataSource.Prefix_Sharp) && item.Length > 1 && item[1] >= '0' && item[1] <= '9';
        }

        /// <summary>
        /// 获取所有已过时内置Zua函数
        /// </summary>
        internal static List<string> GetObsoleteZuaFunctions()
        {
            // Scans Lua files under the PE folder of the base directory. A line that, once
            // trimmed, starts with -- @local and holds two $ tags contributes the trimmed text
            // between the first and last tag: -- @local $foo$ gives foo. Names are deduplicated by
            // exact match and kept in first-seen order.
            List<string> zuaFuncs = new List<string>();
            var ownListFile = Directory.GetFiles(string.Format("{0}{1}", AppDomain.CurrentDomain.BaseDirectory, "PE"), "*.lua", SearchOption.AllDirectories);
            List<string> tmpList = new List<string>();
            tmpList.AddRange(ownListFile);

            foreach (var file in tmpList)
            {
                var lines = File.ReadAllLines(file);
                foreach (var line in lines)
                {
                    if (line.Trim().StartsWith("-- @local"))
                    {
                        var firstIndex = line.IndexOf(ObsoleteZuaTag);
                        var lastIndex = line.LastIndexOf(ObsoleteZuaTag);
                        if (lastIndex != -1 && firstIndex != lastIndex)
                        {
                            var zuaFunc = line.Substring(firstIndex + 1, lastIndex - firstIndex - 1);
                            if (!string.IsNullOrEmpty(zuaFunc) && !zuaFuncs.Contains(zuaFunc.Trim()))
                            {
                                zuaFuncs.Add(zuaFunc.Trim());
                            }
                        }
                    }
                }
            }

            return zuaFuncs;
        }

        /// <param name="patterns">pattern为类似".bin",".ncprog"的字符串数组</param>
        internal static List<string> GetTocFile(string[] patterns)
        {
            // Reads the Lua table Tocs.__TocFiles, whose LuaTable entries hold a TOC name at index
            // 1 and its directory at index 2. For each TOC whose name.toc file exists in that
            // directory, it reads Tocs.<name>.Manifest. Each manifest value whose extension is
            // listed in patterns is returned as a full path relative to that TOC's directory.
            // Extension matching is exact and case-sensitive, so .PLC does not match .plc.
            var TocFileTable = Bravevia.Phoenix.Framework.LuaRuntime.MainLua.GetTableItemsByPath("Tocs.__TocFiles");
            var TocsDict = new Dictionary<string, string>();
            var list = new List<string>();
            foreach (var item in TocFileTable)
            {
                var Key_value = item.Value as LuaTable;
                if (Key_value != null)
                {
                    // Entries that are not LuaTables are skipped.
                    TocsDict.Add(Key_value[1].ToString(), Key_value[2].ToString());
                }
            }
            foreach (var toc in TocsDict)
            {

                if (File.Exists(Path.GetFullPath(Path.Combine(toc.Value, toc.Key + ".toc"))))
                {
                    var Table = LuaRuntime.MainLua.GetTableItemsByPath(string.Format("Tocs.{0}.Manifest", toc.Key));
                    if (Table != null)
                    {
                        var items = Table.Where(pair => patterns.Contains(Path.GetExtension(pair.Value.ToString())));
                        if (items.Count() > 0)
                        {
                            foreach (var item in Table)
                            {
                                if (patterns.Contains(Path.GetExtension(item.Value.ToString())))
                                {
                                    list.Add(Path.GetFullPath(Path.Combine(toc.Value, string.Format("{0}", item.Value))));
                                }
                            }
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 检查格式是否正确
        /// </summary>
        internal static bool IsPathFormatCorrect(string path, ref List<PathItem> address)
        {
            // Parses path into segments in address while checking its syntax. address is cleared
            // first, and on failure may still hold the segments parsed before the error. A path
            // must start with a letter, _ or # and end with a letter, digit, _ or ]. Dotted names
            // and quoted bracket keys become name segments, and unquoted bracket contents must be
            // integers, which become index segments. A name that parses as an integer, such as .12
            // or ["12"], is rejected.
            address.Clear();
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            var tmp = path.Trim();
            char firstChar = tmp[0];
            char lastChar = tmp[tmp.Length - 1];

            bool correctFirstChar = (firstChar >= 'A' && firstChar <= 'Z') || (firstChar >= 'a' && firstChar <= 'z') || (firstChar == '_') || (firstChar == '#');
            bool correctLastChar = (lastChar >= 'A' && lastChar <= 'Z') || (lastChar >= 'a' && lastChar <= 'z') || (lastChar == ']') || (lastChar >= '0' && lastChar <= '9') || (lastChar == '_');

            if (!correctFirstChar || !correctLastChar)
            {
                return false;
            }

            int currentDepth = 0;
            // Starts as a digit so that a first dot or [ is not treated as following a . or ].
            char lastValidChar = '0';

            // A leading # becomes its own sharp-prefix segment and is cut off, so the Path of each
            // later segment excludes it.
            if (firstChar == '#')
            {
                address.Add(new PathItem { Path = CNCDataSource.Prefix_Sharp, IsIndex = false, Key = CNCDataSource.Prefix_Sharp, KeyString = CNCDataSource.Prefix_Sharp });
                tmp = tmp.Substring(1, tmp.Length - 1);
            }

            System.Text.StringBuilder sb = new StringBuilder();
            var length = tmp.Length;
            // Worked example a.b[2]: the dot at i=1 adds name a with Path a, and the [ at i=3 adds
            // name b with Path a.b and opens depth 1. The ] then adds index 2 with Path a.b[2].
            // Since sb is left empty, the result is true with three segments.
            for (int i = 0; i < length; i++)
            {
                var item = tmp[i];
                if (currentDepth < 0)
                {
                    return false;
                }
                switch (item)
                {
                    // Inside brackets a backslash is dropped from the collected key rather than
                    // appended.
                    case '\\':
                        if (currentDepth == 0)
                        {
                            //转义符不能出现在第一个 "["后 "."前"
                            return false;
                        }
                        break;
                    case '\'':
                    case '\"':
                        {
                            if (currentDepth == 0)
                            {
                                //值不能出现引号
                                return false;
                            }
                            else
                            {
                                sb.Append(item);
                                break;
                            }
                        }
                    case '.':
                        // At top level, a dot right after a dot fails. A dot after ] only clears
                        // sb, because the bracket already added its segment. Otherwise, the text
                        // since the previous separator becomes a name segment. Inside brackets the
                        // dot is part of the key.
                        if (currentDepth == 0)
                        {
                            //不能出现."
                            //不能出现]."
                            if (lastValidChar == '.')
                            {
                                return false;
                            }
                            else if (lastValidChar == ']')
                            {
                                sb.Clear();
                            }
                            else
                            {
                                var inValidString = sb.ToString().Trim();
                                if (string.IsNullOrEmpty(inValidString))
                                {
                                    return false;
                                }
                                //不能出现.12这种数值
                                int number;
                                if (int.TryParse(inValidString, out number))
                                {
                                    return false;
                                }

                                address.Add(new PathItem { Path = tmp.Substring(0, i).Trim(), IsIndex = false, Key = inValidString, KeyString = inValidString });
                                sb.Clear();
                            }
                        }
                        else
                        {
                            sb.Append(item);
                        }
                        break;
                    case '[':
                        if (currentDepth == 0)
                        {
                            // Chained indexes such as a[1][2] open the next bracket without adding
                            // a name; the break skips the shared depth increment below, so depth
                            // still rises by exactly one.
                            if (lastValidChar == ']')
                            {
                                sb.Clear();
                                currentDepth++;
                                break;
                            }
                            else
                            {
                                var inValidString = sb.ToString().Trim();
                                if (string.IsNullOrEmpty(inValidString))
                                {
                                    return false;
                                }
                                //不能出现.12这种数值
                                int number;
                                if (int.TryParse(inValidString, out number))
                                {
                                    return false;
                                }

                                address.Add(new PathItem { Path = tmp.Substring(0, i).Trim(), IsIndex = false, Key = inValidString, KeyString = inValidString });
                                sb.Clear();
                            }
                        }
                        else
                        {
                            sb.Append(item);
                        }
                        currentDepth++;
                        break;
                    case ']':
                        currentDepth--;
                        if (currentDepth < 0)
                        {
                            return false;
                        }
                        if (currentDepth == 0)
                        {
                            var inValidString = sb.ToString().Trim();
                            if (string.IsNullOrEmpty(inValidString))
                            {
                                return false;
                            }

                            // First and last characters come from the untrimmed sb, so a quote
                            // must sit right against the brackets, as in a["x"], to be read as a
                            // quoted key. A quote at either end needs the same quote at the other
                            // end.
                            var firstSubChar = sb[0];
                            var lastSubChar = sb[sb.Length - 1];
                            //带"字符串
                            if (firstSubChar == '\'' || firstSubChar == '\"' || lastSubChar == '\'' || lastSubChar == '\"')
                            {
                                if (firstSubChar != lastSubChar)
                                {
                                    return false;
                                }
                                sb.Remove(0, 1);
                                sb.Remove(sb.Length - 1, 1);
                                var validString = sb.ToString().Trim();
                                if (string.IsNullOrEmpty(validString))
                                {
                                    return false;
                                }
                                //不能出现["12"]这种数值
                                int number;
                                if (int.TryParse(validString, out number))
                                {
                                    return false;
                                }
                                address.Add(new PathItem { Path = tmp.Substring(0, i + 1).Trim(), IsIndex = false, Key = validString, KeyString = validString });
                                sb.Clear();
                            }
                            else //非带"字符串
                            {
                                int number;
                                if (!int.TryParse(inValidString, out number))
                                {
                                    return false;
                                }
                                // Unquoted bracket content must parse as an int; the segment
                                // stores the number as Key and the original text as KeyString.
                                address.Add(new PathItem { Path = tmp.Substring(0, i + 1).Trim(), IsIndex = true, Key = number, KeyString = inValidString });
                                sb.Clear();
                            }
                        }
                        else
                        {
                            sb.Append(item);
                        }
                        break;
                    default:
                        sb.Append(item);
                        break;
                }
                //记录最后一个合法字符
                lastValidChar = item;
            }

            //对]作判定
            if (currentDepth != 0)
            {
                return false;
            }

            //对最后一个.后面作判定
            if (sb.Length > 0)
            {
                // Text after the last separator becomes the final name segment; its Path is the
                // whole path after any #, and its key is not trimmed, unlike earlier segments.
                var inValidString = sb.ToString();
                //不能出现.12这种数值
                int number;
                if (int.TryParse(inValidString, out number))
                {
                    return false;
                }
                address.Add(new PathItem { Path = tmp.Substring(0, length), IsIndex = false, Key = inValidString, KeyString = inValidString });
                sb.Clear();
            }

            return true;
        }
    }

}
