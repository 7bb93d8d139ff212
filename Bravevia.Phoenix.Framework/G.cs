using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// Registration in Phoenix.G. Paths here are relative to Phoenix.G ("Ch0.Auto"); a path with
    /// one of Phoenix's prefixes is taken as well.
    /// </summary>
    public static class G
    {
        private static ConditionalWeakTable<object, List<string>> keys = new ConditionalWeakTable<object, List<string>>();

        /// <summary>
        /// Accessors by path (Prefix_G form), kept once resolved; not kept below [NoCache]
        /// members and Lua tables other than Phoenix.G. Registering an object or booting
        /// clears it.
        /// </summary>
        private static readonly ConcurrentDictionary<string, MemberAccessor> objectCache = new ConcurrentDictionary<string, MemberAccessor>();

        internal static MemberAccessor Cached(string path)
        {
            MemberAccessor accessor;
            return objectCache.TryGetValue(path, out accessor) ? accessor : null;
        }

        internal static void Cache(MemberAccessor accessor)
        {
            objectCache[accessor.PhoenixPath] = accessor;
        }

        internal static void Reset()
        {
            objectCache.Clear();
            keys = new ConditionalWeakTable<object, List<string>>();
        }

        private static string Full(string path)
        {
            if (path == null) throw new ArgumentNullException("path");
            return path.StartsWith(Phoenix.Prefix_G) || path.StartsWith(Phoenix.Brief_Prefix_G) || path.StartsWith(Phoenix.Prefix_Sharp)
                ? path : Phoenix.Prefix_G + path;
        }

        /// <summary>
        /// Puts obj at path, so that Lua reaches it as Phoenix.G.path and C# through the path
        /// methods; Lua tables missing on the way are created.
        /// </summary>
        public static void AddObject(string path, object obj)
        {
            var segments = PathSegment.Parse(Phoenix.ToRelative(Full(path)));
            object table = LuaRuntime.GTable;
            foreach (var segment in segments.Take(segments.Count - 1))
            {
                object key = segment.IsIndex ? segment.Index : segment.Name;
                var next = LuaRuntime.GetField(table, key);
                if (next == null)
                {
                    next = LuaRuntime.MainLua.DoString("return {}")[0];
                    LuaRuntime.SetField(table, key, next);
                }
                if (!LuaRuntime.IsTable(next)) throw new ArgumentException("Not a Lua table on the way to " + path);
                table = next;
            }
            var last = segments[segments.Count - 1];
            LuaRuntime.SetField(table, last.IsIndex ? last.Index : last.Name, obj);
            objectCache.Clear();
            if (obj != null && !obj.GetType().IsValueType && !(obj is string) && !LuaRuntime.IsTable(obj))
            {
                var list = keys.GetOrCreateValue(obj);
                lock (list)
                {
                    if (!list.Contains(PathSegment.Join(segments))) list.Add(PathSegment.Join(segments));
                }
            }
        }

        /// <summary>
        /// The keys directly under Phoenix.G.
        /// </summary>
        public static List<string> GetGKeys()
        {
            return LuaRuntime.MainLua.GetTableItems(LuaRuntime.GTable).Keys.OfType<string>().ToList();
        }

        public static MemberAccessor GetAccessor(string path)
        {
            return Phoenix.GetAccessor(Full(path));
        }

        public static object GetObject(string path)
        {
            return Phoenix.GetObject(Full(path));
        }

        /// <summary>
        /// The key a registered object was first put under; otherwise the given key.
        /// </summary>
        internal static string RawKeyOf(object value, string key)
        {
            return KeysOf(value).FirstOrDefault() ?? key;
        }

        /// <summary>
        /// The keys a registered object was put under, in order.
        /// </summary>
        internal static List<string> KeysOf(object value)
        {
            List<string> list;
            if (value == null || value.GetType().IsValueType || !keys.TryGetValue(value, out list)) return new List<string>();
            lock (list)
            {
                return list.ToList();
            }
        }
    }
}
