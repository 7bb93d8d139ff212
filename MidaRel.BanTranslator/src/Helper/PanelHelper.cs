/*
 * Converts parsed ban panels into the Bravevia XML model in one pass and keeps no state between
 * calls. Each input panel becomes one job panel, and its outline points and machinings are built
 * field by field. Millings and machining records both go through ToPath, which turns a vertex list
 * into a start point plus Line segments. Bulges reach the XML only as sweep angles in degrees from
 * SweepDegrees, and every number is text from Format, so the output does not vary with the
 * machine's culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using MidaRel.BanTranslator.Model;
using Bravevia = MidaRel.ImportXmlCommon.Bravevia;

namespace MidaRel.BanTranslator.Helper
{
    /// <summary>
    /// Turns parsed panels into the Bravevia job model.
    /// </summary>
    class PanelHelper
    {
        /// <summary>
        /// One job panel per panel, in order, with the outline as points. Its machinings are the
        /// holes, then the slots, the millings and the plain machining records. Numbers are written
        /// with four decimals and a point.
        /// </summary>
        public Bravevia.Root ToBraveViaModel(Panel[] panels)
        {
            // Version is left unset, and the XML serializer writes no attribute for a null string.
            var root = new Bravevia.Root { ContentType = "Panels" };
            foreach (var panel in panels)
            {
                // Fields not assigned here, such as IsProduce, BatchNo, X and Y, stay null and are
                // left out of the XML.
                var bravevia = new Bravevia.Panel
                {
                    ID = panel.PID,
                    Name = panel.Name,
                    Material = panel.Material,
                    Grain = panel.Grain,
                    Length = Format(panel.Length),
                    Width = Format(panel.Width),
                    // The ban parser keeps the thickness negative; the job gets its size.
                    Thickness = Format(Math.Abs(panel.Thickness)),
                    EdgeFBLR = panel.EdgeFBLR,
                    EdgeMaterial = panel.EdgeMaterial,
                    RotationAngle = "0",
                    IsLocalSpace = "true",
                    Outline = new Bravevia.Outline(),
                    Machines = new List<Bravevia.Machining>(),
                    EdgeGroup = new Bravevia.EdgeGroup()
                };
                // Index counts from 1. Unlike ToPath, every vertex here gives its own bulge to its
                // own point, including the last one.
                for (var i = 0; i < panel.Vertexes.Count; i++)
                {
                    bravevia.Outline.Point.Add(new Bravevia.Point
                    {
                        Index = (i + 1).ToString(),
                        X = Format(panel.Vertexes[i].Position.X),
                        Y = Format(panel.Vertexes[i].Position.Y),
                        Angle = Format(SweepDegrees(panel.Vertexes[i].Bulge))
                    });
                }
                foreach (var hole in panel.Holes)
                {
                    // Only VerticalHole maps to the vertical type; SideHole goes out as a
                    // horizontal hole. Face is the enum number, so Down gives "6".
                    bravevia.Machines.Add(new Bravevia.Machining
                    {
                        ID = hole.GenId.ToString(),
                        Type = hole.HoleType == HoleTypeFlags.VerticalHole ? MachineType.VerticalHoleDescribe : MachineType.HorizonHoleDescribe,
                        IsGenCode = IsGenCode(hole.ProcessStatus),
                        Face = ((int)hole.OperatePlane).ToString(),
                        X = Format(hole.CenterPoint.X),
                        Y = Format(hole.CenterPoint.Y),
                        Z = Format(hole.CenterPoint.Z),
                        Diameter = Format(hole.Diameter),
                        Depth = Format(hole.Depth)
                    });
                }
                foreach (var slot in panel.Slots)
                {
                    // A slot's end has no Z of its own here; Z is the start point's.
                    bravevia.Machines.Add(new Bravevia.Machining
                    {
                        ID = slot.GenId.ToString(),
                        Type = MachineType.SlotDescribe,
                        IsGenCode = IsGenCode(slot.ProcessStatus),
                        Face = ((int)slot.OperatePlane).ToString(),
                        X = Format(slot.StartPoint.X),
                        Y = Format(slot.StartPoint.Y),
                        Z = Format(slot.StartPoint.Z),
                        EndX = Format(slot.EndPoint.X),
                        EndY = Format(slot.EndPoint.Y),
                        Width = Format(slot.Width),
                        Depth = Format(slot.Depth)
                    });
                }
                foreach (var milling in panel.Millings)
                {
                    // ToPath fills only X, Y and Lines, and the fields below are set on the object
                    // it returns. An empty vertex list leaves X, Y and Lines null.
                    var machining = ToPath(milling.Vertexes);
                    machining.ID = milling.GenId.ToString();
                    machining.Type = MachineType.MillingDescribe;
                    machining.IsGenCode = IsGenCode(milling.ProcessStatus);
                    machining.Face = ((int)milling.OperatePlane).ToString();
                    machining.Width = Format(milling.Width);
                    machining.Depth = Format(milling.Depth);
                    machining.ToolOffset = ToolOffsetText(milling.ToolOffset);
                    machining.IsClosed = milling.IsClosed ? "true" : "false";
                    bravevia.Machines.Add(machining);
                }
                // Records bring their own ID and ToolOffset strings, and IsGenCode follows
                // IsEnable instead of a process status.
                foreach (var record in panel.Machines)
                {
                    var machining = ToPath(record.Vertexes);
                    machining.ID = record.ID;
                    machining.Type = record.Type.ToString();
                    machining.IsGenCode = record.IsEnable ? "1" : "0";
                    machining.Face = record.Face.ToString();
                    // These replace the start X and Y that ToPath took from the first vertex, so
                    // the record's own point is written.
                    machining.X = Format(record.X);
                    machining.Y = Format(record.Y);
                    machining.Z = Format(record.Z);
                    machining.EndX = Format(record.EndX);
                    machining.EndY = Format(record.EndY);
                    machining.Diameter = Format(record.Diameter);
                    machining.Depth = Format(record.Depth);
                    machining.Width = Format(record.Width);
                    machining.ToolOffset = record.ToolOffset;
                    // -1 means not set.
                    machining.IsClosed = record.IsClosed < 0 ? null : record.IsClosed == 1 ? "true" : "false";
                    bravevia.Machines.Add(machining);
                }
                // The job panel takes the panel's edge entries as they are, appended to the list
                // the EdgeGroup initializer made.
                bravevia.EdgeGroup.Edge.AddRange(panel.Edges);
                // Job panels go into Panels, not PatternsList, in input order.
                root.Panels.Add(bravevia);
            }
            return root;
        }

        /// <summary>
        /// A path starts at its first vertex; each further vertex ends one Line, whose Angle comes
        /// from the bulge of the vertex before it. An empty path gives no start and no lines.
        /// </summary>
        private Bravevia.Machining ToPath(List<PolylineVertex> vertexes)
        {
            var machining = new Bravevia.Machining();
            if (vertexes.Count == 0)
            {
                return machining;
            }
            machining.X = Format(vertexes[0].Position.X);
            machining.Y = Format(vertexes[0].Position.Y);
            machining.Lines = new List<Bravevia.Line>();
            for (var i = 1; i < vertexes.Count; i++)
            {
                machining.Lines.Add(new Bravevia.Line
                {
                    LineID = i.ToString(),
                    EndX = Format(vertexes[i].Position.X),
                    EndY = Format(vertexes[i].Position.Y),
                    Angle = Format(SweepDegrees(vertexes[i - 1].Bulge))
                });
            }
            return machining;
        }

        /// <summary>
        /// The bulge is tan(sweep/4); e.g. 1 gives 180 and -0.4142 about -90.
        /// </summary>
        private static double SweepDegrees(double bulge)
        {
            // Example: bulge 0.5 gives 4 * atan(0.5) ≈ 1.8546 radians, about 106.26 degrees; a
            // bulge of 0 gives 0.
            return 4 * Math.Atan(bulge) * 180 / Math.PI;
        }

        /// <summary>
        /// Items marked Forbid are written with IsGenCode "0"; all others get "1".
        /// </summary>
        private static string IsGenCode(ProcessFlags processStatus)
        {
            // None and Processed both give "1".
            return processStatus == ProcessFlags.Forbid ? "0" : "1";
        }

        /// <summary>
        /// Written as the mpr translator writes its own tool sides ("左" for left).
        /// </summary>
        private static string ToolOffsetText(ToolOffset toolOffset)
        {
            // Middle and any value outside the three names fall to "中".
            switch (toolOffset)
            {
                case ToolOffset.Left:
                    return "左";
                case ToolOffset.Right:
                    return "右";
                default:
                    return "中";
            }
        }

        private static string Format(double value)
        {
            // Invariant culture keeps the decimal point even where the user's culture writes a
            // comma: 12.5 gives "12.5000" and 1/3 gives "0.3333".
            return value.ToString("0.0000", CultureInfo.InvariantCulture);
        }
    }
}
