/*
 * Builds an axis map as an int array in which -1 marks a cleared entry. ConvertMapToList parses
 * "[i]=v" text. GetLuaMap reads Worker.Map from the raw Lua stack through ReadNumberByName and
 * ReadNumberByIndex, which push a key and leave GetNumber to fetch and pop it, so each read leaves
 * the stack as it found it.
 */
using System.Text.RegularExpressions;
using LuaNet;

namespace Bravevia.Phoenix.NcCore
{
    internal static class ConvertHelper
    {
        public static bool ConvertMapToList(string mapString,ref int[] map)
        {
            // 初始化点位图，将每个值都设置为 -1(消除轴)
            for (int i = 0; i < map.Length; i++)
            {
                map[i] = -1;
            }

            mapString = mapString.Replace(" ", string.Empty); // 用空字符替换字符串中的空格
            // Example: "[0]=2, [3]=-1,[9]=1" on a map of length 4 gives {2,-1,-1,-1} and true;
            // index 9 is out of range and skipped.
            string pattern = @"\[-?\d+\]=-?\d+"; // 用于匹配：形同[5]=-1或者[5]=3这样的字符串
            MatchCollection mc = Regex.Matches(mapString, pattern);
            for (int i = 0; i < mc.Count; i++)
            {
                string indexStr = Regex.Replace(mc[i].Value, @"\]=-?\d+", string.Empty).Replace("[", string.Empty); // 得到索引
                // 例如：字符串"[23]=2"，得到的索引字符串为"23"
                string valStr = Regex.Replace(mc[i].Value, @"\[\d+\]=", string.Empty);                              // 得到值
                // 例如：字符串"[23]=2"，得到的值字符串为"2"
                int index, val;
                int.TryParse(indexStr, out index);
                if (index >= 0 && index < map.Length)
                {
                    int.TryParse(valStr, out val);
                    if (val < -1 || val >= map.Length)
                    {
                        // Returns at the first bad value with earlier entries already written; for
                        // example, "[0]=1,[1]=7" on length 4 leaves map[0] at 1.
                        return false;
                    }
                    map[index] = val;
                }
            }
            return true;
        }

        public static int[] GetLuaMap(System.IntPtr luaState)
        {
            CLuaDLL.GetGlobal(luaState, "Worker");
            // This is -1 when Worker is not a table or NumofAxis is not a number, and new int[-1]
            // then throws.
            int NumofAxis = ReadNumberByName(luaState, "NumofAxis");

            CLuaDLL.GetField(luaState, -1, "Map");
            int[] map = new int[NumofAxis];
            for (int i = 0; i < NumofAxis; i++)
            {
                int idx = ReadNumberByIndex(luaState, i); //获得map表内的数据
                // Keys 0 to NumofAxis-1 are read. Values below -1 leave the slot at 0, and a
                // missing or non-number entry comes back as -1.
                if (idx>=-1)   //点位合法：不小于-1
                    map[i] = idx;
            }
            // Pops Map and Worker, pushed by GetGlobal.
            CLuaDLL.Pop(luaState, 2);

            return map;
        }

        public static int ReadNumberByName(System.IntPtr luaState, string name)
        {
            if (!CLuaDLL.IsTable(luaState, -1))
                return -1;
            CLuaDLL.PushString(luaState, name);
            return GetNumber(luaState);
        }
        public static int ReadNumberByIndex(System.IntPtr luaState, int index)
        {
            if (!CLuaDLL.IsTable(luaState, -1))
                return -1;
            CLuaDLL.PushInteger(luaState, index);
            return GetNumber(luaState);
        }

        public static int GetNumber(System.IntPtr luaState)
        {
            // Pops the key the caller pushed and pushes table[key]; the table is at -2 only
            // because exactly one key sits above it.
            CLuaDLL.GetTable(luaState, -2);

            if (!CLuaDLL.IsNumber(luaState, -1))
            {
                CLuaDLL.Pop(luaState, 1);
                return -1;
            }
            double v = CLuaDLL.ToNumber(luaState, -1);
            CLuaDLL.Pop(luaState, 1);
            // Truncates toward zero, so 2.9 becomes 2; a stored -1 looks the same as the
            // missing-value result.
            return (int)v;
        }
    }
}
