/*
 * Maps one XML pattern element inside Patterns. It holds placement and tool attributes as strings,
 * plus lists of Workpiece and Oddments children that form the next level of the layout tree.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MidaRel.ImportMisaDexXml.RenleNix
{
    [Serializable]
    public class Pattern
    {
        [XmlAttribute("Index")]
        public string Index { get; set; }

        /// <summary>
        /// LayoutOrigin and the coordinates stay strings, so any parsing, validation and unit
        /// handling fall to the code that reads a Pattern.
        /// </summary>
        [XmlAttribute("LayoutOrigin")]
        public string LayoutOrigin { get; set; }

        [XmlAttribute("X")]
        public string X { get; set; }

        [XmlAttribute("Y")]
        public string Y { get; set; }

        [XmlAttribute("ToolName")]
        public string ToolName { get; set; }

        [XmlAttribute("ToolDiameter")]
        public string ToolDiameter { get; set; }

        [XmlAttribute("CutOddmentsFlg")]
        public string CutOddmentsFlg { get; set; }

        [XmlElement(typeof(List<Workpiece>))]
        public List<Workpiece> Workpieces { get; set; }

        [XmlElement(typeof(List<Oddments>))]
        public List<Oddments> OddmentsList { get; set; }
    }
}
