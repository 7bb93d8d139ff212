using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;
using Binder = Microsoft.CSharp.RuntimeBinder.Binder;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// Reaches one member of the Phoenix.G tree: a field of a Lua table, or a property, field,
    /// element or dynamic member of a .NET object registered in it. Owner is what holds the
    /// member; PreAccessor reaches the owner (null for a key of Phoenix.G itself).
    /// </summary>
    public class MemberAccessor
    {
        private readonly PathSegment segment;
        private ParameterInfo parameterInfo;

        internal MemberAccessor(MemberAccessor pre, object owner, PathSegment segment, string relativePath)
        {
            PreAccessor = pre;
            Owner = owner;
            this.segment = segment;
            PhoenixPath = Phoenix.Prefix_G + relativePath;
            if (!LuaRuntime.IsTable(owner) && !segment.IsIndex)
            {
                Member = FindMember(owner.GetType(), segment.Name);
            }
        }

        /// <summary>
        /// The accessor of the kind that fits the owner and the step.
        /// </summary>
        internal static MemberAccessor Create(MemberAccessor pre, object owner, PathSegment segment, string relativePath)
        {
            if (pre == null) return new TopAccessor(owner, segment, relativePath);
            if (LuaRuntime.IsTable(owner)) return new MemberAccessor(pre, owner, segment, relativePath);
            if (segment.IsIndex)
            {
                return owner is Array ? new ArrayAccessor(pre, owner, segment, relativePath) : (MemberAccessor)new IndexAccessor(pre, owner, segment, relativePath);
            }
            var accessor = new PropertyAccessor(pre, owner, segment, relativePath);
            if (accessor.Member != null) return accessor;
            if (owner is ExpandoObject) return new ExpandoObjectAccessor(pre, owner, segment, relativePath);
            if (owner is IDynamicMetaObjectProvider) return new DynamicObjectAccessor(pre, owner, segment, relativePath);
            if (owner is IDictionary) return new IndexAccessor(pre, owner, segment, relativePath);
            return null;
        }

        public string PhoenixPath { get; private set; }

        /// <summary>
        /// The same member reached under the other keys its top object is registered with; null
        /// when there are none.
        /// </summary>
        public List<MemberAccessor> RefAccessorList
        {
            get
            {
                var top = this;
                while (top.PreAccessor != null) top = top.PreAccessor;
                object value;
                top.GetMemberValue(out value);
                string rest = PhoenixPath.Substring(top.PhoenixPath.Length);
                var list = G.KeysOf(value).Where(k => Phoenix.Prefix_G + k != top.PhoenixPath)
                    .Select(k => Phoenix.GetAccessor(Phoenix.Prefix_G + k + rest)).Where(a => a != null).ToList();
                return list.Count == 0 ? null : list;
            }
        }

        /// <summary>
        /// False below a [NoCache] member, whose value may be another object at each read, and
        /// below Lua tables other than Phoenix.G, which scripts may replace.
        /// </summary>
        internal bool Cacheable
        {
            get
            {
                if (PreAccessor == null) return true;
                if (LuaRuntime.IsTable(Owner)) return false;
                return PreAccessor.Cacheable && (PreAccessor.Member == null || !PreAccessor.Member.IsDefined(typeof(NoCacheAttribute), true));
            }
        }

        /// <summary>
        /// The path with the top key under which the object was first registered, so one member
        /// reached under two keys has one raw path.
        /// </summary>
        public string PhoenixPath_Raw
        {
            get
            {
                if (PreAccessor != null) return PreAccessor.PhoenixPath_Raw + (segment.IsIndex ? "" : ".") + segment;
                object top;
                GetMemberValue(out top);
                return Phoenix.Prefix_G + G.RawKeyOf(top, segment.ToString());
            }
        }

        public MemberAccessor PreAccessor { get; private set; }

        public object Owner { get; private set; }

        /// <summary>
        /// The property or field reached, if the member is a named member of a .NET object.
        /// </summary>
        public MemberInfo Member { get; private set; }

        public Type MemberType
        {
            get
            {
                var p = Member as PropertyInfo;
                if (p != null) return p.PropertyType;
                var f = Member as FieldInfo;
                if (f != null) return f.FieldType;
                object v;
                return GetMemberValue(out v) && v != null ? v.GetType() : null;
            }
        }

        /// <summary>
        /// False for a property without a getter; other members (fields, Lua table fields,
        /// elements, dynamic members) can be read.
        /// </summary>
        public bool CanRead
        {
            get
            {
                var p = Member as PropertyInfo;
                return p == null || p.CanRead;
            }
        }

        /// <summary>
        /// False for a property without a setter and for a readonly or const field.
        /// </summary>
        public bool CanWrite
        {
            get
            {
                var p = Member as PropertyInfo;
                if (p != null) return p.CanWrite;
                var f = Member as FieldInfo;
                return f == null || !(f.IsInitOnly || f.IsLiteral);
            }
        }

        /// <summary>
        /// Numbers, bool, enums and strings.
        /// </summary>
        public bool IsSimpleType
        {
            get
            {
                Type t = MemberType;
                if (t == null) return false;
                t = Nullable.GetUnderlyingType(t) ?? t;
                return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal);
            }
        }

        public ParameterInfo ParameterInfo
        {
            get { return parameterInfo ?? (parameterInfo = new ParameterInfo(this)); }
        }

        /// <summary>
        /// Reads the member's [Attr] items into ParameterInfo.
        /// </summary>
        public void ParseParameter()
        {
            ParameterInfo.Parse(AttrService.GetAttrs(this));
        }

        public object Value
        {
            get
            {
                object v;
                if (!GetMemberValue(out v) && !LuaRuntime.IsTable(Owner)) throw new MissingMemberException("No member at " + PhoenixPath);
                return v;
            }
            set
            {
                if (!SetMemberValue(value)) throw new MissingMemberException("Cannot set " + PhoenixPath);
            }
        }

        /// <summary>
        /// False when the member does not exist, or is a nil field of a Lua table.
        /// </summary>
        public bool GetMemberValue(out object value)
        {
            value = null;
            if (LuaRuntime.IsTable(Owner))
            {
                value = LuaRuntime.GetField(Owner, segment.IsIndex ? segment.Index : segment.Name);
                return value != null;
            }
            if (Member is PropertyInfo)
            {
                value = ((PropertyInfo)Member).GetValue(Owner, null);
                return true;
            }
            if (Member is FieldInfo)
            {
                value = ((FieldInfo)Member).GetValue(Owner);
                return true;
            }
            if (segment.IsIndex) return GetIndex(Owner, segment.Index, out value);
            var dict = Owner as IDictionary;
            if (dict != null)
            {
                if (!dict.Contains(segment.Name)) return false;
                value = dict[segment.Name];
                return true;
            }
            if (Owner is IDynamicMetaObjectProvider)
            {
                try
                {
                    var site = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember(CSharpBinderFlags.None, segment.Name, typeof(MemberAccessor),
                        new[] { CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null) }));
                    value = site.Target(site, Owner);
                    return true;
                }
                catch (RuntimeBinderException)
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Sets the member (converting Lua numbers and text to the member's type) and raises
        /// Phoenix.ValueChanged. False when the member does not exist or is read-only.
        /// </summary>
        public bool SetMemberValue(object value)
        {
            if (!Store(value)) return false;
            Phoenix.OnValueChanged(PhoenixPath, PhoenixPath_Raw);
            return true;
        }

        private bool Store(object value)
        {
            if (LuaRuntime.IsTable(Owner))
            {
                LuaRuntime.SetField(Owner, segment.IsIndex ? segment.Index : segment.Name, value);
                return true;
            }
            var p = Member as PropertyInfo;
            if (p != null)
            {
                if (!p.CanWrite || p.GetSetMethod() == null) return false;
                p.SetValue(Owner, ConvertTo(value, p.PropertyType), null);
                return true;
            }
            var f = Member as FieldInfo;
            if (f != null)
            {
                if (f.IsInitOnly) return false;
                f.SetValue(Owner, ConvertTo(value, f.FieldType));
                return true;
            }
            if (segment.IsIndex) return SetIndex(Owner, segment.Index, value);
            var dict = Owner as IDictionary;
            if (dict != null)
            {
                dict[segment.Name] = value;
                return true;
            }
            if (Owner is IDynamicMetaObjectProvider)
            {
                try
                {
                    var site = CallSite<Func<CallSite, object, object, object>>.Create(Binder.SetMember(CSharpBinderFlags.None, segment.Name, typeof(MemberAccessor),
                        new[] { CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null), CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null) }));
                    site.Target(site, Owner, value);
                    return true;
                }
                catch (RuntimeBinderException)
                {
                    return false;
                }
            }
            return false;
        }

        private static MemberInfo FindMember(Type type, string name)
        {
            // The most derived declaration wins, so a property hidden with "new" is not ambiguous.
            for (Type t = type; t != null; t = t.BaseType)
            {
                const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
                var p = t.GetProperties(flags).FirstOrDefault(x => x.Name == name && x.GetIndexParameters().Length == 0);
                if (p != null) return p;
                var f = t.GetField(name, flags);
                if (f != null) return f;
            }
            return null;
        }

        private static PropertyInfo Indexer(object owner)
        {
            return owner.GetType().GetProperties().FirstOrDefault(x => x.GetIndexParameters().Length == 1);
        }

        private static bool GetIndex(object owner, object index, out object value)
        {
            value = null;
            var array = owner as Array;
            var list = owner as IList;
            var dict = owner as IDictionary;
            if (array != null || list != null)
            {
                int i = Convert.ToInt32(index);
                int count = array != null ? array.Length : list.Count;
                if (i < 0 || i >= count) return false;
                value = array != null ? array.GetValue(i) : list[i];
                return true;
            }
            if (dict != null)
            {
                if (!dict.Contains(index)) return false;
                value = dict[index];
                return true;
            }
            var indexer = Indexer(owner);
            if (indexer == null) return false;
            value = indexer.GetValue(owner, new[] { ConvertTo(index, indexer.GetIndexParameters()[0].ParameterType) });
            return true;
        }

        private static bool SetIndex(object owner, object index, object value)
        {
            var array = owner as Array;
            if (array != null)
            {
                int i = Convert.ToInt32(index);
                if (i < 0 || i >= array.Length) return false;
                array.SetValue(ConvertTo(value, array.GetType().GetElementType()), i);
                return true;
            }
            var list = owner as IList;
            if (list != null)
            {
                int i = Convert.ToInt32(index);
                if (i < 0 || i >= list.Count || list.IsReadOnly) return false;
                Type element = owner.GetType().IsGenericType ? owner.GetType().GetGenericArguments()[0] : typeof(object);
                list[i] = ConvertTo(value, element);
                return true;
            }
            var dict = owner as IDictionary;
            if (dict != null)
            {
                dict[index] = value;
                return true;
            }
            var indexer = Indexer(owner);
            if (indexer == null || !indexer.CanWrite) return false;
            indexer.SetValue(owner, ConvertTo(value, indexer.PropertyType), new[] { ConvertTo(index, indexer.GetIndexParameters()[0].ParameterType) });
            return true;
        }

        /// <summary>
        /// Lua hands numbers over as long or double and may hand text for enums.
        /// </summary>
        internal static object ConvertTo(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value)) return value;
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            if (t.IsEnum)
            {
                return value is string ? Enum.Parse(t, (string)value, true) : Enum.ToObject(t, Convert.ToInt64(value, CultureInfo.InvariantCulture));
            }
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(t))
            {
                return Convert.ChangeType(value, t, CultureInfo.InvariantCulture);
            }
            throw new InvalidCastException(string.Format("Cannot convert {0} to {1}", value.GetType().Name, type.Name));
        }
    }

    /// <summary>
    /// The accessor of a key directly under Phoenix.G.
    /// </summary>
    public class TopAccessor : MemberAccessor
    {
        internal TopAccessor(object gTable, PathSegment segment, string relativePath)
            : base(null, gTable, segment, relativePath)
        {
        }
    }

    /// <summary>
    /// A property or field of a .NET object.
    /// </summary>
    public class PropertyAccessor : MemberAccessor
    {
        internal PropertyAccessor(MemberAccessor pre, object owner, PathSegment segment, string relativePath)
            : base(pre, owner, segment, relativePath)
        {
        }
    }

    /// <summary>
    /// An element of an array.
    /// </summary>
    public class ArrayAccessor : MemberAccessor
    {
        internal ArrayAccessor(MemberAccessor pre, object owner, PathSegment segment, string relativePath)
            : base(pre, owner, segment, relativePath)
        {
        }
    }

    /// <summary>
    /// An element of a list or dictionary, or a value of an indexer.
    /// </summary>
    public class IndexAccessor : MemberAccessor
    {
        internal IndexAccessor(MemberAccessor pre, object owner, PathSegment segment, string relativePath)
            : base(pre, owner, segment, relativePath)
        {
        }
    }

    /// <summary>
    /// A member of a dynamic object (DynamicObject and the like).
    /// </summary>
    public class DynamicObjectAccessor : MemberAccessor
    {
        internal DynamicObjectAccessor(MemberAccessor pre, object owner, PathSegment segment, string relativePath)
            : base(pre, owner, segment, relativePath)
        {
        }
    }

    /// <summary>
    /// A member of an ExpandoObject.
    /// </summary>
    public class ExpandoObjectAccessor : MemberAccessor
    {
        internal ExpandoObjectAccessor(MemberAccessor pre, object owner, PathSegment segment, string relativePath)
            : base(pre, owner, segment, relativePath)
        {
        }
    }
}
