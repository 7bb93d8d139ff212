/*
 * Maps one XML milling element that Workpiece keeps in its Mills list: string attributes, a list
 * of Line children and a boolean IsLineament flag. Unlike the strings, IsLineament is parsed as
 * xs:boolean, so a value other than true, false, 1 or 0 makes deserialization throw, and a missing
 * attribute leaves it false.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MidaRel.ImportMisaDexXml.RenleNix
{

    [Serializable]
    public class Mill
    {
        [XmlAttribute("ID")]
        public string ID { get; set; }

        [XmlAttribute("IsGenCode")]
        public string IsGenCode { get; set; }

        [XmlAttribute("Face")]
        public string Face { get; set; }

        [XmlAttribute("X")]
        public string X { get; set; }

        [XmlAttribute("Y")]
        public string Y { get; set; }

        [XmlAttribute("Depth")]
        public string Depth { get; set; }

        [XmlAttribute("ToolName")]
        public string ToolName { get; set; }

        [XmlAttribute("ToolOffset")]
        public string ToolOffset { get; set; }

        [XmlAttribute("EdgeABThickness")]
        public string EdgeABThickness { get; set; }

        /// <summary>
        /// 线条是否属于外形
        /// </summary>
        [XmlAttribute("IsLineament")]
        public bool IsLineament { get; set; }

        [XmlElement(typeof(List<Line>))]
        public List<Line> Lines { get; set; }
    }
}
