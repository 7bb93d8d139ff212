/*
 * Reads a source XML file into the RenleNix model and writes an equivalent Bravevia model to a
 * target XML file. ConvertToXml checks the paths and hands off to SaveDataToXml, which walks the
 * tree from the top down: patterns, the pattern entries in each, the panels (workpieces) and
 * oddments of each entry, then each panel's holes, slots, mills and edge group. Machining and
 * oddment coordinates are mapped back through the owning lineament's rotation and offset by
 * CovertPointF0. When both ProOffsetX and ProOffsetY are present, machining coordinates are then
 * shifted by that offset. All helpers are static and keep no state between calls, and an exception
 * anywhere in the walk aborts the whole file.
 */
using MidaRel.ImportXmlCommon;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using Bravevia = MidaRel.ImportXmlCommon.Bravevia;

namespace MidaRel.ImportMisaDexXml
{
    /// <summary>
    /// Stateless converter, so one instance can be reused for any number of files.
    /// </summary>
    public class ConverToXml : IConverToXml
    {
        /// <summary>
        /// Returns true only when both paths are non-empty, the source file exists and
        /// SaveDataToXml finishes without throwing. Every exception is caught and reported only as
        /// false, so its cause is not passed on. If the loaded object is not an FccRoot, nothing is
        /// written but true is still returned.
        /// </summary>
        public bool ConvertToXml(string sourcePath, string targetPath)
        {
            bool rst = false;
            if (!string.IsNullOrEmpty(sourcePath)
                && !string.IsNullOrEmpty(targetPath)
                && System.IO.File.Exists(sourcePath))
            {
                try
                {
                    SaveDataToXml(sourcePath, targetPath);
                    rst = true;
                }
                catch (Exception)
                {
                }
            }
            return rst;
        }


        /// <summary>
        /// Loads the source as an FccRoot, copies Version, converts the patterns and then saves.
        /// The whole tree is built in memory and SaveToXml is the last call, so a parse failure in
        /// any panel stops before the target is written.
        /// </summary>
        private static void SaveDataToXml(string sourcePath, string targetPath)
        {
            var obj = XmlHelper.LoadFromXml(sourcePath, typeof(RenleNix.FccRoot));
            if (obj is RenleNix.FccRoot)
            {
                RenleNix.FccRoot root = obj as RenleNix.FccRoot;
                Bravevia.Root bravevia = new Bravevia.Root();
                // ContentType is set to "Patterns" only when at least one pattern exists. An empty
                // list leaves the value the Root constructor gives.
                if (root.Patterns != null && root.Patterns.Count > 0)
                {
                    bravevia.ContentType = "Patterns";
                }
                bravevia.Version = root.Version;
                // GetPatterns still runs when the list is empty and then adds nothing. A null
                // Patterns list makes its foreach throw, which ConvertToXml reports as false.
                bravevia.PatternsList.AddRange(GetPatterns(root.Patterns));

                XmlHelper.SaveToXml(targetPath, bravevia, typeof(Bravevia.Root));
            }
        }

        /// <summary>
        /// Produces one output Patterns per source Patterns, in source order. Size fields are
        /// copied as the same strings and the grain code is translated.
        /// </summary>
        private static System.Collections.Generic.List<Bravevia.Patterns> GetPatterns(List<RenleNix.Patterns> patternses)
        {
            var lst = new System.Collections.Generic.List<Bravevia.Patterns>();
            foreach (RenleNix.Patterns org in patternses)
            {
                Bravevia.Patterns bravevia = new Bravevia.Patterns();
                bravevia.Index = org.Index;
                bravevia.Name = org.Name;
                bravevia.Length = org.Length;
                bravevia.Width = org.Width;
                bravevia.Thickness = org.Thickness;

                // The grain mapping is exact and case-sensitive: "W" becomes "V", "L" becomes "H",
                // and anything else, including null or "w", becomes "N". GetPanels repeats the
                // same table for panels, so both must change together.
                if ("W".Equals(org.Grain))
                {
                    bravevia.Grain = "V";
                }
                else if ("L".Equals(org.Grain))
                {
                    bravevia.Grain = "H";
                }
                else
                {
                    bravevia.Grain = "N";
                }

                bravevia.Pattern.AddRange(GetPatternList(org.Pattern));
                lst.Add(bravevia);

            }
            return lst;
        }

        /// <summary>
        /// Each pattern entry keeps its tool fields and gets new Panels and OddmentsList lists,
        /// filled from the source Workpieces and OddmentsList. A null source list throws in the
        /// called helper.
        /// </summary>
        private static System.Collections.Generic.List<Bravevia.Pattern> GetPatternList(List<RenleNix.Pattern> patternes)
        {
            var lst = new System.Collections.Generic.List<Bravevia.Pattern>();
            foreach (RenleNix.Pattern org in patternes)
            {
                Bravevia.Pattern bravevia = new Bravevia.Pattern();
                bravevia.Index = org.Index;
                bravevia.ToolName = org.ToolName;
                bravevia.ToolDiameter = org.ToolDiameter;
                bravevia.CutOddmentsFlg = org.CutOddmentsFlg;

                bravevia.Panels = new List<Bravevia.Panel>();
                bravevia.Panels.AddRange(GetPanels(org.Workpieces));
                bravevia.OddmentsList = new List<Bravevia.Oddments>();
                bravevia.OddmentsList.AddRange(GetOddmentsList(org.OddmentsList));
                lst.Add(bravevia);
            }
            return lst;
        }

        /// <summary>
        /// Converts each workpiece to a panel. The overall Length and Width include the edge
        /// banding, while ActualLength and ActualWidth keep the raw cut sizes. The panel is written
        /// with a fixed angle of "0" and IsLocalSpace "true", and its machining points are mapped
        /// back out of the lineament's rotation and offset.
        /// </summary>
        private static System.Collections.Generic.List<Bravevia.Panel> GetPanels(List<RenleNix.Workpiece> workpieces)
        {
            var lst = new System.Collections.Generic.List<Bravevia.Panel>();
            foreach (RenleNix.Workpiece org in workpieces)
            {
                Bravevia.Panel bravevia = new Bravevia.Panel();
                bravevia.ID = org.ID;
                bravevia.IsProduce = org.IsProduce;
                bravevia.Name = org.Name;
                bravevia.Material = org.Material;
                // Panel Length is the cut length plus the two EBW banding values after dropping a
                // "mm" suffix. For example, "600" + "1mm" + "0.5mm" gives "601.5000". double.Parse
                // uses the invariant culture and throws on null, empty or non-numeric text, which
                // fails the whole file.
                bravevia.Length =
                    (double.Parse(org.CutLength, CultureInfo.InvariantCulture)
                    + double.Parse(org.EBW1.Replace("mm", ""), CultureInfo.InvariantCulture)
                    + double.Parse(org.EBW2.Replace("mm", ""), CultureInfo.InvariantCulture)
                    ).ToString("0.0000");
                // Width pairs CutWidth with EBL1 and EBL2, the same way Length pairs CutLength
                // with EBW1 and EBW2: "500" + "2mm" + "2mm" gives "504.0000". A null EBL value
                // throws on Replace before any parsing.
                bravevia.Width =
                   (double.Parse(org.CutWidth, CultureInfo.InvariantCulture)
                    + double.Parse(org.EBL1.Replace("mm", ""), CultureInfo.InvariantCulture)
                    + double.Parse(org.EBL2.Replace("mm", ""), CultureInfo.InvariantCulture))
                    .ToString("0.0000");
                bravevia.Thickness = org.Thickness;
                // These are the raw cut sizes, copied without banding or reformatting, so their
                // decimals may differ from Length and Width.
                bravevia.ActualWidth = org.CutWidth;
                bravevia.ActualLength = org.CutLength;
                if ("W".Equals(org.Grain))
                {
                    bravevia.Grain = "V";
                }
                else if ("L".Equals(org.Grain))
                {
                    bravevia.Grain = "H";
                }
                else
                {
                    bravevia.Grain = "N";
                }
                bravevia.BatchNo = org.BatchNo;
                bravevia.OrderNo = org.OrderNo;
                bravevia.Customer = org.Customer;
                bravevia.Designer = org.Designer;
                bravevia.Face5ID = org.HasFace5;
                bravevia.Info1 = org.Info1;
                bravevia.Info2 = org.Info2;
                // The rotation is written as "0" whatever the source angle is, because the
                // machining coordinates below are already mapped back out of the lineament's
                // rotation.
                bravevia.RotationAngle = "0";
                bravevia.IsLocalSpace = "true";
                // X and Y are copied from the lineament unconverted. Only machining and point
                // coordinates go through CovertPoint.
                bravevia.X = org.Lineament.X;
                bravevia.Y = org.Lineament.Y;

                bravevia.Machines = new List<Bravevia.Machining>();
                // Holes come first, then slots, then mills, so Machines holds them grouped by kind
                // in that order. Each helper uses the same lineament for rotation, offset and
                // ProOffset.
                bravevia.Machines.AddRange(GetHoles(org.Holes, org.Lineament));
                bravevia.Machines.AddRange(GetSlots(org.Slots, org.Lineament));
                bravevia.Machines.AddRange(GetMills(org.Mills, org.Lineament));

                bravevia.EdgeGroup = new Bravevia.EdgeGroup();
                // The edge group is rebuilt from the source. A null source EdgeGroup throws inside
                // GetEdgeGroup.
                bravevia.EdgeGroup = GetEdgeGroup(org.EdgeGroup);

                lst.Add(bravevia);

            }
            return lst;
        }

        /// <summary>
        /// Converts each hole to a Machining and keeps the source Type. X/Y come from GetPoints,
        /// are mapped back through the lineament by CovertPoint, and then have the ProOffset
        /// subtracted. Z, Diameter and Depth are copied as given.
        /// </summary>
        private static List<Bravevia.Machining> GetHoles(List<RenleNix.Hole> holes, RenleNix.Lineament workpiece)
        {
            var lst = new List<Bravevia.Machining>();
            foreach (RenleNix.Hole org in holes)
            {
                Bravevia.Machining bravevia = new Bravevia.Machining();
                bravevia.ID = org.ID;
                bravevia.Type = org.Type;
                bravevia.IsGenCode = org.IsGenCode;
                bravevia.Face = org.Face;
                bravevia.Z = org.Z;
                var point = CovertPoint(workpiece, GetPoints(org));
                PointF offsetPoint = new PointF(0f, 0f);
                // The ProOffset applies only when both ProOffsetX and ProOffsetY are non-empty.
                // Text that fails float.TryParse counts as 0, so "abc" and "5" give an offset of
                // (0, 5).
                if (!string.IsNullOrEmpty(workpiece.ProOffsetX)
                    && !string.IsNullOrEmpty(workpiece.ProOffsetY))
                {
                    float x = 0f;
                    float y = 0f;
                    float.TryParse(workpiece.ProOffsetX, out x);
                    float.TryParse(workpiece.ProOffsetY, out y);
                    offsetPoint = new PointF(x, y);
                }

                // Example: a mapped point of (10, 0) with ProOffset "2" and "3" gives X "8.0000"
                // and Y "-3.0000". ToString uses the current culture, unlike the invariant parse
                // of panel sizes.
                bravevia.X = (point.X - offsetPoint.X).ToString("0.0000");
                bravevia.Y = (point.Y - offsetPoint.Y).ToString("0.0000");
                bravevia.Diameter = org.Diameter;
                bravevia.Depth = org.Depth;
                lst.Add(bravevia);

            }
            return lst;
        }

        /// <summary>
        /// Every slot gets the fixed Type "4" whatever its source holds. The start and end points
        /// go through the same mapping and the same ProOffset, so the two ends stay consistent.
        /// </summary>
        private static List<Bravevia.Machining> GetSlots(List<RenleNix.Slot> slots, RenleNix.Lineament workpiece)
        {
            var lst = new List<Bravevia.Machining>();
            foreach (RenleNix.Slot org in slots)
            {
                Bravevia.Machining bravevia = new Bravevia.Machining();
                bravevia.ID = org.ID;
                bravevia.Type = "4";
                bravevia.IsGenCode = org.IsGenCode;
                bravevia.Face = org.Face;
                var point = CovertPoint(workpiece, GetPoints(org));
                PointF offsetPoint = new PointF(0f, 0f);
                if (!string.IsNullOrEmpty(workpiece.ProOffsetX)
                    && !string.IsNullOrEmpty(workpiece.ProOffsetY))
                {
                    float x = 0f;
                    float y = 0f;
                    float.TryParse(workpiece.ProOffsetX, out x);
                    float.TryParse(workpiece.ProOffsetY, out y);
                    offsetPoint = new PointF(x, y);
                }
                bravevia.X = (point.X - offsetPoint.X).ToString("0.0000");
                bravevia.Y = (point.Y - offsetPoint.Y).ToString("0.0000");
                bravevia.Depth = org.Depth;
                bravevia.Width = org.Width;
                bravevia.ToolName = org.ToolName;
                // The end point reuses offsetPoint from the start, so one ProOffset serves both
                // ends. An empty EndX or EndY makes the end start from (0, 0) before mapping.
                var endPoint = CovertPoint(workpiece, GetEndPoints(org));
                bravevia.EndX = (endPoint.X - offsetPoint.X).ToString("0.0000");
                bravevia.EndY = (endPoint.Y - offsetPoint.Y).ToString("0.0000");
                lst.Add(bravevia);

            }
            return lst;
        }

        /// <summary>
        /// Every mill gets the fixed Type "3". Its start point is mapped like a hole's, and Getline
        /// converts its segments with the same lineament.
        /// </summary>
        private static List<Bravevia.Machining> GetMills(List<RenleNix.Mill> mills, RenleNix.Lineament workpiece)
        {
            var lst = new List<Bravevia.Machining>();
            foreach (RenleNix.Mill org in mills)
            {
                Bravevia.Machining bravevia = new Bravevia.Machining();
                bravevia.ID = org.ID;
                bravevia.Type = "3";
                bravevia.IsGenCode = org.IsGenCode;
                bravevia.Face = org.Face;

                var point = CovertPoint(workpiece, GetPoints(org));
                PointF offsetPoint = new PointF(0f, 0f);
                if (!string.IsNullOrEmpty(workpiece.ProOffsetX)
                    && !string.IsNullOrEmpty(workpiece.ProOffsetY))
                {
                    float x = 0f;
                    float y = 0f;
                    float.TryParse(workpiece.ProOffsetX, out x);
                    float.TryParse(workpiece.ProOffsetY, out y);
                    offsetPoint = new PointF(x, y);
                }
                bravevia.X = (point.X - offsetPoint.X).ToString("0.0000"); ;
                bravevia.Y = (point.Y - offsetPoint.Y).ToString("0.0000");
                bravevia.Depth = org.Depth;
                bravevia.EdgeABThickness = org.EdgeABThickness;
                bravevia.ToolName = org.ToolName;
                bravevia.Lines = new List<Bravevia.Line>();
                bravevia.Lines.AddRange(Getline(org.Lines, workpiece));
                var count = bravevia.Lines.Count;
                // IsClosed is the inverse of IsLineament: a mill flagged as lineament is written
                // as open ("false"), and any other mill as closed ("true").
                if (org.IsLineament)
                {
                    bravevia.IsClosed = "false";
                }
                else
                {
                    bravevia.IsClosed = "true";
                }

                lst.Add(bravevia);

            }
            return lst;
        }

        /// <summary>
        /// Each source line contributes only its end point, mapped back through the lineament and
        /// shifted by the ProOffset. The angle is copied as text.
        /// </summary>
        private static List<Bravevia.Line> Getline(List<RenleNix.Line> lines, RenleNix.Lineament workpiece)
        {
            var lst = new List<Bravevia.Line>();
            foreach (var org in lines)
            {
                Bravevia.Line bravevia = new Bravevia.Line();
                bravevia.LineID = org.LineID;
                var point = CovertPoint(workpiece, GetPoints(org));
                PointF offsetPoint = new PointF(0f, 0f);
                if (!string.IsNullOrEmpty(workpiece.ProOffsetX)
                    && !string.IsNullOrEmpty(workpiece.ProOffsetY))
                {
                    float x = 0f;
                    float y = 0f;
                    float.TryParse(workpiece.ProOffsetX, out x);
                    float.TryParse(workpiece.ProOffsetY, out y);
                    offsetPoint = new PointF(x, y);
                }
                bravevia.EndX = (point.X - offsetPoint.X).ToString("0.0000"); ;
                bravevia.EndY = (point.Y - offsetPoint.Y).ToString("0.0000"); ;
                bravevia.Angle = org.Angle;
                lst.Add(bravevia);
            }
            return lst;
        }

        /// <summary>
        /// Copies X1/Y1 and each edge's Face and Thickness. Material, Pre_Milling, X, Y and
        /// CentralAngle are not carried over.
        /// </summary>
        private static Bravevia.EdgeGroup GetEdgeGroup(RenleNix.EdgeGroup edgeGroup)
        {
            var rst = new Bravevia.EdgeGroup
            {
                X1 = edgeGroup.X1,
                Y1 = edgeGroup.Y1,
            };
            foreach (var org in edgeGroup.Edge)
            {
                var bravevia = new Bravevia.Edge();
                bravevia.Face = org.Face;
                // Length is written as an empty string for every edge, whatever the source holds.
                bravevia.Length = "";
                bravevia.Thickness = org.Thickness;
                rst.Edge.Add(bravevia);
            }
            return rst;
        }



        /// <summary>
        /// Builds an outline from a lineament's placement. When the lineament has points, they are
        /// mapped through the workpiece's RotateAngle and lineament offset rather than the
        /// lineament's own RotationAngle.
        /// </summary>
        private static Bravevia.Outline GetOutline(RenleNix.Lineament lineament, RenleNix.Workpiece workpiece)
        {
            var outline = new Bravevia.Outline();
            outline.X = lineament.X;
            outline.Y = lineament.Y;
            outline.Angle = lineament.RotationAngle;
            if (lineament.Points != null
                && lineament.Points.Count > 0)
            {
                outline.Point.AddRange(GetLineamentPoints(lineament, workpiece));
            }

            return outline;
        }


        /// <summary>
        /// For each oddment, the placement fields are copied, IsAccurate is fixed to "false" and
        /// the raw points are copied. Length and Width come from the largest X and Y among the
        /// points after mapping them back through the oddment's own lineament.
        /// </summary>
        private static List<Bravevia.Oddments> GetOddmentsList(List<RenleNix.Oddments> oddments)
        {
            var lst = new List<Bravevia.Oddments>();
            foreach (RenleNix.Oddments org in oddments)
            {
                Bravevia.Oddments bravevia = new Bravevia.Oddments();
                bravevia.Index = org.Index;
                bravevia.Lineament.RotationAngle = org.Lineament.RotationAngle;
                bravevia.Lineament.X = org.Lineament.X;
                bravevia.Lineament.Y = org.Lineament.Y;
                bravevia.Lineament.IsAccurate = "false";

                // A null Points list throws inside GetPointsLineament before the null check below
                // runs, and ConvertToXml then returns false.
                var odpoints = GetPointsLineament(org.Lineament);
                // With no points, Length and Width are not set here.
                if (odpoints.Count > 0)
                {
                    double leng = 0;
                    double width = 0;
                    // Both maxima start at 0, so negative coordinates never lower them, and a
                    // value that fails to parse counts as 0. Example: mapped points (0,0),
                    // (300,0), (300,200) and (0,200) give Length "300.0000" and Width "200.0000".
                    foreach (var odp in odpoints)
                    {
                        if (!string.IsNullOrEmpty(odp.X))
                        {
                            var xxx = 0d;
                            double.TryParse(odp.X, out xxx);
                            if (xxx > leng)
                            {
                                leng = xxx;
                            }
                        }
                        if (!string.IsNullOrEmpty(odp.Y))
                        {
                            var xxx = 0d;
                            double.TryParse(odp.Y, out xxx);
                            if (xxx > width)
                            {
                                width = xxx;
                            }
                        }

                    }

                    bravevia.Lineament.Length = leng.ToString("0.0000");
                    bravevia.Lineament.Width = width.ToString("0.0000");
                }
                bravevia.Lineament.Points = new List<Bravevia.Point>();
                if (org.Lineament.Points != null
                    && org.Lineament.Points.Count > 0)
                {
                    // These are the raw source strings, not the mapped values used for Length and
                    // Width.
                    bravevia.Lineament.Points.AddRange(GetLineamentPoints(org.Lineament));
                }
                lst.Add(bravevia);
            }
            return lst;
        }

        /// <summary>
        /// Copies each point's Index, X, Y and Angle strings unchanged.
        /// </summary>
        private static List<Bravevia.Point> GetLineamentPoints(RenleNix.Lineament lineament)
        {
            var lst = new List<Bravevia.Point>();
            foreach (var org in lineament.Points)
            {
                Bravevia.Point bravevia = new Bravevia.Point
                {
                    Index = org.Index,
                    X = org.X,
                    Y = org.Y,
                    Angle = org.Angle
                };
                lst.Add(bravevia);
            }
            return lst;
        }
        /// <summary>
        /// Maps each point back through the lineament that holds it, using its RotationAngle and
        /// X/Y, and formats the result to four decimals.
        /// </summary>
        private static List<Bravevia.Point> GetPointsLineament(RenleNix.Lineament lineamen)
        {
            var lst = new List<Bravevia.Point>();
            foreach (var org in lineamen.Points)
            {
                Bravevia.Point bravevia = new Bravevia.Point();
                bravevia.Index = org.Index;
                var point = CovertPoint(lineamen, GetPoints(org));
                bravevia.X = point.X.ToString("0.0000");
                bravevia.Y = point.Y.ToString("0.0000");
                bravevia.Angle = org.Angle;
                lst.Add(bravevia);
            }
            return lst;
        }

        /// <summary>
        /// Works like GetPointsLineament but maps through the workpiece placement (RotateAngle and
        /// Lineament X/Y). The lineament passed in supplies only the points.
        /// </summary>
        private static List<Bravevia.Point> GetLineamentPoints(RenleNix.Lineament lineament, RenleNix.Workpiece workpiece)
        {
            var lst = new List<Bravevia.Point>();
            foreach (var org in lineament.Points)
            {
                Bravevia.Point bravevia = new Bravevia.Point();
                bravevia.Index = org.Index;
                var point = CovertPoint(workpiece, GetPoints(org));
                bravevia.X = point.X.ToString("0.0000");
                bravevia.Y = point.Y.ToString("0.0000");
                bravevia.Angle = org.Angle;
                lst.Add(bravevia);
            }
            return lst;
        }

        /// <summary>
        /// This workpiece overload takes the angle from workpiece.RotateAngle and the offset from
        /// workpiece.Lineament, so a null Lineament throws.
        /// </summary>
        private static PointF CovertPoint(RenleNix.Workpiece workpiece, PointF pointF)
        {
            return CovertPointF0(workpiece.RotateAngle,
                                 workpiece.Lineament.X,
                                 workpiece.Lineament.Y,
                                 pointF);
        }

        /// <summary>
        /// This lineament overload takes the angle and offset from the lineament itself. Holes,
        /// slots, mills, lines and oddment points all use this overload.
        /// </summary>
        private static PointF CovertPoint(RenleNix.Lineament lineament, PointF pointF)
        {
            var p = CovertPointF0(lineament.RotationAngle, lineament.X, lineament.Y, pointF);
            return p;
        }

        /// <summary>
        /// Passes its arguments straight through to CovertPointF0.
        /// </summary>
        private static PointF CovertPanel(
            string rotateAngle,
            string x,
            string y,
            PointF pointF)
        {
            return CovertPointF0(rotateAngle, x, y, pointF);
        }

        /// <summary>
        /// Undoes a placement. The forward transform rotates a local point about the origin by the
        /// angle in degrees and then moves it by (x, y); inverting that matrix maps a placed point
        /// back to local coordinates. Example: angle "90", offset (100, 50) and point (100, 60):
        /// removing the offset gives (0, 10), and rotating back by 90 degrees gives (10, 0).
        /// </summary>
        private static PointF CovertPointF0(string rotationAngle, string x, string y, PointF pointF)
        {
            var rotate = 0f;
            var offsetX = 0f;
            var offsetY = 0f;
            if (!string.IsNullOrEmpty(rotationAngle))
            {
                // Empty or unparsable angle or offset text leaves the value at 0, so an empty
                // angle means no rotation and an empty offset means no shift. TryParse uses the
                // current culture.
                float.TryParse(rotationAngle, out rotate);
            }
            if (!string.IsNullOrEmpty(x))
            {
                float.TryParse(x, out offsetX);
            }
            if (!string.IsNullOrEmpty(y))
            {
                float.TryParse(y, out offsetY);
            }
            var p = new[] { pointF };
            // Matrix wraps a GDI+ object, so it is disposed after each single point.
            using (var matrix = new Matrix())
            {
                // Append places the translation after the rotation. Invert then reverses both, so
                // the result subtracts the offset first and rotates by the negative angle.
                // Swapping the order would rotate the offset as well.
                matrix.Rotate(rotate);
                matrix.Translate(offsetX, offsetY, MatrixOrder.Append);
                matrix.Invert();
                matrix.TransformPoints(p);
            }
            return p[0];
        }

        /// <summary>
        /// All GetPoints overloads follow one rule: the point is (0, 0) unless both texts are
        /// non-empty. A text that fails float.TryParse becomes 0 on its own, so "12" and "x" give
        /// (12, 0).
        /// </summary>
        private static PointF GetPoints(RenleNix.Lineament lineament)
        {
            PointF pointF = new PointF(0f, 0f);
            if (!string.IsNullOrEmpty(lineament.X)
                && !string.IsNullOrEmpty(lineament.Y))
            {
                float x = 0.0f;
                float y = 0.0f;
                float.TryParse(lineament.X, out x);
                float.TryParse(lineament.Y, out y);

                pointF = new PointF(x, y);
            }
            return pointF;
        }

        private static PointF GetPoints(RenleNix.Hole hole)
        {
            PointF pointF = new PointF(0f, 0f);
            if (!string.IsNullOrEmpty(hole.X)
                && !string.IsNullOrEmpty(hole.Y))
            {
                float x = 0.0f;
                float y = 0.0f;
                float.TryParse(hole.X, out x);
                float.TryParse(hole.Y, out y);

                pointF = new PointF(x, y);
            }
            return pointF;
        }

        private static PointF GetPoints(RenleNix.Slot slot)
        {
            PointF pointF = new PointF(0f, 0f);
            if (!string.IsNullOrEmpty(slot.X)
                && !string.IsNullOrEmpty(slot.Y))
            {
                float x = 0.0f;
                float y = 0.0f;
                float.TryParse(slot.X, out x);
                float.TryParse(slot.Y, out y);
                pointF = new PointF(x, y);
            }
            return pointF;
        }
        /// <summary>
        /// Reads the slot's EndX/EndY instead of X/Y, under the same empty-text and parse rules.
        /// </summary>
        private static PointF GetEndPoints(RenleNix.Slot slot)
        {
            PointF pointF = new PointF(0f, 0f);
            if (!string.IsNullOrEmpty(slot.EndX)
                   && !string.IsNullOrEmpty(slot.EndY))
            {
                float x = 0.0f;
                float y = 0.0f;
                float.TryParse(slot.EndX, out x);
                float.TryParse(slot.EndY, out y);
                pointF = new PointF(x, y);
            }
            return pointF;
        }
        private static PointF GetPoints(RenleNix.Mill mill)
        {
            PointF pointF = new PointF(0f, 0f);
            if (!string.IsNullOrEmpty(mill.X)
                && !string.IsNullOrEmpty(mill.Y))
            {
                float x = 0.0f;
                float y = 0.0f;
                float.TryParse(mill.X, out x);
                float.TryParse(mill.Y, out y);
                pointF = new PointF(x, y);
            }
            return pointF;
        }

        /// <summary>
        /// For a line, the point is its end, EndX/EndY, since a Line holds no start coordinate.
        /// </summary>
        private static PointF GetPoints(RenleNix.Line line)
        {
            PointF pointF = new PointF(0f, 0f);
            if (!string.IsNullOrEmpty(line.EndX)
                   && !string.IsNullOrEmpty(line.EndY))
            {
                float x = 0.0f;
                float y = 0.0f;
                float.TryParse(line.EndX, out x);
                float.TryParse(line.EndY, out y);
                pointF = new PointF(x, y);
            }
            return pointF;
        }

        private static PointF GetPoints(RenleNix.Point points)
        {
            PointF pointF = new PointF(0f, 0f);
            if (!string.IsNullOrEmpty(points.X)
                   && !string.IsNullOrEmpty(points.Y))
            {
                float x = 0.0f;
                float y = 0.0f;
                float.TryParse(points.X, out x);
                float.TryParse(points.Y, out y);
                pointF = new PointF(x, y);
            }
            return pointF;
        }
    }
}
