using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace ICSharpCode.SharpDevelop.NcAdapter
{
    /// <summary>
    /// An XML element read as plain data: its local name, its attributes by name and its child
    /// elements (e.g. MonitorOptions.xml: &lt;Options&gt;&lt;Option Key="1" Name=".."/&gt;...).
    /// </summary>
    public class DynamicXml
    {
        public DynamicXml(string fileName)
            : this(XElement.Load(fileName))
        {
        }

        public DynamicXml(XElement element)
        {
            LocalName = element.Name.LocalName;
            Attributes = element.Attributes().ToDictionary(a => a.Name.LocalName, a => a.Value);
            Items = element.Elements().Select(e => new DynamicXml(e)).ToList();
        }

        public string LocalName { get; private set; }

        /// <summary>Attribute values by name; a missing name throws KeyNotFoundException.</summary>
        public Dictionary<string, string> Attributes { get; private set; }

        public List<DynamicXml> Items { get; private set; }
    }
}
