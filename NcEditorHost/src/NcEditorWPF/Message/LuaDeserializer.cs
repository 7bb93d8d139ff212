/*
 * Reads values from a Lua table into a PParam by reflection. Each public property that carries one
 * of the attributes below names a Lua field, and the attribute's class decides how that field is
 * read. Deserialize walks the parameter's properties and DoDeserialize dispatches on the attribute
 * class. The table and table-array readers call back into DoDeserialize for nested objects and
 * list elements. All reads go through the shared CLua cursor, and every Enter is matched by one
 * Leave so the cursor returns to the enclosing table. A value that can't be read fails the whole
 * read unless the property also has OptionalAttribute.
 */
using LuaNet;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace NcEditorWPF.Message
{
    /// <summary>
    /// DoDeserialize has no branch for this attribute, so a property marked only with it is skipped
    /// without error.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class LuaStringArrayAttribute : LuaElementAttribute
    {
        public LuaStringArrayAttribute(string name) : base(name)
        {
        }
    }

    /// <summary>
    /// Marks a property holding an already constructed nested object whose own attributed
    /// properties are read from the named subtable.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Property)]
    public class DeserializeLuaTableAttribute : LuaElementAttribute
    {
        public DeserializeLuaTableAttribute(string name) : base(name)
        {

        }
    }

    /// <summary>
    /// Marks a List&lt;T&gt; property that is filled from the indexed elements of the named
    /// subtable; T needs a public parameterless constructor.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DeserializeLuaTableArrayAttribute : LuaElementAttribute
    {
        public DeserializeLuaTableArrayAttribute(string name) : base(name)
        {

        }
    }


    /// <summary>
    /// Marks an int, double, float or bool property read from the named field; a property of any
    /// other type is left untouched and counts as success.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DeserializeLuaValueAttribute : LuaElementAttribute
    {
        public DeserializeLuaValueAttribute(string name) : base(name)
        {

        }
    }

    /// <summary>
    /// Marks a property that receives a new List&lt;int&gt; built from the named array.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DeserializeLuaValueArrayAttribute : LuaElementAttribute
    {
        public DeserializeLuaValueArrayAttribute(string name) : base(name)
        {

        }
    }

    /// <summary>
    /// Marks a string property; the string is read with MessageParse.MaxBufferSize as the buffer
    /// size.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DeserializeLuaStringValueAttribute : LuaElementAttribute
    {
        public DeserializeLuaStringValueAttribute(string name) : base(name)
        {

        }
    }

    //属性是 List<string> 类型的
    [AttributeUsage(AttributeTargets.Property)]
    public class DeserializeLuaStringArrayAttribute : LuaElementAttribute
    {
        public DeserializeLuaStringArrayAttribute(string name) : base(name)
        {

        }
    }

    //可选字段/未实现字段
    [AttributeUsage(AttributeTargets.Property)]
    public class OptionalAttribute : Attribute
    {
        public OptionalAttribute() { }
    }

    /// <summary>
    /// Holds one CLua cursor and one target object for a single read; the cursor must already sit
    /// on the table that contains the target's fields, as PParam.ParseParam arranges before it
    /// builds this object.
    /// </summary>
    public class LuaDeserializer
    {
        public CLua Lua { get; private set; }
        public PParam Param { get; private set; }

        public LuaDeserializer(CLua lua, PParam param)
        {
            Lua = lua;
            Param = param;
        }

        /// <summary>
        /// Stops at the first required field that can't be read and returns false, with the
        /// properties handled before it already set; properties without a LuaElementAttribute are
        /// ignored.
        /// </summary>
        public bool Deserialize()
        {
            var properties = Param.GetType().GetProperties();

            foreach (var prop in properties)
            {
                // The generic lookup matches any subclass of LuaElementAttribute, so this one call
                // finds each attribute kind above.
                var attribute = prop.GetCustomAttribute<LuaElementAttribute>();
                if (attribute != null)
                {
                    if (!DoDeserialize(attribute, prop, Param))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Chooses the reader by the attribute's runtime class; an attribute class with no branch
        /// here returns true, so its property is skipped rather than failing the read.
        /// </summary>
        private bool DoDeserialize(LuaElementAttribute luaElementAttribute, PropertyInfo prop, object data)
        {
            if (luaElementAttribute is DeserializeLuaValueAttribute)
            {
                return Deserializer(luaElementAttribute as DeserializeLuaValueAttribute, prop, data);
            }
            else if (luaElementAttribute is DeserializeLuaValueArrayAttribute)
            {
                return Deserializer(luaElementAttribute as DeserializeLuaValueArrayAttribute, prop, data);
            }
            else if (luaElementAttribute is DeserializeLuaStringValueAttribute)
            {
                return Deserializer(luaElementAttribute as DeserializeLuaStringValueAttribute, prop, data);
            }
            else if (luaElementAttribute is DeserializeLuaStringArrayAttribute)
            {
                return Deserializer(luaElementAttribute as DeserializeLuaStringArrayAttribute, prop, data);
            }
            else if (luaElementAttribute is DeserializeLuaTableAttribute)
            {
                return Deserializer(luaElementAttribute as DeserializeLuaTableAttribute, prop, data);
            }
            else if (luaElementAttribute is DeserializeLuaTableArrayAttribute)
            {
                return Deserializer(luaElementAttribute as DeserializeLuaTableArrayAttribute, prop, data);
            }
            return true;
        }

        private bool Deserializer(DeserializeLuaValueAttribute valAttri, PropertyInfo prop, object data)
        {
            bool res = true;
            // For an optional property, a failed read becomes success and the property keeps its
            // current value.
            bool opt = prop.GetCustomAttribute<OptionalAttribute>() == null ? false : true;
            // At most one of these type checks can match; for any other type res stays true and
            // nothing is set.
            if (prop.PropertyType == typeof(int))
            {
                int value = 0;
                res = Lua.Read(ref value, valAttri.Name);
                if (res) prop.SetValue(data, value);
            }
            if (prop.PropertyType == typeof(double) || prop.PropertyType == typeof(float))
            {
                double value = 0;
                res = Lua.Read(ref value, valAttri.Name);
                // A float property gets the double narrowed to float, because reflection's
                // SetValue does not convert between numeric types.
                if (res) prop.SetValue(data, prop.PropertyType == typeof(float) ? (object)(float)value : value);
            }
            if (prop.PropertyType == typeof(bool))
            {
                int value = 0;
                res = Lua.Read(ref value, valAttri.Name);
                // The Lua value is read as an integer: 0 gives false and any other number gives
                // true, so 2 becomes true.
                if (res) prop.SetValue(data, value == 0 ? false : true);
            }
            if (!res && !opt) return false;
            return true;
        }

        private bool Deserializer(DeserializeLuaValueArrayAttribute valArrAttri, PropertyInfo prop, object data)
        {
            //只有 是List<int> 类型的属性才会被处理
            bool opt = prop.GetCustomAttribute<OptionalAttribute>() == null ? false : true;
            List<int> list = new List<int>();
            // On success the property is replaced by this new list, not appended to; on failure it
            // keeps its old value.
            if (MessageParse.ParseLuaIntArray(this.Lua, valArrAttri.Name, list))
            {
                prop.SetValue(data, list);
            }
            else if (!opt)
            {
                return false;
            }
            return true;
        }

        private bool Deserializer(DeserializeLuaStringValueAttribute strAttri, PropertyInfo prop, object data)
        {
            bool opt = prop.GetCustomAttribute<OptionalAttribute>() == null ? false : true;
            string value = string.Empty;
            // The property is assigned only when the read succeeds, so a missing optional string
            // keeps its previous value.
            if (MessageParse.ParseLuaString(this.Lua, strAttri.Name, ref value))
            {
                prop.SetValue(data, value);
            }
            else if (!opt)
            {
                return false;
            }
            return true;
        }

        private bool Deserializer(DeserializeLuaStringArrayAttribute strArrayAttri, PropertyInfo prop, object data)
        {
            bool opt = prop.GetCustomAttribute<OptionalAttribute>() == null ? false : true;
            List<string> list = new List<string>();
            if (MessageParse.ParseLuaStrArray(this.Lua, strArrayAttri.Name, list))
            {
                prop.SetValue(data, list);
            }
            else if (!opt)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The nested object's properties are read from the named subtable and set on the nested
        /// object; a missing subtable leaves it as it is.
        /// </summary>
        private bool Deserializer(DeserializeLuaTableAttribute tableAttri, PropertyInfo prop, object data)
        {
            // The nested object is filled in place, so it must already exist; a null value here
            // makes GetType throw.
            var subData = prop.GetValue(data);
            var subProps = subData.GetType().GetProperties();
            // Each property of the nested object goes back through DoDeserialize, so deeper tables
            // are read recursively with one Enter per level.
            if (Lua.Enter(tableAttri.Name))
            {
                foreach (var p in subProps)
                {
                    var attr = p.GetCustomAttribute(typeof(LuaElementAttribute), false) as LuaElementAttribute;
                    if (attr != null)
                    {
                        if (!DoDeserialize(attr, p, subData))
                        {
                            Lua.Leave();
                            return false;
                        }
                    }
                }
            }
            // Leave runs whether or not Enter succeeded, which keeps the one-Leave-per-Enter
            // pairing that MessageParse also follows.
            Lua.Leave();
            return true;
        }

        private bool Deserializer(DeserializeLuaTableArrayAttribute tableArrayAttri, PropertyInfo prop, object data)
        {
            //只有List类型的才会被处理
            var listobj = prop.GetValue(data);
            // A new list of the property's runtime type is built and assigned only at the end, so
            // a failed read leaves the old list in place; the current value must be non-null for
            // its type to be known.
            var listinstance = Activator.CreateInstance(listobj.GetType());
            if (Lua.Enter(tableArrayAttri.Name))
            {
                var method = listinstance.GetType().GetMethod("Add");
                // Elements are entered by zero-based index until Enter fails. With three elements,
                // indexes 0 to 2 are read and left, and the failed Enter(3) is closed by the Leave
                // after the loop.
                for (int index = 0; Lua.Enter(index); index++)
                {
                    var type = listobj.GetType();
                    // When the property is not a List<T>, both the element and the array table are
                    // left before the read fails.
                    if (!type.IsGenericType || type.GetGenericTypeDefinition() != typeof(List<>))
                    {
                        Lua.Leave();
                        Lua.Leave();
                        return false;
                    }
                    var subtype = type.GetGenericArguments()[0];
                    // Each element is a fresh instance made with the element type's parameterless
                    // constructor and filled through DoDeserialize.
                    object subinstance = Activator.CreateInstance(subtype); //子类的实例


                    bool bFailed = false;
                    var subProps = subtype.GetTypeInfo().GetProperties();
                    foreach (var subprop in subProps)
                    {
                        var attr = subprop.GetCustomAttribute(typeof(LuaElementAttribute), false) as LuaElementAttribute;
                        if (attr != null)
                        {
                            if (!DoDeserialize(attr, subprop, subinstance))
                            {
                                bFailed = true;
                                break;
                            }
                        }
                    }

                    // A failing element fails the whole list; the cursor is restored as above.
                    if (bFailed)
                    {
                        Lua.Leave();
                        Lua.Leave();
                        return false;
                    }

                    // Add is called through reflection because the element type is known only at
                    // run time.
                    method.Invoke(listinstance, new object[] { subinstance });
                    Lua.Leave();
                }
                Lua.Leave();
            }
            // When the named table is missing, the property still receives the new, empty list.
            prop.SetValue(data, listinstance);
            // Closes the Enter on the array table, whether or not it succeeded.
            Lua.Leave();
            return true;
        }
    }
}
