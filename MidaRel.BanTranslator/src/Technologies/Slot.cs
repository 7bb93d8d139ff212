/*
 * One slot cut: depth, width, tool number, and start and end points or a vertex path. It defaults
 * to HorizontalSlot on the Back plane.
 */
using System.Collections.Generic;
using MidaRel.BanTranslator.Model;

namespace MidaRel.BanTranslator.Technologies
{
    internal class Slot
    {
        // 槽深
        public double Depth;
        public List<PolylineVertex> Vertexes = new List<PolylineVertex>();
        /// <summary>
        /// Both endpoints start as NaN rather than the origin, so an unset point can be told apart
        /// from (0,0,0).
        /// </summary>
        public Vector3 StartPoint = Vector3.NaN;
        public Vector3 EndPoint = Vector3.NaN;
        public string ToolNo = string.Empty;
        public double Width;
        public int Number;
        public SlotTypeFlags SlotType = SlotTypeFlags.HorizontalSlot;
        public OperatePlaneFlags OperatePlane = OperatePlaneFlags.Back;
        public int GenId = 0;
        public int SortedId;
        public double ProcessingSpeed = 0;
        public ProcessFlags ProcessStatus;
    }
}
