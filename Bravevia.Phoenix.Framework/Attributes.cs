using System;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// Marks a member of an object in Phoenix.G that is read live on every access (page state,
    /// command-style setters) and is never taken into a saved parameter set.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class NoCacheAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a persistent parameter; SerializationContext saves and loads exactly these members.
    /// The group names the parameter sheet it belongs to, e.g. "Control".
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ParamAttribute : Attribute
    {
        public ParamAttribute(string group)
        {
            Group = group;
        }

        public string Group { get; private set; }
    }

    /// <summary>
    /// One descriptive item of a parameter: Name, Desc, Unit, Tag, Check, EffectTime, ...
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class AttrAttribute : Attribute
    {
        public AttrAttribute(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; private set; }

        public string Value { get; private set; }
    }

    /// <summary>
    /// Groups a member for display.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class GroupAttribute : Attribute
    {
        public GroupAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    /// <summary>
    /// An option member with the value it takes when nothing is configured.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class OptionAttribute : Attribute
    {
        public object DefaultValue { get; set; }
    }

    /// <summary>
    /// When a changed parameter takes effect (Attr "EffectTime").
    /// </summary>
    public enum EffectTimes
    {
        Now,
        Restart,
        Reloaded,
        RestartPower
    }
}
