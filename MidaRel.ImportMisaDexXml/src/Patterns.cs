/*
 * Top of the layout tree in these classes: sheet attributes such as Length, Width, Thickness and
 * Grain kept as strings, then Pattern entries that carry workpieces and oddments.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MidaRel.ImportMisaDexXml.RenleNix
{

    [Serializable]
    public class Patterns
    {
        [XmlAttribute("Index")]
        public string Index { get; set; }

        [XmlAttribute("ID")]
        public string ID { get; set; }

        [XmlAttribute("Name")]
        public string Name { get; set; }

        [XmlAttribute("Length")]
        public string Length { get; set; }

        [XmlAttribute("Width")]
        public string Width { get; set; }

        [XmlAttribute("Thickness")]
        public string Thickness { get; set; }

        [XmlAttribute("Grain")]
        public string Grain { get; set; }


        [XmlIgnore]
        private List<Pattern> _pattern = new List<Pattern>();
        /// <summary>
        /// XmlElement on a list with no wrapper means each Pattern is its own Pattern element
        /// directly under this one. Because the backing list starts empty, the property is not null
        /// when the XML has none.
        /// </summary>
        [XmlElement(typeof(Pattern))]
        public List<Pattern> Pattern
        {
            get { return _pattern; }
            set { _pattern = value; }
        }
    }
}
