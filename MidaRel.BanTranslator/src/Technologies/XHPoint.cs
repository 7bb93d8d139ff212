/*
 * A point with X and Y coordinates and a radius.
 */
namespace MidaRel.BanTranslator.Technologies
{
    internal class XHPoint
    {
        public double X;
        public double Y;
        public double Radius;
    }
}
