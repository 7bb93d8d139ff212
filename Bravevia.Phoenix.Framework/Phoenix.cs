using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// The object tree of the running program: the Lua table Phoenix.G of the main Lua state
    /// (Phoenix.G is __G, Phoenix.G.Setting is __Setting), holding the settings and the .NET
    /// objects registered with G.AddObject. A path names a member in it either as
    /// "Phoenix.G.Ch0.Auto", "G.Ch0.Auto" or "#Ch0.Auto"; indexes are written [0] or ["key"].
    /// </summary>
    public static class Phoenix
    {
        public const string Prefix_G = "Phoenix.G.";
        public const string Brief_Prefix_G = "G.";
        public const string Prefix_Sharp = "#";

        /// <summary>
        /// Raised after a member was set through a path, an accessor, or as a field of a Lua table
        /// of Phoenix.G (members of .NET objects set through Phoenix.G go to the object directly);
        /// sender is null, the args are ValueChangedEventArgs.
        /// </summary>
        public static event EventHandler ValueChanged;

        public class ValueChangedEventArgs : EventArgs
        {
            public ValueChangedEventArgs(string path, string rawPath)
            {
                Path = path;
                RawPath = rawPath;
            }

            /// <summary>
            /// The path as set, written with Prefix_G.
            /// </summary>
            public string Path { get; private set; }

            /// <summary>
            /// The same member under the key its object was first registered with.
            /// </summary>
            public string RawPath { get; private set; }
        }

        /// <summary>
        /// Phoenix.G as a dynamic object: Lua tables give dynamic objects again, registered .NET
        /// objects are given as they are, Lua numbers as long or double.
        /// </summary>
        public static dynamic G
        {
            get { return new LuaTableObject(LuaRuntime.GTable, null); }
        }

        internal static void OnValueChanged(string path, string rawPath)
        {
            var handler = ValueChanged;
            if (handler != null) handler(null, new ValueChangedEventArgs(path, rawPath));
        }

        /// <summary>
        /// The path relative to Phoenix.G ("Ch0.Auto"); null for Phoenix.G itself.
        /// </summary>
        internal static string ToRelative(string path)
        {
            if (path == null) throw new ArgumentNullException("path");
            path = path.Trim();
            if (path == "Phoenix.G" || path == "G" || path == Prefix_Sharp) return null;
            foreach (var prefix in new[] { Prefix_G, Brief_Prefix_G, Prefix_Sharp })
            {
                if (path.StartsWith(prefix, StringComparison.Ordinal)) return path.Substring(prefix.Length);
            }
            throw new ArgumentException("A Phoenix path starts with " + Prefix_G + ", " + Brief_Prefix_G + " or " + Prefix_Sharp + ": " + path);
        }

        /// <summary>
        /// The accessor of the member at path; null when an object on the way is missing or nil,
        /// or a .NET object has no such member. A nil field of an existing Lua table has an
        /// accessor (it can be set).
        /// </summary>
        public static MemberAccessor GetAccessor(string path)
        {
            string relative = ToRelative(path);
            if (relative == null) throw new ArgumentException("Phoenix.G itself has no accessor");
            var segments = PathSegment.Parse(relative);
            object owner = LuaRuntime.GTable;
            MemberAccessor accessor = null;
            for (int i = 0; i < segments.Count; i++)
            {
                string sub = PathSegment.Join(segments.GetRange(0, i + 1));
                MemberAccessor cached = global::Bravevia.Phoenix.Framework.G.Cached(Prefix_G + sub);
                accessor = cached ?? MemberAccessor.Create(accessor, owner, segments[i], sub);
                if (accessor == null) return null;
                if (cached == null && accessor.Cacheable) global::Bravevia.Phoenix.Framework.G.Cache(accessor);
                if (i < segments.Count - 1)
                {
                    if (!accessor.GetMemberValue(out owner) || owner == null) return null;
                }
                else if (!LuaRuntime.IsTable(owner) && !Exists(accessor, segments[i]))
                {
                    return null;
                }
            }
            return accessor;
        }

        private static bool Exists(MemberAccessor accessor, PathSegment segment)
        {
            if (accessor.Member != null) return true;
            object v;
            return accessor.GetMemberValue(out v) || (!segment.IsIndex && (accessor.Owner is System.Collections.IDictionary || accessor.Owner is IDynamicMetaObjectProvider));
        }

        /// <summary>
        /// The value at path; null for a nil Lua field and for a path that does not lead to a member.
        /// A name without a Phoenix prefix is a global of the main Lua state, as a script sets it
        /// (CNCPort reads WHstatus_InterfaceCallFlag after the adapter's script).
        /// </summary>
        public static object GetObject(string path)
        {
            string relative;
            try
            {
                relative = ToRelative(path);
            }
            catch (ArgumentException) when (path != null)
            {
                return LuaRuntime.MainLua[path.Trim()];
            }
            if (relative == null) return G;
            var accessor = GetAccessor(path);
            return accessor == null ? null : accessor.Value;
        }

        /// <summary>
        /// False when the path is malformed, does not lead to a member, or is a nil Lua field.
        /// </summary>
        public static bool TryGetObject(string path, out object value)
        {
            value = null;
            try
            {
                var accessor = GetAccessor(path);
                return accessor != null && accessor.GetMemberValue(out value);
            }
            catch (Exception)
            {
                value = null;
                return false;
            }
        }

        public static void SetObject(string path, object value)
        {
            var accessor = GetAccessor(path);
            if (accessor == null) throw new KeyNotFoundException("No object at " + path);
            accessor.Value = value;
        }

        public static bool TrySetObject(string path, object value)
        {
            try
            {
                var accessor = GetAccessor(path);
                return accessor != null && accessor.SetMemberValue(value);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// A Lua table of the tree seen as a dynamic object; setting a member goes through its
        /// accessor, so ValueChanged is raised.
        /// </summary>
        private class LuaTableObject : DynamicObject
        {
            private readonly object table;
            private readonly string relative;

            public LuaTableObject(object table, string relative)
            {
                this.table = table;
                this.relative = relative;
            }

            private string Child(PathSegment segment)
            {
                return relative == null ? segment.ToString() : relative + (segment.IsIndex ? "" : ".") + segment;
            }

            private object Wrap(object value, PathSegment segment)
            {
                return LuaRuntime.IsTable(value) ? new LuaTableObject(value, Child(segment)) : value;
            }

            private static PathSegment IndexSegment(object index)
            {
                return index is string ? new PathSegment { Index = index } : new PathSegment { Index = Convert.ToInt64(index) };
            }

            public override bool TryGetMember(GetMemberBinder binder, out object result)
            {
                result = Wrap(LuaRuntime.GetField(table, binder.Name), new PathSegment { Name = binder.Name });
                return true;
            }

            public override bool TrySetMember(SetMemberBinder binder, object value)
            {
                return GetAccessor(Prefix_G + Child(new PathSegment { Name = binder.Name })).SetMemberValue(value);
            }

            public override bool TryGetIndex(GetIndexBinder binder, object[] indexes, out object result)
            {
                var segment = IndexSegment(indexes[0]);
                result = Wrap(LuaRuntime.GetField(table, segment.Index), segment);
                return true;
            }

            public override bool TrySetIndex(SetIndexBinder binder, object[] indexes, object value)
            {
                return GetAccessor(Prefix_G + Child(IndexSegment(indexes[0]))).SetMemberValue(value);
            }

            public override IEnumerable<string> GetDynamicMemberNames()
            {
                return LuaRuntime.MainLua.GetTableItems(table).Keys.OfType<string>();
            }

            public override string ToString()
            {
                return Prefix_G + relative;
            }
        }
    }
}
