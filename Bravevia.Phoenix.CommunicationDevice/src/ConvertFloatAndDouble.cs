/*
 * Converts one boxed scalar between double and float. Arrays and any other pair of types give
 * false and a null result.
 */
using System;
using System.Linq;

namespace Bravevia.Phoenix.CommunicationDevice
{
    class ConvertFloatAndDouble : IDataTypeConvert
    {
        public bool Convert(object data, DictItemDataTypeInfo typeFrom, DictItemDataTypeInfo typeTo, out object objResult)
        {
            if (!typeFrom.IsArray && typeFrom.ElementType == TypeCode.Double
               && !typeTo.IsArray && typeTo.ElementType == TypeCode.Single)
            {
                // The inner cast unboxes, so data must be a boxed double exactly. A double beyond
                // float range becomes infinity when narrowed.
                objResult = (float)(double)data;
                return true;
            }

            if (!typeFrom.IsArray && typeFrom.ElementType == TypeCode.Single
            && !typeTo.IsArray && typeTo.ElementType == TypeCode.Double)
            {
                objResult = (double)(float)data;
                return true;
            }
            objResult = null;
            return false;
        }
    }
}
