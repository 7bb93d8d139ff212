using System.Collections.Generic;
using KeraLua;

namespace LuaNet
{
    /// <summary>
    /// Paths as the callers write them: names joined by dots, with bracket indices,
    /// e.g. "Phoenix.G.Setting", "LayerParams[7].TechnicRemarks" or "a[\"b c\"]".
    /// </summary>
    internal static class LuaPath
    {
        /// <summary>
        /// Splits a path into its keys: a string for a name or quoted index, a long for a number
        /// index. Returns false for an empty or malformed path.
        /// </summary>
        public static bool Parse(string path, List<object> keys)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            int i = 0;
            while (i < path.Length)
            {
                if (path[i] == '[')
                {
                    int end = path.IndexOf(']', i);
                    if (end < 0)
                    {
                        return false;
                    }
                    string inner = path.Substring(i + 1, end - i - 1).Trim();
                    long n;
                    if (inner.Length >= 2 && (inner[0] == '"' || inner[0] == '\'') && inner[inner.Length - 1] == inner[0])
                    {
                        keys.Add(inner.Substring(1, inner.Length - 2));
                    }
                    else if (long.TryParse(inner, out n))
                    {
                        keys.Add(n);
                    }
                    else
                    {
                        return false;
                    }
                    i = end + 1;
                    continue;
                }
                if (path[i] == '.')
                {
                    if (keys.Count == 0)
                    {
                        return false;
                    }
                    i++;
                }
                int start = i;
                while (i < path.Length && path[i] != '.' && path[i] != '[')
                {
                    i++;
                }
                if (i == start)
                {
                    return false;
                }
                keys.Add(path.Substring(start, i - start).Trim());
            }
            return true;
        }

        public static void PushKey(Lua L, object key)
        {
            if (key is string)
            {
                L.PushString((string)key);
            }
            else
            {
                L.PushInteger(System.Convert.ToInt64(key));
            }
        }

        /// <summary>
        /// Pushes the table that holds the last key of the path (the globals for a one-key path)
        /// and returns that key. Returns false, with the stack as it was, when the path is
        /// malformed or a step on the way is not a table.
        /// </summary>
        public static bool PushParent(Lua L, string path, out object lastKey)
        {
            lastKey = null;
            var keys = new List<object>();
            if (!Parse(path, keys))
            {
                return false;
            }
            int top = L.GetTop();
            L.PushGlobalTable();
            for (int i = 0; i < keys.Count - 1; i++)
            {
                PushKey(L, keys[i]);
                L.GetTable(-2);
                L.Remove(-2);
                if (!L.IsTable(-1))
                {
                    L.SetTop(top);
                    return false;
                }
            }
            lastKey = keys[keys.Count - 1];
            return true;
        }

        /// <summary>
        /// Pushes the value at the path (nil when a step is missing). Returns false, pushing
        /// nothing, only for a malformed path.
        /// </summary>
        public static bool Push(Lua L, string path)
        {
            object key;
            if (!PushParent(L, path, out key))
            {
                if (key == null && Parse(path, new List<object>()))
                {
                    L.PushNil();
                    return true;
                }
                return false;
            }
            PushKey(L, key);
            L.GetTable(-2);
            L.Remove(-2);
            return true;
        }
    }
}
