/*
 * Converts between a string and a fixed-capacity byte array in UTF-8, in either direction, and
 * returns false with a null result for any other pair of types.
 */
using System;
using System.Linq;
using System.Text;

namespace Bravevia.Phoenix.CommunicationDevice
{
    class ConvertStringAndBytes : IDataTypeConvert
    {
        public bool Convert(object data, DictItemDataTypeInfo typeFrom, DictItemDataTypeInfo typeTo, out object objResult)
        {
            //string -> bytes[n]
            if (!typeFrom.IsArray && typeFrom.ElementType == TypeCode.String)
            {
                if (typeTo.IsArray && typeTo.ElementType == TypeCode.Byte)
                {
                    var str = (string)data;
                    var bytes = UTF8Encoding.UTF8.GetBytes(str);
                    // Capacity counts bytes, not characters: é encodes to 2 bytes, so a capacity
                    // of 1 throws. The array keeps its encoded length and is not padded out to
                    // Capacity.
                    if (bytes.Length > typeTo.Capacity)
                    {
                        throw new CdmOutofRangeException($"把<{str}>转化{typeFrom.RawType}为{typeTo.RawType}时发现超限", "");
                    }

                    objResult = bytes;
                    return true;
                }
            }

            //bytes[n] -> string
            if (typeFrom.IsArray && typeFrom.ElementType == TypeCode.Byte)
            {
                if (!typeTo.IsArray && typeTo.ElementType == TypeCode.String)
                {
                    var buf = (byte[])data;

                    string str;
                    // Decoding stops at the first zero byte, so the bytes A, B, 0, C give AB; when
                    // no zero byte is present, the whole buffer is decoded.
                    var idx = buf.ToList().IndexOf(0);
                    if (idx < 0)
                    {
                        //没找到，需要全部信息
                        str = UTF8Encoding.UTF8.GetString(buf);
                    }
                    else
                    {
                        str = UTF8Encoding.UTF8.GetString(buf, 0, idx);
                    }

                    objResult = str;
                    return true;
                }
            }

            objResult = null;
            return false;
        }
    }
}
