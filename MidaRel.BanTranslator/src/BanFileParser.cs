/*
 * Reads panel description XML files into Panel models and writes them out as one job XML file.
 * ToXml runs three stages in order: ToPanels parses each file through ParseToPanel and joins the
 * panels in file order, ToRoot hands them to PanelHelper.ToBraveViaModel, and Save writes the
 * result with XmlHelper.SaveToXml. ParseToPanel turns each Plane element into a panel with an
 * outline polyline, where arcs are stored as bulges, and adds holes, slots and millings from the
 * element's children. Small converters translate face letters and cut-status codes into enum
 * names, and IsMilling filters open millings against the outline's bounding box.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MidaRel.BanTranslator.Helper;
using MidaRel.BanTranslator.Model;
using MidaRel.BanTranslator.Technologies;
using MidaRel.ImportXmlCommon;
using MidaRel.ImportXmlCommon.Bravevia;
using Panel = MidaRel.BanTranslator.Model.Panel;

namespace MidaRel.BanTranslator
{
    /// <summary>
    /// The class holds no fields; each call builds fresh lists, so one instance can convert several
    /// batches one after another.
    /// </summary>
    public class BanFileParser
    {

        /// <summary>
        /// The result is true whenever saving returns; a failure in reading a file or inside
        /// SaveToXml surfaces only as an exception.
        /// </summary>
        public bool ToXml(string[] banFileNames, string xmlFileName)
        {
            // All panels from all files are collected before any conversion, so a parse error in a
            // later file stops the whole batch and Save is never reached.
            var panels = ToPanels(banFileNames);
            var root = ToRoot(panels);
            return Save(xmlFileName, root);
        }

        private Root ToRoot(Panel[] panels)
        {
            var functionHelper = new PanelHelper();
            return functionHelper.ToBraveViaModel(panels);
        }

        private bool Save(string fileName, Root root)
        {
            XmlHelper.SaveToXml(fileName, root, typeof(Root));
            return true;
        }
        private Panel[] ToPanels(string[] banFileNames)
        {
            var panels = new List<Panel>();
            foreach (var fileName in banFileNames)
            {
                // A missing file adds nothing, so the result can be shorter than the file list, or
                // empty.
                panels.AddRange(ParseToPanel(fileName));
            }
            return panels.ToArray();
        }

        /// <summary>
        /// A missing file gives an empty array. Any exception while reading goes on to the caller,
        /// so no job file is written without the file's panels.
        /// </summary>
        private Panel[] ParseToPanel(string fileName)
        {
            var panels = new List<Panel>();
            if (!File.Exists(fileName))
            {
                return panels.ToArray();
            }
            try
            {
                var xmlDocument = new System.Xml.XmlDocument();
                xmlDocument.Load(fileName);
                // Expects a MicroDrawBan_XML root element, and each direct Plane child becomes one
                // panel; with another root name SelectSingleNode yields null and the call throws.
                var planes = xmlDocument.SelectSingleNode("MicroDrawBan_XML").SelectNodes("Plane");
                foreach (System.Xml.XmlElement plane in planes)
                {
                    var holes = new List<Hole>();
                    var slots = new List<Slot>();
                    var millings = new List<Milling>();
                    var sixDrillPanel = new Panel();
                    // index restarts for every Plane, so each panel takes 1. Each hole, slot or
                    // milling then takes the next value in element order, with one counter shared
                    // by all three kinds; e.g. HoleV, SlotL, HoleV get 2, 3, 4.
                    var index = 0;
                    index++;
                    sixDrillPanel.GenId = index;
                    sixDrillPanel.SortedId = index;
                    sixDrillPanel.Material = plane.GetAttribute("Material");
                    sixDrillPanel.EdgeFBLR = plane.GetAttribute("EdgeFBLR");
                    sixDrillPanel.Grain = plane.GetAttribute("Grain");

                    // Length is read from the Width attribute and Width from the Hight attribute;
                    // float.Parse uses the current culture's number format.
                    sixDrillPanel.Length = float.Parse(plane.GetAttribute("Width"));
                    sixDrillPanel.Width = float.Parse(plane.GetAttribute("Hight"));
                    // Thickness is always stored as a negative value whatever the file's sign,
                    // e.g. 18 and -18 both become -18; the depth calculations below take Abs of it
                    // again.
                    sixDrillPanel.Thickness = -1 * Math.Abs(float.Parse(plane.GetAttribute("Thickness")));
                    sixDrillPanel.PlaneSize = int.Parse(plane.GetAttribute("PlaneSize"));
                    sixDrillPanel.PID = FileHelper.GetFileNameNoExtension(fileName);
                    sixDrillPanel.Name = plane.GetAttribute("Name");
                    sixDrillPanel.FilePath = fileName;
                    // Children are visited in document order; any name other than the cases below,
                    // including comment and text nodes, is skipped.
                    var geometryTechnologies = plane.ChildNodes;
                    foreach (System.Xml.XmlNode geometryTechnology in geometryTechnologies)
                    {
                        switch (geometryTechnology.Name)
                        {
                            case "Outline":
                                // radiuses gets one entry per Point of this outline, where 0 means
                                // a straight segment; the two counters record which attribute
                                // convention the outline uses.
                                var radiuses = new List<float>();
                                var outlineCountWithRadius1 = 0;
                                var outlineCountWithRadius2 = 0;
                                var points = geometryTechnology.SelectNodes("Point");
                                foreach (System.Xml.XmlElement point in points)
                                {
                                    // Value holds space-separated X and Y; any further fields are
                                    // ignored.
                                    var singlePoint = point.GetAttribute("Value").Split(' ');
                                    var postion = new Vector2();
                                    postion.X = float.Parse(singlePoint[0]);
                                    postion.Y = float.Parse(singlePoint[1]);

                                    // A Point with both attributes is read as Radius. An
                                    // unparsable radius stays 0 through TryParse, so that corner
                                    // becomes straight instead of failing.
                                    if (point.HasAttribute("Radius"))
                                    {
                                        float radius = 0;
                                        float.TryParse(point.GetAttribute("Radius"), out radius);
                                        radiuses.Add(radius);
                                        outlineCountWithRadius1++;
                                    }
                                    else if (point.HasAttribute("Radius2"))
                                    {
                                        float radius = 0;
                                        float.TryParse(point.GetAttribute("Radius2"), out radius);
                                        radiuses.Add(radius);
                                        outlineCountWithRadius2++;
                                    }
                                    else
                                    {
                                        radiuses.Add(0);
                                    }
                                    sixDrillPanel.Vertexes.Add(new PolylineVertex(postion));
                                }

                                // Radius and Radius2 attach the radius to different segments:
                                // Radius to the segment leaving the point, Radius2 to the segment
                                // arriving at it. Whichever attribute appears on more points
                                // decides for the whole outline; when the counts are equal,
                                // neither branch runs and every segment stays straight.
                                for (var i = 0; i < sixDrillPanel.Vertexes.Count; i++)
                                {
                                    if (radiuses[i] != 0)
                                    {
                                        if (outlineCountWithRadius1 > outlineCountWithRadius2)
                                        {
                                            // Under the Radius convention the point needs a
                                            // following point. For the last point that is the first
                                            // point, where the closing vertex is appended further down.
                                            if (i != sixDrillPanel.Vertexes.Count - 1 || sixDrillPanel.Vertexes[i].Position != sixDrillPanel.Vertexes[0].Position)
                                            {
                                                // The bulge is tan(sweep/4) of the arc from this
                                                // point to the next, with the sweep taken from
                                                // MathHelper.GetArcSmallSweepAngle for that chord
                                                // and radius; e.g. a sweep of π/2 gives tan(π/8) ≈
                                                // 0.414, and a half circle gives 1.
                                                var bulge = Math.Tan(MathHelper.GetArcSmallSweepAngle(sixDrillPanel.Vertexes[i].Position, sixDrillPanel.Vertexes[(i + 1) % sixDrillPanel.Vertexes.Count].Position,
                                                    Math.Abs(radiuses[i])) / 4d);
                                                // A negative radius reverses the sign of the bulge,
                                                // so the arc turns the other way.
                                                if (radiuses[i] < 0)
                                                {
                                                    bulge *= -1d;
                                                }
                                                sixDrillPanel.Vertexes[i].Bulge = bulge;
                                            }
                                        }
                                        else if (outlineCountWithRadius2 > outlineCountWithRadius1 && (i != 0 || sixDrillPanel.Vertexes[sixDrillPanel.Vertexes.Count - 1].Position != sixDrillPanel.Vertexes[0].Position))
                                        {
                                            // For the first point the arc arrives from the last point, over the closing segment.
                                            var prev = (i + sixDrillPanel.Vertexes.Count - 1) % sixDrillPanel.Vertexes.Count;
                                            // Here the arc runs from the previous point to this
                                            // one and is stored on the previous vertex, because a
                                            // bulge describes the segment that starts at its
                                            // vertex; e.g. with 5 points and i = 0, prev is (0 +
                                            // 4) % 5 = 4.
                                            var bulge = Math.Tan(MathHelper.GetArcSmallSweepAngle(sixDrillPanel.Vertexes[prev].Position, sixDrillPanel.Vertexes[i].Position,
                                                Math.Abs(radiuses[i])) / 4d);
                                            if (radiuses[i] < 0)
                                            {
                                                bulge *= -1d;
                                            }
                                            sixDrillPanel.Vertexes[prev].Bulge = bulge;
                                        }
                                    }
                                }
                                // Closing runs after the bulges are set, so a bulge on the last
                                // original point describes the arc back to this appended copy of
                                // the first point. An outline that is already closed gains no
                                // extra vertex.
                                if (sixDrillPanel.Vertexes.Count > 0)
                                {
                                    if (sixDrillPanel.Vertexes[0].Position != sixDrillPanel.Vertexes[sixDrillPanel.Vertexes.Count - 1].Position)
                                    {
                                        sixDrillPanel.Vertexes.Add(new PolylineVertex(sixDrillPanel.Vertexes[0].Position));
                                    }
                                }
                                break;
                            case "SlotL":
                                var longSlotNode = (System.Xml.XmlElement)geometryTechnology;
                                var longSlot = new Slot();
                                // Slot numbers count only the SlotL elements seen earlier in this
                                // Plane, starting at 1.
                                longSlot.Number = slots.Count + 1;
                                var startPointOfLongSlot = longSlotNode.GetAttribute("Start").Split(' ');
                                longSlot.StartPoint = new Vector3
                                {
                                    X = double.Parse(startPointOfLongSlot[0]),
                                    Y = double.Parse(startPointOfLongSlot[1]),
                                    Z = double.Parse(startPointOfLongSlot[2])
                                };
                                var endPointOfLongSlot = longSlotNode.GetAttribute("End").Split(' ');
                                longSlot.EndPoint = new Vector3
                                {
                                    X = double.Parse(endPointOfLongSlot[0]),
                                    Y = double.Parse(endPointOfLongSlot[1]),
                                    Z = double.Parse(endPointOfLongSlot[2])
                                };
                                // When the start and end X lie within Hole.PointPrecision of each
                                // other, the slot runs along Y and is marked vertical; any other
                                // slot keeps Slot's default SlotType.
                                if (Math.Abs(longSlot.StartPoint.X - longSlot.EndPoint.X) < Hole.PointPrecision)
                                {
                                    longSlot.SlotType = SlotTypeFlags.VerticalSlot;
                                }
                                // The face letter becomes an enum name, which is then parsed back;
                                // an unknown letter maps to None.
                                longSlot.OperatePlane = (OperatePlaneFlags)Enum.Parse(typeof(OperatePlaneFlags), ConvertToOperatePlane(longSlotNode.GetAttribute("Face")));
                                longSlot.Width = float.Parse(longSlotNode.GetAttribute("Width"));
                                longSlot.ProcessStatus = (ProcessFlags)Enum.Parse(typeof(ProcessFlags), ConvertToProcessStatus(longSlotNode.GetAttribute("IsCuted")));
                                // Depth is measured from the face the slot is cut from: from Z = 0
                                // for face Up, and from the bottom at -|Thickness| otherwise. E.g.
                                // with thickness 18 and start Z -12, face Up gives 12 and any
                                // other face gives -12 + 18 = 6. Only the start Z is used.
                                if (longSlot.OperatePlane == OperatePlaneFlags.Up)
                                {
                                    longSlot.Depth = Math.Abs(longSlot.StartPoint.Z);
                                }
                                else
                                {
                                    longSlot.Depth = longSlot.StartPoint.Z + Math.Abs(sixDrillPanel.Thickness);
                                }
                                index++;
                                longSlot.GenId = index;
                                longSlot.SortedId = index;
                                slots.Add(longSlot);
                                break;
                            case "SlotS":
                                var circleNode = (System.Xml.XmlElement)geometryTechnology;
                                var milling = new Milling();
                                milling.OperatePlane = (OperatePlaneFlags)Enum.Parse(typeof(OperatePlaneFlags), ConvertToOperatePlane(circleNode.GetAttribute("Face")));
                                milling.ProcessStatus = (ProcessFlags)Enum.Parse(typeof(ProcessFlags), ConvertToProcessStatus(circleNode.GetAttribute("IsCuted")));
                                milling.Width = float.Parse(circleNode.GetAttribute("Width"));
                                // Milling numbers follow slots.Count, the count of SlotL elements
                                // read so far, and not the millings list.
                                milling.Number = slots.Count + 1;
                                var vertexes = new List<PolylineVertex>();
                                var shortSlotNodePoints = geometryTechnology.SelectNodes("Point");
                                var depth = 0d;
                                // Each Point holds X Y Z. Only X and Y go into the path, and depth
                                // ends up as the Z of the last point.
                                foreach (System.Xml.XmlElement point in shortSlotNodePoints)
                                {
                                    var ponitValue = point.GetAttribute("Value").Split(' ');
                                    vertexes.Add(new PolylineVertex(double.Parse(ponitValue[0]), double.Parse(ponitValue[1])));
                                    depth = double.Parse(ponitValue[2]);
                                }
                                // The path is closed when its first and last points coincide. A
                                // SlotS with no Point children makes vertexes[0] throw, and the
                                // exception reaches the caller.
                                if (vertexes[0].Position == vertexes[vertexes.Count - 1].Position)
                                {
                                    milling.IsClosed = true;
                                }
                                else
                                {
                                    milling.IsClosed = false;
                                }
                                milling.Vertexes = vertexes;
                                // Uses the same depth rule as SlotL, applied to the last point's
                                // Z.
                                if (milling.OperatePlane == OperatePlaneFlags.Up)
                                {
                                    milling.Depth = Math.Abs(depth);
                                }
                                else
                                {
                                    milling.Depth = depth + Math.Abs(sixDrillPanel.Thickness);
                                }
                                index++;
                                milling.GenId = index;
                                milling.SortedId = index;
                                millings.Add(milling);
                                break;
                            case "HoleV":
                                var verticalHoleNode = (System.Xml.XmlElement)geometryTechnology;
                                var verticalHole = new Hole();
                                verticalHole.Number = holes.Count + 1;
                                verticalHole.HoleType = HoleTypeFlags.VerticalHole;
                                verticalHole.OperatePlane = (OperatePlaneFlags)Enum.Parse(typeof(OperatePlaneFlags), ConvertToOperatePlane(verticalHoleNode.GetAttribute("Face")));
                                var startPointOfVerticalHoleValue = verticalHoleNode.GetAttribute("Start").Split(' ');
                                // For face Down the centre Z is set to the panel bottom, Thickness
                                // (negative), whatever Start says; every other face, including
                                // None, uses Start's Z.
                                var centerPointOfVerticalHole = new Vector3
                                {
                                    X = double.Parse(startPointOfVerticalHoleValue[0]),
                                    Y = double.Parse(startPointOfVerticalHoleValue[1]),
                                    Z = verticalHole.OperatePlane != OperatePlaneFlags.Down ? double.Parse(startPointOfVerticalHoleValue[2]) : sixDrillPanel.Thickness
                                };
                                verticalHole.CenterPoint = centerPointOfVerticalHole;
                                var endPointOfVerticalHoleValue = verticalHoleNode.GetAttribute("End").Split(' ');
                                // Depth is the Z distance from that centre to End; e.g. with
                                // thickness 18, face Down and End Z -6, it is |-6 - (-18)| = 12.
                                verticalHole.Depth = Convert.ToSingle(Math.Abs(double.Parse(endPointOfVerticalHoleValue[2]) - centerPointOfVerticalHole.Z));
                                verticalHole.Diameter = float.Parse(verticalHoleNode.GetAttribute("Diameter"));
                                verticalHole.ProcessStatus = (ProcessFlags)Enum.Parse(typeof(ProcessFlags), ConvertToProcessStatus(verticalHoleNode.GetAttribute("IsCuted")));
                                index++;
                                verticalHole.GenId = index;
                                verticalHole.SortedId = index;
                                holes.Add(verticalHole);
                                break;
                            case "HoleH":
                                var sideHoleNode = (System.Xml.XmlElement)geometryTechnology;
                                var sideHole = new Hole();
                                sideHole.Number = holes.Count + 1;
                                sideHole.HoleType = HoleTypeFlags.SideHole;
                                sideHole.OperatePlane = (OperatePlaneFlags)Enum.Parse(typeof(OperatePlaneFlags), ConvertToOperatePlane(sideHoleNode.GetAttribute("Face")));
                                var startPointOfSideHoleValue = sideHoleNode.GetAttribute("Start").Split(' ');
                                var centerPointOfSideHole = new Vector3
                                {
                                    X = double.Parse(startPointOfSideHoleValue[0]),
                                    Y = double.Parse(startPointOfSideHoleValue[1]),
                                    Z = double.Parse(startPointOfSideHoleValue[2])
                                };
                                sideHole.CenterPoint = centerPointOfSideHole;
                                var endPointOfSideHoleValue = sideHoleNode.GetAttribute("End").Split(' ');
                                // A side hole's depth runs along the axis of its face: Y for Left
                                // and Right, X for Front and Back. E.g. Start X 0 and End X 32
                                // give 32. Any other face leaves Depth at its default of 0.
                                switch (sideHole.OperatePlane)
                                {
                                    case OperatePlaneFlags.Left:
                                    case OperatePlaneFlags.Right:
                                        sideHole.Depth = Convert.ToSingle(Math.Abs(double.Parse(endPointOfSideHoleValue[1]) - centerPointOfSideHole.Y));
                                        break;
                                    case OperatePlaneFlags.Front:
                                    case OperatePlaneFlags.Back:
                                        sideHole.Depth = Convert.ToSingle(Math.Abs(double.Parse(endPointOfSideHoleValue[0]) - centerPointOfSideHole.X));
                                        break;
                                    default:
                                        break;
                                }
                                sideHole.Diameter = float.Parse(sideHoleNode.GetAttribute("Diameter"));
                                sideHole.ProcessStatus = (ProcessFlags)Enum.Parse(typeof(ProcessFlags), ConvertToProcessStatus(sideHoleNode.GetAttribute("IsCuted")));
                                index++;
                                sideHole.GenId = index;
                                sideHole.SortedId = index;
                                holes.Add(sideHole);
                                break;
                        }
                    }
                    // The feature lists are attached only after all children are read, so the
                    // Outline element can sit in any position among them.
                    sixDrillPanel.Holes = holes;
                    sixDrillPanel.Slots = slots;
                    sixDrillPanel.Millings = millings;

                    // The outline's bounding box is used below to judge open millings; this code
                    // expects the Plane to have at least one outline vertex.
                    var minX = sixDrillPanel.Vertexes[0].Position.X;
                    var maxX = sixDrillPanel.Vertexes[0].Position.X;
                    var minY = sixDrillPanel.Vertexes[0].Position.Y;
                    var maxY = sixDrillPanel.Vertexes[0].Position.Y;
                    for (int t = 0; t < sixDrillPanel.Vertexes.Count; t++)
                    {
                        if (sixDrillPanel.Vertexes[t].Position.X < minX)
                        {
                            minX = sixDrillPanel.Vertexes[t].Position.X;
                        }

                        if (sixDrillPanel.Vertexes[t].Position.X > maxX)
                        {
                            maxX = sixDrillPanel.Vertexes[t].Position.X;
                        }

                        if (sixDrillPanel.Vertexes[t].Position.Y > maxY)
                        {
                            maxY = sixDrillPanel.Vertexes[t].Position.Y;
                        }

                        if (sixDrillPanel.Vertexes[t].Position.Y < minY)
                        {
                            minY = sixDrillPanel.Vertexes[t].Position.Y;
                        }
                    }

                    // Closed millings are always kept. An open one is dropped when IsMilling finds
                    // no vertex strictly inside this box and at least one vertex that is not an
                    // outline vertex.
                    sixDrillPanel.Millings.RemoveAll(t => t.IsClosed == false
                                                    && !IsMilling(sixDrillPanel.Vertexes, t, minX, maxX, minY, maxY));

                    panels.Add(sixDrillPanel);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return panels.ToArray();
        }

        /// <summary>
        /// Splits a panel outline into millings for the stretches that are not on the straight
        /// edges of the panel rectangle: arcs, diagonal segments, and straight segments away from X
        /// = 0, |X| = Length and the Y limits. Consecutive segments of this kind form one milling
        /// with depth |Thickness|, tool offset Right, and GenId counting from 1.
        /// </summary>
        private List<Milling> PanelVertexesToMillings(Panel panel)
        {
            var millings = new List<Milling>();
            // Works on a serialized copy, so the returned millings hold their own vertex objects
            // and not the panel's.
            var tmpVertexes = DeepCopy(panel.Vertexes) as List<PolylineVertex>;
            var minPosition = 0d;
            // The Y range of the rectangle is [0, Width] by default, or [-Width, 0] when some
            // vertex lies below -Width/2; it is then widened to the outline's real Y extremes.
            // E.g. Width 600 and a vertex at Y -450 give [-600, 0].
            var maxPosition = panel.Width;

            for (int i = 0; i < tmpVertexes.Count; i++)
            {
                if (tmpVertexes[i].Position.Y < -panel.Width * 0.5)
                {
                    minPosition = -panel.Width;
                    maxPosition = 0;
                    break;
                }
            }

            if (tmpVertexes.Count > 0)
            {
                minPosition = Math.Min(minPosition, tmpVertexes.Min(t => t.Position.Y));
                maxPosition = Math.Max(maxPosition, tmpVertexes.Max(t => t.Position.Y));
            }

            var badMillingFlag = false;
            var index = 0;
            Milling badMilling = null;
            // Walks each segment from j to j + 1. A vertex whose position is already in the
            // current run is not added again, so shared corners appear once.
            for (var j = 0; j < tmpVertexes.Count - 1; j++)
            {
                // An arc segment always joins the current run, wherever it lies.
                if (!MathHelper.CompareDouble(tmpVertexes[j].Bulge, 0))
                {
                    //枢机图加工有弧的铣槽动作
                    if (!badMillingFlag)
                    {
                        badMilling = new Milling();
                        badMillingFlag = true;
                    }
                    if (!badMilling.Vertexes.Exists(v => v.Position.Equals(tmpVertexes[j].Position)))
                    {
                        badMilling.Vertexes.Add(tmpVertexes[j]);
                    }
                    if (!badMilling.Vertexes.Exists(v => v.Position.Equals(tmpVertexes[j + 1].Position)))
                    {
                        badMilling.Vertexes.Add(tmpVertexes[j + 1]);
                    }
                }
                else
                {
                    var flag = false;

                    // A vertical segment counts as a panel edge when X is within 0.0001 of 0 or
                    // |X| is within 0.0001 of Length. A horizontal segment counts as an edge when
                    // Y is within 0.1 of either Y limit. Diagonal segments, and straight ones
                    // elsewhere, join the current run.
                    if (MathHelper.CompareDouble(tmpVertexes[j].Position.X, tmpVertexes[j + 1].Position.X, 0.0001))
                    {
                        //左侧线，右侧线
                        if (!MathHelper.CompareDouble(tmpVertexes[j].Position.X, 0, 0.0001))
                        {
                            if (!MathHelper.CompareDouble(Math.Abs(tmpVertexes[j].Position.X), panel.Length, 0.0001))
                            {
                                flag = true;
                            }
                        }
                    }
                    else if (MathHelper.CompareDouble(tmpVertexes[j].Position.Y, tmpVertexes[j + 1].Position.Y, 0.0001))
                    {
                        //底部线，顶部线
                        if (!MathHelper.CompareDouble(tmpVertexes[j].Position.Y, minPosition, 0.1))
                        {
                            if (!MathHelper.CompareDouble(tmpVertexes[j].Position.Y, maxPosition, 0.1))
                            {
                                flag = true;
                            }
                        }
                    }
                    else
                    {
                        flag = true;
                    }


                    if (flag)
                    {

                        if (!badMillingFlag)
                        {
                            badMilling = new Milling();
                            badMillingFlag = true;
                        }
                        if (!badMilling.Vertexes.Exists(v => v.Position.Equals(tmpVertexes[j].Position)))
                        {
                            badMilling.Vertexes.Add(tmpVertexes[j]);
                        }
                        if (!badMilling.Vertexes.Exists(v => v.Position.Equals(tmpVertexes[j + 1].Position)))
                        {
                            badMilling.Vertexes.Add(tmpVertexes[j + 1]);
                        }
                    }
                    else
                    {
                        // An edge segment closes the open run, if there is one, and adds it to the
                        // result.
                        if (badMillingFlag) //木块会切掉
                        {
                            badMilling.Depth = Math.Abs(panel.Thickness);
                            badMilling.GenId = ++index;
                            badMilling.SortedId = badMilling.GenId;
                            badMilling.ToolOffset = ToolOffset.Right;
                            millings.Add(badMilling);
                            badMillingFlag = false;
                        }
                    }
                }

                // The last segment also closes an open run, so a run that reaches the end of the
                // outline is still kept.
                if (badMillingFlag && j == tmpVertexes.Count - 2)
                {
                    badMilling.Depth = Math.Abs(panel.Thickness);
                    badMilling.GenId = ++index;
                    badMilling.SortedId = badMilling.GenId;
                    badMilling.ToolOffset = ToolOffset.Right;
                    millings.Add(badMilling);
                    badMillingFlag = false;
                }
            }
            // When the first run starts where the last run ends, the run wraps through the
            // outline's closing point. The first run, minus its shared first vertex, is appended
            // to the last run and then removed; e.g. runs [A,B] and [X,Y,A] become one run
            // [X,Y,A,B].
            if (millings.Count > 1)
            {
                if (millings[0].Vertexes[0].Position.Equals(millings[millings.Count - 1].Vertexes[millings[millings.Count - 1].Vertexes.Count - 1].Position))
                {
                    millings[0].Vertexes.RemoveAt(0);
                    millings[millings.Count - 1].Vertexes.AddRange(millings[0].Vertexes);
                    millings.RemoveAt(0);
                }
            }
            return millings;
        }

        private object DeepCopy(object obj)
        {
            if (obj == null)
            {
                return null;
            }
            // Round-trips the object through DataContractSerializer using its runtime type, so
            // that type must be serializable by it; null gives null.
            var serializer = new System.Runtime.Serialization.DataContractSerializer(obj.GetType());
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, obj);
                stream.Position = 0;
                return serializer.ReadObject(stream);
            }
        }

        /// <summary>
        /// Maps the file's face letters to OperatePlaneFlags names: A Up, B Down, D Front, U Back,
        /// L Left, R Right, and anything else None. Callers parse the name back with Enum.Parse.
        /// </summary>
        private string ConvertToOperatePlane(string operatePlane)
        {
            switch (operatePlane)
            {
                case "A":
                    return OperatePlaneFlags.Up.ToString();
                case "B":
                    return OperatePlaneFlags.Down.ToString();
                case "D":
                    return OperatePlaneFlags.Front.ToString();
                case "U":
                    return OperatePlaneFlags.Back.ToString();
                case "L":
                    return OperatePlaneFlags.Left.ToString();
                case "R":
                    return OperatePlaneFlags.Right.ToString();
                default:
                    return OperatePlaneFlags.None.ToString();
            }
        }

        /// <summary>
        /// Maps IsCuted codes: 0 gives None and 1 gives Processed; -1, an empty string or any other
        /// value gives Forbid.
        /// </summary>
        private string ConvertToProcessStatus(string processStatus)
        {
            switch (processStatus)
            {
                case "0":
                    return ProcessFlags.None.ToString();
                case "1":
                    return ProcessFlags.Processed.ToString();
                case "-1":
                default:
                    return ProcessFlags.Forbid.ToString();
            }
        }

        /// <summary>
        /// Returns true when any milling vertex lies strictly inside the box; a vertex on the box
        /// edge does not count as inside. Otherwise it returns true only when every milling vertex
        /// matches an outline vertex by position, so an empty milling also gives true.
        /// </summary>
        private bool IsMilling(List<PolylineVertex> vertexes, Milling milling, double minX, double maxX, double minY, double maxY)
        {
            if (milling.Vertexes.FindAll(t => t.Position.X > minX
                                              && t.Position.X < maxX
                                              && t.Position.Y > minY
                                              && t.Position.Y < maxY).Count > 0)
            {
                return true;
            }
            for (var i = 0; i < milling.Vertexes.Count; i++)
            {
                var flag = false;
                for (var j = 0; j < vertexes.Count; j++)
                {
                    if (milling.Vertexes[i].Position == vertexes[j].Position)
                    {
                        flag = true;
                        break;
                    }
                }
                if (flag == false)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
