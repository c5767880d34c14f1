/*
 * Turns Zuken CR5000 outline geometry and dimension objects into PCB server objects: arc and point
 * vertex lists become either PolySegment lists (later loaded into a region) or contours built
 * through a contour maker, and linear, angular and leader dimensions become dimension primitives
 * with references set from the source points. Both vertex paths treat a single arc as a full
 * circle and emit it as four 90° quarter arcs, turning clockwise when the arc is CW. Coordinates
 * pass through the MelnotroCoord/MelnotroCoordX/MelnotroCoordY converters, and arcs whose
 * converted values fail the IsMelnotroCoord*Correct checks fall back to straight lines with a
 * logged warning. Geometry lists are deep-copied and optionally rotated about the origin before
 * each item is handed to CreateGeometryPCBPrimitives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CRLib.PCB;
using CRLib;
using PCB;
using SDKImporter.Common;
using System.Drawing;
using SDKImporter.Common.Geometry;
using CoordPoint = CRLib.CoordPoint;
using TObjectId = RT_PCB.TObjectId;

namespace SDKImporter.Zuken.CR5000.PCB
{
    internal abstract partial class PCBDocumentImporter : DocumentImporter
    {
        /// <summary>
        /// Converts one source arc into an arc PolySegment, or returns null when the begin point,
        /// computed center or radius fails the range checks, so callers must handle null. Center
        /// and angles come from ArcCalculator, which is why either Center or PhysicalCenter is
        /// accepted. The end point is validated as non-null but is not range-checked and is not
        /// stored; the segment is described by begin vertex, center, radius and the two angles.
        /// </summary>
        private PolySegment ConstructPolySegmentArc(CRLib.PCB.Arc arc)
        {
            // Each Condition.Check guards a field dereferenced below; an UNKNOWN direction is
            // rejected because ArcCalculator and the callers branch on CW.
            Condition.Check(arc != null, "Arc not assigned.");
            Condition.Check(arc.Direction != ArcDirection.UNKNOWN, "Unknown arc direction.");
            Condition.Check(arc.R != null, "Arc radius not assigned.");
            Condition.Check(arc.Begin != null, "Arc begin not assigned.");
            Condition.Check(arc.End != null, "Arc end not assigned.");
            Condition.Check((arc.Center != null) || (arc.PhysicalCenter != null), "Arc center not assigned.");

            ArcCalculator arcCalc = new ArcCalculator(arc);
            // All five converted values must be in range; a single failing coordinate makes the
            // whole arc unusable here, and the caller decides whether to log an error or
            // substitute lines.
            if ((IsMelnotroCoordXCorrect((arc.Begin.X)))
                && (IsMelnotroCoordYCorrect((arc.Begin.Y)))
                && (IsMelnotroCoordXCorrect((arcCalc.Center.X)))
                && (IsMelnotroCoordYCorrect((arcCalc.Center.Y)))
                && (IsMelnotroCoordCorrect(arc.R.Value)))
            {

                return CreatePolySegmentArc(MelnotroCoordX(arc.Begin.X),
                                        MelnotroCoordY(arc.Begin.Y),
                                        MelnotroCoordX(arcCalc.Center.X),
                                        MelnotroCoordY(arcCalc.Center.Y),
                                        MelnotroCoord(arc.R.Value),
                                        arcCalc.Angle1,
                                        arcCalc.Angle2);
            }
            return null;
        }

        /// <summary>
        /// Plain factory for an arc PolySegment: (vx, vy) is the start vertex, (cx, cy) the center,
        /// and a1/a2 the start and end angles, stored unchanged.
        /// </summary>
        private PolySegment CreatePolySegmentArc(int vx, int vy, int cx, int cy, int r, double a1, double a2)
        {
            var polyArc = new PolySegment();
            polyArc.Kind = TPolySegmentType.ePolySegmentArc;
            polyArc.Vx = vx;
            polyArc.Vy = vy;
            polyArc.Cx = cx;
            polyArc.Cy = cy;
            polyArc.Radius = r;
            polyArc.Angle1 = a1;
            polyArc.Angle2 = a2;
            return polyArc;
        }

        /// <summary>
        /// Appends to polySegments the segments for one outline; the list is only added to, never
        /// cleared, so a caller can accumulate several outlines into one list. Unknown vertex types
        /// throw ZukenException partway through, leaving any segments already added in the list.
        /// </summary>
        protected void GetPolySegments(CRLib.PCB.VertexList vertices, List<PolySegment> polySegments)
        {
            //vertices = replace targeted arcs with polyline because Melnotro doesn't support targeted arcs
            var replacedVertices = new CRLib.PCB.VertexList();
            LineUtils.ProcessTarcs(vertices, replacedVertices);

            // A list holding only one arc is taken to be a full circle, which is split into
            // quarters because a single arc segment cannot describe 360°.
            if (replacedVertices.Count == 1 && replacedVertices[0] is CRLib.PCB.Arc) //circle
            {
                var arc = (CRLib.PCB.Arc)replacedVertices[0];
                var melnotroArc = ConstructPolySegmentArc(arc);
                if (melnotroArc == null)
                {
                    // Unlike the mixed path, a circle that fails conversion is not replaced by
                    // lines; an error is logged and nothing is added.
                    Document.LogError(string.Format("Cannot construct polysegment from arc: {0}", arc));
                    return;
                }

                // full circle of polysegments are imported as 4 quadrants of full circle
                double circledegrees = 90;
                if (arc.Direction == ArcDirection.CW)
                    circledegrees = -circledegrees;

                // The start vertex is held as doubles so RotatePoint can move it; each quarter
                // then truncates it to int. Example: CCW with Angle1 = 0 yields quarters 0–90,
                // 90–180, 180–270 and 270–360, each starting at the previous quarter's end vertex.
                double vx = melnotroArc.Vx;
                double vy = melnotroArc.Vy;
                var angle1 = melnotroArc.Angle1;
                var angle2 = angle1 + circledegrees;
                var arc90 = CreatePolySegmentArc((int)vx, (int)vy, melnotroArc.Cx, melnotroArc.Cy, melnotroArc.Radius, angle1, angle2);
                polySegments.Add(arc90);

                // Moves the start vertex by the same ±90° about the center so the next quarter's
                // vertex matches its Angle1.
                GeometryUtils.RotatePoint(melnotroArc.Cx, melnotroArc.Cy, circledegrees, ref vx, ref vy);

                angle1 = angle2;
                angle2 = angle1 + circledegrees;
                arc90 = CreatePolySegmentArc((int)vx, (int)vy, melnotroArc.Cx, melnotroArc.Cy, melnotroArc.Radius, angle1, angle2);
                polySegments.Add(arc90);

                GeometryUtils.RotatePoint(melnotroArc.Cx, melnotroArc.Cy, circledegrees, ref vx, ref vy);

                angle1 = angle2;
                angle2 = angle1 + circledegrees;
                arc90 = CreatePolySegmentArc((int)vx, (int)vy, melnotroArc.Cx, melnotroArc.Cy, melnotroArc.Radius, angle1, angle2);
                polySegments.Add(arc90);

                GeometryUtils.RotatePoint(melnotroArc.Cx, melnotroArc.Cy, circledegrees, ref vx, ref vy);

                angle1 = angle2;
                angle2 = angle1 + circledegrees;
                arc90 = CreatePolySegmentArc((int)vx, (int)vy, melnotroArc.Cx, melnotroArc.Cy, melnotroArc.Radius, angle1, angle2);
                polySegments.Add(arc90);
            }
            else
            {
                // first and last track the outline's opening point and the current end point, so
                // gaps between consecutive vertices can be bridged and the closing step below can
                // compare the two.
                CoordPoint first = null;
                CoordPoint last = null;
                foreach (var vertex in replacedVertices)
                {
                    if (vertex is CRLib.PCB.Pt)
                    {
                        var point = (CRLib.PCB.Pt)vertex;
                        // When the previous end point differs from this point, a line segment at
                        // that previous end is inserted first, so the outline runs from there to
                        // the new point.
                        if ((last != null) && (!last.Equals(point.Point)))
                            polySegments.Add(ConstructPolySegmentLine(last));
                        polySegments.Add(ConstructPolySegmentLine(point.Point));
                        if (first == null)
                            first = point.Point;
                        last = point.Point;
                    }
                    else if (vertex is CRLib.PCB.Arc)
                    {
                        var arc = (CRLib.PCB.Arc)vertex;
                        // If the previous element ended somewhere other than this arc's begin, a
                        // line segment at that end is inserted so the contour reaches the arc's
                        // start.
                        if ((last != null) && (!last.Equals(arc.Begin.Point)))
                            polySegments.Add(ConstructPolySegmentLine(last));

                        var poly = ConstructPolySegmentArc(arc);
                        if (poly != null)
                            polySegments.Add(poly);
                        else
                        {
                            // Fallback for an out-of-range arc: the chord from begin to end stands
                            // in for the curve, so the outline stays connected.
                            polySegments.Add(ConstructPolySegmentLine(arc.Begin.Point));
                            polySegments.Add(ConstructPolySegmentLine(arc.End.Point));
                            Document.LogWarning(string.Format("The arc has incorrect coordinates and cannot be imported: {0}. It was replaced by line.", arc));
                        }

                        if (first == null)
                            first = arc.Begin.Point;
                        // After an arc the current end point is the arc's end, not its begin, so
                        // the next vertex is compared with where the arc finishes.
                        last = arc.End.Point;
                    }
                    else
                    {
                        throw new ZukenException("Unknown Vertex Type: " + vertex.GetType());
                    }
                }
                // The outline is closed with a line segment at the last point only when it does
                // not already end where it began and either the first or the last vertex is an
                // arc; point-only outlines get no extra segment here.
                if ((last != null) && (!last.Equals(first)))
                {
                    if ((replacedVertices.First() is CRLib.PCB.Arc) || (replacedVertices.Last() is CRLib.PCB.Arc))
                        polySegments.Add(ConstructPolySegmentLine(last));
                }
            }
        }

        /// <summary>
        /// Builds a rounded-rectangle contour from four 90° corner arcs whose centers sit one
        /// corner radius inside each corner of the rectangle, all rotated by RAngle about rect.Pt.
        /// Example: center (0,0), width 10, height 6, corner radius 1 gives corner centers (4,2),
        /// (-4,2), (-4,-2) and (4,-2) before rotation.
        /// </summary>
        protected IPCB_Contour CreatePCBRoundRectContour(CRLib.PCB.Rectangle rect)
        {
            // The contour maker appends its arcs into this contour object, which is what the
            // method returns; the maker itself is not returned.
            var pPCBObjectFactory = IPCB_ServerInterfaceHelper.PCBContourFactory(GlobalVars.PCBServer);
            var pPCBContourMaker = IPCB_ServerInterfaceHelper.PCBContourMaker(GlobalVars.PCBServer);
            double x = (rect.X1 + rect.X2) / 2;
            double y = (rect.Y1 + rect.Y2) / 2;
            double rw = rect.Width.Value / 2;
            double rh = rect.Height.Value / 2;
            double roundCornerR = rect.CornerRadius();

            // Corner centers are named by quadrant (top-right, top-left, bottom-left,
            // bottom-right) so the arcs below trace the corners counter-clockwise in that order.
            var tr = new Pt(x + rw - roundCornerR, y + rh - roundCornerR);
            var tl = new Pt(x - rw + roundCornerR, y + rh - roundCornerR);
            var bl = new Pt(x - rw + roundCornerR, y - rh + roundCornerR);
            var br = new Pt(x + rw - roundCornerR, y - rh + roundCornerR);
            tr.RotateAboutPoint(rect.Pt, rect.RAngle.Value);
            tl.RotateAboutPoint(rect.Pt, rect.RAngle.Value);
            bl.RotateAboutPoint(rect.Pt, rect.RAngle.Value);
            br.RotateAboutPoint(rect.Pt, rect.RAngle.Value);
            // Sets the arc resolution to at least 100, growing with the converted corner radius,
            // before any arc is added, so all four corners use the same setting.
            pPCBContourMaker.SetState_ArcResolution(Math.Max(100, MelnotroCoord(roundCornerR) / 500));
            pPCBContourMaker.AddArcToContour(pPCBObjectFactory, 0.0 + rect.RAngle.Value, 90.0 + rect.RAngle.Value, MelnotroCoordX(tr.X), MelnotroCoordY(tr.Y), MelnotroCoord(roundCornerR), false);
            pPCBContourMaker.AddArcToContour(pPCBObjectFactory, 90.0 + rect.RAngle.Value, 180.0 + rect.RAngle.Value, MelnotroCoordX(tl.X), MelnotroCoordY(tl.Y), MelnotroCoord(roundCornerR), false);
            pPCBContourMaker.AddArcToContour(pPCBObjectFactory, 180.0 + rect.RAngle.Value, 270.0 + rect.RAngle.Value, MelnotroCoordX(bl.X), MelnotroCoordY(bl.Y), MelnotroCoord(roundCornerR), false);
            // The last quarter runs from 270 + RAngle back to 0 + RAngle, wrapping past 360 so the
            // outline closes at the first corner's start.
            pPCBContourMaker.AddArcToContour(pPCBObjectFactory, 270.0 + rect.RAngle.Value, 0.0 + rect.RAngle.Value, MelnotroCoordX(br.X), MelnotroCoordY(br.Y), MelnotroCoord(roundCornerR), false);
            return pPCBObjectFactory;

        }


        /// <summary>
        /// Builds a contour directly from a vertex list, returning null for an empty list. It
        /// mirrors GetPolySegments: a lone arc becomes four quarter arcs, points are added as
        /// contour points, arcs go through the contour maker, and out-of-range arcs become a
        /// begin/end chord with a warning.
        /// </summary>
        protected IPCB_Contour CreatePCBContourFromVertices(CRLib.PCB.VertexList vertices)
        {
            if (vertices.Count == 0)
                return null;

            var pPCBObjectFactory = IPCB_ServerInterfaceHelper.PCBContourFactory(GlobalVars.PCBServer);
            var pPCBContourMaker = IPCB_ServerInterfaceHelper.PCBContourMaker(GlobalVars.PCBServer);
            // Unlike ConstructPolySegmentArc, this circle path demands an explicit Center;
            // PhysicalCenter alone fails the check.
            if (vertices.Count == 1 && vertices[0] is CRLib.PCB.Arc) // circle
            {
                var arc = (CRLib.PCB.Arc)vertices[0];

                Condition.Check(arc.Direction != ArcDirection.UNKNOWN, "Unknown arc direction.");
                Condition.Check(arc.R != null, "Arc radius is undefined.");
                Condition.Check(arc.Begin != null, "Arc.Begin is undefined.");
                Condition.Check(arc.End != null, "Arc.End is undefined.");
                Condition.Check(arc.Center != null, "Arc.Center is undefined.");

                // full circle is imported as 4 quadrants of full circle
                double circledegrees = 90;
                if (arc.Direction == ArcDirection.CW)
                    circledegrees = -circledegrees;

                var arcCalc = new ArcCalculator(arc);
                // The circle is centered on the ArcCalculator center with the converted radius,
                // and the CW flag tells the maker the sweep direction, matching the negative 90°
                // steps.
                int x = MelnotroCoordX(arcCalc.Center.X), y = MelnotroCoordY(arcCalc.Center.Y), r = MelnotroCoord((arc.R.Value));
                double melnotroArcX = MelnotroCoordX(arc.Begin.X), melnotroArcY = MelnotroCoordY(arc.Begin.Y);
                // divide circle into 4 quadrants
                double angleBegin = arcCalc.AngleBegin;
                double angleEnd = angleBegin + circledegrees;
                pPCBContourMaker.AddArcToContour(pPCBObjectFactory, angleBegin, angleEnd, x, y, r, arc.Direction == ArcDirection.CW);

                GeometryUtils.RotatePoint(x, y, circledegrees, ref melnotroArcX, ref melnotroArcY);
                angleBegin = angleEnd;
                angleEnd = angleBegin + circledegrees;
                pPCBContourMaker.AddArcToContour(pPCBObjectFactory, angleBegin, angleEnd, x, y, r, arc.Direction == ArcDirection.CW);

                GeometryUtils.RotatePoint(x, y, circledegrees, ref melnotroArcX, ref melnotroArcY);
                angleBegin = angleEnd;
                angleEnd = angleBegin + circledegrees;
                pPCBContourMaker.AddArcToContour(pPCBObjectFactory, angleBegin, angleEnd, x, y, r, arc.Direction == ArcDirection.CW);

                GeometryUtils.RotatePoint(x, y, circledegrees, ref melnotroArcX, ref melnotroArcY);
                angleBegin = angleEnd;
                angleEnd = angleBegin + circledegrees;
                pPCBContourMaker.AddArcToContour(pPCBObjectFactory, angleBegin, angleEnd, x, y, r, arc.Direction == ArcDirection.CW);
            }
            else
            {
                CoordPoint first = null; CoordPoint last = null;
                foreach (var vertex in vertices)
                {
                    if (vertex is CRLib.PCB.Pt)
                    {
                        var point = (CRLib.PCB.Pt)vertex;
                        // Points are converted and added straight to the contour; first and last
                        // are tracked only for the gap and closing checks below.
                        pPCBObjectFactory.AddPoint(MelnotroCoordX(point.Point.X), MelnotroCoordY(point.Point.Y));
                        if (first == null)
                            first = point.Point;
                        last = point.Point;
                        continue;
                    }

                    if (vertex is CRLib.PCB.Arc)
                    {
                        var arc = (CRLib.PCB.Arc)vertex;

                        Condition.Check(arc.Direction != ArcDirection.UNKNOWN, "Unknown arc direction.");
                        Condition.Check(arc.R != null, "Arc radius is undefined.");
                        Condition.Check(arc.Begin != null, "Arc.Begin is undefined.");
                        Condition.Check(arc.End != null, "Arc.End is undefined.");
                        Condition.Check((arc.Center != null) || (arc.PhysicalCenter != null), "Arc.Center is undefined.");

                        // Re-adds the previous end point when the arc does not begin there, so the
                        // contour runs to the previous end before the arc is appended.
                        if ((last != null) && (!last.Equals(arc.Begin.Point)))
                            pPCBObjectFactory.AddPoint(MelnotroCoordX(last.X), MelnotroCoordY(last.Y));

                        var arcCalc = new ArcCalculator(arc);
                        // Only the center and radius are range-checked here; the begin point is
                        // not, in contrast with ConstructPolySegmentArc.
                        if ((IsMelnotroCoordXCorrect(arcCalc.Center.X))
                            && (IsMelnotroCoordYCorrect(arcCalc.Center.Y))
                            && (IsMelnotroCoordCorrect(arc.R.Value)))
                        {
                            pPCBContourMaker.AddArcToContour(pPCBObjectFactory, arcCalc.AngleBegin, arcCalc.AngleEnd, MelnotroCoordX(arcCalc.Center.X), MelnotroCoordY(arcCalc.Center.Y), MelnotroCoord(arc.R.Value), arc.Direction == ArcDirection.CW);
                        }
                        else
                        {
                            Document.LogWarning(string.Format("The arc has incorrect coordinates and cannot be imported: {0}. It was replaced by line.", arc));
                            pPCBObjectFactory.AddPoint(MelnotroCoordX(arc.Begin.X), MelnotroCoordY(arc.Begin.Y));
                            pPCBObjectFactory.AddPoint(MelnotroCoordX(arc.End.X), MelnotroCoordY(arc.End.Y));
                        }

                        if (first == null)
                            first = arc.Begin.Point;

                        last = arc.End.Point;
                        continue;
                    }
                    throw new ZukenException("Unknown Vertex Type: " + vertex.GetType());
                }

                // Unlike GetPolySegments, this closes any open outline with a point at the last
                // position whether or not arcs are involved.
                if ((last != null) && (!last.Equals(first)))
                {
                    pPCBObjectFactory.AddPoint(MelnotroCoordX(last.X), MelnotroCoordY(last.Y));
                }
            }

            return pPCBObjectFactory;
        }

        /// <summary>
        /// Loads the segment list into a new region shape, returning null for an empty list. The
        /// segment count is set first so that indices 0..Count-1 are valid for
        /// SetState_ShapeSegment, and UpdateContourFromShape then rebuilds the region's contour
        /// from those segments.
        /// </summary>
        private IPCB_Region CreatePCBRegionFromPolySegments(List<PolySegment> polySegments)
        {
            if (polySegments.Count == 0)
                return null;

            var region = (IPCB_Region)CreatePCBObject(TObjectId.eRegionObject, TDimensionKind.eNoDimension);
            var regionShape = (IPCB_RegionShape)region;
            regionShape.SetState_ShapeSegmentCount(polySegments.Count);
            for (int i = 0; i < polySegments.Count; i++)
                regionShape.SetState_ShapeSegment(i, polySegments[i]);

            regionShape.UpdateContourFromShape(true);
            return region;
        }

        /// <summary>
        /// Dispatches to the linear or angular builder by runtime type; linear is tested first, and
        /// any other dimension subtype throws ZukenException.
        /// </summary>
        protected IPCB_Dimension CreateDimensionPCBPrimitive(CRLib.PCB.Dimension dimension, V7_Layer melnotroLayer)
        {
            var linearDimension = dimension as CRLib.PCB.LinearDimension;
            if (linearDimension != null)
                return CreateLinearDimensionPCBPrimitive(linearDimension, melnotroLayer);

            var angularDimension = dimension as CRLib.PCB.AngleDimension;
            if (angularDimension != null)
                return CreateAngularDimensionPCBPrimitive(angularDimension, melnotroLayer);

            throw new ZukenException(string.Format("Unknown type of dimension object '{0}'.", dimension.GetType())); 
        }

        /// <summary>
        /// Builds a leader dimension with three references: the arrow point, the leader's begin
        /// point, and an end point that may be shifted by the text width. All required fields are
        /// checked up front so later dereferences cannot fail.
        /// </summary>
        protected IPCB_LeaderDimension CreateLeaderDimensionPCBPrimitive(CRLib.PCB.LeaderText leaderText, V7_Layer melnotroLayer)
        {
            Condition.Check(leaderText != null, "LeaderText is undefined.");
            Condition.Check(melnotroLayer != null, "MelnotroLayer is undefined.");

            Condition.Check(leaderText.BeginPoint != null, "BeginPoint is undefined.");
            Condition.Check(leaderText.EndPoint != null, "EndPoint is undefined.");
            Condition.Check(leaderText.BasePoint != null, "BasePoint is undefined.");
            Condition.Check(leaderText.Str != null, "Str is undefined.");
            Condition.Check(leaderText.Str.Width != null, "Str.Width is undefined.");
            Condition.Check(leaderText.Arrow != null, "Arrow is undefined.");
            Condition.Check(leaderText.Arrow.ArrowPoint != null, "Arrow.ArrowPoin is undefined.");


            var leaderDimension = (IPCB_LeaderDimension)CreatePCBObject(TObjectId.eDimensionObject, TDimensionKind.eLeaderDimension);
            SetLayer(leaderDimension, melnotroLayer);

            // A non-empty Options.FontName switches the dimension to TrueType text in that font;
            // otherwise the primitive keeps its default font settings.
            if (!string.IsNullOrEmpty(Options.FontName))
            {
                leaderDimension.SetState_UseTTFonts(true);
                leaderDimension.SetState_FontName(Options.FontName);
            }

            leaderDimension.SetState_TextFormat(leaderText.Str.String);
            leaderDimension.SetState_TextX(MelnotroCoordX(leaderText.BasePoint.X));
            leaderDimension.SetState_TextY(MelnotroCoordY(leaderText.BasePoint.Y));
            IPCB_DimensionHelper.SetState_TextPosition(leaderDimension, TDimensionTextPosition.eDimTextBehindBar);

            var a = leaderText.BeginPoint;
            var c = leaderText.Arrow.ArrowPoint;
            var b = new CRLib.PCB.Pt(leaderText.EndPoint.X, leaderText.EndPoint.Y);
            // Text width is estimated as character count times Str.Width, with no allowance for
            // proportional glyphs.
            var textWidth = (leaderText.Str.String.Length * leaderText.Str.Width);
            // Only when the leader runs right to left (begin X greater than end X) is the end
            // point moved by the text width. Example: begin.X 10, end.X 5, base.X 4, three
            // characters of width 1 gives 4 + 3 = 7 > 5, so b.X becomes 8; with base.X 1 the sum 4
            // is not greater than 5, so b.X becomes 2.
            if (leaderText.BeginPoint.X > leaderText.EndPoint.X)
            {
                if ((leaderText.BasePoint.X + textWidth) > leaderText.EndPoint.X)
                    b.X += textWidth.Value;
                else
                    b.X -= textWidth.Value;
            }

            // Anchor -1 marks each reference as a free point rather than one tied to another
            // object; the struct is reused, so every field is reassigned before each call.
            TDimensionReference reference = default;
            reference.Point.x = MelnotroCoordX(c.X);
            reference.Point.y = MelnotroCoordY(c.Y);
            reference.Anchor = -1;
            leaderDimension.SetState_References(0, reference);

            reference.Point.x = MelnotroCoordX(a.X);
            reference.Point.y = MelnotroCoordY(a.Y);
            reference.Anchor = -1;
            leaderDimension.SetState_References(1, reference);

            //for end of line
            reference.Point.x = MelnotroCoordX(b.X);
            reference.Point.y = MelnotroCoordY(b.Y);
            reference.Anchor = -1;
            // The first two references overwrite fixed slots, while the end point is appended as a
            // new reference after them.
            leaderDimension.References_Add(reference);
            IPCB_DimensionHelper.SetState_TextDimensionUnit(leaderDimension, TDimensionUnit.eNoUnit);

            return leaderDimension;
        }

        /// <summary>
        /// Builds an angular dimension placed at the computed base point. Its references come from
        /// the begin and end arrow and assist points, with the arrow points reflected through the
        /// base point, and its radius is the base-to-begin-arrow distance.
        /// </summary>
        private IPCB_Dimension CreateAngularDimensionPCBPrimitive(CRLib.PCB.AngleDimension angleDimension, V7_Layer melnotroLayer)
        {
            Condition.Check(angleDimension != null, "AngleDimension is undefined.");
            Condition.Check(melnotroLayer != null, "MelnotroLayer is undefined.");

            Condition.Check(angleDimension.BeginPoint != null, "BeginPoint is undefined.");
            Condition.Check(angleDimension.BeginPoint.AssistPoint != null, "BeginPoint.AssistPoint is undefined.");
            Condition.Check(angleDimension.BeginPoint.ArrowPoint != null, "BeginPoint.ArrowPoint is undefined.");
            Condition.Check(angleDimension.EndPoint != null, "EndPoint is undefined.");
            Condition.Check(angleDimension.EndPoint.AssistPoint != null, "EndPoint.AssistPoint is undefined.");
            Condition.Check(angleDimension.EndPoint.ArrowPoint != null, "EndPoint.ArrowPoint is undefined.");

            // The base point is derived from the begin and end data rather than stored directly,
            // so it gets its own null check.
            var basePoint = angleDimension.GetBasePoint();
            Condition.Check(basePoint != null, "BasePoint is undefined.");

            var angularDimension = (IPCB_AngularDimension)CreatePCBObject(TObjectId.eDimensionObject, TDimensionKind.eAngularDimension);
            SetLayer(angularDimension, melnotroLayer);

            var arrowPointBegin = angleDimension.BeginPoint.ArrowPoint;
            var assistPointBegin = angleDimension.BeginPoint.AssistPoint;
            var arrowPointEnd = angleDimension.EndPoint.ArrowPoint;
            var assistPointEnd = angleDimension.EndPoint.AssistPoint;

            if (!string.IsNullOrEmpty(Options.FontName))
            {
                angularDimension.SetState_UseTTFonts(true);
                angularDimension.SetState_FontName(Options.FontName);
            }

            angularDimension.SetState_XLocation(MelnotroCoordX(basePoint.X));
            angularDimension.SetState_YLocation(MelnotroCoordY(basePoint.Y));
            IPCB_DimensionHelper.SetState_TextPosition(angularDimension, TDimensionTextPosition.eDimTextInsideCenter);

            // Suffix, prefix, precision and text size are applied only when the source has a Text
            // block; each string part is optional on its own.
            if (angleDimension.Text != null)
            {
                if (angleDimension.Text.PostStr != null)
                    angularDimension.SetState_TextSuffix(angleDimension.Text.PostStr.String);

                if (angleDimension.Text.ToleStr != null)
                    angularDimension.SetState_TextPrefix(angleDimension.Text.ToleStr.String);

                angularDimension.SetState_TextPrecision(angleDimension.Text.GetPrecision());

                if (angleDimension.Text.Str != null)
                {
                    SetMelnotroCoord(angularDimension.SetState_TextHeight, angleDimension.Text.Str.Height);
                    SetMelnotroCoord(angularDimension.SetState_TextWidth, angleDimension.Text.Str.Width);
                }
            }

            TDimensionReference reference = default;
            double tmpX = arrowPointEnd.X, tmpY = arrowPointEnd.Y;
            // Rotating 180° about the base point reflects the arrow point through it. Example:
            // base (0,0) and end arrow (5,0) give a reference at (-5,0).
            GeometryUtils.RotatePoint(basePoint.X, basePoint.Y, 180, ref tmpX, ref tmpY);
            reference.Point.x = MelnotroCoordX(tmpX);
            reference.Point.y = MelnotroCoordY(tmpY);
            reference.Anchor = -1;
            angularDimension.SetState_References(0, reference);

            reference.Point.x = MelnotroCoordX(assistPointBegin.X);
            reference.Point.y = MelnotroCoordY(assistPointBegin.Y);
            reference.Anchor = -1;
            angularDimension.SetState_References(1, reference);

            tmpX = arrowPointBegin.X;
            tmpY = arrowPointBegin.Y;
            GeometryUtils.RotatePoint(basePoint.X, basePoint.Y, 180, ref tmpX, ref tmpY);
            reference.Point.x = MelnotroCoordX(tmpX);
            reference.Point.y = MelnotroCoordY(tmpY);
            reference.Anchor = -1;
            angularDimension.SetState_References(2, reference);

            reference.Point.x = MelnotroCoordX(assistPointEnd.X);
            reference.Point.y = MelnotroCoordY(assistPointEnd.Y);
            reference.Anchor = -1;
            angularDimension.SetState_References(1, reference);

            // Euclidean distance from the base point to the begin arrow point. Example: arrow
            // (3,4) with base (0,0) gives r = 5.
            var r = Math.Sqrt(Math.Pow(arrowPointBegin.X - basePoint.X, 2) + Math.Pow(arrowPointBegin.Y - basePoint.Y, 2));
            angularDimension.SetState_Radius(MelnotroCoord(r));

            angularDimension.SetState_Sector(1);


            IPCB_DimensionHelper.SetState_TextDimensionUnit(angularDimension, TDimensionUnit.eNoUnit);

            // The arrow size comes from the begin point's arrow line length only.
            SetMelnotroCoord(angularDimension.SetState_ArrowSize, angleDimension.BeginPoint.ArrowLineLength);
            // Only INSIDE and OUTSIDE map to an arrow position; any other direction leaves the
            // primitive's default.
            switch (angleDimension.ArrowDir)
            {
                case DimArrowDir.INSIDE:
                    IPCB_DimensionHelper.SetState_ArrowPosition(angularDimension, TDimensionArrowPosition.eInside);
                    break;
                case DimArrowDir.OUTSIDE:
                    IPCB_DimensionHelper.SetState_ArrowPosition(angularDimension, TDimensionArrowPosition.eOutside);
                    break;
            }
            return angularDimension;
        }
        /// <summary>
        /// Builds a linear dimension whose two references are the begin and end assist points. Text
        /// settings, including rotation, are applied only when the source has a Text block, and the
        /// arrow size is zero when the line is hidden or has no length.
        /// </summary>
        private IPCB_Dimension CreateLinearDimensionPCBPrimitive(CRLib.PCB.LinearDimension linearDimension, V7_Layer melnotroLayer)
        {
            Condition.Check(linearDimension != null, "LinearDimension is undefined.");
            Condition.Check(melnotroLayer != null, "MelnotroLayer is undefined.");

            Condition.Check(linearDimension.BeginPoint != null, "BeginPoint is undefined.");
            Condition.Check(linearDimension.BeginPoint.AssistPoint != null, "BeginPoint.AssistPoint is undefined.");
            Condition.Check(linearDimension.BeginPoint.ArrowPoint != null, "BeginPoint.ArrowPoint is undefined.");
            Condition.Check(linearDimension.EndPoint != null, "EndPoint is undefined.");
            Condition.Check(linearDimension.EndPoint.AssistPoint != null, "EndPoint.AssistPoint is undefined.");
            Condition.Check(linearDimension.EndPoint.ArrowPoint != null, "EndPoint.ArrowPoint is undefined.");

            var linearDimensionPrimitive = (IPCB_LinearDimension)CreatePCBObject(TObjectId.eDimensionObject, TDimensionKind.eLinearDimension);
            SetLayer(linearDimensionPrimitive, melnotroLayer);

            TDimensionReference reference = default;

            if (linearDimension.Text != null)
            {
                // The font override sits inside the Text block here, so a linear dimension without
                // Text keeps its default font even when FontName is set.
                if (!string.IsNullOrEmpty(Options.FontName))
                {
                    linearDimensionPrimitive.SetState_UseTTFonts(true);
                    linearDimensionPrimitive.SetState_FontName(Options.FontName);
                }

                linearDimensionPrimitive.SetState_TextX(MelnotroCoordX(linearDimension.Text.BasePoint.X));
                linearDimensionPrimitive.SetState_TextY(MelnotroCoordY(linearDimension.Text.BasePoint.Y));

                if (linearDimension.Text.PostStr != null)
                    linearDimensionPrimitive.SetState_TextSuffix(linearDimension.Text.PostStr.String);

                if (linearDimension.Text.ToleStr != null)
                    linearDimensionPrimitive.SetState_TextPrefix(linearDimension.Text.ToleStr.String);

                linearDimensionPrimitive.SetState_TextPrecision(linearDimension.Text.GetPrecision());

                // The text angle is derived from the begin point's arrow-minus-assist direction: m
                // = -dX/dY, turned into degrees with Atan. Example: dX = 1 and dY = 1 give m = -1
                // and an angle of -45°; m = 0 gives 0°.
                var dX = linearDimension.BeginPoint.ArrowPoint.X - linearDimension.BeginPoint.AssistPoint.X;
                var dY = linearDimension.BeginPoint.ArrowPoint.Y - linearDimension.BeginPoint.AssistPoint.Y;
                var m = -dX / dY;
                var angle = (m != 0) ? global::EDP.Utils.RadiansToDegrees(Math.Atan(m)) : 0;

                IPCB_DimensionHelper.SetState_TextPosition(linearDimensionPrimitive, TDimensionTextPosition.eTextCenter);
                // The whole primitive is rotated about the text base point by that angle, after
                // the text position is set to centered.
                linearDimensionPrimitive.RotateAroundXY(MelnotroCoordX(linearDimension.Text.BasePoint.X), MelnotroCoordY(linearDimension.Text.BasePoint.Y), angle);
                if (linearDimension.Text.Str != null)
                {
                    SetMelnotroCoord(linearDimensionPrimitive.SetState_TextHeight, linearDimension.Text.Str.Height);
                    SetMelnotroCoord(linearDimensionPrimitive.SetState_TextWidth, linearDimension.Text.Str.Width);
                }
                IPCB_DimensionHelper.SetState_TextDimensionUnit(linearDimensionPrimitive, TDimensionUnit.eNoUnit);

            }

            reference.Point.x = MelnotroCoordX(linearDimension.BeginPoint.AssistPoint.X);
            reference.Point.y = MelnotroCoordY(linearDimension.BeginPoint.AssistPoint.Y);
            reference.Anchor = -1;
            linearDimensionPrimitive.SetState_References(0, reference);

            reference.Point.x = MelnotroCoordX(linearDimension.EndPoint.AssistPoint.X);
            reference.Point.y = MelnotroCoordY(linearDimension.EndPoint.AssistPoint.Y);
            reference.Anchor = -1;
            linearDimensionPrimitive.SetState_References(1, reference);

            // Stays 0 unless a length exists and HideLine is false, so hidden lines get zero-size
            // arrows.
            double dimArrowLineLength = 0;
            if ((linearDimension.BeginPoint.ArrowLineLength != null) && (!linearDimension.HideLine))
                dimArrowLineLength = linearDimension.BeginPoint.ArrowLineLength.Value;


            linearDimensionPrimitive.SetState_ArrowSize(MelnotroCoord(dimArrowLineLength));
            switch (linearDimension.ArrowDir)
            {
                case DimArrowDir.INSIDE:
                    IPCB_DimensionHelper.SetState_ArrowPosition(linearDimensionPrimitive, TDimensionArrowPosition.eInside);
                    break;
                case DimArrowDir.OUTSIDE:
                    IPCB_DimensionHelper.SetState_ArrowPosition(linearDimensionPrimitive, TDimensionArrowPosition.eOutside);
                    break;
            }
            return linearDimensionPrimitive;
        }

        /// <summary>
        /// Normalizes the angle into [0, 360) and then mirrors it as 360 - angle, with two exact
        /// cases: 0 maps to 180 and 180 maps to 360. Example: -90 normalizes to 270 and returns 90;
        /// 450 normalizes to 90 and returns 270.
        /// </summary>
        protected double FlipAngle(double angle)
        {
            while (angle < 0)
                angle += 360;
            while (angle >= 360)
                angle -= 360;

            if (angle == 0)
                return 180;
            if (angle == 180)
                return 360;
            return 360 - angle;
        }

        /// <summary>
        /// Creates primitives for each geometry in turn and returns true only if every
        /// CreateGeometryPCBPrimitives call did; a failure does not stop the loop, and an empty
        /// list returns true.
        /// </summary>
        private bool CreatePCBPrimitivesFromGeometryList(CRLib.PCB.GeometryList geometries, V7_Layer melnotroLayer, double? rotateAngle, double? alternateAngle, List<IPCB_Primitive> primitives, bool createAsRegionKindCopper = false)
        {
            bool result = true;
            foreach (var geometry in geometries)
            {
                // Works on a deep copy so the rotations below do not change the source geometry.
                var geometryCopy = geometry.DeepCopy();
                // Rotation is applied only when custom pad shapes are reported unsupported;
                // otherwise geometries pass through unrotated.
                if (!ImporterUtils.IsCustomPadShapeSupported())
                {
                    // rotate geometry if its rotation is allowed
                    if ((geometryCopy.Pt != null) && ((geometryCopy.Pt.X != 0) || (geometryCopy.Pt.Y != 0)))
                    {
                        // Geometries with a non-origin Pt use rotateAngle, while those at the
                        // origin or without Pt use alternateAngle; in both cases only strictly
                        // positive angles rotate, always about (0,0).
                        if ((rotateAngle != null) && (rotateAngle.Value > 0))
                            geometryCopy.RotateAboutPoint(new CRLib.PCB.Pt(0, 0), rotateAngle.Value);
                    }
                    else if ((alternateAngle != null) && (alternateAngle.Value > 0))
                    {
                        geometryCopy.RotateAboutPoint(new CRLib.PCB.Pt(0, 0), alternateAngle.Value);
                    }
                }
                result &= CreateGeometryPCBPrimitives(geometryCopy, melnotroLayer, primitives, createAsRegionKindCopper);
            }
            return result;
        }
    }
}
