/*
 * Maps one XML slot element held in a Workpiece's Slots list. Every attribute is kept as a string,
 * and a missing attribute leaves its property null rather than raising an error.
 */
using System;
using System.Xml.Serialization;

namespace MidaRel.ImportMisaDexXml.RenleNix
{
    [Serializable]
    public class Slot
    {
        /// <summary>
        /// XmlSerializer matches attribute names case-sensitively, so the XML must spell each one
        /// exactly as these XmlAttribute names do.
        /// </summary>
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

        [XmlAttribute("Width")]
        public string Width { get; set; }

        [XmlAttribute("ToolName")]
        public string ToolName { get; set; }

        [XmlAttribute("ToolOffset")]
        public string ToolOffset { get; set; }

        [XmlAttribute("EndX")]
        public string EndX { get; set; }


        [XmlAttribute("EndY")]
        public string EndY { get; set; }

    }
}
