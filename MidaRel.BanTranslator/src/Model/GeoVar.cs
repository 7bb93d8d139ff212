/*
 * Shared geometry settings: tolerances, coordinate rounding, pens, brushes and fonts for drawing,
 * point counts for turning curves into straight segments, value limits and version labels. Const
 * members are fixed at compile time, while the static fields can be changed at run time, and every
 * reader then sees the new value. The Pen, Brush and Font objects are created once, when the class
 * is first used, and are shared by every caller.
 */
using System.Drawing;

namespace MidaRel.BanTranslator.Model
{
    class GeoVar
    {
        public const double DOUBLE_PRESISION = 0.00000001d;
        public static double GRID_SENSITIVITY = 6d;
        public static int MOVEMAP_DIST = 10;
        public static float TWOPOINT_SCREEN_PRESISION = 5.0f;
        public static float VERTEX_SIZE = 3.0f;
        /// <summary>
        /// These GDI+ objects are shared instances, so disposing one from any caller breaks drawing
        /// for all other users.
        /// </summary>
        public static Pen VERTEX_PEN = new Pen(Color.Red, 1.0f);
        public static Brush VERTEX_HITBRUSH = new SolidBrush(Color.Red);
        public static Brush VERTEX_BRUSH = new SolidBrush(Color.CornflowerBlue);
        public static Font VERTEX_FONT = new Font("Arial", 8.0f);
        public static float SnapPresition = 10.0f;
        public static float SnapWidth = 8.0f;
        public const float FLOAT_PRESISION = 0.0001f;
        /// <summary>
        /// Same step as FLOAT_PRESISION; the 4 in CoorRoundPresision below matches it, since
        /// rounding to 4 decimal places leaves a step of 10^-4 = 0.0001.
        /// </summary>
        public const float CoorPresision = 0.0001f;
        public const int CoorRoundPresision = 4;
        public const double MAPSCALE_MIN = 10.0d;
        public const double MAPSCALE_MAX = 500000.0d;
        public static string DefaultMapName = "Untitled.dxf";
        public static Font ProcessOrderFont = new Font("Arial", 12.0f);
        public const int RulerHeight = 18;
        public const int RulerScaleHeight = 4;
        public static Font RulerScaleFont = new Font("Arial", 8.0f);
        /// <summary>
        /// Input coordinates are limited to a symmetric range, -99999 to 99999, and 99999 is also
        /// the largest arc radius.
        /// </summary>
        public static double MaxInputCoorValue = 99999;
        public static double MinInputCoorValue = -99999;
        public static double MaxArcRadius = 99999;
        /// <summary>
        /// A circle becomes 12 points, an arc 20 and an ellipse 24, so a higher count gives
        /// smoother curves at the cost of more points.
        /// </summary>
        public const int CirclePointCount = 12;
        public const int ArcPointCount = 20;
        public const int EllipsePointCount = 24;
        public const int LwPolylineBulgeCount = 20;
        public const int MoveingHitAt = -100;
        public const int ProcessOrderCursorOffset = 8;
        public const int FeatureDirArrowWidth = 4;
        public const int DoubleRound = 12;
        /// <summary>
        /// The map and craft formats carry separate version labels.
        /// </summary>
        public const string MapVersion = "V1.02";
        public const string CraftVersion = "V1.03";
        public const double MergeTolerance = 0.001;
        public const double PointTolerance = 0.1;
        public const double MergeLineTolerance = 0.1;
        public const double EllipseToPointsTolerance = 0.02;
        public static Font HoleInfoFont = new System.Drawing.Font("微软雅黑", 12f);//打孔信息字体样式
    }
}
