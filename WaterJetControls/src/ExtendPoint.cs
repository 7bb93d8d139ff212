/*
 * Maps a point given in axis-local coordinates to control coordinates measured from an origin.
 * When reversed, the local axes are swapped and negated, so a local horizontal axis runs upward
 * from the origin.
 */
using System.Windows;

namespace WaterJetControls
{
    public class ExtendPoint
    {
        public ExtendPoint(ExtendPoint point)
        {
            isReverse = point.isReverse;
            originalPoint = point.originalPoint;
            X = point.X;
            Y = point.Y;
        }

        public ExtendPoint(double x, double y, bool isReverse = false, Point originalPoint = new Point())
        {
            this.isReverse = isReverse;
            this.originalPoint = originalPoint;
            X = x;
            Y = y;
        }

        public double X { get; set; }
        public double Y { get; set; }
        readonly bool isReverse;
        readonly Point originalPoint;

        /// <summary>
        /// Reversed example: origin (300,400), X=10, Y=4 gives (296,390). Otherwise the same values
        /// give (310,404).
        /// </summary>
        public Point ToPoint()
        {
            var tempX = originalPoint.X + X;
            var tempY = originalPoint.Y + Y;
            if (isReverse)
            {
                tempX = originalPoint.X - Y;
                tempY = originalPoint.Y - X;
                return new Point(tempX, tempY);
            }

            return new Point(tempX, tempY);

        }
    }
}
