/*
 * Event data pairing a change type with old and new string values.
 */
using System;

namespace NcConfig
{
    public class MappingEventArgs : EventArgs
    {
        public MappingChangedType Type;
        public String OldValue;
        public String NewValue;
    }
}
