using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Bravevia.Phoenix.Localization.Resource
{
    /// <summary>
    /// Reads a language's string file StringResources.&lt;lang&gt;.resx (the form PackUp lists and
    /// the Localizer editor writes, also as .Resx): each &lt;data name="key"&gt;&lt;value&gt; is one text.
    /// </summary>
    internal static class StringResources
    {
        internal static Dictionary<string, string> Read(string folder, string lang)
        {
            var strings = new Dictionary<string, string>();
            string fileName = "StringResources." + lang + ".resx";
            string path = Directory.Exists(folder)
                ? Directory.EnumerateFiles(folder).FirstOrDefault(f => string.Equals(Path.GetFileName(f), fileName, StringComparison.OrdinalIgnoreCase))
                : null;
            if (path == null) return strings;
            foreach (XElement data in XDocument.Load(path).Root.Elements("data"))
            {
                XElement value = data.Element("value");
                if (data.Attribute("type") == null && value != null)
                {
                    strings[(string)data.Attribute("name")] = value.Value;
                }
            }
            return strings;
        }
    }
}
