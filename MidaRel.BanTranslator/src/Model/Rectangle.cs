/*
 * A four-corner rectangle that implements IGeometry. Each corner starts as Vector3.NaN, not a real
 * point, until it is set. The shape reports itself as gtRectangle, uses itself as its own extent,
 * and reports nine handles.
 */
namespace MidaRel.BanTranslator.Model
{
    /// <summary>
    /// 封装矩形对象
    /// </summary>
    [System.Serializable]
    class Rectangle : IGeometry
    {
        public Vector3 LowLeft = Vector3.NaN;
        public Vector3 UpLeft = Vector3.NaN;
        public Vector3 UpRight = Vector3.NaN;
        public Vector3 LowRight = Vector3.NaN;
        #region IGeometry 成员

        public double Thickness
        {
            get;
            set;
        }

        public float Rotation
        {
            get;
            set;
        }

        public Vector3 Normal
        {
            get;
            set;
        }

        public int LayerIndex
        {
            get;
            set;
        }

        public int GenID
        {
            get;
            set;
        }

        public int SortedId
        {
            get;
            set;
        }

        /// <summary>
        /// Implemented explicitly, so GeoType can be read only through an IGeometry reference, not
        /// through a Rectangle variable.
        /// </summary>
        GeometryTypeFlags IGeometry.GeoType
        {
            get
            {
                return GeometryTypeFlags.gtRectangle;
            }
        }

        public int HandleCount
        {
            get
            {
                return 9;
            }
        }

        /// <summary>
        /// Returns this object rather than a copy, so changing the returned extent changes this
        /// rectangle's corners.
        /// </summary>
        Rectangle IGeometry.Extent
        {
            get
            {
                return this;
            }
        }

        #endregion
    }
}
