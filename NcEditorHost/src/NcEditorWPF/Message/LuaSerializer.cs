/*
 * Builds a Lua assignment string from an object by reflection. The object's exact type must carry
 * a LuaTableAttribute, whose name becomes the assigned variable. Each property marked with a
 * LuaElementAttribute kind is routed by the private dispatcher to an overload for that kind. Every
 * overload appends to one string passed by ref, so the output grows in property order. Nested
 * tables and table arrays re-enter the dispatcher, which nests the braces.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;

namespace NcEditorWPF.Message
{
    public class LuaSerializer
    {
        public LuaSerializer(Type type)
        {
            SerizlizerType = type;
        }

        public Type SerizlizerType { get; private set; }

        /// <summary>
        /// 序列号成lua虚拟机能读取的字符串
        /// </summary>
        public string Serializer(object obj)
        {
            string stream = "";
            // The type check is exact equality, so an instance of a derived type also yields an
            // empty string.
            if (obj == null || obj.GetType() != SerizlizerType)
                return stream;

            var tableAttri = SerizlizerType.GetCustomAttribute(typeof(LuaElementAttribute), true);
            if (tableAttri != null)
            {
                var tableA = tableAttri as LuaTableAttribute;
                if (tableA != null)
                {
                    stream += tableA.Name;
                    stream += "={";
                    // Gives text like "Cfg={a=1,b=true,}". The trailing commas are legal in a Lua
                    // table constructor.
                    foreach (var propertity in SerizlizerType.GetProperties())
                    {
                        if (propertity.GetCustomAttribute(typeof(LuaElementAttribute), false) is LuaElementAttribute type)
                            Serializer(propertity.GetValue(obj), type, ref stream);
                    }
                    stream += "}";
                }
            }
            return stream;
        }

        private void Serializer(object obj, LuaElementAttribute elementAttri, ref string stream)
        {
            // A null property value is skipped entirely, so its key is absent from the table and
            // reads as nil in Lua.
            if (obj == null)
                return;

            // The first attribute kind that matches wins. Any other LuaElementAttribute kind
            // appends nothing.
            if (elementAttri is LuaValueAttribute valueAttri)
                Serializer(obj, valueAttri, ref stream);
            else if (elementAttri is LuaValueArrayAttribute valueArrayAttri)
                Serializer(obj, valueArrayAttri, ref stream);
            else if (elementAttri is LuaStringValueAttribute stringAttri)
                Serializer(obj, stringAttri, ref stream);
            else if (elementAttri is LuaStringArrayAttribute stringArrayAttri)
                Serializer(obj, stringArrayAttri, ref stream);
            else if (elementAttri is LuaTableAttribute tableAttri)
                Serializer(obj, tableAttri, ref stream);
            else if (elementAttri is LuaTableArrayAttribute tableArrayAttri)
                Serializer(obj, tableArrayAttri, ref stream);
        }

        private void Serializer(object obj, LuaValueAttribute valueAttri, ref string stream)
        {
            stream += valueAttri.Name;
            stream += "=";
            // bool.ToString gives "True" or "False", so lowercasing turns these into the Lua
            // literals true and false. Enums are written as their numeric value.
            if (obj.GetType() == typeof(bool))
                stream += obj.ToString().ToLower();
            else if (obj.GetType().IsEnum)
                stream += ((int)obj).ToString();
            else
                stream += obj.ToString();
            stream += ",";
        }

        private void Serializer(object obj, LuaValueArrayAttribute valueArrayAttri, ref string stream)
        {
            // Through covariance, IEnumerable<object> only matches collections of reference types.
            // A List<int> falls through to the IEnumerable<int> branch, and other value-type
            // collections append nothing. Keys are explicit and start at 0, so a list {5,7} named
            // "v" becomes "v={[0]=5,[1]=7,},".
            if (obj is IEnumerable<object> enumerable)
            {
                int index = 0;
                stream += valueArrayAttri.Name;
                stream += "={";
                foreach (var v in enumerable)
                {
                    stream += "[";
                    stream += index.ToString();
                    stream += "]=";
                    stream += v.ToString();
                    stream += ",";
                    index++;
                }
                stream += "},";
            }
            else if (obj is IEnumerable<int> enumerable2)
            {
                int index = 0;
                stream += valueArrayAttri.Name;
                stream += "={";
                foreach (var v in enumerable2)
                {
                    stream += "[";
                    stream += index.ToString();
                    stream += "]=";
                    stream += v.ToString();
                    stream += ",";
                    index++;
                }
                stream += "},";
            }
        }

        private void Serializer(object obj, LuaStringValueAttribute stringAttri, ref string stream)
        {
            stream += stringAttri.Name;
            // A level-2 long bracket lets quotes, backslashes and newlines in the text pass
            // without escaping.
            stream += "=[==[";
            if (obj != null)
                stream += obj.ToString();
            stream += "]==],";
        }

        private void Serializer(object obj, LuaStringArrayAttribute stringArrayAttri, ref string stream)
        {
            // Like the value array, this only matches collections of reference-type elements. Each
            // item is wrapped in the same long bracket used for single strings.
            if (obj is IEnumerable<object> enumerable)
            {
                int index = 0;
                stream += stringArrayAttri.Name;
                stream += "={";
                foreach (var v in enumerable)
                {
                    stream += "[";
                    stream += index.ToString();
                    stream += "]=[==[";
                    stream += v.ToString();
                    stream += "]==],";
                    index++;
                }
                stream += "},";
            }
        }

        private void Serializer(object obj, LuaTableAttribute tableAttri, ref string stream)
        {
            var type = obj.GetType();
            // The value's runtime type must itself carry LuaTableAttribute, otherwise nothing is
            // written, not even the key. The written key comes from the property's attribute, not
            // from the type's attribute.
            var table = type.GetCustomAttribute(typeof(LuaTableAttribute)) as LuaTableAttribute;
            if (table == null) return;

            stream += tableAttri.Name;
            stream += "={";
            foreach (var propertity in type.GetProperties())
            {
                if (propertity.GetCustomAttribute(typeof(LuaElementAttribute), false) is LuaElementAttribute curType)
                    Serializer(propertity.GetValue(obj), curType, ref stream);
            }
            stream += "},";
        }

        private void Serializer(object obj, LuaTableArrayAttribute tableArrayAttri, ref string stream)
        {
            if (!(obj is IEnumerable<object> enumerable)) return;
            int index = 0;
            stream += tableArrayAttri.Name;
            stream += "={";

            foreach (var v in enumerable)
            {
                // Each element is written as a nested table keyed "[index]", giving
                // "[0]={...},[1]={...},". An element whose type lacks LuaTableAttribute writes
                // nothing, but the index still advances, so its key is simply missing.
                var tableAttri =
                    new LuaTableAttribute("[" + index + "]");
                Serializer(v, tableAttri, ref stream);
                index++;
            }
            stream += "},";
        }
    }
}
