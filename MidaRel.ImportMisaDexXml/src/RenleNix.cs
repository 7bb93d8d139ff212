/*
 * XML-serializable model of the source file that the converter loads through XmlHelper. FccRoot is
 * the root, with Version and run-option attributes and one Patterns element per pattern. EdgeGroup
 * holds Edge elements and CutInfos holds CutInfo elements, while Hole and Line each describe a
 * single feature. Every value is kept as an attribute string, so numbers, flags and units such as
 * "mm" reach the converter unparsed and are checked only there. Each list property is backed by a
 * private field that starts as an empty list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
namespace MidaRel.ImportMisaDexXml.RenleNix
{
    /// <summary>切割信息</summary>
    [Serializable]
    public class CutInfo
    {
        /// <summary>切割编号</summary>
        [XmlAttribute("CutNo")]
        public string CutNo { get; set; }

        /// <summary>刀具方向</summary>
        [XmlAttribute("ToolDirection")]
        public string ToolDirection { get; set; }

        /// <summary>斜坡长度</summary>
        [XmlAttribute("SlopeLen")]
        public string SlopeLen { get; set; }
    }
    /// <summary>切割信息</summary>
    [Serializable]
    public class CutInfos
    {
        /// <summary>小工件标志</summary>
        [XmlAttribute("SamllWorkpieceFlg")]
        public string SamllWorkpieceFlg { get; set; }

        /// <summary>走刀点</summary>
        [XmlAttribute("ToolPoint")]
        public string ToolPoint { get; set; }

        /// <summary>走刀点列表</summary>
        [XmlAttribute("ToolPointList")]
        public string ToolPointList { get; set; }
        /// <summary>切割信息</summary>
        [XmlIgnore]
        private List<CutInfo> _cutInfo = new List<CutInfo>();
        /// <summary>切割信息</summary>
        [XmlElement(typeof(CutInfo))]
        public List<CutInfo> CutInfo
        {
            // The getter hands out the backing list itself, so items added to it by a caller or
            // during deserialization land in this object.
            get { return _cutInfo; }
            // The setter replaces the list outright. Assigning null makes the property null, and
            // any later loop over it throws.
            set { _cutInfo = value; }
        }
    }
    /// <summary>封边面</summary>
    [Serializable]
    public class Edge
    {
        /// <summary>封边面名称</summary>
        [XmlAttribute("Face")]
        public string Face { get; set; }
        /// <summary>厚度mm</summary>
        [XmlAttribute("Thickness")]
        public string Thickness { get; set; }

        /// <summary>封边材质</summary>
        [XmlAttribute("Material")]
        public string Material { get; set; }

        /// <summary>是否预铣槽</summary>
        [XmlAttribute("Pre_Milling")]
        public string Pre_Milling { get; set; }

        /// <summary>封边面X坐标</summary>
        [XmlAttribute("X")]
        public string X { get; set; }

        /// <summary>封边面Y坐标</summary>
        [XmlAttribute("Y")]
        public string Y { get; set; }

        /// <summary>圆心角</summary>
        [XmlAttribute("CentralAngle")]
        public string CentralAngle { get; set; }
    }
    /// <summary>封边</summary>
    [Serializable]
    public class EdgeGroup
    {
        /// <summary>X1坐标</summary>
        [XmlAttribute("X1")]
        public string X1 { get; set; }

        /// <summary>Y1坐标</summary>
        [XmlAttribute("Y1")]
        public string Y1 { get; set; }
        /// <summary>封边信息</summary>
        [XmlIgnore]
        private List<Edge> _edge = new List<Edge>();
        /// <summary>封边信息</summary>
        [XmlElement(typeof(Edge))]
        public List<Edge> Edge
        {
            // This is the live list that GetEdgeGroup loops over, and a new EdgeGroup starts with
            // it empty.
            get { return _edge; }
            // Assigning null here makes GetEdgeGroup throw when it loops over Edge.
            set { _edge = value; }
        }
    }
    /// <summary>根节点</summary>
    [Serializable]
    public class FccRoot
    {
        /// <summary>版本</summary>
        [XmlAttribute("Version")]
        public string Version { get; set; }

        /// <summary>数据有效性</summary>
        [XmlAttribute("DataValid")]
        public string DataValid { get; set; }

        /// <summary>是否生成NC指令</summary>
        [XmlAttribute("CreateG")]
        public string CreateG { get; set; }

        /// <summary>刷新切割顺序</summary>
        [XmlAttribute("RefreshCuttingOrder")]
        public string RefreshCuttingOrder { get; set; }

        /// <summary>刷新走刀点列表</summary>
        [XmlAttribute("RefreshToolPointLst")]
        public string RefreshToolPointLst { get; set; }

        /// <summary>生成NC指令方式</summary>
        [XmlAttribute("OptCreateFile")]
        public string OptCreateFile { get; set; }
        /// <summary>花型集合</summary>
        [XmlIgnore]
        private List<Patterns> _patterns = new List<Patterns>();
        /// <summary>花型集合</summary>
        [XmlElement(typeof(Patterns))]
        public List<Patterns> Patterns
        {
            // This is the live list that SaveDataToXml checks for a count and GetPatterns loops
            // over. A new FccRoot starts with it empty, so no ContentType is set.
            get { return _patterns; }
            // Assigning null here makes GetPatterns throw, which ConvertToXml reports as false.
            set { _patterns = value; }
        }
    }
    /// <summary>孔</summary>
    [Serializable]
    public class Hole
    {
        /// <summary>ID</summary>
        [XmlAttribute("ID")]
        public string ID { get; set; }

        /// <summary>加工类型</summary>
        [XmlAttribute("Type")]
        public string Type { get; set; }

        /// <summary>是否生成NC指令</summary>
        [XmlAttribute("IsGenCode")]
        public string IsGenCode { get; set; }

        /// <summary>加工面</summary>
        [XmlAttribute("Face")]
        public string Face { get; set; }

        /// <summary>X坐标</summary>
        [XmlAttribute("X")]
        public string X { get; set; }

        /// <summary>Y坐标</summary>
        [XmlAttribute("Y")]
        public string Y { get; set; }

        /// <summary>Z坐标</summary>
        [XmlAttribute("Z")]
        public string Z { get; set; }
        /// <summary>直径</summary>
        [XmlAttribute("Diameter")]
        public string Diameter { get; set; }
        /// <summary>深度mm</summary>
        [XmlAttribute("Depth")]
        public string Depth { get; set; }
    }
    /// <summary>铣槽边界信息</summary>
    [Serializable]
    public class Line
    {
        /// <summary>线标记</summary>
        [XmlAttribute("LineID")]
        public string LineID { get; set; }

        /// <summary>终点X坐标</summary>
        [XmlAttribute("EndX")]
        public string EndX { get; set; }

        /// <summary>终点Y坐标</summary>
        [XmlAttribute("EndY")]
        public string EndY { get; set; }

        /// <summary>角度</summary>
        [XmlAttribute("Angle")]
        public string Angle { get; set; }
    }
}
