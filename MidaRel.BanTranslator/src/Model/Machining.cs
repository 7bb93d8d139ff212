/*
 * One machining operation on a panel: its kind, face, start and end coordinates, depth, diameter
 * or width, an optional vertex path, and the drilling ranges. Equals treats two operations as
 * equal only when ID, Type, Face, X, Y, Z, Depth, Diameter, Width, EndX and EndY all match exactly
 * and their vertex lists agree in order. Fields such as Pocket, ToolOffset, IsEnable, Direction
 * and the drilling ranges are ignored by Equals.
 */
using System;
using System.Collections.Generic;

namespace MidaRel.BanTranslator.Model
{
    [System.Serializable]
    class Machining : IEquatable<Machining>
    {
        public string ID = string.Empty;
        public ushort Type;
        public ushort Face = 1;
        public int Pocket = -1;
        public double X;
        public double Y;
        public double EndX;
        public double EndY;
        public double Z;
        public List<PolylineVertex> Vertexes = new List<PolylineVertex>();
        public int IsClosed = -1;
        public string ToolOffset = string.Empty;
        public double Diameter;
        public double Depth;
        public ushort IsGenCode;
        public double Width;
        public bool IsEnable = true;
        public double Length = 1;
        public string LockDirection = "XPlus";

        // 槽孔、铣刀孔加工方向
        public int Direction;

        #region [ 钻孔相关参数 ]

        // 跳转距离
        public double JumpingDistance;

        // 大导板长度范围
        public double WideLength;

        // 小导板长度范围
        public double NarrowLength;

        // 大导板宽度范围
        public double WideWidth;

        // 小导板宽度范围
        public double NarrowWidth;

        // 深孔识别深度
        public double ShallowDepth;

        // 深深孔识别深度
        public double DeepDepth;

        #endregion

        #region [ IEquatable<Machining> 成员 ]

        /// <summary>
        /// The doubles are compared with ==, so 1.0 and 1.0000000001 count as different. A null
        /// other throws at other.ID, the first comparison.
        /// </summary>
        public bool Equals(Machining other)
        {
            if (ID == other.ID)
                if (Type == other.Type)
                    if (Face == other.Face)
                        if (X == other.X)
                            if (Y == other.Y)
                                if (Z == other.Z)
                                    if (Depth == other.Depth)
                                        if (Diameter == other.Diameter)
                                            if (Width == other.Width)
                                                if (EndX == other.EndX)
                                                    if (EndY == other.EndY)
                                                        if (CompareCCornerLinePoints(Vertexes, other.Vertexes)) return true;

            return false;
        }

        // 比较两列表的顶点，是否顶点序列一致
        bool CompareCCornerLinePoints(List<PolylineVertex> ptVs1, List<PolylineVertex> ptVs2)
        {
            // Checking the counts first keeps the index loop below inside the bounds of both
            // lists.
            if (ptVs1.Count != ptVs2.Count)
                return false;

            // Each pair passes if it is the same object or its Positions are equal, so [A,B]
            // matches [A,C] when C.Position equals B.Position, but order matters.
            for (var i = 0; i < ptVs1.Count; i++)
                if (!ReferenceEquals(ptVs1[i], ptVs2[i]) && ptVs1[i].Position != ptVs2[i].Position)
                    return false;

            return true;
        }

        #endregion
    }
}
