using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using KeraLua;

namespace LuaNet
{
    /// <summary>
    /// A raw Lua 5.4 state read and written table by table. The current table is the table on the
    /// stack top, else the globals: Enter pushes a field of it (Leave pops it, also after a failed
    /// Enter); Read/Write act on its fields by name, or by index as written in the script
    /// ({[0]=5,[1]=7} is read at 0 and 1). GetValue/SetValue take a path from the globals.
    /// The state itself (LuaState) is for the C API calls in CLuaDLL.
    /// </summary>
    public class CLua : IDisposable
    {
        private readonly Lua L;

        public CLua()
        {
            NativeLua.Load();
            L = new Lua();
        }

        public IntPtr LuaState
        {
            get { return L.Handle; }
        }

        /// <summary>When false (the default) Write and SetValue only change fields that exist.</summary>
        public bool m_bAllWrite { get; set; }

        /// <summary>The data of the globals (numbers, strings, booleans, tables) as Lua text.</summary>
        public string Get_G_String
        {
            get
            {
                L.PushGlobalTable();
                // A fresh set per call. The globals table goes in first, so _G._G and any other
                // way back to the globals is left out.
                var text = Serialize(new HashSet<IntPtr>());
                L.Pop(1);
                return text;
            }
        }

        public bool FindTable(string tableName)
        {
            return IsTableField(tableName);
        }

        public bool FindTable(int index)
        {
            return IsTableField(index);
        }

        public bool Enter(string tableName)
        {
            PushField(tableName);
            // The field stays pushed whatever its type. When it is no table, Current no longer
            // sees a table on top, so Read and Write act on the globals until Leave pops it.
            return L.IsTable(-1);
        }

        public bool Enter(int index)
        {
            PushField(index);
            return L.IsTable(-1);
        }

        public void Leave()
        {
            // Leave on an empty stack does nothing.
            if (L.GetTop() > 0)
            {
                L.Pop(1);
            }
        }

        /// <summary>
        /// Field always pushes the field and returns true, and each Take method pops it, so the
        /// stack ends as before. On a type mismatch the Take method returns false and leaves the
        /// ref value untouched.
        /// </summary>
        public bool Read(ref bool b, string name) { return TakeBool(Field(name), ref b); }
        public bool Read(ref bool b, int name) { return TakeBool(Field(name), ref b); }
        public bool Read(ref double v, string name, double min, double max) { return TakeNumber(Field(name), ref v, min, max); }
        public bool Read(ref double v, int name, double min, double max) { return TakeNumber(Field(name), ref v, min, max); }
        /// <summary>
        /// The range is checked on the double before the cast truncates toward zero. With max 10, a
        /// value of 10.5 fails, while 9.9 passes and reads as 9.
        /// </summary>
        public bool Read(ref int v, string name, double min, double max) { double d = 0; return ToInt(TakeNumber(Field(name), ref d, min, max), d, ref v); }
        public bool Read(ref int v, int name, double min, double max) { double d = 0; return ToInt(TakeNumber(Field(name), ref d, min, max), d, ref v); }
        public bool Read(ref uint v, string name, double min, double max) { double d = 0; return ToUInt(TakeNumber(Field(name), ref d, min, max), d, ref v); }
        public bool Read(ref uint v, int name, double min, double max) { double d = 0; return ToUInt(TakeNumber(Field(name), ref d, min, max), d, ref v); }
        public bool Read(ref double v, string name) { return TakeNumber(Field(name), ref v); }
        public bool Read(ref double v, int name) { return TakeNumber(Field(name), ref v); }
        public bool Read(ref int v, string name) { double d = 0; return ToInt(TakeNumber(Field(name), ref d), d, ref v); }
        public bool Read(ref int v, int name) { double d = 0; return ToInt(TakeNumber(Field(name), ref d), d, ref v); }
        public bool Read(ref uint v, string name) { double d = 0; return ToUInt(TakeNumber(Field(name), ref d), d, ref v); }
        public bool Read(ref uint v, int name) { double d = 0; return ToUInt(TakeNumber(Field(name), ref d), d, ref v); }

        /// <summary>A string (or number) field, cut to at most length characters.</summary>
        public bool Read(ref string v, int length, string name) { return TakeString(Field(name), ref v, length); }
        public bool Read(ref string v, int length, int name) { return TakeString(Field(name), ref v, length); }
        public bool Read(ref IntPtr v, int index) { return TakeUserData(Field(index), ref v); }
        public bool Read(ref IntPtr v, string name) { return TakeUserData(Field(name), ref v); }

        /// <summary>
        /// Unless m_bAllWrite is set, writing a field that is nil returns false and stores nothing.
        /// </summary>
        public bool Write(bool v_, string pszVar_) { return WriteField(pszVar_, () => L.PushBoolean(v_)); }
        public bool Write(bool v_, int pszVar_) { return WriteField(pszVar_, () => L.PushBoolean(v_)); }
        public bool Write(double v_, string pszVar_) { return WriteField(pszVar_, () => L.PushNumber(v_)); }
        public bool Write(double v_, int pszVar_) { return WriteField(pszVar_, () => L.PushNumber(v_)); }
        public bool Write(string pszBuffer_, string pszVar_) { return WriteField(pszVar_, () => L.PushString(pszBuffer_)); }
        public bool Write(string pszBuffer_, int pszVar_) { return WriteField(pszVar_, () => L.PushString(pszBuffer_)); }
        public bool Write(IntPtr v, string name) { return WriteField(name, () => L.PushLightUserData(v)); }
        public bool Write(IntPtr v, int index) { return WriteField(index, () => L.PushLightUserData(v)); }

        /// <summary>
        /// A missing step reads as nil, so these return false and leave value as it was. The stack
        /// is unchanged either way.
        /// </summary>
        public bool GetValue(string path, ref double value) { return TakeNumber(LuaPath.Push(L, path), ref value); }
        public bool GetValue(string path, ref int value) { double d = 0; return ToInt(TakeNumber(LuaPath.Push(L, path), ref d), d, ref value); }
        public bool GetValue(string path, ref uint value) { double d = 0; return ToUInt(TakeNumber(LuaPath.Push(L, path), ref d), d, ref value); }
        public bool GetValue(string path, ref bool value) { return TakeBool(LuaPath.Push(L, path), ref value); }
        public bool GetValue(string path, int size, ref string value) { return TakeString(LuaPath.Push(L, path), ref value, size); }

        /// <summary>
        /// The int and uint overloads push a Lua integer; the double overload pushes a float.
        /// </summary>
        public bool SetValue(string path, double value) { return StorePath(path, () => L.PushNumber(value)); }
        public bool SetValue(string path, int value) { return StorePath(path, () => L.PushInteger(value)); }
        public bool SetValue(string path, uint value) { return StorePath(path, () => L.PushInteger(value)); }
        public bool SetValue(string path, bool value) { return StorePath(path, () => L.PushBoolean(value)); }
        public bool SetValue(string path, string value) { return StorePath(path, () => L.PushString(value)); }

        /// <summary>Empties the stack, leaving every entered table.</summary>
        public bool PopAll()
        {
            // Tables pushed by Enter are dropped too, so Read and Write then act on the globals.
            L.SetTop(0);
            return true;
        }

        /// <summary>The table under the key of the current table as Lua text, or null when it is not a table.</summary>
        public string GetTableString(string key)
        {
            PushField(key);
            // The field is popped whether or not it is a table.
            var text = L.IsTable(-1) ? Serialize(new HashSet<IntPtr>()) : null;
            L.Pop(1);
            return text;
        }

        /// <summary>Splits "a.b[2]" into its keys ("a", "b", 2L); false for a malformed path.</summary>
        public bool ParsePath(string str, ref List<object> address)
        {
            // address is replaced, not appended to. After a false return it may hold the keys read
            // before the error.
            address = new List<object>();
            return LuaPath.Parse(str, address);
        }

        /// <summary>
        /// A value by path, typed by the flag: 'b' bool, 'd' or 'f' double, 'i' int, 'u' uint,
        /// 's' string. Reads null when absent.
        /// </summary>
        public object this[string fullPath, char flag]
        {
            get
            {
                switch (flag)
                {
                    case 'b': { bool v = false; return GetValue(fullPath, ref v) ? (object)v : null; }
                    case 'd':
                    case 'f': { double v = 0; return GetValue(fullPath, ref v) ? (object)v : null; }
                    case 'i': { int v = 0; return GetValue(fullPath, ref v) ? (object)v : null; }
                    case 'u': { uint v = 0; return GetValue(fullPath, ref v) ? (object)v : null; }
                    // int.MaxValue as the length, so the string is never cut.
                    case 's': { string v = null; return GetValue(fullPath, int.MaxValue, ref v) ? v : null; }
                    default: throw new ArgumentException("Unknown flag " + flag, "flag");
                }
            }
            set
            {
                switch (flag)
                {
                    // The result of SetValue is dropped. Without m_bAllWrite, setting a path whose
                    // field is nil does nothing and reports nothing. Convert throws for a value it
                    // cannot convert.
                    case 'b': SetValue(fullPath, Convert.ToBoolean(value)); break;
                    case 'd':
                    case 'f': SetValue(fullPath, Convert.ToDouble(value)); break;
                    case 'i': SetValue(fullPath, Convert.ToInt32(value)); break;
                    case 'u': SetValue(fullPath, Convert.ToUInt32(value)); break;
                    case 's': SetValue(fullPath, Convert.ToString(value)); break;
                    default: throw new ArgumentException("Unknown flag " + flag, "flag");
                }
            }
        }

        public void Dispose()
        {
            L.Dispose();
        }

        /// <summary>The stack index of the current table, pushing the globals when the top is no table.</summary>
        private int Current()
        {
            // A caller that gets back an index above the old top must remove the pushed globals.
            int top = L.GetTop();
            if (top > 0 && L.IsTable(top))
            {
                return top;
            }
            L.PushGlobalTable();
            return L.GetTop();
        }

        private void PushField(object key)
        {
            int top = L.GetTop();
            int t = Current();
            LuaPath.PushKey(L, key);
            L.GetTable(t);
            // t differs from top only when Current pushed the globals. Removing them leaves just
            // the field, one slot above the entry height.
            if (t != top)
            {
                L.Remove(t);
            }
        }

        private bool Field(object key)
        {
            PushField(key);
            return true;
        }

        private bool IsTableField(object key)
        {
            PushField(key);
            bool isTable = L.IsTable(-1);
            L.Pop(1);
            return isTable;
        }

        /// <summary>Sets the key of the table at t to the pushed value, then sets the stack top back to top.</summary>
        private bool Store(int top, int t, object key, Action push)
        {
            // With m_bAllWrite every key is written. Otherwise the key must already hold a non-nil
            // value, and GetTable honours metamethods, so a value supplied by __index counts.
            bool done = m_bAllWrite;
            if (!done)
            {
                LuaPath.PushKey(L, key);
                done = L.GetTable(t) != LuaType.Nil;
                L.Pop(1);
            }
            if (done)
            {
                LuaPath.PushKey(L, key);
                push();
                L.SetTable(t);
            }
            // Drops all this call and its caller pushed (the globals from Current, or the parent
            // from PushParent), whether or not the write happened.
            L.SetTop(top);
            return done;
        }

        private bool WriteField(object key, Action push)
        {
            // Taken before Current, so Store also drops the globals Current may push.
            int top = L.GetTop();
            return Store(top, Current(), key, push);
        }

        private bool StorePath(string path, Action push)
        {
            int top = L.GetTop();
            object key;
            if (!LuaPath.PushParent(L, path, out key))
            {
                return false;
            }
            return Store(top, L.GetTop(), key, push);
        }

        private bool TakeNumber(bool pushed, ref double v)
        {
            if (!pushed)
            {
                return false;
            }
            bool ok = L.IsNumber(-1);
            if (ok)
            {
                v = L.ToNumber(-1);
            }
            L.Pop(1);
            return ok;
        }

        private bool TakeNumber(bool pushed, ref double v, double min, double max)
        {
            double d = 0;
            if (!TakeNumber(pushed, ref d) || d < min || d > max)
            {
                return false;
            }
            v = d;
            return true;
        }

        private bool TakeBool(bool pushed, ref bool b)
        {
            if (!pushed)
            {
                return false;
            }
            bool ok = L.IsBoolean(-1);
            if (ok)
            {
                b = L.ToBoolean(-1);
            }
            L.Pop(1);
            return ok;
        }

        private bool TakeString(bool pushed, ref string s, int length)
        {
            if (!pushed)
            {
                return false;
            }
            // IsString is true for numbers too; ToString then turns the stack copy into a string,
            // which is popped right after. For example, 12.5 with length 2 reads as "12".
            bool ok = L.IsString(-1);
            if (ok)
            {
                s = L.ToString(-1, false);
                if (s.Length > length)
                {
                    s = s.Substring(0, length);
                }
            }
            L.Pop(1);
            return ok;
        }

        private bool TakeUserData(bool pushed, ref IntPtr p)
        {
            if (!pushed)
            {
                return false;
            }
            // Full and light userdata both read as their address.
            bool ok = L.IsUserData(-1) || L.IsLightUserData(-1);
            if (ok)
            {
                p = L.ToUserData(-1);
            }
            L.Pop(1);
            return ok;
        }

        private static bool ToInt(bool ok, double d, ref int v)
        {
            if (ok)
            {
                v = (int)d;
            }
            return ok;
        }

        private static bool ToUInt(bool ok, double d, ref uint v)
        {
            if (ok)
            {
                v = (uint)d;
            }
            return ok;
        }

        /// <summary>The table on the stack top as Lua text; functions, userdata and tables seen before are left out.</summary>
        private string Serialize(HashSet<IntPtr> seen)
        {
            // Added before the walk, so a table that holds itself is skipped. The set is shared
            // across the whole walk, so a table reached twice is written only at its first place.
            seen.Add(L.ToPointer(-1));
            var sb = new StringBuilder("{");
            L.PushNil();
            // Next takes the key on top with the table below it. Each turn leaves the key at -2
            // and the value at -1.
            while (L.Next(-2))
            {
                string value = ValueText(seen);
                // Values of other types, and tables already seen, are left out together with their
                // key.
                if (value != null)
                {
                    // A string key is read in place. ToString on a number key would change it and
                    // break Next, so other keys are turned to text on a copy.
                    if (L.Type(-2) == LuaType.String)
                    {
                        sb.Append("[").Append(Quote(L.ToString(-2, false))).Append("]=");
                    }
                    else
                    {
                        L.PushCopy(-2);
                        sb.Append("[").Append(ValueText(seen)).Append("]=");
                        L.Pop(1);
                    }
                    sb.Append(value).Append(",");
                }
                // Pops the value only; the key stays for the next call to Next.
                L.Pop(1);
            }
            return sb.Append("}").ToString();
        }

        private string ValueText(HashSet<IntPtr> seen)
        {
            switch (L.Type(-1))
            {
                case LuaType.Boolean:
                    return L.ToBoolean(-1) ? "true" : "false";
                case LuaType.Number:
                    // Integers print without a fraction; floats print with round-trip precision
                    // and a '.' in any culture. For example, 3 gives 3 and 0.1 gives 0.1.
                    return L.IsInteger(-1)
                        ? L.ToInteger(-1).ToString(CultureInfo.InvariantCulture)
                        : L.ToNumber(-1).ToString("R", CultureInfo.InvariantCulture);
                case LuaType.String:
                    return Quote(L.ToString(-1, false));
                case LuaType.Table:
                    return seen.Contains(L.ToPointer(-1)) ? null : Serialize(seen);
                default:
                    return null;
            }
        }

        private static string Quote(string s)
        {
            // Backslashes are doubled first, so the escapes added after them are not doubled
            // again: a"b becomes "a\"b".
            return "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n") + "\"";
        }
    }
}
