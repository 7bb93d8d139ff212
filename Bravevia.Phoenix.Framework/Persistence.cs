/*
 * Persists an object's [Param] properties as one XML file per object. SerializationContext turns
 * the properties into a SerializationData of invariant strings and back, and PresistenceService
 * merges that data from up to three folders on load and writes it to the active folder on save.
 * SerializableObjectBase chains the two, so Load = true reads the files and then assigns the
 * properties, and Save = true does the reverse.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// An object whose [Param] members persist: assigning Load = true reads them back, Save = true
    /// writes them (through SerializationContext and PresistenceService).
    /// </summary>
    public interface ISerializableObject
    {
        bool Load { set; }

        bool Save { set; }
    }

    /// <summary>
    /// Base class with the usual Load / Save bodies.
    /// </summary>
    public abstract class SerializableObjectBase : ISerializableObject
    {
        public virtual bool Load
        {
            set
            {
                // Assigning false does nothing, so the property works as a command rather than a
                // stored flag.
                if (!value)
                    return;
                SerializationContext.GetContext(this).Deserialize(PresistenceService.Load(this));
            }
        }

        public virtual bool Save
        {
            set
            {
                if (!value)
                    return;
                PresistenceService.Save(this, SerializationContext.GetContext(this).Serialize());
            }
        }
    }

    /// <summary>
    /// The saved values of one object: parameter name to invariant text, with its group.
    /// </summary>
    public class SerializationData
    {
        public SerializationData()
        {
            Items = new Dictionary<string, string>();
            Groups = new Dictionary<string, string>();
        }

        public Dictionary<string, string> Items { get; private set; }

        public Dictionary<string, string> Groups { get; private set; }
    }

    /// <summary>
    /// Reads and writes the [Param] properties of one object.
    /// </summary>
    public class SerializationContext
    {
        private readonly object target;

        private SerializationContext(object target)
        {
            this.target = target;
        }

        public static SerializationContext GetContext(object obj)
        {
            if (obj == null) throw new ArgumentNullException("obj");
            return new SerializationContext(obj);
        }

        internal static IEnumerable<PropertyInfo> GetParams(Type type)
        {
            // Only public instance properties marked with ParamAttribute (inherited marks count)
            // that can be both read and written and are not indexers take part. Any other property
            // is neither saved nor loaded.
            return type.GetProperties(BindingFlags.Instance | BindingFlags.Public)
                .Where(p => p.IsDefined(typeof(ParamAttribute), true) && p.CanRead && p.CanWrite
                            && p.GetIndexParameters().Length == 0);
        }

        public SerializationData Serialize()
        {
            var data = new SerializationData();
            foreach (var p in GetParams(target.GetType()))
            {
                object v = p.GetValue(target, null);
                // Values go through the type's TypeConverter with the invariant culture, so 0.5 is
                // written "0.5" whatever the UI culture, and Deserialize reads it back with the
                // same converter.
                data.Items[p.Name] = v == null ? null : TypeDescriptor.GetConverter(p.PropertyType).ConvertToInvariantString(v);
                data.Groups[p.Name] = p.GetCustomAttribute<ParamAttribute>(true).Group;
            }
            return data;
        }

        /// <summary>
        /// Sets each [Param] property that the data holds; others keep their value.
        /// </summary>
        public void Deserialize(SerializationData data)
        {
            if (data == null) return;
            foreach (var p in GetParams(target.GetType()))
            {
                string text;
                // A missing name or a null text leaves the property untouched, so a file holding
                // only some parameters updates just those. A text the converter cannot parse
                // throws.
                if (!data.Items.TryGetValue(p.Name, out text) || text == null) continue;
                p.SetValue(target, TypeDescriptor.GetConverter(p.PropertyType).ConvertFromInvariantString(text), null);
            }
        }
    }

    /// <summary>
    /// Keeps parameter files "Name.xml" in the Pmts folders of the three configuration layers:
    /// Load reads default, then OEM, then active (a later layer wins); Save writes the active one.
    /// </summary>
    public static class PresistenceService
    {
        internal static string GetName(object obj)
        {
            var p = obj.GetType().GetProperty("Name", BindingFlags.Instance | BindingFlags.Public);
            string name = p == null || p.PropertyType != typeof(string) ? null : (string)p.GetValue(obj, null);
            // An object whose Name is "Ch0" uses Ch0.xml. A missing, non-string or blank Name
            // falls back to the type's short name, so objects with equal names share one file.
            return string.IsNullOrWhiteSpace(name) ? obj.GetType().Name : name;
        }

        public static SerializationData Load(ISerializableObject obj)
        {
            var data = new SerializationData();
            string file = GetName(obj) + ".xml";
            // Each layer writes into the same dictionaries, so the active file overrides OEM,
            // which overrides default, while parameters found only in a lower layer survive. A
            // missing folder or file is skipped; with no files the data is empty and Deserialize
            // changes nothing.
            foreach (var dir in new[] { Utils.DefaultParamPath, Utils.OEMParamPath, Utils.ActiveParamPath })
            {
                if (string.IsNullOrEmpty(dir) || !File.Exists(Path.Combine(dir, file))) continue;
                foreach (var e in XElement.Load(Path.Combine(dir, file)).Elements("Param"))
                {
                    data.Items[(string)e.Attribute("Name")] = e.Value;
                    data.Groups[(string)e.Attribute("Name")] = (string)e.Attribute("Group");
                }
            }
            return data;
        }

        public static void Save(ISerializableObject obj, SerializationData data)
        {
            string dir = Utils.ActiveParamPath;
            if (string.IsNullOrEmpty(dir)) throw new InvalidOperationException("No active configuration folder to save parameters in.");
            Directory.CreateDirectory(dir);
            var root = new XElement("Params", new XAttribute("Name", GetName(obj)));
            // Null values are not written, so on the next Load such a parameter takes its value
            // from the OEM or default file, and the whole active file is replaced.
            foreach (var item in data.Items.Where(i => i.Value != null))
            {
                string group;
                data.Groups.TryGetValue(item.Key, out group);
                root.Add(new XElement("Param", new XAttribute("Name", item.Key), new XAttribute("Group", group ?? ""), item.Value));
            }
            root.Save(Path.Combine(dir, GetName(obj) + ".xml"));
        }
    }
}
