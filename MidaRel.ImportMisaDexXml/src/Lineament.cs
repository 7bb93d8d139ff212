/*
 * Maps one XML outline element that Workpiece and Oddments each embed through a Lineament
 * property. It holds string placement attributes, a Points list and one CutInfos child. Because
 * the values stay strings, deserialization does not check the numbers.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MidaRel.ImportMisaDexXml.RenleNix
{
    [Serializable]
    public class Lineament
    {
        #region Attributes
         [XmlAttribute("RotationAngle")]
        public string RotationAngle { get; set; }

        [XmlAttribute("X")]
        public string X { get; set; }

        [XmlAttribute("Y")]
        public string Y { get; set; }

        [XmlAttribute("ProOffsetX")]
        public string ProOffsetX { get; set; }

        [XmlAttribute("ProOffsetY")]
        public string ProOffsetY { get; set; }
        #endregion

        [XmlElement(typeof(List<Point>))]
        public List<Point> Points { get; set; }

        /// <summary>
        /// XmlSerializer reads only the public CutInfos property. This field gives it a non-null
        /// default when the XML has no CutInfos element.
        /// </summary>
        [XmlIgnore]
        private CutInfos _cutInfos = new CutInfos();
        [XmlElement(typeof(CutInfos))]
        public CutInfos CutInfos
        {
            get { return _cutInfos; }
            set { _cutInfos = value; }
        }
    }
}
