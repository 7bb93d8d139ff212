/*
 * Milling holds a milled path as polyline vertexes, together with its depth, width, face, tool
 * offset, status and ids; the parser builds it from SlotS elements and from outline stretches.
 */
using System;
using System.Collections.Generic;
using MidaRel.BanTranslator.Helper;
using MidaRel.BanTranslator.Model;

namespace MidaRel.BanTranslator.Technologies
{
    internal class Milling
    {
        public double Depth;
        public double Width;
        public int Number;
        public List<PolylineVertex> Vertexes = new List<PolylineVertex>();
        public string ToolNo = string.Empty;
        public int Pocket = -1;
        public ProcessFlags ProcessStatus;
        public OperatePlaneFlags OperatePlane = OperatePlaneFlags.Up;
        public ToolOffset ToolOffset = ToolOffset.Middle;
        public int GenId;
        public int SortedId;
        public bool IsClosed;
        public double ProcessingSpeed;


        /// <summary>
        /// A closed path gives false. An open path gives true as soon as a vertex has a bulge or
        /// differs from the first vertex in both X and Y by 0.001 or more. So a straight line gives
        /// false, while (0,0), (0,10), (10,10) gives true.
        /// </summary>
        public bool MillingIsOutputShape()
        {
            if (IsClosed)
            {
                return false;
            }
            var ret = true;
            var startX = Vertexes[0].Position.X;
            var startY = Vertexes[0].Position.Y;
            for (var i = 0; i < Vertexes.Count; i++)
            {
                if (Vertexes[i].Bulge != 0) //圆弧移动
                {
                    return true;
                }
                var isEqualX = Math.Abs(startX - Vertexes[i].Position.X) < 0.001;
                ret = Math.Abs(startY - Vertexes[i].Position.Y) < 0.001;

                if (!isEqualX && !ret)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
