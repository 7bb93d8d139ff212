using System;

namespace Bravevia.Phoenix.ConfigService
{
    /// <summary>
    /// Marks a configurable option; DefaultValue is its value until the configuration sets one.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class OptionAttribute : Attribute
    {
        public object DefaultValue { get; set; }
    }
}
