/*
 * Holds a 2D point as two public mutable doubles, with Euclidean distance, componentwise addition
 * and two kinds of equality. ==, != and Equals(object) compare coordinates exactly. The tolerance
 * overloads test each axis on its own, so the accepted region is a square box, not a circle.
 */
using System;

namespace MidaRel.BanTranslator.Model
{
    /// <summary>
    /// Point or direction in the panel plane. == and Equals compare coordinates exactly.
    /// </summary>
    [Serializable]
    struct Vector2
    {
        public double X;
        public double Y;

        public Vector2(double x, double y)
        {
            X = x;
            Y = y;
        }

        public static double Distance(Vector2 a, Vector2 b)
        {
            return Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));
        }

        /// <summary>
        /// True when both coordinates differ by less than tolerance.
        /// </summary>
        public static bool Equals(Vector2 a, Vector2 b, double tolerance)
        {
            // With tolerance 0.001, (1, 2) and (1.0009, 1.9995) are equal, but a difference of
            // exactly 0.001 is not.
            return Math.Abs(a.X - b.X) < tolerance && Math.Abs(a.Y - b.Y) < tolerance;
        }

        public bool Equals(Vector2 other, double tolerance)
        {
            return Equals(this, other, tolerance);
        }

        public override bool Equals(object obj)
        {
            return obj is Vector2 && this == (Vector2)obj;
        }

        public override int GetHashCode()
        {
            return X.GetHashCode() ^ (Y.GetHashCode() * 397);
        }

        public static bool operator ==(Vector2 a, Vector2 b)
        {
            return a.X == b.X && a.Y == b.Y;
        }

        public static bool operator !=(Vector2 a, Vector2 b)
        {
            return !(a == b);
        }

        public static Vector2 operator +(Vector2 a, Vector2 b)
        {
            return new Vector2(a.X + b.X, a.Y + b.Y);
        }
    }
}
