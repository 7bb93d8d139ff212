/*
 * Maps one XML point element with string Index, X, Y and Angle attributes. Lineament keeps these
 * in its Points list.
 */
using System;
using System.Xml.Serialization;

namespace MidaRel.ImportMisaDexXml.RenleNix
{
    [Serializable]
    public class Point
    {

        [XmlAttribute("Index")]
        public string Index { get; set; }
      
        [XmlAttribute("X")]
        public string X { get; set; }

        [XmlAttribute("Y")]
        public string Y { get; set; }

        [XmlAttribute("Angle")]
        public string Angle { get; set; }

    }
}
