using System;

namespace MidaRel.BanTranslator.Model
{
    /// <summary>
    /// Mutable point or direction in panel space. NaN marks a point not set yet.
    /// </summary>
    [Serializable]
    struct Vector3
    {
        public double X;
        public double Y;
        public double Z;

        /// <summary>
        /// Every coordinate takes the same value.
        /// </summary>
        public Vector3(double value)
        {
            X = Y = Z = value;
        }

        public Vector3(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static Vector3 NaN
        {
            get { return new Vector3(double.NaN); }
        }

        public static Vector3 UnitZ
        {
            get { return new Vector3(0, 0, 1); }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        }
    }
}
