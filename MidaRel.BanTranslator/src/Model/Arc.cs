/*
 * Holds the data for one arc and answers the IGeometry queries from it. The Extent getter builds
 * the bounding box from Center and Radius alone, and the type flag and HandleCount are constants.
 */
using System;

namespace MidaRel.BanTranslator.Model
{
    /// <summary>
    /// Arc实体类
    /// </summary>
    [Serializable()]
    class Arc : IGeometry
    {
        public Arc()
        { }
        #region properties
        //属性
        public double Radius { get; set; }
        public double StartAngle { get; set; }
        public double EndAngle { get; set; }
        public double Thickness { get; set; }
        public Vector3 Normal { get; set; }

        /// <summary>
        /// SweepAngle is set on its own and is not computed here from StartAngle and EndAngle.
        /// </summary>
        public double SweepAngle { get; set; }
        public int LayerIndex { get; set; }
        public int GenID { get; set; }
        public int SortedId { get; set; }
        public Vector3 Center = Vector3.NaN;//圆弧中心点

        /// <summary>
        /// The box is that of the full circle, whatever the angles are; for example, Center (10,5)
        /// with Radius 2 gives LowLeft (8,3) and UpRight (12,7).
        /// </summary>
        Rectangle IGeometry.Extent
        {
            get
            {
                var rect = new Rectangle();
                {
                    rect.LowLeft = new Vector3(0d);
                    rect.LowLeft.X = Center.X - Radius;
                    rect.LowLeft.Y = Center.Y - Radius;
                    rect.UpLeft = new Vector3(0d);
                    rect.UpLeft.X = Center.X - Radius;
                    rect.UpLeft.Y = Center.Y + Radius;
                    rect.UpRight = new Vector3(0d);
                    rect.UpRight.X = Center.X + Radius;
                    rect.UpRight.Y = Center.Y + Radius;
                    rect.LowRight = new Vector3(0d);
                    rect.LowRight.X = Center.X + Radius;
                    rect.LowRight.Y = Center.Y - Radius;
                };
                return rect;
            }
        }

        GeometryTypeFlags IGeometry.GeoType
        {
            get { return GeometryTypeFlags.gtArc; }
        }

        /// <summary>
        /// Always 4, whatever the radius or angles.
        /// </summary>
        public int HandleCount
        {
            get { return 4; }
        }
        #endregion
    }
}
