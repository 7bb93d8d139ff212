using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using KeraLua;
using Engine = NLua.Lua;
using LuaFunction = NLua.LuaFunction;
using LuaTable = NLua.LuaTable;

namespace LuaNet
{
    /// <summary>
    /// One Lua 5.4 engine (on the NLua package) as the program uses it: scripts, values and tables
    /// by path, functions called both ways, and the engine's memory and reference counts.
    /// Lua numbers come back as double, tables as NLua.LuaTable, functions as NLua.LuaFunction.
    /// Script errors are thrown (NLua.Exceptions.LuaScriptException).
    /// </summary>
    public class NLua : IDisposable
    {
        // NLua keeps the references of finalized LuaBase objects in a private queue of its
        // translator; Tick and RefQueueLength reach them here.
        private static readonly FieldInfo translatorField = typeof(Engine).GetField("_translator", BindingFlags.Instance | BindingFlags.NonPublic);
        private static readonly FieldInfo queueField = typeof(global::NLua.ObjectTranslator).GetField("finalizedReferences", BindingFlags.Instance | BindingFlags.NonPublic);
        private static readonly MethodInfo cleanMethod = typeof(global::NLua.ObjectTranslator).GetMethod("CleanFinalizedReferences", BindingFlags.Instance | BindingFlags.NonPublic);

        private readonly Engine lua;
        private readonly object translator;

        public NLua()
        {
            NativeLua.Load();
            lua = new Engine();
            translator = translatorField.GetValue(lua);
        }

        public static bool IsLuaTable(object o)
        {
            return o is LuaTable;
        }

        public static bool IsLuaFunction(object o)
        {
            return o is LuaFunction;
        }

        public object[] DoString(string chunk)
        {
            return ToNet(lua.DoString(chunk));
        }

        public object[] DoString(string chunk, string chunkName)
        {
            return ToNet(lua.DoString(chunk, chunkName));
        }

        public object[] DoFile(string fileName)
        {
            return ToNet(lua.DoFile(fileName));
        }

        public object Pop()
        {
            return ToNet(lua.Pop());
        }

        public void Push(object value)
        {
            lua.Push(value);
        }

        /// <summary>
        /// Makes a .NET method callable from Lua under a dotted path whose parent table exists;
        /// target is null for a static method.
        /// </summary>
        public object RegisterFunction(string path, object target, MethodBase function)
        {
            return lua.RegisterFunction(path, target, function);
        }

        /// <summary>The function at the path, or null when there is none.</summary>
        public object GetFunction(string fullPath)
        {
            return this[fullPath] as LuaFunction;
        }

        public void NewTable(string fullPath)
        {
            object key;
            if (!LuaPath.PushParent(lua.State, fullPath, out key))
            {
                throw new ArgumentException("No table holds " + fullPath, "fullPath");
            }
            LuaPath.PushKey(lua.State, key);
            lua.State.NewTable();
            lua.State.SetTable(-3);
            lua.State.Pop(1);
        }

        public object[] CallFunction(string fullPath, params object[] args)
        {
            object function = this[fullPath];
            if (function == null)
            {
                throw new InvalidOperationException("No Lua function " + fullPath);
            }
            return CallFunction(function, args);
        }

        public object[] CallFunction(object function, params object[] args)
        {
            var f = function as LuaFunction;
            if (f == null)
            {
                throw new InvalidOperationException("Not a Lua function: " + function);
            }
            return ToNet(f.Call(args ?? new object[0]));
        }

        /// <summary>The items of the table at the path, or null when it is not a table.</summary>
        public Dictionary<object, object> GetTableItemsByPath(string luaTableName)
        {
            return GetTableItems(this[luaTableName]);
        }

        /// <summary>The items of a table, or null when the object is not a table.</summary>
        public Dictionary<object, object> GetTableItems(object luaTable)
        {
            var table = luaTable as LuaTable;
            if (table == null)
            {
                return null;
            }
            return lua.GetTableDict(table).ToDictionary(i => ToNet(i.Key), i => ToNet(i.Value));
        }

        /// <summary>Writes the items into the table at the path, making the table when absent.</summary>
        public void SetTableItemsByPath(string luaTablePath, Dictionary<object, object> source)
        {
            if (!IsLuaTable(this[luaTablePath]))
            {
                NewTable(luaTablePath);
            }
            SetTableItems(this[luaTablePath], source);
        }

        public void SetTableItems(object luaTable, Dictionary<object, object> source)
        {
            foreach (var item in source)
            {
                SetTable(luaTable, item.Key, item.Value);
            }
        }

        /// <summary>The value under the key of a table, or null when the object is not a table.</summary>
        public object FindTable(object luaTable, object key)
        {
            var table = luaTable as LuaTable;
            return table == null ? null : ToNet(table[key]);
        }

        public void SetTable(object luaTable, object key, object value)
        {
            ((LuaTable)luaTable)[key] = value;
        }

        /// <summary>
        /// Releases now the Lua references of NLua objects that the .NET collector has finalized
        /// (NLua queues them and otherwise releases them only when it makes its next reference).
        /// </summary>
        public void Tick()
        {
            cleanMethod.Invoke(translator, new object[] { lua.State });
        }

        public void GcCollect()
        {
            lua.State.GarbageCollector(LuaGC.Collect, 0);
        }

        public void Dispose()
        {
            lua.Dispose();
        }

        /// <summary>
        /// Gets or sets a value by path ("a.b[2].c"); a missing step reads as null.
        /// </summary>
        public object this[string fullPath]
        {
            get
            {
                if (!LuaPath.Push(lua.State, fullPath))
                {
                    return null;
                }
                return ToNet(lua.Pop());
            }
            set
            {
                object key;
                if (!LuaPath.PushParent(lua.State, fullPath, out key))
                {
                    throw new ArgumentException("No table holds " + fullPath, "fullPath");
                }
                LuaPath.PushKey(lua.State, key);
                lua.Push(value);
                lua.State.SetTable(-3);
                lua.State.Pop(1);
            }
        }

        /// <summary>Memory in use by the engine, in kilobytes.</summary>
        public int Memory
        {
            get { return lua.State.GarbageCollector(LuaGC.Count, 0); }
        }

        /// <summary>All references the registry holds for .NET objects, released or not.</summary>
        public long TotalRefCount
        {
            get { return CountRefs(null); }
        }

        /// <summary>References still held by live .NET objects.</summary>
        public long RefCount
        {
            get { return TotalRefCount - RefQueueLength; }
        }

        public long FuncRefCount
        {
            get { return CountRefs(LuaType.Function); }
        }

        public long TableRefCount
        {
            get { return CountRefs(LuaType.Table); }
        }

        public long UserDataRefCount
        {
            get { return CountRefs(LuaType.UserData); }
        }

        /// <summary>References of finalized .NET objects waiting for Tick (or NLua) to release them.</summary>
        public long RefQueueLength
        {
            get { return ((ConcurrentQueue<int>)queueField.GetValue(translator)).Count; }
        }

        /// <summary>
        /// Counts the registry's references (integer keys past the reserved ones whose value is
        /// not a free-list number), of one type or of all.
        /// </summary>
        private long CountRefs(LuaType? type)
        {
            var L = lua.State;
            long count = 0;
            L.PushCopy((int)LuaRegistry.Index);
            L.PushNil();
            while (L.Next(-2))
            {
                if (L.Type(-2) == LuaType.Number && L.IsInteger(-2) && L.ToInteger(-2) > (long)LuaRegistryIndex.Globals)
                {
                    var t = L.Type(-1);
                    if (t != LuaType.Number && (type == null || t == type))
                    {
                        count++;
                    }
                }
                L.Pop(1);
            }
            L.Pop(1);
            return count;
        }

        private static object ToNet(object o)
        {
            return o is long ? (double)(long)o : o;
        }

        private static object[] ToNet(object[] values)
        {
            if (values == null)
            {
                return null;
            }
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = ToNet(values[i]);
            }
            return values;
        }
    }
}
