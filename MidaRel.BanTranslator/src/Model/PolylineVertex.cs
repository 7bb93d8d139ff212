using System;

namespace MidaRel.BanTranslator.Model
{
    /// <summary>
    /// Polyline vertex. Bulge is tan(sweep/4) of the arc from this vertex to the next; 0 is a
    /// straight segment and a negative bulge turns clockwise.
    /// </summary>
    [Serializable]
    class PolylineVertex
    {
        public Vector2 Position { get; set; }
        public double Bulge { get; set; }

        public PolylineVertex(Vector2 position)
        {
            Position = position;
        }

        public PolylineVertex(Vector2 position, double bulge)
        {
            Position = position;
            Bulge = bulge;
        }

        public PolylineVertex(double x, double y)
        {
            Position = new Vector2(x, y);
        }
    }
}
