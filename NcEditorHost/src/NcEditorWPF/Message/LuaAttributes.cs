using System;

namespace NcEditorWPF.Message
{
    /// <summary>
    /// Base of the attributes that map a class or property to a Lua field of the given name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Property)]
    public class LuaElementAttribute : Attribute
    {
        /// <summary>
        /// A property should carry only one attribute derived from this class, because
        /// GetCustomAttribute&lt;LuaElementAttribute&gt; throws AmbiguousMatchException when it
        /// finds two.
        /// </summary>
        public LuaElementAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    /// <summary>
    /// This and the other non-Deserialize kinds below pass through LuaDeserializer unread and count
    /// as success.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Property)]
    public class LuaTableAttribute : LuaElementAttribute
    {
        public LuaTableAttribute(string name) : base(name) { }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class LuaTableArrayAttribute : LuaElementAttribute
    {
        public LuaTableArrayAttribute(string name) : base(name) { }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class LuaValueAttribute : LuaElementAttribute
    {
        public LuaValueAttribute(string name) : base(name) { }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class LuaValueArrayAttribute : LuaElementAttribute
    {
        public LuaValueArrayAttribute(string name) : base(name) { }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class LuaStringValueAttribute : LuaElementAttribute
    {
        public LuaStringValueAttribute(string name) : base(name) { }
    }

    /// <summary>
    /// Command group a CommandType belongs to.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class GroupAttribute : Attribute
    {
        public GroupAttribute(string group)
        {
            Group = group;
        }

        /// <summary>
        /// Stored as given; nothing here checks the name.
        /// </summary>
        public string Group { get; private set; }
    }
}
