using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace MidaRel.ImportXmlCommon
{
    /// <summary>
    /// Reads and writes XmlSerializer models as files.
    /// </summary>
    public static class XmlHelper
    {
        /// <summary>
        /// Deserializes the file as the given type; a missing file or XML of another shape throws.
        /// </summary>
        public static object LoadFromXml(string fileName, Type type)
        {
            using (var stream = File.OpenRead(fileName))
            {
                return new XmlSerializer(type).Deserialize(stream);
            }
        }

        /// <summary>
        /// Writes obj as indented UTF-8 XML, replacing the file.
        /// </summary>
        public static void SaveToXml(string fileName, object obj, Type type)
        {
            using (var writer = new StreamWriter(fileName, false, new UTF8Encoding(false)))
            {
                new XmlSerializer(type).Serialize(writer, obj);
            }
        }
    }
}
