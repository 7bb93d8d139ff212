/*
 * Hole holds one drilled hole read from a panel file; it defaults to a side hole on the Back face
 * with no centre point yet.
 */
using MidaRel.BanTranslator.Model;

namespace MidaRel.BanTranslator.Technologies
{
    internal class Hole
    {
        public double Diameter;
        public double Depth;
        public int Number;
        public Vector3 CenterPoint = Vector3.NaN;
        public string ToolNo = string.Empty;
        public ProcessFlags ProcessStatus;
        public HoleTypeFlags HoleType = HoleTypeFlags.SideHole;
        public OperatePlaneFlags OperatePlane = OperatePlaneFlags.Back;
        public double ProcessingSpeed;
        public int GenId;
        public int SortedId;
        /// <summary>
        /// This static value is shared by all holes; the parser also uses it as the X tolerance for
        /// marking a SlotL as vertical.
        /// </summary>
        public static double PointPrecision = 0.00001;
        public static double BulgePrecision = 0.00001;
    }
}
