/*
 * Maps one XML workpiece element, the richest node in the layout tree: 32 string attributes, then
 * Hole, Mill and Slot lists, one EdgeGroup and one Lineament. Each Pattern holds these in its
 * Workpieces list. Because every attribute is a string, a malformed number does not stop
 * deserialization, and parsing and its failures happen wherever callers convert the values.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MidaRel.ImportMisaDexXml.RenleNix
{
    [Serializable]
    public class Workpiece
    {
        [XmlAttribute("ID")]
        public string ID { get; set; }

        [XmlAttribute("WorkpieceId")]
        public string WorkpieceId { get; set; }

        [XmlAttribute("CuttingOrderNo")]
        public string CuttingOrderNo { get; set; }

        /// <summary>
        /// Qty is kept as text, so callers must convert it to a count and handle empty or
        /// non-numeric values.
        /// </summary>
        [XmlAttribute("Qty")]
        public string Qty { get; set; }

        [XmlAttribute("IsProduce")]
        public string IsProduce { get; set; }

        [XmlAttribute("Name")]
        public string Name { get; set; }


        [XmlAttribute("Type")]
        public string Type { get; set; }

        [XmlAttribute("Material")]
        public string Material { get; set; }

        [XmlAttribute("Length")]
        public string Length { get; set; }

        [XmlAttribute("Width")]
        public string Width { get; set; }

        [XmlAttribute("Thickness")]
        public string Thickness { get; set; }

        [XmlAttribute("CutLength")]
        public string CutLength { get; set; }

        [XmlAttribute("CutWidth")]
        public string CutWidth { get; set; }

        [XmlAttribute("MachiningPoint")]
        public string MachiningPoint { get; set; }

        [XmlAttribute("Grain")]
        public string Grain { get; set; }

        [XmlAttribute("BatchNo")]
        public string BatchNo { get; set; }

        [XmlAttribute("OrderNo")]
        public string OrderNo { get; set; }

        [XmlAttribute("Customer")]
        public string Customer { get; set; }

        [XmlAttribute("Designer")]
        public string Designer { get; set; }

        /// <summary>
        /// The attribute name is lowercase clerk, and matching is case-sensitive, so an attribute
        /// spelled Clerk is not bound here.
        /// </summary>
        [XmlAttribute("clerk")]
        public string clerk { get; set; }

        /// <summary>
        /// These flags are strings rather than bool, so they are not limited to xs:boolean forms
        /// and other text raises no exception.
        /// </summary>
        [XmlAttribute("HasFace5")]
        public string HasFace5 { get; set; }

        [XmlAttribute("HasFace6")]
        public string HasFace6 { get; set; }

        [XmlAttribute("OnlyHasFace6")]
        public string OnlyHasFace6 { get; set; }

        [XmlAttribute("HasHorizontalHole")]
        public string HasHorizontalHole { get; set; }

        [XmlAttribute("SlotType")]
        public string SlotType { get; set; }

        [XmlAttribute("EBL1")]
        public string EBL1 { get; set; }

        [XmlAttribute("EBL2")]
        public string EBL2 { get; set; }

        [XmlAttribute("EBW1")]
        public string EBW1 { get; set; }

        [XmlAttribute("EBW2")]
        public string EBW2 { get; set; }

        [XmlAttribute("RotateAngle")]
        public string RotateAngle { get; set; }

        [XmlAttribute("Info1")]
        public string Info1 { get; set; }

        [XmlAttribute("Info2")]
        public string Info2 { get; set; }

        [XmlElement(typeof(List<Hole>))]
        public List<Hole> Holes { get; set; }

        [XmlElement(typeof(List<Mill>))]
        public List<Mill> Mills { get; set; }

        [XmlElement(typeof(List<Slot>))]
        public List<Slot> Slots { get; set; }

        /// <summary>
        /// Gives EdgeGroup a non-null default, so a workpiece with no EdgeGroup element still
        /// exposes an empty one. XmlSerializer itself uses only the public property.
        /// </summary>
        [XmlIgnore]
        private EdgeGroup _edgeGroup = new EdgeGroup();
        [XmlElement(typeof(EdgeGroup))]
        public EdgeGroup EdgeGroup
        {
            get { return _edgeGroup; }
            set { _edgeGroup = value; }
        }

        /// <summary>
        /// Like _edgeGroup, this field starts non-null, so the Lineament property still returns an
        /// empty instance when the XML omits it.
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
