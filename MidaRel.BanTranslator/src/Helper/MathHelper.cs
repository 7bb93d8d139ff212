using System;
using MidaRel.BanTranslator.Model;

namespace MidaRel.BanTranslator.Helper
{
    static class MathHelper
    {
        /// <summary>
        /// True when a and b differ by less than tolerance.
        /// </summary>
        public static bool CompareDouble(double a, double b, double tolerance = GeoVar.DOUBLE_PRESISION)
        {
            return Math.Abs(a - b) < tolerance;
        }

        /// <summary>
        /// Sweep in radians (0 to pi) of the shorter arc of the given radius through both points.
        /// A chord longer than the diameter gives pi.
        /// </summary>
        public static double GetArcSmallSweepAngle(Vector2 start, Vector2 end, double radius)
        {
            var halfChord = Vector2.Distance(start, end) / 2;
            return 2 * Math.Asin(Math.Min(1d, halfChord / radius));
        }

        /// <summary>
        /// Direction from p1 to p2 in degrees, 0 to 360, measured clockwise from +X.
        /// </summary>
        public static double GetTheta(Vector2 p1, Vector2 p2)
        {
            var theta = -Math.Atan2(p2.Y - p1.Y, p2.X - p1.X) * 180 / Math.PI;
            return theta < 0 ? theta + 360 : theta;
        }

        /// <summary>
        /// Rotates v by angle radians about axis (a unit vector), counter-clockwise seen from the
        /// axis tip.
        /// </summary>
        public static Vector3 RotateAboutAxis(Vector3 v, Vector3 axis, double angle)
        {
            var cos = Math.Cos(angle);
            var sin = Math.Sin(angle);
            var dot = (axis.X * v.X + axis.Y * v.Y + axis.Z * v.Z) * (1 - cos);
            return new Vector3(
                v.X * cos + (axis.Y * v.Z - axis.Z * v.Y) * sin + axis.X * dot,
                v.Y * cos + (axis.Z * v.X - axis.X * v.Z) * sin + axis.Y * dot,
                v.Z * cos + (axis.X * v.Y - axis.Y * v.X) * sin + axis.Z * dot);
        }

        public static Vector2 RotateAboutAxis(Vector2 v, Vector3 axis, double angle)
        {
            var r = RotateAboutAxis(new Vector3(v.X, v.Y, 0), axis, angle);
            return new Vector2(r.X, r.Y);
        }
    }
}
