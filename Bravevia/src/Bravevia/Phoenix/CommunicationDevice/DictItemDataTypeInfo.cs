/*
 * Parses dictionary data type strings such as "float" or "ushort[8]" into an element TypeCode, a
 * capacity and an array flag. Instances are built only through GetInfo, which caches one per raw
 * string in a static ConcurrentDictionary. The extension method reads an IDictConfigItem's
 * DataType through that cache.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;

namespace Bravevia.Phoenix.CommunicationDevice
{
    public class DictItemDataTypeInfo
    {
        public static TypeCode ConvertToTypeCode(string strType)
        {
            switch (strType)
            {
                // Matching is exact and case-sensitive, so "Int" or "INT" reach the default
                // branch.
                case @"bool": return TypeCode.Boolean;
                case @"byte": return TypeCode.Byte;
                case @"short": case @"int16": return TypeCode.Int16;
                case @"ushort": case @"uint16": case @"word": return TypeCode.UInt16;
                case @"int": case @"int32": return TypeCode.Int32;
                case @"uint": case @"uint32": return TypeCode.UInt32;
                case @"float": return TypeCode.Single;
                case @"double": return TypeCode.Double;
                case @"string": return TypeCode.String;
                default:
                    throw new NotImplementedException("ConvertToTypeCode() 暂不支持的类型<" + strType + ">");
            }
        }

        private static void ParseModbusDataType(string datatype, out TypeCode elementType, out ushort capacity, out bool isArray)
        {
            // Splitting on '[' and ']' turns "ushort[8]" into ["ushort","8"], which gives capacity
            // 8 and an array. "ushort" and "ushort[]" give one part and a scalar. With
            // "int[2][3]", only the 2 is read. An empty string gives no parts and arr[0] throws
            // IndexOutOfRangeException.
            var arr = datatype.Split("[]"?.ToArray(), StringSplitOptions.RemoveEmptyEntries);

            if (arr.Length == 1)
            {
                elementType = ConvertToTypeCode(@arr[0]);
                capacity = 1;
                isArray = false;
            }
            else
            {
                elementType = ConvertToTypeCode(@arr[0]);
                capacity = ushort.Parse(@arr[1]);
                isArray = true;
            }
        }

        private static ConcurrentDictionary<string, DictItemDataTypeInfo> _dict = new ConcurrentDictionary<string, DictItemDataTypeInfo>();

        public static DictItemDataTypeInfo GetInfo(string DictItemDataType)
        {
            // A string that fails to parse throws from the factory and is not cached. Under
            // contention the factory may run more than once, but only one instance is kept.
            return _dict.GetOrAdd(DictItemDataType, (x) => new DictItemDataTypeInfo(DictItemDataType));
        }

        /// <summary>
        /// RawType is ignored, so "word" and "uint16[1]"... compare as shown. "word" and "uint16"
        /// are equal. "ushort" and "ushort[1]" differ only in IsArray.
        /// </summary>
        public static bool IsEqual(DictItemDataTypeInfo a, DictItemDataTypeInfo b)
        {
            return a.ElementType == b.ElementType && a.Capacity == b.Capacity && a.IsArray == b.IsArray;
        }

        public string RawType { get; }
        public TypeCode ElementType { get; }
        /// <summary>
        /// Capacity is 1 for scalars.
        /// </summary>
        public ushort Capacity { get; }
        public bool IsArray { get; }

        private DictItemDataTypeInfo(string DictItemDataType)
        {
            RawType = DictItemDataType;
            ParseModbusDataType(DictItemDataType, out var elementType, out var capacity, out var isArray);
            ElementType = elementType;
            Capacity = capacity;
            IsArray = isArray;
        }
    }

    public static class DictItemDataTypeInfoHelper
    {
        public static DictItemDataTypeInfo GetDataTypeInfo(this IDictConfigItem dictConfigItem)
        {
            return DictItemDataTypeInfo.GetInfo(dictConfigItem.DataType);
        }
    }
}
