/*
 * Maps a value of type T onto a raw memory address given at construction and reads and writes it
 * through the marshaller, handling bool as a single byte. Each instance publishes a numeric
 * Address string and registers it with SWPortHelper against its concrete type.
 */
using System;
using System.Runtime.InteropServices;

namespace Bravevia.MotionControl
{
    public abstract class SWPort<T> : IPort<T> where T : struct
    {
        public abstract T Value { get; set; }
        private readonly IntPtr addressPtr;

        public string Address { get; private set; }

        protected unsafe SWPort(void* addressPointer)
        {
            if (!SWPortHelper.Instance.SupportedGenericTypes.Contains(typeof(T)))
            {
                throw new NotSupportedException(string.Format("SWPort 泛型类型只支持 {0} 其中的一种", SWPortHelper.Instance.SupportedGenericTypeDetails));
            }
            addressPtr = (IntPtr)addressPointer;
            var address = (Int64)addressPointer;
            // Address is the pointer value plus 600000, in decimal: a pointer at 4096 gives
            // "604096"; a second port at the same address replaces the type entry.
            var portAddress = (UInt64)(address + 600000);
            Address = portAddress.ToString();
            SWPortHelper.Instance.AddressTypeMaps.AddOrUpdate(portAddress, GetType(), (a, t) => this.GetType());
        }

        protected T GetValue()
        {
            // A bool takes one byte, and any nonzero value reads as true; every other type is
            // marshalled from the address.
            return typeof(T) == typeof(bool)
                       ? (T)Convert.ChangeType(Marshal.ReadByte(addressPtr, 0), typeof(bool))
                       : (T)Marshal.PtrToStructure(addressPtr, typeof(T));
        }

        protected void SetValue(T val)
        {
            if (typeof(T) == typeof(bool))
            {
                Marshal.WriteByte(addressPtr, (Byte)Convert.ChangeType(val, typeof(Byte)));
            }
            else
            {
                Marshal.StructureToPtr(val, addressPtr, false);
            }
        }
    }
}
