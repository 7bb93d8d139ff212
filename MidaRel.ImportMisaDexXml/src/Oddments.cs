/*
 * Maps one XML oddment element from a Pattern's OddmentsList: three string attributes and a single
 * Lineament child.
 */
using System;
using System.Xml.Serialization;

namespace MidaRel.ImportMisaDexXml.RenleNix
{
    [Serializable]
    public  class Oddments
    {

        [XmlAttribute("Index")]
        public string Index { get; set;}

        [XmlAttribute("CuttingOrderNo")]
        public string CuttingOrderNo { get; set; }

        [XmlAttribute("Type")]
        public string Type { get; set; }

        /// <summary>
        /// Gives the public Lineament property a non-null default when the XML has no Lineament
        /// element.
        /// </summary>
        [XmlIgnore]
        private Lineament _lineament = new Lineament();
        [XmlElement(typeof(Lineament))]
        public Lineament Lineament
        {
            get { return _lineament; }
            set { _lineament = value; }
        }
  
      
    }
}
