/*
 * Holds one board: its size, edge banding text, identity and material fields, and separate lists
 * of holes, slots, millings, outline vertices, points, edges and generic Machining records. Each
 * list starts empty rather than null, so callers can add to it without a null check.
 */
using System.Collections.Generic;
using MidaRel.BanTranslator.Technologies;
using MidaRel.ImportXmlCommon.Bravevia;

namespace MidaRel.BanTranslator.Model
{
    /// <summary>
    /// 封装板件对象。此类通过装载多种工艺来封装
    /// 一块板件所包含的加工对象，目前，允许装载的
    /// 工艺类型包括孔位加工、开槽加工和铣型加工。
    /// </summary>
    internal class Panel
    {
        // 板件尺寸
        public double Length;
        public double Width;
        public double Thickness;
        // 封边
        public string EdgeFBLR
        {
            // Defaults to an empty string, while Name, PID, Material, Grain and FilePath start as
            // null.
            get;
            set;
        } = string.Empty;

        /// <summary>
        /// Has no initializer, so it keeps the default value of Quadrant until something sets it.
        /// </summary>
        public Quadrant ImpQuadrant;

        // 板件号
        public int Number
        {
            get;
            set;
        }

        // 排版ID
        public string PID
        {
            get;
            set;
        }

        // 板件名
        public string Name
        {
            get;
            set;
        }
        //存放Cad路径
        public string FilePath
        {
            get;
            set;
        }

        // 板件材质
        public string Material
        {
            get;
            set;
        }

        // 板件纹理
        public string Grain
        {
            get;
            set;
        }

        public List<Hole> Holes = new List<Hole>();
        public List<Slot> Slots = new List<Slot>();
        public List<Milling> Millings = new List<Milling>();
        public List<PolylineVertex> Vertexes = new List<PolylineVertex>();
        public List<XHPoint> Points = new List<XHPoint>();
        public List<Edge> Edges = new List<Edge>();
        public string EdgeMaterial = string.Empty;
        public int GenId
        {
            get;
            set;
        }
        public int SortedId
        {
            get;
            set;
        }
        public int PlaneSize
        {
            get;
            set;
        }
        /// <summary>
        /// Nothing here keeps Machines in step with Holes, Slots and Millings, so code that fills
        /// one list must update the other itself.
        /// </summary>
        public List<Machining> Machines = new List<Machining>();
    }
}
