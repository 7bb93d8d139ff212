using System.Collections.Generic;
using System.Xml.Serialization;

namespace MidaRel.ImportXmlCommon.Bravevia
{
    /// <summary>
    /// Root of the Bravevia job XML. ContentType tells which list is filled: "Patterns" for
    /// sheet layouts, "Panels" for single panels.
    /// </summary>
    public class Root
    {
        [XmlAttribute("ContentType")]
        public string ContentType { get; set; }

        [XmlAttribute("Version")]
        public string Version { get; set; }

        [XmlElement("Patterns")]
        public List<Patterns> PatternsList { get; set; } = new List<Patterns>();

        [XmlElement("Panel")]
        public List<Panel> Panels { get; set; } = new List<Panel>();
    }

    /// <summary>
    /// One sheet with its size and grain and the layouts cut from it.
    /// </summary>
    public class Patterns
    {
        [XmlAttribute("Index")]
        public string Index { get; set; }

        [XmlAttribute("Name")]
        public string Name { get; set; }

        [XmlAttribute("Length")]
        public string Length { get; set; }

        [XmlAttribute("Width")]
        public string Width { get; set; }

        [XmlAttribute("Thickness")]
        public string Thickness { get; set; }

        /// <summary>
        /// "V", "H" or "N" (no grain).
        /// </summary>
        [XmlAttribute("Grain")]
        public string Grain { get; set; }

        [XmlElement("Pattern")]
        public List<Pattern> Pattern { get; set; } = new List<Pattern>();
    }

    /// <summary>
    /// One cutting layout: the panels placed on the sheet and the offcuts left.
    /// </summary>
    public class Pattern
    {
        [XmlAttribute("Index")]
        public string Index { get; set; }

        [XmlAttribute("ToolName")]
        public string ToolName { get; set; }

        [XmlAttribute("ToolDiameter")]
        public string ToolDiameter { get; set; }

        [XmlAttribute("CutOddmentsFlg")]
        public string CutOddmentsFlg { get; set; }

        [XmlElement("Panel")]
        public List<Panel> Panels { get; set; }

        [XmlElement("Oddments")]
        public List<Oddments> OddmentsList { get; set; }
    }

    /// <summary>
    /// One panel with its machinings. With IsLocalSpace "true" every coordinate is in the panel's
    /// own frame.
    /// </summary>
    public class Panel
    {
        [XmlAttribute("ID")]
        public string ID { get; set; }

        [XmlAttribute("IsProduce")]
        public string IsProduce { get; set; }

        [XmlAttribute("Name")]
        public string Name { get; set; }

        [XmlAttribute("Material")]
        public string Material { get; set; }

        [XmlAttribute("Length")]
        public string Length { get; set; }

        [XmlAttribute("Width")]
        public string Width { get; set; }

        [XmlAttribute("Thickness")]
        public string Thickness { get; set; }

        [XmlAttribute("ActualLength")]
        public string ActualLength { get; set; }

        [XmlAttribute("ActualWidth")]
        public string ActualWidth { get; set; }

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

        [XmlAttribute("Face5ID")]
        public string Face5ID { get; set; }

        [XmlAttribute("Info1")]
        public string Info1 { get; set; }

        [XmlAttribute("Info2")]
        public string Info2 { get; set; }

        [XmlAttribute("RotationAngle")]
        public string RotationAngle { get; set; }

        [XmlAttribute("IsLocalSpace")]
        public string IsLocalSpace { get; set; }

        [XmlAttribute("X")]
        public string X { get; set; }

        [XmlAttribute("Y")]
        public string Y { get; set; }

        [XmlAttribute("EdgeFBLR")]
        public string EdgeFBLR { get; set; }

        [XmlAttribute("EdgeMaterial")]
        public string EdgeMaterial { get; set; }

        [XmlElement("Outline")]
        public Outline Outline { get; set; }

        [XmlElement("Machining")]
        public List<Machining> Machines { get; set; }

        [XmlElement("EdgeGroup")]
        public EdgeGroup EdgeGroup { get; set; }
    }

    /// <summary>
    /// One hole, slot or milling. Type: "1" horizontal hole, "2" vertical hole, "3" milling
    /// (its path in Lines), "4" slot (from X,Y to EndX,EndY).
    /// </summary>
    public class Machining
    {
        [XmlAttribute("ID")]
        public string ID { get; set; }

        [XmlAttribute("Type")]
        public string Type { get; set; }

        [XmlAttribute("IsGenCode")]
        public string IsGenCode { get; set; }

        [XmlAttribute("Face")]
        public string Face { get; set; }

        [XmlAttribute("X")]
        public string X { get; set; }

        [XmlAttribute("Y")]
        public string Y { get; set; }

        [XmlAttribute("Z")]
        public string Z { get; set; }

        [XmlAttribute("EndX")]
        public string EndX { get; set; }

        [XmlAttribute("EndY")]
        public string EndY { get; set; }

        [XmlAttribute("Diameter")]
        public string Diameter { get; set; }

        [XmlAttribute("Depth")]
        public string Depth { get; set; }

        [XmlAttribute("Width")]
        public string Width { get; set; }

        [XmlAttribute("ToolName")]
        public string ToolName { get; set; }

        [XmlAttribute("ToolOffset")]
        public string ToolOffset { get; set; }

        [XmlAttribute("EdgeABThickness")]
        public string EdgeABThickness { get; set; }

        [XmlAttribute("IsClosed")]
        public string IsClosed { get; set; }

        [XmlElement("Line")]
        public List<Line> Lines { get; set; }
    }

    /// <summary>
    /// One segment of a milling path, ending at EndX,EndY; Angle is the arc's sweep in degrees
    /// (0 for a straight line).
    /// </summary>
    public class Line
    {
        [XmlAttribute("LineID")]
        public string LineID { get; set; }

        [XmlAttribute("EndX")]
        public string EndX { get; set; }

        [XmlAttribute("EndY")]
        public string EndY { get; set; }

        [XmlAttribute("Angle")]
        public string Angle { get; set; }
    }

    public class EdgeGroup
    {
        [XmlAttribute("X1")]
        public string X1 { get; set; }

        [XmlAttribute("Y1")]
        public string Y1 { get; set; }

        [XmlElement("Edge")]
        public List<Edge> Edge { get; set; } = new List<Edge>();
    }

    /// <summary>
    /// Edge banding on one face of a panel.
    /// </summary>
    public class Edge
    {
        [XmlAttribute("Face")]
        public string Face { get; set; }

        [XmlAttribute("Length")]
        public string Length { get; set; }

        [XmlAttribute("Thickness")]
        public string Thickness { get; set; }
    }

    /// <summary>
    /// Panel contour; each point's Angle is the sweep of the arc leaving it.
    /// </summary>
    public class Outline
    {
        [XmlAttribute("X")]
        public string X { get; set; }

        [XmlAttribute("Y")]
        public string Y { get; set; }

        [XmlAttribute("Angle")]
        public string Angle { get; set; }

        [XmlElement("Point")]
        public List<Point> Point { get; set; } = new List<Point>();
    }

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

    /// <summary>
    /// Offcut left on a sheet.
    /// </summary>
    public class Oddments
    {
        [XmlAttribute("Index")]
        public string Index { get; set; }

        [XmlElement("Lineament")]
        public Lineament Lineament { get; set; } = new Lineament();
    }

    public class Lineament
    {
        [XmlAttribute("RotationAngle")]
        public string RotationAngle { get; set; }

        [XmlAttribute("X")]
        public string X { get; set; }

        [XmlAttribute("Y")]
        public string Y { get; set; }

        [XmlAttribute("IsAccurate")]
        public string IsAccurate { get; set; }

        [XmlAttribute("Length")]
        public string Length { get; set; }

        [XmlAttribute("Width")]
        public string Width { get; set; }

        [XmlElement("Point")]
        public List<Point> Points { get; set; }
    }

    /// <summary>
    /// Quadrant of the drawing plane in which a panel's outline lies.
    /// </summary>
    public enum Quadrant
    {
        First,
        Second,
        Third,
        Fourth
    }
}
