/*
 * Converts a boxed scalar between int and uint, ushort or short for six direction pairs only. Any
 * other pair, including any array type, returns false with a null result and leaves the choice of
 * another converter to the caller.
 */
using System;

namespace Bravevia.Phoenix.CommunicationDevice
{
    class ConvertInt32AndxInt16 : IDataTypeConvert
    {
        public bool Convert(object data, DictItemDataTypeInfo typeFrom, DictItemDataTypeInfo typeTo, out object objResult)
        {
            //标量转标量
            if (!typeFrom.IsArray && typeFrom.ElementType == TypeCode.Int32)
            {
                if (!typeTo.IsArray && typeTo.ElementType == TypeCode.UInt32)
                {
                    {
                        // Unboxing requires data to hold exactly an int, so a boxed long or short
                        // throws InvalidCastException. In the default unchecked context the bits
                        // are kept, and -1 becomes 4294967295.
                        objResult = (UInt32)(Int32)data;
                        return true;
                    }
                }
            }

            if (!typeFrom.IsArray && typeFrom.ElementType == TypeCode.UInt32)
            {
                if (!typeTo.IsArray && typeTo.ElementType == TypeCode.Int32)
                {
                    {
                        // 3000000000 wraps to -1294967296.
                        objResult = (Int32)(UInt32)data;
                        return true;
                    }
                }
            }

            if (!typeFrom.IsArray && typeFrom.ElementType == TypeCode.Int32)
            {
                if (!typeTo.IsArray && typeTo.ElementType == TypeCode.UInt16)
                {
                    {
                        // Keeps only the low 16 bits, so 70000 becomes 4464.
                        objResult = (UInt16)(Int32)data;
                        return true;
                    }
                }
            }

            if (!typeFrom.IsArray && typeFrom.ElementType == TypeCode.Int32)
            {
                if (!typeTo.IsArray && typeTo.ElementType == TypeCode.Int16)
                {
                    {
                        // 40000 becomes -25536.
                        objResult = (Int16)(Int32)data;
                        return true;
                    }
                }
            }

            if (!typeFrom.IsArray && typeFrom.ElementType == TypeCode.UInt16)
            {
                if (!typeTo.IsArray && typeTo.ElementType == TypeCode.Int32)
                {
                    {
                        // Widening conversions such as this one and the short case below keep
                        // every value exactly.
                        objResult = (Int32)(UInt16)data;
                        return true;
                    }
                }
            }

            if (!typeFrom.IsArray && typeFrom.ElementType == TypeCode.Int16)
            {
                if (!typeTo.IsArray && typeTo.ElementType == TypeCode.Int32)
                {
                    {
                        objResult = (Int32)(Int16)data;
                        return true;
                    }
                }
            }
            objResult = null;
            return false;
        }
    }
}
