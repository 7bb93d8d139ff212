using System;
using System.IO;
using System.Text;
using System.Xml;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// Whole-object XML files (configuration lists, point tables).
    /// </summary>
    public static class XmlSerializer
    {
        public static object LoadFromXml(string filePath, Type type)
        {
            if (!File.Exists(filePath)) return null;
            using (var reader = XmlReader.Create(filePath))
            {
                return new System.Xml.Serialization.XmlSerializer(type).Deserialize(reader);
            }
        }

        /// <summary>
        /// Writes sourceObj as UTF-8 XML; type null means the object's own type, an empty
        /// xmlRootName keeps the type's root element name.
        /// </summary>
        public static void SaveToXml(string filePath, object sourceObj, Type type, string xmlRootName)
        {
            if (string.IsNullOrWhiteSpace(filePath) || sourceObj == null) return;
            type = type ?? sourceObj.GetType();
            var serializer = string.IsNullOrWhiteSpace(xmlRootName)
                ? new System.Xml.Serialization.XmlSerializer(type)
                : new System.Xml.Serialization.XmlSerializer(type, new System.Xml.Serialization.XmlRootAttribute(xmlRootName));
            string dir = Path.GetDirectoryName(Path.GetFullPath(filePath));
            Directory.CreateDirectory(dir);
            using (var writer = new StreamWriter(filePath, false, new UTF8Encoding(false)))
            {
                serializer.Serialize(writer, sourceObj);
            }
        }
    }

    /// <summary>
    /// Parameter folders ("Pmts") of the three configuration layers, each ending with a separator.
    /// </summary>
    public static class Utils
    {
        public static string DefaultParamPath
        {
            get { return PmtsOf(Runtime.Instance.Setting.DefaultConfigDir); }
        }

        public static string OEMParamPath
        {
            get { return PmtsOf(Runtime.Instance.Setting.OEMConfigDir); }
        }

        public static string ActiveParamPath
        {
            get { return PmtsOf(Runtime.Instance.Setting.ActiveConfigDir); }
        }

        private static string PmtsOf(string dir)
        {
            return string.IsNullOrEmpty(dir) ? null : Path.Combine(dir, "Pmts") + Path.DirectorySeparatorChar;
        }
    }
}
