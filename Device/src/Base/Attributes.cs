using System;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// What a bit port of a board can do: Advance (fast input), Invert (its level may be
    /// inverted), Pulse (pulse output); IsVisibility shows it in the port configuration.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class BitPortAttrAttribute : Attribute
    {
        public BitPortAttrAttribute()
        {
        }

        public BitPortAttrAttribute(bool advance, bool invert, bool pulse)
        {
            Advance = advance;
            Invert = invert;
            Pulse = pulse;
        }

        public bool Advance { get; set; }
        public bool Invert { get; set; }
        public bool Pulse { get; set; }
        public bool IsVisibility { get; set; }
    }

    /// <summary>
    /// Registers a board class under a controller name, for Device.GetControllers.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class ControllerSubClassAttribute : Attribute
    {
        private readonly Device.ControllerAssembly assembly;

        public ControllerSubClassAttribute(string name, string dll, string type, Device.ControllerType ctype,
            string descriptorCH, string descriptorEN, bool hasHandwheel)
        {
            assembly = new Device.ControllerAssembly(name, dll, type, ctype, descriptorCH, descriptorEN, hasHandwheel);
        }

        public Device.ControllerAssembly GetAssembly()
        {
            return assembly;
        }
    }
}
