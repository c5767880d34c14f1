/*
 * Builds clipping-library polygons that outline PCB primitives such as tracks, arcs, fills, pads,
 * vias, regions, text, polygons and split planes, optionally grown or shrunk by an expansion. The
 * public MakeContour entry points choose a DoMakeContour overload from the primitive's adapter
 * interface, and the pad, hole and relief builders combine simple shapes with union, difference
 * and intersection. Round parts are tessellated by AddArcToContour and AddArcCWToContour, which
 * use FArcResolution as the largest allowed gap between polygon and true arc. Expansion of
 * arbitrary outlines goes through ExpandGPCPolygon, which turns every edge into a stadium and
 * unions or subtracts the stadiums. All calls share the instance's arc resolution, its half-step
 * flag and an optional clip rectangle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Pcb.DataModel.Common;
using Melnotro.Pcb.DataModel.Wrappers;
using Melnotro.Pcb.RT_Types.Types.Zone.Polygon;

using Pcb.Support.Tool;
using Melnotro.Pcb.Common;
using Melnotro.PolygonClipper;
using Melnotro.Pcb.RT_Types;
using Melnotro.Pcb.DataModel;
using PolygonClipperTypes;


namespace Melnotro.Pcb.Tools {
    /// <summary> Create contour of footprints and shapes
    /// </summary>
    public class ContourMaker
    {
        /// <summary>
        /// Largest distance an arc approximation may stand off the true arc, and the tolerance
        /// passed to the segment disjoint tests. SetState_ArcResolution never leaves it at 0,
        /// because 0 is replaced by SegmentDisjointTests.cDefaultArcResolution.
        /// </summary>
        private int FArcResolution;
        /// <summary>
        /// Bounds of the rectangle used by PerformClip, written by SetClippingRegion: low x, low y,
        /// high x and high y in board coordinates.
        /// </summary>
        private int fClipLx;
        private int fClipLy;
        private int fClipHx;
        private int fClipHy;
        /// <summary>
        /// Set by BeginClipping and cleared by EndClipping. It is read only by
        /// DoMakeContour(PolyRegion), and only when the region is not part of a pad and the
        /// expansion is non-zero.
        /// </summary>
        private bool fClipActive;
        // Rotate contours added by AddArcToContour(), etc to the half step
        bool FRotateToHalfStep;

        /// <summary> Generate octagonal contour
        /// </summary>
        protected virtual void MakeContour_ForOctagonalPad(Pad aPad, Contour aContour, int aExpansion, int axSize, int aySize)
        {
            // The centre is the pad position, moved by the pad-wide offset when the pad has an
            // offset on any layer. The offset is applied before the caller rotates the contour
            // about the pad position, so the offset turns with the pad.
            int xOffset = aPad.x;
            int yOffset = aPad.y;
            if (aPad.PadHasOffsetOnAny)
            {
                xOffset += aPad.XPadOffsetAll;
                yOffset += aPad.YPadOffsetAll;
            }
            // Half sizes grow by the expansion. The chamfer hSide is half of the shorter half
            // size. Example: 1000 by 2000 with no expansion gives xhSize 500, yhSize 1000 and
            // hSide 250, so the short edges run from x-250 to x+250 and each corner is cut by 250
            // on both axes.
            int xhSize = axSize / 2 + aExpansion;
            int yhSize = aySize / 2 + aExpansion;
            int hSide;
            // The choice uses the raw sizes, not the expanded ones. A tall pad takes its chamfer
            // from the width, and a wide or square pad takes it from the height in the else
            // branch.
            if (aySize > axSize)
            {
                hSide = xhSize / 2;
                // Eight corners in order, starting at the left end of the +y edge, so consecutive
                // vertices form the four straight sides and four 45-degree chamfers.
                aContour.AddVertex(RT_Geometry.Point2D(xOffset - hSide, yOffset + yhSize), true);
                aContour.AddVertex(RT_Geometry.Point2D(xOffset + hSide, yOffset + yhSize), true);
                aContour.AddVertex(RT_Geometry.Point2D(xOffset + xhSize, yOffset + yhSize - hSide), true);
                aContour.AddVertex(RT_Geometry.Point2D(xOffset + xhSize, yOffset - yhSize + hSide), true);
                aContour.AddVertex(RT_Geometry.Point2D(xOffset + hSide, yOffset - yhSize), true);
                aContour.AddVertex(RT_Geometry.Point2D(xOffset - hSide, yOffset - yhSize), true);
                aContour.AddVertex(RT_Geometry.Point2D(xOffset - xhSize, yOffset - yhSize + hSide), true);
                aContour.AddVertex(RT_Geometry.Point2D(xOffset - xhSize, yOffset + yhSize - hSide), true);
            }
            else
            {
                // Same octagon turned a quarter: the chamfer now comes from the height and the
                // walk starts on the +x edge. Square pads land here.
                hSide = yhSize / 2;
                aContour.AddVertex(RT_Geometry.Point2D(xOffset + xhSize, yOffset - hSide), true);
                aContour.AddVertex(RT_Geometry.Point2D(xOffset + xhSize, yOffset + hSide), true);
                aContour.AddVertex(RT_Geometry.Point2D(xOffset + xhSize - hSide, yOffset + yhSize), true);
                aContour.AddVertex(RT_Geometry.Point2D(xOffset - xhSize + hSide, yOffset + yhSize), true);
                aContour.AddVertex(RT_Geometry.Point2D(xOffset - xhSize, yOffset + hSide), true);
                aContour.AddVertex(RT_Geometry.Point2D(xOffset - xhSize, yOffset - hSide), true);
                aContour.AddVertex(RT_Geometry.Point2D(xOffset - xhSize + hSide, yOffset - yhSize), true);
                aContour.AddVertex(RT_Geometry.Point2D(xOffset + xhSize - hSide, yOffset - yhSize), true);
            }
        }

        /// <summary> Generate rectangular contour
        /// </summary>
        protected virtual void MakeContour_ForRectangularPad(Pad aPad, Contour aContour, int aExpansion, int axSize, int aySize)
        {
            int xOffset = aPad.x;
            int yOffset = aPad.y;
            if (aPad.PadHasOffsetOnAny)
            {
                xOffset += aPad.XPadOffsetAll;
                yOffset += aPad.YPadOffsetAll;
            }

            // The size parameters are reused as half extents after growing. Example: 600 by 400
            // with expansion 50 gives half extents 350 and 250, so the corners sit at x±350,
            // y±250.
            axSize = axSize / 2 + aExpansion;
            aySize = aySize / 2 + aExpansion;

            aContour.AddVertex(RT_Geometry.Point2D(xOffset - axSize, yOffset - aySize), true);
            aContour.AddVertex(RT_Geometry.Point2D(xOffset + axSize, yOffset - aySize), true);
            aContour.AddVertex(RT_Geometry.Point2D(xOffset + axSize, yOffset + aySize), true);
            aContour.AddVertex(RT_Geometry.Point2D(xOffset - axSize, yOffset + aySize), true);
        }

        /// <summary> Generate rounded contour
        /// </summary>
        protected virtual void MakeContour_ForRoundedPad(Pad aPad, Contour aContour, int aExpansion, int axSize, int aySize)
        {
            int xOffset = aPad.x;
            int yOffset = aPad.y;
            if (aPad.PadHasOffsetOnAny)
            {
                xOffset += aPad.XPadOffsetAll;
                yOffset += aPad.YPadOffsetAll;
            }
            int curX, curY, leftX, leftY, rightX, rightY;
            // A wide or equal pad becomes a stadium along x. Two semicircles are centred half the
            // height in from each end. When the sizes are equal both centres meet and the two
            // halves form one circle.
            if (axSize >= aySize)
            {
                // Half-step rotation is used only for a circular pad (equal sizes) and only when
                // RotateToHalfStep is on. Stadiums always keep the unrotated step grid.
                bool nativeGPC = FRotateToHalfStep && (axSize == aySize);
                // The arc centres use the unexpanded half height. The expansion is added to the
                // radius afterwards, so the whole outline grows evenly. Example: 1000 by 400 at
                // x=0 puts the centres at -300 and +300 with radius 200 plus the expansion.
                int yDiff = aySize / 2;
                leftX = xOffset - axSize / 2 + yDiff;
                leftY = yOffset;
                rightX = xOffset + axSize / 2 - yDiff;
                rightY = yOffset;
                yDiff += aExpansion;
                // The left arc runs 90 to 270 and the right one 270 to 90, which AddArcToContour
                // wraps to 450. Together they make one closed loop; the straight sides are the
                // jumps between the arcs.
                AddArcToContour(aContour, 90, 270, leftX, leftY, yDiff, aHalfStep: nativeGPC);
                AddArcToContour(aContour, 270, 90, rightX, rightY, yDiff, aHalfStep: nativeGPC);
            }
            else
            {
                // A tall pad uses the width for the radius. The arcs are centred above and below
                // the pad centre and run 180 to 360, then 0 to 180, without half-step rotation.
                int xDiff = axSize / 2;
                curX = xOffset;
                curY = yOffset - aySize / 2 + xDiff;
                rightX = xOffset;
                rightY = yOffset + aySize / 2 - xDiff;
                xDiff += aExpansion;
                AddArcToContour(aContour, 180, 0, curX, curY, xDiff);
                AddArcToContour(aContour, 0, 180, rightX, rightY, xDiff);
            }
        }

        /// <summary> Generate rounded rectangular contour
        /// </summary>
        protected virtual void MakeContour_ForRoundedRectPad(Pad aPad, Contour aContour, int aExpansion, int axSize, int aySize, int aCornerRadius)
        {
            int xOffset = aPad.x;
            int yOffset = aPad.y;
            if (aPad.PadHasOffsetOnAny)
            {
                xOffset += aPad.XPadOffsetAll;
                yOffset += aPad.YPadOffsetAll;
            }

            // The corner radius grows with the expansion, like the sides, so the corners stay
            // tangent to the grown edges. Each arc centre sits one radius in from the two expanded
            // edges that meet at its corner.
            int xhSize = axSize / 2 + aExpansion;
            int yhSize = aySize / 2 + aExpansion;
            int xCRadious = aCornerRadius + aExpansion;

            // get arcs center
            RT_PCB.TCoordPointWrapper cpt1 = default(RT_PCB.TCoordPointWrapper);
            cpt1.x = xOffset + xhSize - xCRadious;
            cpt1.y = yOffset + yhSize - xCRadious;

            RT_PCB.TCoordPointWrapper cpt2 = default(RT_PCB.TCoordPointWrapper);
            cpt2.x = xOffset - xhSize + xCRadious;
            cpt2.y = yOffset + yhSize - xCRadious;

            RT_PCB.TCoordPointWrapper cpt3 = default(RT_PCB.TCoordPointWrapper);
            cpt3.x = xOffset - xhSize + xCRadious;
            cpt3.y = yOffset - yhSize + xCRadious;

            RT_PCB.TCoordPointWrapper cpt4 = default(RT_PCB.TCoordPointWrapper);
            cpt4.x = xOffset + xhSize - xCRadious;
            cpt4.y = yOffset - yhSize + xCRadious;
            // Four quarter arcs counter-clockwise from the +x,+y corner. The straight edges are
            // the gaps between consecutive arcs; the last arc, 270 to 0, is wrapped to 270 to 360.
            AddArcToContour(aContour, 0, 90, cpt1.x, cpt1.y, xCRadious);
            AddArcToContour(aContour, 90, 180, cpt2.x, cpt2.y, xCRadious);
            AddArcToContour(aContour, 180, 270, cpt3.x, cpt3.y, xCRadious);
            AddArcToContour(aContour, 270, 0, cpt4.x, cpt4.y, xCRadious);
        }

        /// <summary>
        /// Puts a stadium of half-width |aExpansion| around every edge of every contour. Edges are
        /// gathered into batches, called generations, that SegmentDisjointTests accepts as
        /// disjoint. Each batch becomes one polygon of separate stadium contours, and all batches
        /// are merged in one BatchUnionPolygon call. The result covers a band around the outline
        /// only; ExpandGPCPolygon decides whether it is added to the shape or removed from it.
        /// </summary>
        private Polygon CreatePolyFromExpandedSegments(Polygon aPoly, int aExpansion)
        {
            // Create a tree to hold all our segments so
            // we can test them for intersection
            int absExpansion = Math.Abs(aExpansion);
            // allSegments keeps every edge for the whole call, so IsDisjoint can test a candidate
            // against all edges. disjointSegments holds only the batch being built.
            STreeContainer allSegments = new STreeContainer();
            List<Segment> disjointSegments = new List<Segment>(); // Segments that have been fully processed. Now tested to see if they're disjoint. Once a segment is disjoint, it is moved here.
            List<Segment> unprocessedSegments = new List<Segment>(); // Segments that have not been identified as disjoint. Identified disjoint ones are moved to the list above.
            int currentDisjointGeneration = 0; // Makes sure we separate each disjoint segment collection from the other,
            // so they don't identify false collisions because they haven't been removed.

            void make_segments(Contour contour)
            {
                // Create segments from the vertexes
                for (int i = 0, iCount = contour.Count(); i < iCount; i++)
                {
                    Segment newSegment = new Segment();
                    // The last vertex links back to vertex 0, so a contour of n vertices gives n
                    // edges. A one-vertex contour gives a single zero-length edge.
                    if (i < iCount - 1)
                        newSegment.SetEnds(contour.GetVertex(i), contour.GetVertex(i + 1));
                    else
                        newSegment.SetEnds(contour.GetVertex(i), contour.GetVertex(0));

                    allSegments.Insert(newSegment);
                    unprocessedSegments.Add(newSegment);
                }
            }

            // Tries to add unprocessedSegments[aIndex] to the current batch. An empty batch
            // accepts it without testing; otherwise IsDisjointEx checks it against the batch. An
            // accepted segment is removed from the unprocessed list and stamped with the current
            // generation.
            void move_to_disjointSegs(int aIndex)
            {
                Segment tempSeg = unprocessedSegments[aIndex];
                // if the disjoints array is empty, check is unnecessary
                bool found = true;
                if (disjointSegments.Count > 0)
                {
                    found = SegmentDisjointTests.IsDisjointEx(tempSeg, absExpansion, disjointSegments, FArcResolution);
                }
                if (found)
                {
                    disjointSegments.Add(tempSeg);
                    unprocessedSegments.RemoveAt(aIndex);
                    tempSeg.DisjointGeneration = currentDisjointGeneration;
                }
            }

            //
            // Fill it up
            //
            for (int i = 0, iCount = aPoly.Count(); i < iCount; i++)
            {
                Contour contour = aPoly.GetContour(i);
                make_segments(contour);
            }
            //
            // Now process one at a time
            //
            List<Polygon> polygons = new List<Polygon>(); // Holds all the unioned polygons
            // Each pass opens a new generation and seeds it with the last unprocessed segment. The
            // batch is empty at that point, so the seed is always accepted and every pass removes
            // at least one segment, which ends the loop.
            while (unprocessedSegments.Count > 0)
            {
                currentDisjointGeneration++;
                move_to_disjointSegs(unprocessedSegments.Count - 1); // Take the last segment and let it be our reference.

                // The loop runs downward so that RemoveAt inside move_to_disjointSegs only shifts
                // entries already visited. A segment joins only if it passes IsDisjoint against
                // the whole tree for this generation and then IsDisjointEx against the batch.
                for (int i = unprocessedSegments.Count - 1; i >= 0; i--)
                {
                    if (SegmentDisjointTests.IsDisjoint(unprocessedSegments[i], absExpansion, allSegments, currentDisjointGeneration, FArcResolution))
                        move_to_disjointSegs(i);
                }

                //
                // Create polygon. There are only disjoint segments in this list
                //
                Polygon aGPC = new Polygon(0);
                for (int i = 0, iCount = disjointSegments.Count; i < iCount; i++)
                {
                    // Every segment becomes its own contour, marked as a filled outline rather
                    // than a hole, so the union treats each stadium as solid.
                    Contour contour = CreateContourFromSegment(disjointSegments[i], absExpansion);
                    contour.SetHole(0);
                    aGPC.AddContour(contour);
                }
                polygons.Add(aGPC);
                // The batch is emptied so the next generation starts empty, which is what makes
                // its seed acceptance unconditional.
                disjointSegments.Clear();
            }
            return PolygonClipperService.Instance.BatchUnionPolygon(polygons.ToArray());
        }

        private void PerformClip(Polygon aPoly)
        {
            // Four corners of the current clip rectangle taken from the fClip fields, kept as a
            // filled outline. Intersecting aPoly with it keeps only the part inside the rectangle.
            Contour ContClip = new Contour(0);
            ContClip.SetCapacity(4);
            ContClip.SetHole(0);

            ContClip.SetVertex(0, RT_Geometry.Point2D(fClipLx, fClipLy));
            ContClip.SetVertex(1, RT_Geometry.Point2D(fClipLx, fClipHy));
            ContClip.SetVertex(2, RT_Geometry.Point2D(fClipHx, fClipHy));
            ContClip.SetVertex(3, RT_Geometry.Point2D(fClipHx, fClipLy));

            Polygon clipPoly = new Polygon(0);
            clipPoly.AddContour(ContClip);
            aPoly.ClipInside(Tgpc_op.Intersection, clipPoly);
        }

        private static void AngleToPoint(double angle, ref int x, ref int y, int cx, int cy, int radius)
        {
            // Degrees are converted to radians, and the point is rounded to the nearest integer
            // coordinate. Example: angle 90, radius 100, centre (0,0) gives (0,100), since the
            // tiny cosine rounds to 0.
            x = (int)Math.Round(Math.Cos(angle * (GeomUtils.Pi / 180d)) * radius + cx);
            y = (int)Math.Round(Math.Sin(angle * (GeomUtils.Pi / 180d)) * radius + cy);
        }

        /// <summary>
        /// Clockwise companion to AddArcToContour. It walks from startAngle down to endAngle on the
        /// same step grid and with the same outward radii, so both directions give matching
        /// outlines.
        /// </summary>
        private void AddArcCWToContour(Contour aContour, double startAngle, double endAngle, int cx, int cy, int radius, bool aHalfStep)
        {
            // The start is raised by whole turns until it is strictly above the end, so the walk
            // always goes downward. Example: 90 to 270 becomes 450 down to 270. Equal angles
            // become a full turn.
            while (startAngle <= endAngle)
                startAngle += 360;

            // calc step in degrees
            double stepInDeg;
            if (FArcResolution < radius)
            {
                // A polygon edge tangent to a circle of radius r, with its vertices at r+res,
                // spans 2·acos(r/(r+res)) degrees. Example: r 1000 and res 100 give about 49.25
                // degrees. Radii no larger than the resolution fall back to 90.
                stepInDeg = Math.Acos(radius / (radius + FArcResolution * 1.0)) * 180 / Math.PI * 2;
            }
            else
            {
                stepInDeg = 90;
            }
            // The step is shrunk to 45/n degrees for the smallest whole n, so the vertices land on
            // a grid that hits every multiple of 45. Example: 49.25 gives n=1 and a step of 45;
            // the fallback of 90 also gives 45.
            stepInDeg = 45.0 / Math.Ceiling(45.0 / stepInDeg);

            // calc minimal radius to pass angle between steps
            int minR = (int)Math.Round(radius / BaseGeometry.DegreeCos(stepInDeg / 2));

            // set range of point filled with step
            double halfStep = stepInDeg / 2;
            double offset = 0.0;
            if (aHalfStep)
                offset = halfStep;
            // Going clockwise, the first grid angle is the start rounded down and the last is the
            // end rounded up. The 1e-10 nudges keep exact multiples where they are.
            double sr = Math.Floor((startAngle + 1e-10) / stepInDeg) * stepInDeg;
            double er = Math.Ceiling((endAngle - 1e-10) / stepInDeg) * stepInDeg;

            // start part
            double a;
            int x, y;
            x = y = 0;
            // When the start is off the grid, one extra vertex is placed at the exact start angle.
            // Its radius radius/cos(a), where a is the angle from the tangent point halfway
            // between grid angles, puts it on the same tangent edge as the next grid vertex.
            if (!Melnotro.Pcb.Common.Utility.SameValue(sr, startAngle, 1e-10))
            {
                a = Math.Abs(startAngle - sr - halfStep);
                int rTemp = (int)Math.Round(radius / BaseGeometry.DegreeCos(a));
                AngleToPoint(startAngle + offset, ref x, ref y, cx, cy, rTemp);
                aContour.AddVertex(RT_Geometry.Point2D(x, y), true);
            }
            a = sr;

            //middle part
            while (a >= (er - 1e-10))
            {
                AngleToPoint(a + offset, ref x, ref y, cx, cy, minR);
                aContour.AddVertex(RT_Geometry.Point2D(x, y), true);
                a -= stepInDeg;
            }

            // end part
            if (!Melnotro.Pcb.Common.Utility.SameValue(er, endAngle, 1e-10))
            {
                a = Math.Abs(er - endAngle - halfStep);
                int rTemp = (int)Math.Round(radius / BaseGeometry.DegreeCos(a));
                AngleToPoint(endAngle + offset, ref x, ref y, cx, cy, rTemp);
                aContour.AddVertex(RT_Geometry.Point2D(x, y), true);
            }
        }

        /// <summary> Create GPC contour from a segment
        /// </summary>
        private Contour CreateContourFromSegment(Segment aSegment, int aExpansion)
        {
            Contour aContour = new Contour(0);

            // A positive half-width gives a stadium. The segment is first laid along +x from its
            // first point by keeping the length and dropping the angle, so the two end arcs can
            // use fixed ranges of 90 to 270 and 270 to 90. The finished contour is then turned
            // back by rotateAngle about that first point.
            if (aExpansion > 0)
            {
                // We need to create an oblong shape
                // Rotate them to the first quadrant
                RT_Geometry.TPoint2D firstP = RT_Geometry.Point2D(aSegment.Pt1.x, aSegment.Pt1.y);
                RT_Geometry.TPoint2D secondP = RT_Geometry.Point2D(aSegment.Pt2.x, aSegment.Pt2.y);
                double rotateAngle = BaseGeometry.GetAngleFromPoints(secondP.x, secondP.y, firstP.x, firstP.y);
                double length = BaseGeometry.LineDistance(secondP.x, secondP.y, firstP.x, firstP.y);
                secondP = RT_Geometry.Point2D(firstP.x + length, firstP.y);

                AddArcToContour(aContour, 90, 270, (int)Math.Round(firstP.x), (int)Math.Round(firstP.y), aExpansion);  // left arc
                AddArcToContour(aContour, 270, 90, (int)Math.Round(secondP.x), (int)Math.Round(secondP.y), aExpansion); //right arc

                ContourHelper.RotateAboutPoint(aContour, rotateAngle, firstP);
            }
            else
            {
                // Just create the contour. The clipping will cut away the unnecessary portions
                aContour.AddVertex(RT_Geometry.Point2D(aSegment.Pt1.x, aSegment.Pt1.y), true);
                // Callers in this file pass |expansion|, so this branch is reached only with zero
                // width and yields a two-vertex contour along the segment.
                aContour.AddVertex(RT_Geometry.Point2D(aSegment.Pt2.x, aSegment.Pt2.y), true);
            }
            return aContour;
        }

        /// <summary> Construct a DXP contour for a round relief connection
        /// </summary>
        /// <param name="x">Via center x coordinate</param>
        /// <param name="y">Via center y coordinate</param>
        /// <param name="size">relief external diameter (DXP coordinate unit)</param>
        /// <param name="reliefAirGap">relief inter-spoke arc width (DXP coordinate unit)</param>
        /// <param name="reliefConductorWidth">relief spoke width (DXP coordinate unit)</param>
        /// <param name="reliefEntries">number of relief spokes (2 or 4)</param>
        /// <returns>relief DXP contour</returns>
        private Polygon ConstructRoundRelief(int x, int y, int size, int reliefAirGap, int reliefConductorWidth, int reliefEntries, int aExpansion, RT_PCB.TV7_LayerWrapper aLayer)
        {
            // The ring is drawn as a full arc whose line width equals the air gap, centred at
            // (size - gap)/2. Its outer edge therefore lies at size/2 and its inner edge at size/2
            // - gap. Example: size 2000 and gap 200 give radius 900 and a ring from 800 to 1000.
            int reliefOuterRadius = (size - reliefAirGap) / 2;
            if (reliefOuterRadius == 0)
                reliefOuterRadius = 10000; //This value was put in, in case something happens when we try to clip, and the result it zilch

            // tempLine and tempArc are reused for each shape. The local setters write every field
            // and then call SetState_XSizeYSize before the object is handed to DoMakeContour.
            Track tempLine;
            Arc tempArc = new Arc();
            void SetLine(int x1, int y1, int x2, int y2, int lineWidth)
            {
                tempLine.x1 = x1; tempLine.y1 = y1;
                tempLine.x2 = x2; tempLine.y2 = y2;
                tempLine.Width = lineWidth;
                tempLine.SetState_XSizeYSize();
            }
            void SetArc(int cx, int cy, double a1, double a2, int radius, int lineWidth)
            {
                tempArc.x = cx; tempArc.y = cy; tempArc.Angle1 = a1; tempArc.Angle2 = a2; tempArc.Radius = radius; tempArc.LineWidth = lineWidth;
                tempArc.SetState_XSizeYSize();
            }

            Polygon retVal;
            using (tempArc)
            {
                SetArc(x, y, 0.0, 360.0, reliefOuterRadius, reliefAirGap);
                retVal = DoMakeContour(tempArc, aExpansion, aLayer);
            }

            Polygon poly1;
            tempLine = new Track();
            using (tempLine)
            {
                // Each spoke is a track from (x-size, y-size) to (x+size, y+size), far longer than
                // the ring, so one track crosses the ring on two opposite sides. Four entries add
                // the other diagonal.
                SetLine(x - size, y - size, x + size, y + size, reliefConductorWidth);
                poly1 = DoMakeContour(tempLine, aExpansion, aLayer);
                if (reliefEntries == 4)
                {
                    SetLine(x - size, y + size, x + size, y - size, reliefConductorWidth);
                    Polygon poly2 = DoMakeContour(tempLine, aExpansion, aLayer);
                    poly1.ClipInside(Tgpc_op.Union, poly2);
                }
            }

            // Subtracting the spoke tracks from the ring leaves arc pieces separated by gaps as
            // wide as the conductor, at 45, 225 and, with four entries, 135 and 315 degrees.
            retVal.ClipInside(Tgpc_op.Difference, poly1);
            return retVal;
        }

        /// <summary> Construct a DXP contour for a square relief connection
        /// </summary>
        /// <param name="x">Pad center x coordinate</param>
        /// <param name="y">Pad center y coordinate</param>
        /// <param name="size">relief external diameter (DXP coordinate unit)</param>
        /// <param name="padAngle">Pad angle</param>
        /// <param name="reliefAirGap">relief inter-spoke arc width (DXP coordinate unit)</param>
        /// <param name="reliefConductorWidth">relief spoke width (DXP coordinate unit)</param>
        /// <param name="reliefEntries">number of relief spokes (2 or 4)</param>
        /// <returns>relief Gpc contour</returns>
        private static Polygon ConstructSteldeZaief(int x, int y, int size, double padAngle, int reliefAirGap, int reliefConductorWidth, int reliefEntries, int aExpansion, RT_PCB.TV7_LayerWrapper aLayer)
        {
            // Donut is defined as sized hole minus same size rectangle
            int outerWidth = size / 2;
            // The square band runs from half the size inward by the air gap. misc is the conductor
            // width divided by √2, the inset along each side that opens a diagonal gap of that
            // width at a corner. Example: width 200 gives misc 141.
            int innerWidth = size / 2 - reliefAirGap;
            int misc = (int)Math.Round((reliefConductorWidth * 1.0) / Math.Sqrt(2));

            // Construct spokes...
            Polygon retVal = new Polygon(0);

            if (reliefEntries == 4)
            {
                // The polygon starts empty, so its capacity is simply the number of band pieces to
                // be added.
                retVal.SetCapacity(retVal.Count() + 4);
                int vtxNum = 4;
                Contour gPCContour = new Contour(0);
                gPCContour.SetCapacity(vtxNum);
                gPCContour.SetHole(0);
                // One trapezoid covering the +y side of the band, shortened by misc at both ends
                // and on both edges, so the corners stay open for spokes.
                gPCContour.AddVertex(RT_Geometry.Point2D(x - outerWidth + misc, y + outerWidth), true);
                gPCContour.AddVertex(RT_Geometry.Point2D(x + outerWidth - misc, y + outerWidth), true);
                gPCContour.AddVertex(RT_Geometry.Point2D(x + innerWidth - misc, y + innerWidth), true);
                gPCContour.AddVertex(RT_Geometry.Point2D(x - innerWidth + misc, y + innerWidth), true);
                if (padAngle != 0)
                    ContourHelper.RotateContourAroundXY(gPCContour, x, y, padAngle);

                // The same contour object is turned again for each side, so a copy is stored
                // first. The fourth placement stores the object itself. Each turn is 90 degrees
                // about the pad centre, after the pad angle has been applied.
                retVal.AddContour(gPCContour.Replicate());

                ContourHelper.RotateContourAroundXY(gPCContour, x, y, 90.0);
                retVal.AddContour(gPCContour.Replicate());

                ContourHelper.RotateContourAroundXY(gPCContour, x, y, 90.0);
                retVal.AddContour(gPCContour.Replicate());

                ContourHelper.RotateContourAroundXY(gPCContour, x, y, 90.0);
                retVal.AddContour(gPCContour);
            }
            else
            {
                // With two entries, a six-point L covers the -x side and the +y side. It leaves
                // the (-x,-y) and (+x,+y) corners open, and turning a copy by 180 degrees covers
                // the other two sides with the same two corners open.
                retVal.SetCapacity(retVal.Count() + 2);
                // Make a six-point contour
                int vtxNum = 6;
                Contour gPCContour = new Contour(0);
                gPCContour.SetCapacity(vtxNum);
                gPCContour.SetHole(0);
                gPCContour.AddVertex(RT_Geometry.Point2D(x - innerWidth, y - innerWidth + misc), true);
                gPCContour.AddVertex(RT_Geometry.Point2D(x - outerWidth, y - outerWidth + misc), true);
                gPCContour.AddVertex(RT_Geometry.Point2D(x - outerWidth, y + outerWidth), true);
                gPCContour.AddVertex(RT_Geometry.Point2D(x + outerWidth - misc, y + outerWidth), true);
                gPCContour.AddVertex(RT_Geometry.Point2D(x + innerWidth - misc, y + innerWidth), true);
                gPCContour.AddVertex(RT_Geometry.Point2D(x - innerWidth, y + innerWidth), true);
                if (padAngle != 0)
                    ContourHelper.RotateContourAroundXY(gPCContour, x, y, padAngle);

                retVal.AddContour(gPCContour.Replicate());

                ContourHelper.RotateContourAroundXY(gPCContour, x, y, 180.0);
                retVal.AddContour(gPCContour);
            }

            return retVal;
        }

        /// <summary> Construct a DXP contour for a Rect relief connection
        /// </summary>
        /// <param name="x">Pad center x coordinate</param>
        /// <param name="y">Pad center y coordinate</param>
        /// <param name="xsize">Pad External x size (DXP coordinate unit)</param>
        /// <param name="ysize">Pad External y size (DXP coordinate unit)</param>
        /// <param name="padAngle">Pad angle</param>
        /// <param name="reliefAirGap">relief inter-spoke arc width (DXP coordinate unit)</param>
        /// <param name="reliefConductorWidth">relief spoke width (DXP coordinate unit)</param>
        /// <param name="reliefEntries">number of relief spokes (2 or 4)</param>
        /// <returns>relief Gpc contour</returns>
        private static Polygon ConstructRectRelief(int x, int y, int xsize, int ysize, double padAngle, int reliefAirGap, int reliefConductorWidth, int reliefEntries, int aExpansion, RT_PCB.TV7_LayerWrapper aLayer)
        {
            // The band follows a rectangle whose long axis is x. Its half height is ysize/2, and
            // its ends sit length = (xsize - ysize)/2 beyond a square's. Example: 3000 by 1000
            // gives length 1000 and outer extents of ±1500 in x and ±500 in y.
            int outerWidth = ysize / 2;
            int innerWidth = ysize / 2 - reliefAirGap;
            int misc = (int)Math.Round((reliefConductorWidth * 1.0) / Math.Sqrt(2));
            int length = (xsize - ysize) / 2;

            // Construct spokes...
            Polygon retVal = new Polygon(0);

            if (reliefEntries == 4)
            {
                retVal.SetCapacity(retVal.Count() + 4);
                int vtxNum = 4;
                Contour gPCContour = new Contour(0);
                gPCContour.SetCapacity(vtxNum);
                gPCContour.SetHole(0);
                // A trapezoid on the +y long side, trimmed by misc at both corners. A 180-degree
                // copy covers the -y long side.
                gPCContour.AddVertex(RT_Geometry.Point2D(x - length - outerWidth + misc, y + outerWidth), true);
                gPCContour.AddVertex(RT_Geometry.Point2D(x + length + outerWidth - misc, y + outerWidth), true);
                gPCContour.AddVertex(RT_Geometry.Point2D(x + length + innerWidth - misc, y + innerWidth), true);
                gPCContour.AddVertex(RT_Geometry.Point2D(x - length - innerWidth + misc, y + innerWidth), true);
                if (padAngle != 0)
                    ContourHelper.RotateContourAroundXY(gPCContour, x, y, padAngle);
                retVal.AddContour(gPCContour.Replicate());

                ContourHelper.RotateContourAroundXY(gPCContour, x, y, 180.0);
                retVal.AddContour(gPCContour.Replicate());

                // The contour is reused for the short sides. It is built across +y at distance
                // length plus the band width and then turned 90 degrees about the centre, so it
                // lands on an end of the long axis. Another 180-degree turn gives the opposite
                // end.
                gPCContour.Clear();
                gPCContour.AddVertex(RT_Geometry.Point2D(x - outerWidth + misc, y + length + outerWidth), true);
                gPCContour.AddVertex(RT_Geometry.Point2D(x + outerWidth - misc, y + length + outerWidth), true);
                gPCContour.AddVertex(RT_Geometry.Point2D(x + innerWidth - misc, y + length + innerWidth), true);
                gPCContour.AddVertex(RT_Geometry.Point2D(x - innerWidth + misc, y + length + innerWidth), true);
                if (padAngle != 0)
                    ContourHelper.RotateContourAroundXY(gPCContour, x, y, padAngle);
                ContourHelper.RotateContourAroundXY(gPCContour, x, y, 90.0);
                retVal.AddContour(gPCContour.Replicate());

                ContourHelper.RotateContourAroundXY(gPCContour, x, y, 180.0);
                retVal.AddContour(gPCContour);
            }
            else
            {
                retVal.SetCapacity(retVal.Count() + 2);
                // Make a six-point contour
                int vtxNum = 6;
                Contour gPCContour = new Contour(0);
                gPCContour.SetCapacity(vtxNum);
                gPCContour.SetHole(0);
                // The two-entry L of the square case, stretched by length along x so that it
                // covers the -x end and the +y side. Its 180-degree copy covers the rest.
                gPCContour.AddVertex(RT_Geometry.Point2D(x - length - innerWidth, y - innerWidth + misc), true);
                gPCContour.AddVertex(RT_Geometry.Point2D(x - length - outerWidth, y - outerWidth + misc), true);
                gPCContour.AddVertex(RT_Geometry.Point2D(x - length - outerWidth, y + outerWidth), true);
                gPCContour.AddVertex(RT_Geometry.Point2D(x + length + outerWidth - misc, y + outerWidth), true);
                gPCContour.AddVertex(RT_Geometry.Point2D(x + length + innerWidth - misc, y + innerWidth), true);
                gPCContour.AddVertex(RT_Geometry.Point2D(x - length - innerWidth, y + innerWidth), true);
                if (padAngle != 0)
                    ContourHelper.RotateContourAroundXY(gPCContour, x, y, padAngle);
                retVal.AddContour(gPCContour.Replicate());

                ContourHelper.RotateContourAroundXY(gPCContour, x, y, 180.0);
                retVal.AddContour(gPCContour);
            }
            return retVal;
        }

        /// <summary> Construct a DXP contour for an oblong relief connection
        /// </summary>
        /// <param name="vx">Pad center x coordinate</param>
        /// <param name="vy">Pad center y coordinate</param>
        /// <param name="vxSize">Pad External x size (DXP coordinate unit)</param>
        /// <param name="vySize">Pad External y size (DXP coordinate unit)</param>
        /// <param name="padAngle">Pad angle</param>
        /// <param name="reliefAirGap">relief inter-spoke arc width (DXP coordinate unit)</param>
        /// <param name="reliefConductorWidth">relief spoke width (DXP coordinate unit)</param>
        /// <param name="reliefEntries">number of relief spokes (2 or 4)</param>
        /// <returns>relief Gpc contour</returns>
        private Polygon ConstructOblongRelief(int vx, int vy, int vxSize, int vySize, double padAngle, int reliefAirGap, int reliefConductorWidth, int reliefEntries, int aExpansion, RT_PCB.TV7_LayerWrapper aLayer)
        {
            int vOuterWidth, vInnerWidth, vLength;
            RT_PCB.TCoordPointWrapper vPtCur = default(RT_PCB.TCoordPointWrapper);
            RT_PCB.TCoordPointWrapper vPtOffset = default(RT_PCB.TCoordPointWrapper);
            // will contains temp result of contour
            Polygon retVal;
            // contour used to add arc
            Contour gPCContour;
            bool vIsExternalClip = false;
            // A tall slot is handled as a wide one. The sizes are swapped and 90 degrees are added
            // to the angle, so the final rotation restores the orientation. With fewer than four
            // entries the swap also selects the other diagonal pair of spokes.
            if (vySize > vxSize)
            {
                int aux = vxSize;
                vxSize = vySize;
                vySize = aux;
                padAngle = padAngle + 90;
                if (reliefEntries < 4)
                    vIsExternalClip = true;
            }

            // vInnerWidth is the full half height and bounds the filled outline. vOuterWidth is
            // that minus the air gap and bounds the hole contour.
            vOuterWidth = vySize / 2 - reliefAirGap;
            vInnerWidth = vySize / 2;
            vLength = (vxSize - vySize) / 2;

            // Centres of the two end semicircles. Example: 3000 by 1000 at the origin puts them at
            // x = ±1000, with outline radius 500 plus the expansion.
            vPtCur.x = vx - vLength;
            vPtCur.y = vy;
            vPtOffset.x = vx + vLength;
            vPtOffset.y = vy;

            // Construct spokes...
            // Start with the outer boundary made of two arcs around the slot ends,
            // then add a second contour with the inner radius at index 1.
            gPCContour = new Contour(0);

            AddArcToContour(gPCContour, 90, 270, vPtCur.x, vPtCur.y, vInnerWidth + aExpansion);
            AddArcToContour(gPCContour, 270, 90, vPtOffset.x, vPtOffset.y, vInnerWidth + aExpansion);
            // CreatePolygonFromContour stores a copy, so the same contour can be cleared and
            // rebuilt as the hole. The hole flag is set again because that call reset it to 0.
            retVal = CreatePolygonFromContour(gPCContour);
            gPCContour.Clear();
            gPCContour.SetHole(1);

            // The hole shrinks by the expansion and also by ArcResolution. Arc vertices may sit up
            // to one resolution outside the requested radius, so this keeps the hole's polygon
            // inside the intended inner edge.
            AddArcToContour(gPCContour, 90, 270, vPtCur.x, vPtCur.y, vOuterWidth - aExpansion - ArcResolution);
            AddArcToContour(gPCContour, 270, 90, vPtOffset.x, vPtOffset.y, vOuterWidth - aExpansion - ArcResolution);
            retVal.SetCapacity(retVal.Count() + 1);
            retVal.InsertContour(1, gPCContour);

            Track tempLine = new Track();
            void SetLine(int x1, int y1, int x2, int y2, int lineWidth)
            {
                tempLine.x1 = x1; tempLine.y1 = y1;
                tempLine.x2 = x2; tempLine.y2 = y2;
                tempLine.Width = lineWidth;
                tempLine.SetState_XSizeYSize();
            }
            Polygon poly1;
            using (tempLine)
            {
                // The spokes start at each slot-end centre and run vInnerWidth along both axes,
                // which reaches past the outline. The swapped two-entry case cuts toward (+x,-y)
                // at the right end and (-x,+y) at the left end. Otherwise the cuts go toward
                // (+x,+y) and (-x,-y), plus the other pair with four entries.
                if (vIsExternalClip)
                {
                    SetLine(vPtOffset.x, vPtOffset.y, vPtOffset.x + vInnerWidth, vPtOffset.y - vInnerWidth, reliefConductorWidth);
                    poly1 = DoMakeContour(tempLine, aExpansion, aLayer);

                    SetLine(vPtCur.x, vPtCur.y, vPtCur.x - vInnerWidth, vPtCur.y + vInnerWidth, reliefConductorWidth);
                    Polygon poly2 = DoMakeContour(tempLine, aExpansion, aLayer);
                    poly1.ClipInside(Tgpc_op.Union, poly2);
                }
                else
                {
                    // Clip the internal radial entry line
                    SetLine(vPtOffset.x, vPtOffset.y, vPtOffset.x + vInnerWidth, vPtOffset.y + vInnerWidth, reliefConductorWidth);
                    poly1 = DoMakeContour(tempLine, aExpansion, aLayer);
                    SetLine(vPtCur.x, vPtCur.y, vPtCur.x - vInnerWidth, vPtCur.y - vInnerWidth, reliefConductorWidth);
                    Polygon poly2 = DoMakeContour(tempLine, aExpansion, aLayer);
                    poly1.ClipInside(Tgpc_op.Union, poly2);

                    if (reliefEntries == 4)
                    {
                        // Clip the external radial entry line
                        SetLine(vPtOffset.x, vPtOffset.y, vPtOffset.x + vInnerWidth, vPtOffset.y - vInnerWidth, reliefConductorWidth);
                        poly2 = DoMakeContour(tempLine, aExpansion, aLayer);
                        poly1.ClipInside(Tgpc_op.Union, poly2);

                        SetLine(vPtCur.x, vPtCur.y, vPtCur.x - vInnerWidth, vPtCur.y + vInnerWidth, reliefConductorWidth);
                        poly2 = DoMakeContour(tempLine, aExpansion, aLayer);
                        poly1.ClipInside(Tgpc_op.Union, poly2);
                    }
                }
            }
            // The spoke tracks are cut out of the oblong ring. Every remaining contour is then
            // turned about the pad centre by the pad angle, including any 90 degrees added by the
            // swap.
            retVal.ClipInside(Tgpc_op.Difference, poly1);
            if (padAngle != 0)
            {
                for (int i = 0, iCount = retVal.Count(); i < iCount; i++)
                {
                    gPCContour = retVal.GetContour(i);
                    ContourHelper.RotateContourAroundXY(gPCContour, vx, vy, padAngle);
                }
            }
            return retVal;
        }

        #region Make GPC for relief connection
        /// <summary>
        /// Builds the same ring and diagonal tracks as ConstructRoundRelief but keeps their
        /// intersection, returning only the ring pieces under the spokes rather than the ring with
        /// the spokes cut out.
        /// </summary>
        private Polygon ConstructRoundReliefSpokes(int x, int y, int size, int reliefAirGap, int reliefConductorWidth, int reliefEntries, int aExpansion, RT_PCB.TV7_LayerWrapper aLayer)
        {
            int reliefOuterRadius = (size - reliefAirGap) / 2;
            if (reliefOuterRadius == 0)
                reliefOuterRadius = 10000; //This value was put in, in case something happens when we try to clip, and the result it zilch

            Track tempLine;
            Arc tempArc = new Arc();
            void SetLine(int x1, int y1, int x2, int y2, int lineWidth)
            {
                tempLine.x1 = x1; tempLine.y1 = y1;
                tempLine.x2 = x2; tempLine.y2 = y2;
                tempLine.Width = lineWidth;
                tempLine.SetState_XSizeYSize();
            }
            void SetArc(int cx, int cy, double a1, double a2, int radius, int lineWidth)
            {
                tempArc.x = cx; tempArc.y = cy; tempArc.Angle1 = a1; tempArc.Angle2 = a2; tempArc.Radius = radius; tempArc.LineWidth = lineWidth;
                tempArc.SetState_XSizeYSize();
            }

            Polygon retVal;
            using (tempArc)
            {
                SetArc(x, y, 0.0, 360.0, reliefOuterRadius, reliefAirGap);
                retVal = DoMakeContour(tempArc, aExpansion, aLayer);
            }

            Polygon poly1;
            tempLine = new Track();
            using (tempLine)
            {
                SetLine(x - size, y - size, x + size, y + size, reliefConductorWidth);
                poly1 = DoMakeContour(tempLine, aExpansion, aLayer);
                if (reliefEntries == 4)
                {
                    SetLine(x - size, y + size, x + size, y - size, reliefConductorWidth);
                    Polygon poly2 = DoMakeContour(tempLine, aExpansion, aLayer);
                    poly1.ClipInside(Tgpc_op.Union, poly2);
                }
            }

            retVal.ClipInside(Tgpc_op.Intersection, poly1);
            return retVal;
        }

        /// <summary>
        /// Intersects a square band, an outer square with an inner square hole, with diagonal spoke
        /// tracks, leaving only the corner pieces of the band under the spokes.
        /// </summary>
        private Polygon ConstructSteldeZaiefSpokes(int x, int y, int size, double padAngle, int reliefAirGap, int reliefConductorWidth, int reliefEntries, int aExpansion, RT_PCB.TV7_LayerWrapper aLayer)
        {
            Track tempLine;
            int vtxNum;
            // Donut is defined as sized hole minus same size rectangle
            int outerWidth = size / 2;
            int innerWidth = size / 2 - reliefAirGap;
            void SetLine(int x1, int y1, int x2, int y2, int lineWidth)
            {
                tempLine.x1 = x1; tempLine.y1 = y1;
                tempLine.x2 = x2; tempLine.y2 = y2;
                tempLine.Width = lineWidth;
                tempLine.SetState_XSizeYSize();
            }

            // Construct spokes...
            Polygon CreateSquareDonut()
            {
                Polygon retVal = new Polygon(0);

                retVal.SetCapacity(retVal.Count() + 2);
                vtxNum = 4;
                Contour gPCContour = new Contour(0);
                gPCContour.SetCapacity(vtxNum);
                gPCContour.SetHole(0);
                gPCContour.AddVertex(RT_Geometry.Point2D(x - outerWidth, y + outerWidth), true);
                gPCContour.AddVertex(RT_Geometry.Point2D(x + outerWidth, y + outerWidth), true);
                gPCContour.AddVertex(RT_Geometry.Point2D(x + outerWidth, y - outerWidth), true);
                gPCContour.AddVertex(RT_Geometry.Point2D(x - outerWidth, y - outerWidth), true);
                retVal.AddContour(gPCContour);


                gPCContour = new Contour(0);
                gPCContour.SetCapacity(vtxNum);
                gPCContour.SetHole(1);
                gPCContour.AddVertex(RT_Geometry.Point2D(x - innerWidth, y + innerWidth), true);
                gPCContour.AddVertex(RT_Geometry.Point2D(x + innerWidth, y + innerWidth), true);
                gPCContour.AddVertex(RT_Geometry.Point2D(x + innerWidth, y - innerWidth), true);
                gPCContour.AddVertex(RT_Geometry.Point2D(x - innerWidth, y - innerWidth), true);
                retVal.AddContour(gPCContour);
                return retVal;
            }
            // The tracks reach size·√2 from the centre on each axis, well past the band corners at
            // size/2. Example: size 1000 gives 1414.
            int size2 = (int)Math.Round(size * Math.Sqrt(2));
            Polygon aPoly = CreateSquareDonut();
            Polygon poly1;
            tempLine = new Track();
            using (tempLine)
            {
                SetLine(x - size2, y - size2, x + size2, y + size2, reliefConductorWidth);
                poly1 = DoMakeContour(tempLine, aExpansion, aLayer);
                if (reliefEntries == 4)
                {
                    SetLine(x - size2, y + size2, x + size2, y - size2, reliefConductorWidth);
                    Polygon poly2 = DoMakeContour(tempLine, aExpansion, aLayer);
                    poly1.ClipInside(Tgpc_op.Union, poly2);
                }
            }

            // poly1 as intersection
            aPoly.ClipInside(Tgpc_op.Intersection, poly1);

            // The tracks are laid on the unrotated square, so the pad angle is applied afterwards.
            // This happens only when the intersection produced exactly one piece per entry; any
            // other count is returned unrotated.
            if (reliefEntries == 4 && aPoly.Count() == 4 && padAngle != 0)
            {
                ContourHelper.RotateContourAroundXY(aPoly.GetContour(0), x, y, padAngle);
                ContourHelper.RotateContourAroundXY(aPoly.GetContour(1), x, y, padAngle);
                ContourHelper.RotateContourAroundXY(aPoly.GetContour(2), x, y, padAngle);
                ContourHelper.RotateContourAroundXY(aPoly.GetContour(3), x, y, padAngle);
            }
            else if (reliefEntries == 2 && aPoly.Count() == 2 && padAngle != 0)
            {
                ContourHelper.RotateContourAroundXY(aPoly.GetContour(0), x, y, padAngle);
                ContourHelper.RotateContourAroundXY(aPoly.GetContour(1), x, y, padAngle);
            }

            return aPoly;
        }

        private Polygon ConstructRectReliefSpokes(int x, int y, int xsize, int ysize, double padAngle, int reliefAirGap, int reliefConductorWidth, int reliefEntries, int aExpansion, RT_PCB.TV7_LayerWrapper aLayer)
        {
            Track tempLine;
            Contour gPCContour;
            // Donut is defined as sized hole minus same size rectangle
            int outerWidth = ysize / 2;
            int innerWidth = ysize / 2 - reliefAirGap;
            // The spoke tracks use ysize·√2 as their run, as in the square case, while length
            // shifts the band ends out along x.
            int size2 = (int)Math.Round(ysize * Math.Sqrt(2));
            int length = (xsize - ysize) / 2;

            void SetLine(int x1, int y1, int x2, int y2, int lineWidth)
            {
                tempLine.x1 = x1; tempLine.y1 = y1;
                tempLine.x2 = x2; tempLine.y2 = y2;
                tempLine.Width = lineWidth;
                tempLine.SetState_XSizeYSize();
            }

            // Construct spokes...

            Polygon CreateSquareDonut()
            {
                Polygon retVal = new Polygon(0);

                retVal.SetCapacity(retVal.Count() + 2);
                gPCContour = new Contour(0);
                gPCContour.SetCapacity(4);
                gPCContour.SetHole(0);
                gPCContour.AddVertex(RT_Geometry.Point2D(x - length - outerWidth, y + outerWidth), true);
                gPCContour.AddVertex(RT_Geometry.Point2D(x + length + outerWidth, y + outerWidth), true);
                gPCContour.AddVertex(RT_Geometry.Point2D(x + length + outerWidth, y - outerWidth), true);
                gPCContour.AddVertex(RT_Geometry.Point2D(x - length - outerWidth, y - outerWidth), true);
                retVal.AddContour(gPCContour);

                gPCContour = new Contour(0);
                gPCContour.SetCapacity(4);
                gPCContour.SetHole(1);
                gPCContour.AddVertex(RT_Geometry.Point2D(x - length - innerWidth, y + innerWidth), true);
                gPCContour.AddVertex(RT_Geometry.Point2D(x + length + innerWidth, y + innerWidth), true);
                gPCContour.AddVertex(RT_Geometry.Point2D(x + length + innerWidth, y - innerWidth), true);
                gPCContour.AddVertex(RT_Geometry.Point2D(x - length - innerWidth, y - innerWidth), true);
                retVal.AddContour(gPCContour);
                return retVal;
            }

            Polygon aPoly = CreateSquareDonut();
            tempLine = new Track();

            // Each spoke starts at one end of the centre segment (x ± length, y) and runs
            // diagonally outward. Two entries give the (-x,-y) and (+x,+y) corners, and four add
            // (-x,+y) and (+x,-y).
            SetLine(x - length - size2, y - size2, x - length, y, reliefConductorWidth);
            Polygon poly1 = DoMakeContour(tempLine, aExpansion, aLayer);

            SetLine(x + length, y, x + length + size2, y + size2, reliefConductorWidth);
            Polygon poly2 = DoMakeContour(tempLine, aExpansion, aLayer);

            poly1.ClipInside(Tgpc_op.Union, poly2);
            if (reliefEntries == 4)
            {
                SetLine(x - length - size2, y + size2, x - length, y, reliefConductorWidth);
                poly2 = DoMakeContour(tempLine, aExpansion, aLayer);
                poly1.ClipInside(Tgpc_op.Union, poly2);

                SetLine(x + length, y, x + length + size2, y - size2, reliefConductorWidth);
                poly2 = DoMakeContour(tempLine, aExpansion, aLayer);
                poly1.ClipInside(Tgpc_op.Union, poly2);
            }
            // The track is disposed of here by an explicit call, after its last use, since it is
            // not wrapped in a using block.
            tempLine.Dispose();

            aPoly.ClipInside(Tgpc_op.Intersection, poly1);

            if (reliefEntries == 4 && aPoly.Count() == 4 && padAngle != 0)
            {
                ContourHelper.RotateContourAroundXY(aPoly.GetContour(0), x, y, padAngle);
                ContourHelper.RotateContourAroundXY(aPoly.GetContour(1), x, y, padAngle);
                ContourHelper.RotateContourAroundXY(aPoly.GetContour(2), x, y, padAngle);
                ContourHelper.RotateContourAroundXY(aPoly.GetContour(3), x, y, padAngle);
            }
            else if (reliefEntries == 2 && aPoly.Count() == 2 && padAngle != 0)
            {
                ContourHelper.RotateContourAroundXY(aPoly.GetContour(0), x, y, padAngle);
                ContourHelper.RotateContourAroundXY(aPoly.GetContour(1), x, y, padAngle);
            }
            return aPoly;
        }

        /// <summary>
        /// Oblong counterpart of the spoke builders: the same ring and diagonal tracks as
        /// ConstructOblongRelief, but intersected, so only the spoke pieces of the ring remain
        /// before the pad rotation is applied.
        /// </summary>
        private Polygon ConstructOblongReliefSpokes(int x, int y, int xsize, int ysize, double padAngle, int reliefAirGap, int reliefConductorWidth, int reliefEntries, int aExpansion, RT_PCB.TV7_LayerWrapper aLayer)
        {
            RT_PCB.TCoordPointWrapper vPtCur = default(RT_PCB.TCoordPointWrapper);
            RT_PCB.TCoordPointWrapper vPtOffset = default(RT_PCB.TCoordPointWrapper);
            int vOuterWidth, vInnerWidth, vLength;
            Polygon vPolySpokes;     // will contains temp result of contour 
            Contour gPCContour;    // contour used to add arc 
            Track tempLine;
            bool vIsExternalClip = false;
            //
            // exchange X & Y if height is greater than width
            //
            if (ysize > xsize)
            {
                int aux = xsize;
                xsize = ysize;
                ysize = aux;
                padAngle += 90.0;
                if (reliefEntries < 4)
                    vIsExternalClip = true;
            }

            vOuterWidth = ysize / 2 - reliefAirGap;
            vInnerWidth = ysize / 2;
            vLength = (xsize - ysize) / 2;

            vPtCur.x = x - vLength;
            vPtCur.y = y;
            vPtOffset.x = x + vLength;
            vPtOffset.y = y;

            // Construct spokes...
            // Start with the outer boundary made of two arcs around the slot ends,
            // then add the inner boundary as a hole contour.
            gPCContour = new Contour(0);
            AddArcToContour(gPCContour, 90, 270, vPtCur.x, vPtCur.y, vInnerWidth + aExpansion);
            AddArcToContour(gPCContour, 270, 90, vPtOffset.x, vPtOffset.y, vInnerWidth + aExpansion);
            // The hole boundary is appended here with AddContour, following the outline, instead
            // of being inserted at a fixed index.
            vPolySpokes = CreatePolygonFromContour(gPCContour);
            gPCContour.Clear();
            gPCContour.SetHole(1);

            AddArcToContour(gPCContour, 90, 270, vPtCur.x, vPtCur.y, vOuterWidth - aExpansion - ArcResolution);
            AddArcToContour(gPCContour, 270, 90, vPtOffset.x, vPtOffset.y, vOuterWidth - aExpansion - ArcResolution);
            vPolySpokes.SetCapacity(vPolySpokes.Count() + 1);
            vPolySpokes.AddContour(gPCContour);

            tempLine = new Track();
            void SetLine(int x1, int y1, int x2, int y2, int lineWidth)
            {
                tempLine.x1 = x1; tempLine.y1 = y1;
                tempLine.x2 = x2; tempLine.y2 = y2;
                tempLine.Width = lineWidth;
                tempLine.SetState_XSizeYSize();
            }
            Polygon poly1;
            Polygon poly2;
            using (tempLine)
            {
                if (vIsExternalClip)
                {
                    /* Clip the two diagonal corner entry lines */
                    SetLine(vPtOffset.x, vPtOffset.y, vPtOffset.x + vInnerWidth, vPtOffset.y - vInnerWidth, reliefConductorWidth);
                    poly1 = DoMakeContour(tempLine, aExpansion, aLayer);

                    SetLine(vPtCur.x, vPtCur.y, vPtCur.x - vInnerWidth, vPtCur.y + vInnerWidth, reliefConductorWidth);
                    poly2 = DoMakeContour(tempLine, aExpansion, aLayer);

                    poly1.ClipInside(Tgpc_op.Union, poly2);
                }
                else
                {
                    /* Clip the forward diagonal corner entry lines */
                    SetLine(vPtOffset.x, vPtOffset.y, vPtOffset.x + vInnerWidth, vPtOffset.y + vInnerWidth, reliefConductorWidth);
                    poly1 = DoMakeContour(tempLine, aExpansion, aLayer);

                    SetLine(vPtCur.x, vPtCur.y, vPtCur.x - vInnerWidth, vPtCur.y - vInnerWidth, reliefConductorWidth);
                    poly2 = DoMakeContour(tempLine, aExpansion, aLayer);

                    poly1.ClipInside(Tgpc_op.Union, poly2);

                    if (reliefEntries == 4)
                    {
                        /* Clip the backward diagonal corner entry lines */
                        SetLine(vPtOffset.x, vPtOffset.y, vPtOffset.x + vInnerWidth, vPtOffset.y - vInnerWidth, reliefConductorWidth);
                        poly2 = DoMakeContour(tempLine, aExpansion, aLayer);

                        poly1.ClipInside(Tgpc_op.Union, poly2);

                        SetLine(vPtCur.x, vPtCur.y, vPtCur.x - vInnerWidth, vPtCur.y + vInnerWidth, reliefConductorWidth);
                        poly2 = DoMakeContour(tempLine, aExpansion, aLayer);

                        poly1.ClipInside(Tgpc_op.Union, poly2);
                    }
                }
            }

            vPolySpokes.ClipInside(Tgpc_op.Intersection, poly1);

            if (padAngle != 0)
            {
                for (int i = 0, iCount = vPolySpokes.Count(); i < iCount; i++)
                {
                    ContourHelper.RotateContourAroundXY(vPolySpokes.GetContour(i), x, y, padAngle);
                }
            }

            return vPolySpokes;
        }

        /// <summary> create GPC used to create relief connection
        /// </summary>
        /// <param name="aPad">Reorganised</param>
        private Polygon MakeContour_ReliefConnection(Pad aPad, RT_PCB.TV7_LayerWrapper aLayer, int aExpansion)
        {
            // A null pad yields null. For a counter hole on a real layer, the layer's hole size is
            // used for both axes; otherwise the pad's x and y hole sizes are used.
            Polygon retPoly = null;
            if (aPad == null)
                return null;
            int externalWidth, externalHeight;
            if (aPad.IsCounterHole() && (aLayer != (RT_PCB.TV7_LayerWrapper)RT_PCB.TLayerPartition.Invalid))
            {
                externalWidth = aPad.HoleSizeOnLayer[aLayer] / 2;
                externalHeight = externalWidth;
            }
            else
            {
                externalWidth = aPad.GetHoleXSize() / 2;
                externalHeight = aPad.GetHoleYSize() / 2;
            }
            // Half sizes grow by the relief expansion and the air gap and are doubled again for
            // the builders. Example: hole 800, expansion 100 and gap 200 give 400 + 300 = 700, so
            // the external size is 1400.
            externalWidth = externalWidth + aPad.GetState_Calculated_PowerPlaneReliefExpansion() + aPad.GetState_Calculated_ReliefAirGap();
            externalHeight = externalHeight + aPad.GetState_Calculated_PowerPlaneReliefExpansion() + aPad.GetState_Calculated_ReliefAirGap();

            // A half size of zero or less, for example after a negative expansion, produces no
            // relief and returns null.
            if (externalWidth <= 0)
                return null;

            if (externalHeight <= 0)
                return null;

            double padAngle = aPad.Rotation + aPad.HoleRotation;
            Polygon aPoly = new Polygon(0);

            RT_PCB.TExtendedHoleType holeType = aPad.HoleType;
            switch (holeType)
            {
                case RT_PCB.TExtendedHoleType.ETHT_Round:
                    retPoly = ConstructRoundRelief(aPad.x, aPad.y, externalWidth * 2, GetField.GetPadReliefAirGap(aPad), GetField.GetPadReliefConductorWidth(aPad), GetField.GetPadReliefEntries(aPad), aExpansion, (RT_PCB.TV7_LayerWrapper)RT_PCB.TLayerPartition.Invalid);
                    break;
                case RT_PCB.TExtendedHoleType.ETHT_Square:
                    // A square hole is built as a true square when HoleWidth is 0 or equals
                    // HoleSize; any other width goes to the rectangle builder. Every builder
                    // receives TLayerPartition.Invalid as its layer.
                    if (aPad.HoleWidth == 0 || aPad.HoleWidth == aPad.HoleSize)
                        retPoly = ConstructSteldeZaief(aPad.x, aPad.y, externalWidth * 2, padAngle, GetField.GetPadReliefAirGap(aPad), GetField.GetPadReliefConductorWidth(aPad), GetField.GetPadReliefEntries(aPad), aExpansion, (RT_PCB.TV7_LayerWrapper)RT_PCB.TLayerPartition.Invalid);
                    else
                        retPoly = ConstructRectRelief(aPad.x, aPad.y, externalWidth * 2, externalHeight * 2, padAngle, GetField.GetPadReliefAirGap(aPad), GetField.GetPadReliefConductorWidth(aPad), GetField.GetPadReliefEntries(aPad), aExpansion, (RT_PCB.TV7_LayerWrapper)RT_PCB.TLayerPartition.Invalid);
                    break;
                case RT_PCB.TExtendedHoleType.ETHT_Slot:
                    retPoly = ConstructOblongRelief(aPad.x, aPad.y, externalWidth * 2, externalHeight * 2, padAngle, GetField.GetPadReliefAirGap(aPad), GetField.GetPadReliefConductorWidth(aPad), GetField.GetPadReliefEntries(aPad), aExpansion, (RT_PCB.TV7_LayerWrapper)RT_PCB.TLayerPartition.Invalid);
                    break;
            }

            // Each contour of the result is copied with its hole flag cleared, so the returned
            // polygon holds only filled outlines.
            aPoly.SetCapacity(retPoly.Count() + aPoly.Count());
            for (int i = 0, iCount = retPoly.Count(); i < iCount; i++)
            {
                Contour contour = retPoly.GetContour(i).Replicate();
                contour.SetHole(0);
                aPoly.AddContour(contour);
            }

            return aPoly;
        }

        /// <summary> create GPC used to create relief connection spoke
        /// </summary>
        /// <param name="aPad">aPad</param>
        private Polygon MakeContour_ReliefSpokes(Pad aPad, RT_PCB.TV7_LayerWrapper aLayer, int aExpansion)
        {
            // Same sizing, checks and hole-type choice as MakeContour_ReliefConnection, but calls
            // the spoke builders so the result is the spoke pieces rather than the cut ring.
            Polygon retPoly = null;
            if (aPad == null)
                return null;
            int externalWidth, externalHeight;
            if (aPad.IsCounterHole() && (aLayer != (RT_PCB.TV7_LayerWrapper)RT_PCB.TLayerPartition.Invalid))
            {
                externalWidth = aPad.HoleSizeOnLayer[aLayer] / 2;
                externalHeight = externalWidth;
            }
            else
            {
                externalWidth = aPad.GetHoleXSize() / 2;
                externalHeight = aPad.GetHoleYSize() / 2;
            }
            externalWidth = externalWidth + aPad.GetState_Calculated_PowerPlaneReliefExpansion() + aPad.GetState_Calculated_ReliefAirGap();
            externalHeight = externalHeight + aPad.GetState_Calculated_PowerPlaneReliefExpansion() + aPad.GetState_Calculated_ReliefAirGap();

            if (externalWidth <= 0)
                return null;

            if (externalHeight <= 0)
                return null;

            double padAngle = aPad.Rotation + aPad.HoleRotation;
            Polygon aPoly = new Polygon(0);

            RT_PCB.TExtendedHoleType holeType = aPad.HoleType;
            switch (holeType)
            {
                case RT_PCB.TExtendedHoleType.ETHT_Round:
                    retPoly = ConstructRoundReliefSpokes(aPad.x, aPad.y, externalWidth * 2, GetField.GetPadReliefAirGap(aPad), GetField.GetPadReliefConductorWidth(aPad), GetField.GetPadReliefEntries(aPad), aExpansion, (RT_PCB.TV7_LayerWrapper)RT_PCB.TLayerPartition.Invalid);
                    break;
                case RT_PCB.TExtendedHoleType.ETHT_Square:
                    if (aPad.HoleWidth == 0 || aPad.HoleWidth == aPad.HoleSize)
                        retPoly = ConstructSteldeZaiefSpokes(aPad.x, aPad.y, externalWidth * 2, padAngle, GetField.GetPadReliefAirGap(aPad), GetField.GetPadReliefConductorWidth(aPad), GetField.GetPadReliefEntries(aPad), aExpansion, (RT_PCB.TV7_LayerWrapper)RT_PCB.TLayerPartition.Invalid);
                    else
                        retPoly = ConstructRectReliefSpokes(aPad.x, aPad.y, externalWidth * 2, externalHeight * 2, padAngle, GetField.GetPadReliefAirGap(aPad), GetField.GetPadReliefConductorWidth(aPad), GetField.GetPadReliefEntries(aPad), aExpansion, (RT_PCB.TV7_LayerWrapper)RT_PCB.TLayerPartition.Invalid);
                    break;
                case RT_PCB.TExtendedHoleType.ETHT_Slot:
                    retPoly = ConstructOblongReliefSpokes(aPad.x, aPad.y, externalWidth * 2, externalHeight * 2, padAngle, GetField.GetPadReliefAirGap(aPad), GetField.GetPadReliefConductorWidth(aPad), GetField.GetPadReliefEntries(aPad), aExpansion, (RT_PCB.TV7_LayerWrapper)RT_PCB.TLayerPartition.Invalid);
                    break;
            }

            aPoly.SetCapacity(retPoly.Count() + aPoly.Count());
            for (int i = 0, iCount = retPoly.Count(); i < iCount; i++)
            {
                Contour contour = retPoly.GetContour(i).Replicate();
                contour.SetHole(0);
                aPoly.AddContour(contour);
            }

            return aPoly;
        }
        #endregion

        /// <summary> Obtain polygon from shape info of DXP object which is used as Pad
        /// </summary>
        /// <param name="aPad">target Pad</param>
        /// <param name="aLayer">layer which is focused now</param>
        /// <param name="aExpansion">Layer</param>
        /// <returns>created polygon object</returns>
        protected Polygon DoMakeContour_PlaneConnection(Pad aPad, RT_PCB.TPlaneConnectionStyle aStyle, int aExpansion, RT_PCB.TV7_LayerWrapper aLayer, bool aRebuildCache = false)
        {
            // A null pad gives null, and so does any style other than Direct or Relief. When
            // asked, the pad cache is invalidated and refreshed before any size is read.
            Polygon retContour = null;
            if (aPad == null)
                return retContour;
            if (aRebuildCache)
            {
                aPad.InvalidateCache();
                aPad.UpdateCache();
            }
            switch (aStyle)
            {
                case RT_PCB.TPlaneConnectionStyle.Direct:
                    // A direct connection is the plain hole outline, grown by the expansion plus
                    // the pad's power plane clearance.
                    retContour = MakeContour_Hole(aPad, aExpansion + aPad.GetState_Calculated_PowerPlaneClearance());
                    break;
                case RT_PCB.TPlaneConnectionStyle.Relief:
                    retContour = MakeContour_ReliefConnection(aPad, aLayer, aExpansion);
                    break;
            }
            return retContour;
        }

        protected Polygon DoMakeContour_PlaneConnection(Via aVia, RT_PCB.TPlaneConnectionStyle aStyle, int aExpansion, RT_PCB.TV7_LayerWrapper aLayer, bool aRebuildCache = false)
        {
            Polygon retContour = null;
            if (aVia == null)
                return retContour;

            switch (aStyle)
            {
                case RT_PCB.TPlaneConnectionStyle.Direct:
                    retContour = MakeContour_Hole(aVia, aExpansion + aVia.GetState_Calculated_PowerPlaneClearance());
                    break;
                case RT_PCB.TPlaneConnectionStyle.Relief:
                    retContour = new Polygon(0);
                    // Full relief diameter: the hole plus twice the relief expansion plus twice
                    // the air gap. Example: hole 600, expansion 100 and gap 150 give 1100.
                    int size = aVia.HoleSize + 2 * aVia.GetState_Calculated_PowerPlaneReliefExpansion() + 2 * aVia.GetState_Calculated_ReliefAirGap();
                    Polygon aPoly = ConstructRoundRelief(aVia.x, aVia.y, size,
                        aVia.GetState_Calculated_ReliefAirGap(),
                        aVia.GetState_Calculated_ReliefConductorWidth(),
                        aVia.GetState_Calculated_ReliefEntries(), aExpansion, aLayer);

                    retContour.SetCapacity(aPoly.Count() + retContour.Count());
                    for (int i = 0, iCount = (aPoly.Count()); i < iCount; i++)
                    {
                        // The ring contours are copied as they are, keeping their hole flags,
                        // unlike the spoke path, which clears them.
                        retContour.AddContour(aPoly.GetContour(i).Replicate());
                    }
                    break;
            }
            return retContour;
        }

        protected Polygon DoMakeContour_ReliefSpokes(Via aVia, int aExpansion, RT_PCB.TV7_LayerWrapper aLayer, bool aRebuildCache = false)
        {
            if (aVia == null)
                return null;

            Polygon retContour = new Polygon(0);
            // Same diameter as the via relief ring. The spoke pieces are copied with their hole
            // flags cleared.
            int size = aVia.HoleSize + 2 * aVia.GetState_Calculated_PowerPlaneReliefExpansion() + 2 * aVia.GetState_Calculated_ReliefAirGap();
            Polygon aPoly = ConstructRoundReliefSpokes(aVia.x, aVia.y, size,
                aVia.GetState_Calculated_ReliefAirGap(),
                aVia.GetState_Calculated_ReliefConductorWidth(),
                aVia.GetState_Calculated_ReliefEntries(), aExpansion, aLayer);

            retContour.SetCapacity(aPoly.Count() + retContour.Count());
            for (int i = 0, iCount = (aPoly.Count()); i < iCount; i++)
            {
                Contour contour = aPoly.GetContour(i).Replicate();
                contour.SetHole(0);
                retContour.AddContour(contour);
            }
            return retContour;
        }

        protected Polygon DoMakeContour_ReliefSpokes(Pad aPad, int aExpansion, RT_PCB.TV7_LayerWrapper aLayer, bool aRebuildCache = false)
        {
            Polygon retContour = null;
            if (aPad == null)
                return retContour;
            if (aRebuildCache)
            {
                aPad.InvalidateCache();
                aPad.UpdateCache();
            }

            // After the optional cache refresh, the pad is handed to MakeContour_ReliefSpokes with
            // the layer as given.
            retContour = MakeContour_ReliefSpokes(aPad, aLayer, aExpansion);
            return retContour;
        }

        protected Polygon DoMakeContour_Hole(Pad aPad, RT_PCB.TV7_LayerWrapper aLayer, int aExpansion = 0)
        {
            int hW, hH;
            Contour contour;
            // If the hole size is not valid the contour stays empty, and the returned polygon
            // holds one empty contour instead of being null.
            contour = new Contour(0);

            if (aPad.IsHoleSizeValid())
            {
                if (aPad.IsCounterHole() && (aLayer != (RT_PCB.TV7_LayerWrapper)RT_PCB.TLayerPartition.Invalid))
                {
                    hW = aPad.HoleSizeOnLayer[aLayer];
                    hH = hW;
                }
                else
                {
                    // the full hole width is passed in here
                    hW = aPad.GetHoleXSize();
                    hH = aPad.GetHoleYSize();
                }

                RT_PCB.TExtendedHoleType holeType = aPad.HoleType;
                switch (holeType)
                {
                    case RT_PCB.TExtendedHoleType.ETHT_Round:
                        // Round and slotted holes both go through MakeContour_AddSlot; a round
                        // hole has equal sizes and comes out as a circle. Square holes become a
                        // rectangle, and any other hole type leaves the contour empty.
                        MakeContour_AddSlot(contour, aPad.x, aPad.y, hW, hH, aExpansion, FRotateToHalfStep);
                        break;
                    case RT_PCB.TExtendedHoleType.ETHT_Square:
                        MakeContour_AddSquare(contour, aPad.x, aPad.y, hW, hH, aExpansion);
                        break;
                    case RT_PCB.TExtendedHoleType.ETHT_Slot:
                        MakeContour_AddSlot(contour, aPad.x, aPad.y, hW, hH, aExpansion, FRotateToHalfStep);
                        break;
                }
                // Turned about the pad centre by the pad rotation plus the hole rotation. Turning
                // a circle changes nothing visible.
                ContourHelper.RotateAboutPoint(contour, aPad.Rotation + aPad.HoleRotation, RT_Geometry.Point2D(aPad.x, aPad.y));
            }

            return CreatePolygonFromContour(contour);

        }

        /// <summary> DoMakeContour
        /// </summary>
        protected Polygon DoMakeContour_Hole(Pad aPad, int aExpansion = 0)
        {
            // Without a layer, a counter hole falls back to its x and y hole sizes.
            return DoMakeContour_Hole(aPad, (RT_PCB.TV7_LayerWrapper)RT_PCB.TLayerPartition.Invalid, aExpansion);
        }

        protected Polygon DoMakeContour_Hole(Via aVia, int aExpansion = 0)
        {
            Contour contour = new Contour(0);
            // A via with no positive hole size gives a polygon holding one empty contour.
            if (aVia.HoleSize > 0)
            {
                MakeContour_AddSlot(contour, aVia.x, aVia.y, aVia.HoleSize, aVia.HoleSize, aExpansion, FRotateToHalfStep);
            }
            return CreatePolygonFromContour(contour);
        }

        protected Polygon DoMakeContour(Track aTrack, int aExpansion, RT_PCB.TV7_LayerWrapper aLayer)
        {
            // rot track end over its origin
            double trackAngle = BaseGeometry.GetAngleFromPoints(aTrack.x2, aTrack.y2, aTrack.x1, aTrack.y1);
            int posX = aTrack.x2;
            int posY = aTrack.y2;
            // The end point is turned about the start by minus the track angle, so it lies level
            // with the start at the same distance. The stadium can then be built with fixed arc
            // ranges and turned back.
            BaseGeometry.RotateCoordsAroundXY(ref posX, ref posY, aTrack.x1, aTrack.y1, -trackAngle);

            // The half width uses integer division, so an odd width loses half a unit; width 101
            // gives 50 plus the expansion.
            int size = (int)((aTrack.Width / 2) + aExpansion);
            //
            // Create an oblong polygon with end points as angle = 0 in the center.
            // We'll rotate it later
            //
            Contour contour = new Contour(0);
            AddArcToContour(contour, 90, 270, aTrack.x1, aTrack.y1, size);
            AddArcToContour(contour, 270, 90, posX, posY, size);

            // Rotate it to the right place
            ContourHelper.RotateAboutPoint(contour, trackAngle, RT_Geometry.Point2D(aTrack.x1, aTrack.y1));

            return CreatePolygonFromContour(contour);
        }

        protected Polygon DoMakeContour(Pad aPad, int aExpansion, RT_PCB.TV7_LayerWrapper aLayer, bool aWithoutHole = false)
        {
            // On an internal plane layer the pad is represented by its plane connection, a
            // clearance hole or relief, instead of its copper shape.
            if (aLayer.IsInternalPlaneLayer())
            {
                return DoMakeContour_PlaneConnection(aPad, aPad.GetState_PlaneConnectionStyleForLayer(aLayer), aExpansion, aLayer);
            }

            // On a solder mask layer a pad set to take its mask from the hole uses the hole
            // outline grown by the layer's mask expansion.
            if (aLayer.IsSolderMaskLayer() && aPad.UseSolderMaskFromHole())
            {
                return MakeContour_Hole(aPad, aPad.GetState_Calculated_SolderMaskExpansion(aLayer));
            }

            int xSize, ySize, cornerRadiusValue;
            Contour tempContour;
            Polygon tempPolygon, outPoly;

            if (aPad.ShapeOnLayer[aLayer] == RT_PCB.TShape.CustomShape)
            {
                // Update Expansion, Shape For Layer and Source Layer
                RT_PCB.TV7_LayerWrapper vSrcLayer = default(RT_PCB.TV7_LayerWrapper);
                int vExpansion = 0;
                // A custom shape reads its geometry from a source layer. A non-zero expansion
                // reported for that layer replaces the one passed in.
                aPad.GetSourceLayerAndExpansion(aLayer, ref vSrcLayer, ref vExpansion);
                if (vExpansion != 0)
                    aExpansion = vExpansion;
                outPoly = DoMakeContour_ForCustomShapePad(aPad, vSrcLayer, aExpansion);
            }
            else
            {
                xSize = aPad.XSizeOnLayer[aLayer];  // Here is surely normal pad, so SizeOnLayer is used
                ySize = aPad.YSizeOnLayer[aLayer];
                cornerRadiusValue = aPad.CornerRadius[aLayer];

                tempContour = new Contour(0);

                if ((xSize > 0) && (ySize > 0))
                {
                    RT_PCB.TShape shape = aPad.ShapeOnLayer[aLayer];
                    switch (shape)
                    {
                        //Square:
                        case RT_PCB.TShape.Rectangular:
                            MakeContour_ForRectangularPad(aPad, tempContour, aExpansion, xSize, ySize);
                            break;
                        //Round:
                        case RT_PCB.TShape.Round:
                            MakeContour_ForRoundedPad(aPad, tempContour, aExpansion, xSize, ySize);
                            break;
                        //Octagonal:
                        case RT_PCB.TShape.Octagonal:
                            MakeContour_ForOctagonalPad(aPad, tempContour, aExpansion, xSize, ySize);
                            break;
                        //RoundRectangle: 
                        case RT_PCB.TShape.RoundedRectangle:
                            // A rounded rectangle at 0 percent corner is drawn as a plain
                            // rectangle, and at 100 percent as a full stadium. Anything else uses
                            // the stored corner radius.
                            if (aPad.CRPercentageEx[aLayer].CompareTo(0d) == 0)
                            {
                                MakeContour_ForRectangularPad(aPad, tempContour, aExpansion, xSize, ySize);
                            }
                            else if (aPad.CRPercentageEx[aLayer].CompareTo(100d) == 0)
                            {
                                MakeContour_ForRoundedPad(aPad, tempContour, aExpansion, xSize, ySize);
                            }
                            else
                            {
                                MakeContour_ForRoundedRectPad(aPad, tempContour, aExpansion, xSize, ySize, cornerRadiusValue);
                            }
                            break;
                    }
                    // Only the pad rotation is applied here. The pad offset was already added
                    // inside the shape builders, so it turns with the pad.
                    ContourHelper.RotateAboutPoint(tempContour, aPad.Rotation, RT_Geometry.Point2D(aPad.x, aPad.y));
                }

                outPoly = CreatePolygonFromContour(tempContour);
                // Clearing is possible because CreatePolygonFromContour kept a copy.
                tempContour.Clear();
            }

            // we need to cull the hole area (Permatives)
            //  preferable to do in one clip per pad
            if ((outPoly != null) && aPad.IsHoleSizeValid())
            {
                // With aWithoutHole, the unexpanded hole is cut out of the pad. Otherwise the
                // hole, grown by the same expansion, is unioned in, so a hole wider than the pad
                // still shows in the outline.
                if (aWithoutHole)
                {
                    tempPolygon = MakeContour_Hole(aPad, aLayer, 0);
                }
                else
                {
                    tempPolygon = MakeContour_Hole(aPad, aLayer, aExpansion);
                }
                if (tempPolygon != null)
                {
                    // The operation runs on a copy, and the copy replaces outPoly only when
                    // SamePolygon reports a change. When nothing changes, the original polygon
                    // object is returned.
                    Polygon tempPolyForCheck = outPoly.Replicate();
                    if (aWithoutHole)
                    {
                        tempPolyForCheck.ClipInside(Tgpc_op.Difference, tempPolygon);
                    }
                    else
                    {
                        tempPolyForCheck.ClipInside(Tgpc_op.Union, tempPolygon);
                    }

                    if (!PolygonClipper.Utils.SamePolygon(outPoly, tempPolyForCheck))
                    {
                        outPoly = tempPolyForCheck;
                    }
                }
            }
            return outPoly;
        }

        protected Polygon DoMakeContour(Fill aFill, int aExpansion, RT_PCB.TV7_LayerWrapper aLayer)
        {
            Contour gpc = new Contour(0);
            // The fill's four corners are read with no expansion, and ExpandGPCPolygon applies a
            // non-zero expansion afterwards.
            gpc.AddVertex(RT_Geometry.Point2D(RectObj_Tools.GetFillBLX(aFill, 0), RectObj_Tools.GetFillBLY(aFill, 0)), true);
            gpc.AddVertex(RT_Geometry.Point2D(RectObj_Tools.GetFillTLX(aFill, 0), RectObj_Tools.GetFillTLY(aFill, 0)), true);
            gpc.AddVertex(RT_Geometry.Point2D(RectObj_Tools.GetFillTRX(aFill, 0), RectObj_Tools.GetFillTRY(aFill, 0)), true);
            gpc.AddVertex(RT_Geometry.Point2D(RectObj_Tools.GetFillBRX(aFill, 0), RectObj_Tools.GetFillBRY(aFill, 0)), true);
            Polygon aPoly = CreatePolygonFromContour(gpc);
            if (aExpansion != 0)
                ExpandGPCPolygon(aPoly, aExpansion);
            return aPoly;
        }
        protected Polygon DoMakeContour(Via aVia, int aExpansion, RT_PCB.TV7_LayerWrapper aLayer, bool aWithoutHole = false)
        {
            // On a plane layer where the via does not use a pad, its plane connection is returned
            // instead of a disc.
            if ((aLayer.IsInternalPlaneLayer()) && (!aVia.UsePadOnPlaneLayers(aLayer)))
            {
                return DoMakeContour_PlaneConnection(aVia, aVia.GetState_PlaneConnectionStyleForLayer(aLayer, true), aExpansion, aLayer);
            }

            int vSize;
            // On MECHANICAL1 the disc uses the hole size. A zero size on any layer falls back to
            // the via's general size.
            if (aLayer == RT_PCB.TLayerConstant.MECHANICAL1)
            {
                vSize = aVia.HoleSize;
            }
            else
            {
                vSize = aVia.SizeOnLayer[aLayer];
            }
            if (vSize == 0)
            {
                vSize = aVia.Size;
            }
            int cornerRadius = vSize / 2 + aExpansion;
            Contour gPCContour = new Contour(0);
            // A full turn from 90 to 450 degrees, with half-step rotation when RotateToHalfStep is
            // on. The radius is half the size plus the expansion.
            AddArcToContour(gPCContour, 90, 450, aVia.x, aVia.y, cornerRadius, aHalfStep: FRotateToHalfStep);
            Polygon aPoly = CreatePolygonFromContour(gPCContour);
            // With aWithoutHole, the unexpanded hole is subtracted from a copy, and the copy is
            // kept only if it differs from the disc.
            if (aWithoutHole && aPoly != null)
            {
                Polygon tempPolygon = MakeContour_Hole(aVia, 0);
                Polygon tempPolyForCheck = null;
                if (tempPolygon != null)
                {
                    tempPolyForCheck = aPoly.Replicate();
                    tempPolyForCheck.ClipInside(Tgpc_op.Difference, tempPolygon);

                    if (!PolygonClipper.Utils.SamePolygon(aPoly, tempPolyForCheck))
                    {
                        aPoly = tempPolyForCheck;
                    }
                }
            }
            return aPoly;
        }

        protected Polygon DoMakeContour(Arc aArc, int aExpansion, RT_PCB.TV7_LayerWrapper aLayer)
        {
            Polygon aPoly;

            Contour gPCContour = new Contour(0);
            double lA = aArc.Angle2 - aArc.Angle1;
            BaseGeometry.NormalizeAngle(ref lA);
            // When the ends lie closer than the stroke width plus twice the expansion and the
            // sweep exceeds 180 degrees, the end caps would overlap. The arc is then drawn as a
            // full annulus instead.
            if (DistanceGeometry.DistPointPoint(aArc.Ex, aArc.Ey, aArc.Sx, aArc.Sy) < aArc.LineWidth + 2 * aExpansion && lA > 180)
            {
                AddArcToContour(gPCContour, 0, 360, aArc.x, aArc.y, aArc.Radius + (aArc.LineWidth) / 2 + aExpansion);
                aPoly = CreatePolygonFromContour(gPCContour);
                // The inner circle shrinks by ArcResolution as well, so that after tessellation it
                // stays inside the true inner edge. It is added as a hole only when its radius is
                // still positive.
                int r = aArc.Radius - (aArc.LineWidth) / 2 - aExpansion - ArcResolution;
                if (r > 0)
                {
                    gPCContour.Clear();
                    gPCContour.SetHole(1);
                    AddArcToContour(gPCContour, 0, 360, aArc.x, aArc.y, r);
                    aPoly.AddContour(gPCContour);
                }
            }
            else
            {
                // The outline has four parts in one loop: the inner edge counter-clockwise from
                // Angle1 to Angle2, a 180-degree cap around the end point, the outer edge
                // clockwise back to Angle1, and a 180-degree cap around the start point. Each cap
                // bulges away from the arc body.
                AddArcToContour(gPCContour, aArc.Angle1, aArc.Angle2, aArc.x, aArc.y, aArc.Radius - (aArc.LineWidth) / 2 - aExpansion - ArcResolution);
                AddArcToContour(gPCContour, aArc.Angle2 - 180, aArc.Angle2, aArc.Ex, aArc.Ey, (aArc.LineWidth) / 2 + aExpansion, aClockwise: true);
                AddArcToContour(gPCContour, aArc.Angle2, aArc.Angle1, aArc.x, aArc.y, aArc.Radius + (aArc.LineWidth) / 2 + aExpansion, aClockwise: true);
                AddArcToContour(gPCContour, aArc.Angle1, aArc.Angle1 - 180, aArc.Sx, aArc.Sy, (aArc.LineWidth) / 2 + aExpansion, aClockwise: true);
                aPoly = CreatePolygonFromContour(gPCContour);
            }
            return aPoly;
        }
        protected Polygon DoMakeContour(PolyRegion aPolyRegion, int aExpansion, RT_PCB.TV7_LayerWrapper aLayer, bool aIsPartOfPad = false)
        {
            Polygon retVal = null;
            if (aPolyRegion == null)
                return retVal;
            // A null region or one with no contours gives null. A zero expansion returns a copy of
            // the region's polygon untouched, without clipping.
            if (aPolyRegion.GeometricPolygon.Count() == 0)
                return retVal;
            retVal = new Polygon(aPolyRegion.GeometricPolygon).Replicate();
            if (aExpansion == 0)
                return retVal;

            if ((fClipActive) && (!aIsPartOfPad))
            {
                // The clip rectangle is applied before growing and only to regions that are not
                // part of a pad, so the expansion works on the clipped outline.
                PerformClip(retVal);
            }

            ExpandGPCPolygon(retVal, aExpansion);
            return retVal;
        }

        protected static Polygon DoMakeContour(Text aText, int aExpansion, RT_PCB.TV7_LayerWrapper aLayer)
        {
            Contour aContour = new Contour(0);
            aContour.AddVertex(RT_Geometry.Point2D(RectObj_Tools.GetFillBLX(aText, aExpansion), RectObj_Tools.GetFillBLY(aText, aExpansion)), true);
            aContour.AddVertex(RT_Geometry.Point2D(RectObj_Tools.GetFillTLX(aText, aExpansion), RectObj_Tools.GetFillTLY(aText, aExpansion)), true);
            aContour.AddVertex(RT_Geometry.Point2D(RectObj_Tools.GetFillTRX(aText, aExpansion), RectObj_Tools.GetFillTRY(aText, aExpansion)), true);
            aContour.AddVertex(RT_Geometry.Point2D(RectObj_Tools.GetFillBRX(aText, aExpansion), RectObj_Tools.GetFillBRY(aText, aExpansion)), true);
            return CreatePolygonFromContour(aContour);
        }

        protected Polygon DoMakeContour(SignalLayerPolygon aPolygon, int aExpansion, RT_PCB.TV7_LayerWrapper aLayer)
        {
            // The polygon's own arc approximation value is used to flatten its shape. The split
            // plane and generic shape overloads pass a fixed 10000.
            Polygon vPoly = PolyToolsGraphicalView.CreateGPCPolygonFromPolygonalShape(aPolygon.Shape, aPolygon.ArcApproximation);
            ExpandGPCPolygon(vPoly, aExpansion);
            return vPoly;
        }

        protected Polygon DoMakeContour(SplitPlane aSplitPlane, int aExpansion, RT_PCB.TV7_LayerWrapper aLayer)
        {
            Polygon vPoly = PolyToolsGraphicalView.CreateGPCPolygonFromPolygonalShape(aSplitPlane.Shape, 10000);
            ExpandGPCPolygon(vPoly, aExpansion);
            return vPoly;
        }

        protected Polygon DoMakeContour(SplitPlane aSplitPlane, int aExpansion, RT_PCB.TV7_LayerWrapper aLayer, bool includeNestedHole)
        {
            Polygon vPoly;

            // With nested holes, the split plane's own polygon representation, holes included, is
            // expanded instead of its bare shape.
            if (!includeNestedHole)
                vPoly = PolyToolsGraphicalView.CreateGPCPolygonFromPolygonalShape(aSplitPlane.Shape, 10000);
            else
                vPoly = new Polygon(aSplitPlane.CreateGPCPolyRepresentation(true, false).GetState_Polygon());

            ExpandGPCPolygon(vPoly, aExpansion);
            return vPoly;
        }

        protected Polygon DoMakeContour(PolygonalShape aPolyShape, int aExpansion, RT_PCB.TV7_LayerWrapper aLayer)
        {
            Polygon vPoly = PolyToolsGraphicalView.CreateGPCPolygonFromPolygonalShape(aPolyShape, 10000);
            ExpandGPCPolygon(vPoly, aExpansion);
            return vPoly;
        }

        /// <summary> create octagonal clipping contour for arc object
        /// </summary>
        /// <param name="aArc">input arc object</param>
        /// <param name="aExpansion">clearance value(Layer Expansion or Solder Mask Expansion)</param>
        /// <param name="aLayer">layer information which is being focused</param>
        protected static Polygon DoMakeClippingContour(Arc aArc, int aExpansion, RT_PCB.TV7_LayerWrapper aLayer)
        {
            // Builds an eight-sided outline around a stroked arc. endPoint[i] receives the
            // farthest point of the arc, grown by half its width and the expansion, along
            // direction i of eight directions spaced 45 degrees apart. A null arc returns null.
            RT_PCB.TCoordPointWrapper[] endPoint = new RT_PCB.TCoordPointWrapper[8];
            if (aArc == null)
            {
                return null;
            }

            // find the extreme point of the arc in each of the 8 directions
            void MakeOctagon()
            {
                RT_PCB.TCoordPointWrapper vCenter = RT_PCB.TCoordPointWrapper.FactoryCreate(aArc.x, aArc.y);
                RT_PCB.TCoordPointWrapper vPoint;
                int vRadius = aArc.Radius;
                // The half width rounds up before the expansion is added; width 101 gives 51.
                int vHalfWidth = aExpansion + (aArc.LineWidth + 1) / 2;
                double a1 = NormalizeDegrees(aArc.Angle1);
                double a2 = NormalizeDegrees(aArc.Angle2);
                // Angles less than 0.01 degrees apart are treated as one, which DegreeIntersect
                // then reads as a full circle.
                if (Math.Abs(a2 - a1) < 0.01)
                {
                    a2 = a1;
                }

                bool DegreeIntersect(double aDirection)
                {
                    bool retVal;
                    // When a2 is below a1 the sweep crosses 0 degrees. Example: a1 300 and a2 60
                    // count direction 0 as inside and direction 90 as outside. The comparisons are
                    // strict, so a direction exactly on an end angle counts as outside.
                    if (a2 < a1)
                    {
                        retVal = aDirection > a1 || aDirection < a2;
                    }
                    else if (a2 > a1)
                    {
                        retVal = aDirection > a1 && aDirection < a2;
                    }
                    else
                    {
                        retVal = true;
                    }
                    return retVal;
                }

                for (int i = 0; i <= 7; i++)
                {
                    vPoint = vCenter;
                    int vDistance = vHalfWidth;
                    // A direction inside the sweep reaches the arc's rim, so the centre is moved
                    // by radius plus half width. Otherwise the nearer end point, judged by angular
                    // distance to each end angle, is moved by the half width alone.
                    if (DegreeIntersect(45.0 * i))
                    {
                        vDistance = vRadius + vHalfWidth;
                    }
                    else if (AngularDistance(45.0 * i, a1) < AngularDistance(45.0 * i, a2))
                    {
                        vPoint = aArc.GetStartPoint();
                    }
                    else
                    {
                        vPoint = aArc.GetEndPoint();
                    }
                    endPoint[i] = OffsetPointInDirection(vPoint, i, vDistance);
                }
            }

            // corner of the octagon between two neighbouring directions
            RT_PCB.TCoordPointWrapper GetOctagonalPoint(int i)
            {
                int dirX1;
                int dirY1, dirY2;
                int value_0, value_1, value_2, value_3;
                RT_PCB.TCoordPointWrapper retVal = default(RT_PCB.TCoordPointWrapper);
                // Always pairs one even direction i with an odd neighbour dirX1: i and i+1 when i
                // is even, or i and i+1 (wrapping 7 to 0) when i is odd. value_0 and value_3 are
                // dot products of each direction's extreme point with its direction vector, and
                // each corner coordinate is taken from them depending on which component of the
                // even direction is zero.
                if ((i % 2) == 0)
                {
                    dirX1 = i + 1;
                }
                else
                {
                    dirX1 = i;
                    i = i + 1;
                    i = i % 8;
                }
                dirY1 = GeomUtils.RegularDir[i].x;
                dirY2 = GeomUtils.RegularDir[i].y;
                value_0 = dirY1 * endPoint[i].x + dirY2 * endPoint[i].y;
                value_1 = GeomUtils.RegularDir[dirX1].x;
                value_2 = GeomUtils.RegularDir[dirX1].y;
                value_3 = value_1 * endPoint[dirX1].x + value_2 * endPoint[dirX1].y;
                value_1 = value_1 - dirY1;
                value_2 = value_2 - dirY2;
                value_3 = value_3 - value_0;
                if ((dirY1 == 0))
                {
                    retVal.x = value_3 * value_1;
                }
                else
                {
                    retVal.x = value_0 * dirY1;
                }
                if ((dirY2 == 0))
                {
                    retVal.y = value_3 * value_2;
                }
                else
                {
                    retVal.y = value_0 * dirY2;
                }
                return retVal;
            }

            void MakeOctagonalContour(Contour aContour)
            {
                RT_PCB.TCoordPointWrapper vPoint;
                RT_PCB.TCoordPointWrapper vFirstPoint = default(RT_PCB.TCoordPointWrapper);
                RT_PCB.TCoordPointWrapper vPreviousPoint = default(RT_PCB.TCoordPointWrapper);
                // A corner equal to the previous one or to the first is skipped, so collapsed
                // sides add no duplicate vertex. The first corner is appended again at the end to
                // close the loop.
                for (int vEndNumber = 0; vEndNumber <= 7; vEndNumber++)
                {
                    vPoint = GetOctagonalPoint(vEndNumber);
                    if (vEndNumber == 0)
                    {
                        vFirstPoint = vPoint;
                    }
                    else if ((vPoint == vPreviousPoint) || (vPoint == vFirstPoint))
                    {
                        // same point as before, skip
                        continue;
                    }
                    vPreviousPoint = vPoint;
                    aContour.AddVertex(RT_Geometry.Point2D(vPoint.x, vPoint.y), true);
                }
                aContour.AddVertex(RT_Geometry.Point2D(vFirstPoint.x, vFirstPoint.y), true);
            }

            MakeOctagon();
            Contour aContour = new Contour(0);
            MakeOctagonalContour(aContour);
            return CreatePolygonFromContour(aContour);
        }

        private Polygon MakeContour(SplitPlane aSplitPlane, int aExpansion, RT_PCB.TV7_LayerWrapper aLayer, bool includeNestedHole)
        {
            // Forwards to the split plane overload that can include nested holes.
            return DoMakeContour(aSplitPlane, aExpansion, aLayer, includeNestedHole);
        }

        private Polygon MakeContour(Container prims, int aExpansion, RT_PCB.TV7_LayerWrapper aLayer)
        {
            List<Polygon> polygons = new List<Polygon>();

            using (var iterator = prims.CreateIterator())
            {
                // Every primitive in the container goes through the virtual MakeContour, so
                // subclasses affect each element. Null or empty results are left out of the union.
                Primitive aPrim = (Primitive)iterator.First();

                while (aPrim != null)
                {
                    Polygon gpc = MakeContour(aPrim, aExpansion, aLayer);

                    if (gpc?.Count() > 0)
                    {
                        // Part of the union
                        polygons.Add(gpc);
                    }

                    aPrim = (Primitive)iterator.Next();
                }

            }

            // All collected outlines are merged in one batch union rather than one at a time.
            return PolygonClipperService.Instance.BatchUnionPolygon(polygons.ToArray());
        }

        private Polygon MakeContour(PolygonalShape aShape, int aExpansion, RT_PCB.TV7_LayerWrapper aLayer)
        {
            return DoMakeContour(aShape, aExpansion, aLayer);
        }

        #region Static methods GPCContourCreation
        //
        // Generates a clipping contour for an arc
        //
        private static Polygon MakeClippingContour(Primitive aPrim, int aExpansion, RT_PCB.TV7_LayerWrapper aLayer)
        {
            // Only arcs have a clipping outline here; any other primitive returns null.
            if (Adapter_Base.TBaseAdapter.CreateAdapter(aPrim) is RT_PCB.IPCB_Arc)
            {
                return DoMakeClippingContour((Arc)aPrim, aExpansion, aLayer);
            }
            else
            {
                return null;
            }
        }

        private static void MakeContour_AddSquare(Contour aContour, int xc, int yc, int axSize, int aySize, int aExpansion = 0)
        {
            // Half extents grow by the expansion. If either one drops to zero or below, for
            // example a negative expansion larger than half the size, nothing is added and the
            // contour stays empty.
            axSize = axSize / 2 + aExpansion;
            aySize = aySize / 2 + aExpansion;
            if (axSize > 0 && aySize > 0)
            {
                aContour.AddVertex(RT_Geometry.Point2D(xc - axSize, yc - aySize), true);
                aContour.AddVertex(RT_Geometry.Point2D(xc + axSize, yc - aySize), true);
                aContour.AddVertex(RT_Geometry.Point2D(xc + axSize, yc + aySize), true);
                aContour.AddVertex(RT_Geometry.Point2D(xc - axSize, yc + aySize), true);
            }
        }

        private void MakeContour_AddSlot(Contour aContour, int xc, int yc, int axSize, int aySize, int aExpansion = 0, bool aHalfStep = false)
        {
            int firstX, firstY, secondX, secondY, radius;
            // Same stadium rule as MakeContour_ForRoundedPad but around an explicit centre.
            // Half-step rotation applies only when both sizes are equal. A radius that is zero or
            // negative after the expansion adds nothing.
            if (axSize >= aySize)
            {
                bool halfStep = aHalfStep && (axSize == aySize);
                radius = aySize / 2;
                firstX = xc - axSize / 2 + radius;
                firstY = yc;
                secondX = xc + axSize / 2 - radius;
                secondY = yc;
                radius += aExpansion;
                if (radius > 0)
                {
                    AddArcToContour(aContour, 90, 270, firstX, firstY, radius, aHalfStep: halfStep);
                    AddArcToContour(aContour, 270, 90, secondX, secondY, radius, aHalfStep: halfStep);
                }
            }
            else
            {
                radius = axSize / 2;
                firstX = xc;
                firstY = yc - aySize / 2 + radius;
                secondX = xc;
                secondY = yc + aySize / 2 - radius;
                radius += aExpansion;
                if (radius > 0)
                {
                    AddArcToContour(aContour, 180, 0, firstX, firstY, radius);
                    AddArcToContour(aContour, 0, 180, secondX, secondY, radius);
                }
            }
        }

        /// <summary>
        /// Counter-clockwise tessellation shared by most builders in this class; clockwise requests
        /// go to AddArcCWToContour. Grid vertices lie at minR, so the polygon encloses the arc and
        /// stands off it by at most the arc resolution.
        /// </summary>
        private void AddArcToContour(Contour aContour, double startAngle, double endAngle, int cx, int cy, int radius, bool aClockwise = false, bool aHalfStep = false)
        {
            if (aClockwise)
            {
                AddArcCWToContour(aContour, startAngle, endAngle, cx, cy, radius, aHalfStep);
                return;
            }

            // calc step in degrees
            double stepInDeg;
            if (FArcResolution < radius)
            {
                stepInDeg = Math.Acos(radius / (radius + FArcResolution * 1.0)) * 180 / Math.PI * 2;
            }
            else
            {
                stepInDeg = 90;
            }
            // The end is wrapped forward when it lies before the start. Example: 270 to 90 becomes
            // 270 to 450. Equal angles are not wrapped, which gives a zero sweep.
            if (startAngle > endAngle)
                endAngle += 360;
            stepInDeg = 45.0 / Math.Ceiling(45.0 / stepInDeg);

            // calc minimal radius to pass angle between steps
            int minR = (int)Math.Round(radius / BaseGeometry.DegreeCos(stepInDeg / 2));

            // set range of point filled with step
            double halfStep = stepInDeg / 2;
            double offset = 0.0;
            if (aHalfStep)
                offset = halfStep;
            // The first grid angle is the start rounded up and the last is the end rounded down.
            // Example: step 45 and an arc from 100 to 270 give sr 135 and er 270.
            double sr = Math.Ceiling((startAngle - 1e-10) / stepInDeg) * stepInDeg;
            double er = Math.Floor((endAngle + 1e-10) / stepInDeg) * stepInDeg;

            // start part
            double a;
            int x, y;
            x = y = 0;
            if (!Melnotro.Pcb.Common.Utility.SameValue(sr, startAngle, 1e-10))
            {
                // The off-grid start gets its own vertex. In the example, a = |135 - 100 - 22.5| =
                // 12.5, so r 1000 gives a radius of 1000/cos 12.5 ≈ 1024. That puts the point on
                // the tangent edge that ends at the 135-degree vertex.
                a = Math.Abs(sr - startAngle - halfStep);
                int rTemp = (int)Math.Round(radius / BaseGeometry.DegreeCos(a));
                AngleToPoint(startAngle + offset, ref x, ref y, cx, cy, rTemp);
                aContour.AddVertex(RT_Geometry.Point2D(x, y), true);
            }
            a = sr;

            //middle part
            while (a <= (er + 1e-10))
            {
                AngleToPoint(a + offset, ref x, ref y, cx, cy, minR);
                aContour.AddVertex(RT_Geometry.Point2D(x, y), true);
                a += stepInDeg;
            }

            // end part
            if (!Melnotro.Pcb.Common.Utility.SameValue(er, endAngle, 1e-10))
            {
                a = Math.Abs(endAngle - er - halfStep);
                int rTemp = (int)Math.Round(radius / BaseGeometry.DegreeCos(a));
                AngleToPoint(endAngle + offset, ref x, ref y, cx, cy, rTemp);
                aContour.AddVertex(RT_Geometry.Point2D(x, y), true);
            }
        }

        /// <summary>
        /// Appends an arc to a polygon contour in radians. tessBounds chooses whether the polygon
        /// encloses the arc, lies inside it or straddles it, and the resolution is never taken
        /// below 100. The exact start and end points are always on the true radius.
        /// </summary>
        public void AddArcToPolyContour(Contour aContour, double startAngle, double endAngle, int cx, int cy, int radius, bool aClockwise, TArcTessBounds tessBounds)
        {
            void AddVertex(RT_Geometry.TPoint2D pt1)
            {
                // Coordinates are truncated toward zero, not rounded.
                aContour.AddVertex(RT_Geometry.Point2D((int)Math.Truncate(pt1.x), (int)Math.Truncate(pt1.y)), true);
            }

            RT_Geometry.TPoint2D GetVertex(int n)
            {
                return aContour.GetVertex(n);
            }

            float resolution = Math.Max(100, FArcResolution);
            startAngle = startAngle * Math.PI / 180;
            endAngle = endAngle * Math.PI / 180;
            if (aClockwise)
            {
                // The end is moved by whole turns until it lies on the requested side of the
                // start: at or below it for clockwise, at or above it for counter-clockwise.
                while (startAngle < endAngle)
                    endAngle -= 2 * GeomUtils.Pi;
            }
            else
            {
                while (startAngle > endAngle)
                    endAngle += 2 * GeomUtils.Pi;
            }

            double sweep = Math.Abs(endAngle - startAngle);
            int segmentCount = 0;
            double step = sweep;
            double tessRadius = radius;
            double innerRadius, outerRadius, cosHalfStep;
            switch (tessBounds)
            {
                case TArcTessBounds.atbCenter:
                    // Straddling mode: the step comes from the band between r - res and r + res.
                    // The vertex radius 2r/(1+cos(step/2)) places vertices outside the arc and
                    // chord midpoints inside it by the same amount, r(1 - cos(step/2))/(1 +
                    // cos(step/2)).
                    innerRadius = radius - resolution;
                    if (innerRadius > 0)
                    {
                        outerRadius = radius + resolution;
                        step = 2 * Math.Acos(innerRadius / outerRadius);
                        // The segment count is rounded up to a multiple of 4 and the step is
                        // spread evenly over the sweep. Example: r 1000, res 100 and a quarter
                        // turn in outside mode give a raw step of 0.86 rad, hence 4 segments of
                        // π/8.
                        segmentCount = (int)Math.Ceiling(sweep / step * 0.25) * 4;
                        step = sweep / segmentCount;
                        cosHalfStep = Math.Cos(0.5 * step);
                        cosHalfStep = (radius - radius * cosHalfStep) / (1 + cosHalfStep);
                        tessRadius = radius + cosHalfStep;
                    }
                    break;
                case TArcTessBounds.atbOutside:
                    // Enclosing mode: vertices at r/cos(step/2) make every edge touch the circle.
                    outerRadius = radius + resolution;
                    if (outerRadius > 0)
                    {
                        step = 2 * Math.Acos(radius / outerRadius);
                        segmentCount = (int)Math.Ceiling(sweep / step * 0.25) * 4;
                        step = sweep / segmentCount;
                        tessRadius = radius / Math.Cos(0.5 * step);
                    }
                    break;
                case TArcTessBounds.atbInside:
                    // Inside mode: vertices lie on the circle, so the chords fall inside by at
                    // most the resolution. If the radius is no larger than the resolution, no
                    // segments are made in this mode or in straddling mode, and the arc becomes
                    // the single chord from start to end.
                    innerRadius = radius - resolution;
                    if (innerRadius > 0)
                    {
                        step = 2 * Math.Acos(innerRadius / radius);
                        segmentCount = (int)Math.Ceiling(sweep / step * 0.25) * 4;
                        step = sweep / segmentCount;
                        tessRadius = radius;
                    }
                    break;
            }
            // The step takes the sign of the sweep, so clockwise arcs step downward.
            step *= Math.Sign(endAngle - startAngle);

            RT_Geometry.TPoint2D point = default(RT_Geometry.TPoint2D);
            point.x = Math.Cos(startAngle) * radius + cx;
            point.y = Math.Sin(startAngle) * radius + cy;
            // The start point is skipped when it lies within √2 units (squared distance 2 or less)
            // of the contour's last vertex, which stops chained arcs from doubling their shared
            // point.
            if (aContour.Count() == 0)
            {
                AddVertex(point);
            }
            else if (RT_Geometry.Sub(GetVertex(aContour.Count() - 1), point).LenSqr() > 2)
            {
                AddVertex(point);
            }

            // Vertices sit at the middle of each step, starting half a step in, and the exact end
            // point follows them.
            double angle = startAngle + step * 0.5;
            for (int i = 0; i < segmentCount; i++)
            {
                point.x = Math.Cos(angle) * tessRadius + cx;
                point.y = Math.Sin(angle) * tessRadius + cy;
                AddVertex(point);
                angle += step;
            }

            point.x = Math.Cos(endAngle) * radius + cx;
            point.y = Math.Sin(endAngle) * radius + cy;
            // The end point is added only if it is more than √2 units from the last vertex
            // written.
            if (RT_Geometry.Sub(GetVertex(aContour.Count() - 1), point).LenSqr() > 2)
            {
                AddVertex(point);
            }
        }
        #endregion

        #region Get method of whole member property
        /// <summary>
        /// get resolution of arc calculation
        /// </summary>
        /// <returns>the degree of accuracy when making arc</returns>
        protected int GetState_ArcResolution()
        {
            // Returns the current arc resolution, which the setter keeps non-zero.
            return FArcResolution;
        }
        #endregion Get method of whole member property
        #region Set method of whole member property
        /// <summary> set resolution of approximation
        /// </summary>
        /// <param name="value">arc resolution value</param>
        protected void SetState_ArcResolution(int value)
        {
            // Zero means use the default, so FArcResolution never stays 0 and the step
            // calculations always have a positive resolution.
            FArcResolution = value;
            if (FArcResolution == 0)
            {
                FArcResolution = SegmentDisjointTests.cDefaultArcResolution;
            }
        }
        #endregion Set method of whole member property

        #region ContourMaker setting method
        /// <summary> constructor
        /// </summary>
        public ContourMaker() : this(SegmentDisjointTests.cDefaultArcResolution)
        {
        }

        public ContourMaker(int anArcResolution)
        {
            // Goes through the property setter, so a resolution of 0 also becomes the default
            // here.
            ArcResolution = anArcResolution;
            FRotateToHalfStep = false;
        }


        public static ContourMaker CreateContourMaker(bool aWithCache)
        {
            // With caching requested, a CachingContourMaker is returned through this class's type;
            // otherwise a plain maker with the default resolution.
            if (aWithCache)
            {
                return new CachingContourMaker();
            }
            else
            {
                return new ContourMaker();
            }
        }
        #endregion

        #region contour Make Method
        public static Polygon CreatePolygonFromContour(Contour aContour)
        {
            Polygon aGPC = new Polygon(0);
            // Side effect: the caller's contour is marked as a filled outline. The polygon stores
            // a copy, so the caller may clear or reuse the contour.
            aContour.SetHole(0);
            aGPC.AddContour(aContour.Replicate());
            return aGPC;
        }

        public void ExpandGPCPolygon(Polygon aPoly, int aExpansion)
        {
            Polygon shapeResult = null;

            // A polygon with several contours has each one expanded on its own and the results
            // unioned; empty results are dropped. A single contour goes straight through.
            if (aPoly.Count() > 1)
            {
                List<Polygon> polygons = new List<Polygon>();
                shapeResult = new Polygon(0);
                // expand each contour separately and union the results

                for (int i = 0, iCount = aPoly.Count(); i < iCount; i++)
                {
                    Polygon contourPoly = new Polygon(0);
                    contourPoly.AddContour(aPoly.GetContour(i).Replicate());
                    Polygon result = CreatePolyFromExpandedSegments(contourPoly, aExpansion);

                    if (result.Count() > 0)
                        polygons.Add(result);
                }

                var tempResult = PolygonClipperService.Instance.BatchUnionPolygon(polygons.ToArray());
                shapeResult = tempResult;
            }
            else
            {
                // generation of expand gpc
                shapeResult = CreatePolyFromExpandedSegments(aPoly, aExpansion);
            }

            // A positive expansion adds the edge band, growing the shape; otherwise the band is
            // removed. Example: a 1000 square with +100 becomes 1200 with corners rounded to 100,
            // and with -100 it becomes an 800 square.
            if (aExpansion > 0)
            {
                aPoly.ClipInside(Tgpc_op.Union, shapeResult);
            }
            else
            {
                // excess area deletion
                aPoly.ClipInside(Tgpc_op.Difference, shapeResult);
            }
        }

        private Polygon MakeContour_FromBoundaryWithWidth(Polygon aPoly, int aWidth)
        {
            // Returns only the band of stadiums around the boundary edges, 2·|aWidth| wide and
            // centred on the outline, without combining it with the shape.
            return CreatePolyFromExpandedSegments(aPoly, aWidth);
        }
        #endregion

        #region ClipMethod
        private void BeginClipping()
        {
            // Turns the clip on for later region contours. The rectangle itself comes from
            // SetClippingRegion.
            fClipActive = true;
        }

        private void SetClippingRegion(int lx, int ly, int hx, int hy)
        {
            // Low and high corners of the clip rectangle. PerformClip reads them as given, so lx
            // and ly are expected to be the smaller values.
            fClipLx = lx;
            fClipLy = ly;
            fClipHx = hx;
            fClipHy = hy;
        }

        private void EndClipping()
        {
            // Turns clipping off; the stored rectangle stays as it was.
            fClipActive = false;
        }
        #endregion

        /// <summary> Generate contour for hole part of pad or via
        /// </summary>
        private Polygon MakeContour_Hole(Primitive aPrim, RT_PCB.TV7_LayerWrapper aLayer, int aExpansion)
        {
            Polygon retVal = null;
            // Vias are tested first, then pads. Any other primitive gives null.
            if (Adapter_Base.TBaseAdapter.CreateAdapter(aPrim) is RT_PCB.IPCB_Via)
            {
                retVal = DoMakeContour_Hole((Via)aPrim, aExpansion);
            }
            else if (Adapter_Base.TBaseAdapter.CreateAdapter(aPrim) is RT_PCB.IPCB_Pad)
            {
                retVal = DoMakeContour_Hole((Pad)aPrim, aLayer, aExpansion);
            }
            return retVal;
        }

        /// <summary> get hole of pad or via
        /// </summary>
        /// <param name="aPrim">Pad/via primitive on layer</param>
        /// <param name="aExpansion">Layer</param>
        public Polygon MakeContour_Hole(Primitive aPrim, int aExpansion)
        {
            // Uses no specific layer, so counter holes fall back to their x and y hole sizes.
            return MakeContour_Hole(aPrim, (RT_PCB.TV7_LayerWrapper)RT_PCB.TLayerPartition.Invalid, aExpansion);
        }

        public virtual Polygon MakeContour_PlaneConnection(Primitive aPrim, RT_PCB.TPlaneConnectionStyle aStyle, int aExpansion, RT_PCB.TV7_LayerWrapper aLayer, bool aRebuildCache = false)
        {
            Polygon retPoly = null;
            // Chooses by the runtime class rather than by adapter interface. Primitives other than
            // vias and pads give null.
            if (aPrim is Via)
            {
                retPoly = DoMakeContour_PlaneConnection((Via)aPrim, aStyle, aExpansion, aLayer, aRebuildCache);
            }
            else if (aPrim is Pad)
            {
                retPoly = DoMakeContour_PlaneConnection((Pad)aPrim, aStyle, aExpansion, aLayer, aRebuildCache);
            }
            return retPoly;
        }

        public virtual Polygon MakeContour_PlaneReliefSpokes(Primitive aPrim, int aExpansion, RT_PCB.TV7_LayerWrapper aLayer, bool aRebuildCache = false)
        {
            Polygon retPoly = null;
            // Relief spoke outline for a via or pad; any other primitive returns null.
            if (aPrim is Via)
            {
                retPoly = DoMakeContour_ReliefSpokes((Via)aPrim, aExpansion, aLayer, aRebuildCache);
            }
            else if (aPrim is Pad)
            {
                retPoly = DoMakeContour_ReliefSpokes((Pad)aPrim, aExpansion, aLayer, aRebuildCache);
            }
            return retPoly;
        }

        /// <summary> Get DXP contour without hole on the specific layer
        /// </summary>
        /// <param name="aPrim">primitive instance (for pad/via)</param>
        public virtual Polygon MakeContour_WithoutHole(Primitive aPrim, int aExpansion, RT_PCB.TV7_LayerWrapper aLayer)
        {
            Polygon retPoly;
            // Pads and vias are built with their hole cut out. Other primitives take the normal
            // MakeContour path.
            if (Adapter_Base.TBaseAdapter.CreateAdapter(aPrim) is RT_PCB.IPCB_Pad)
            {
                retPoly = DoMakeContour((Pad)aPrim, aExpansion, aLayer, true);
            }
            else if (Adapter_Base.TBaseAdapter.CreateAdapter(aPrim) is RT_PCB.IPCB_Via)
            {
                retPoly = DoMakeContour((Via)aPrim, aExpansion, aLayer, true);
            }
            else
            {
                retPoly = MakeContour(aPrim, aExpansion, aLayer);
            }
            return retPoly;
        }

        /// <summary> get contour of object which is on specified layer
        /// </summary>
        /// <param name="aPrim">primitive instance (Track,Via, etc.)</param>
        /// <param name="aExpansion">expand value</param>
        /// <param name="aLayer">layer</param>
        public virtual Polygon MakeContour(Primitive aPrim, int aExpansion, RT_PCB.TV7_LayerWrapper aLayer)
        {
            Polygon retPoly = null;
            // Tries each adapter interface in turn and casts to the matching wrapper class. An
            // adapter is created for every test, and a primitive matching none of them returns
            // null.
            if (Adapter_Base.TBaseAdapter.CreateAdapter(aPrim) is RT_PCB.IPCB_Track)
            {
                retPoly = DoMakeContour((Track)aPrim, aExpansion, aLayer);
            }
            else if (Adapter_Base.TBaseAdapter.CreateAdapter(aPrim) is RT_PCB.IPCB_Arc)
            {
                retPoly = DoMakeContour((Arc)aPrim, aExpansion, aLayer);
            }
            else if (Adapter_Base.TBaseAdapter.CreateAdapter(aPrim) is RT_PCB.IPCB_Fill)
            {
                retPoly = DoMakeContour((Fill)aPrim, aExpansion, aLayer);
            }
            else if (Adapter_Base.TBaseAdapter.CreateAdapter(aPrim) is RT_PCB.IPCB_Pad)
            {
                retPoly = DoMakeContour((Pad)aPrim, aExpansion, aLayer);
            }
            else if (Adapter_Base.TBaseAdapter.CreateAdapter(aPrim) is RT_PCB.IPCB_Via)
            {
                retPoly = DoMakeContour((Via)aPrim, aExpansion, aLayer);
            }
            else if (Adapter_Base.TBaseAdapter.CreateAdapter(aPrim) is RT_PCB.IPCB_Region)
            {
                retPoly = DoMakeContour((PolyRegion)aPrim, aExpansion, aLayer);
            }
            else if (Adapter_Base.TBaseAdapter.CreateAdapter(aPrim) is RT_PCB.IPCB_Text)
            {
                retPoly = DoMakeContour((Text)aPrim, aExpansion, aLayer);
            }
            else if (Adapter_Base.TBaseAdapter.CreateAdapter(aPrim) is RT_PCB.IPCB_Polygon)
            {
                retPoly = DoMakeContour((SignalLayerPolygon)aPrim, aExpansion, aLayer);
            }
            else if (Adapter_Base.TBaseAdapter.CreateAdapter(aPrim) is RT_PCB.IPCB_SplitPlane)
            {
                retPoly = DoMakeContour((SplitPlane)aPrim, aExpansion, aLayer);
            }
            return retPoly;
        }


        protected virtual Polygon DoMakeContour_ForCustomShapePad(Pad aPad, RT_PCB.TV7_LayerWrapper aLayer, int aExpansion)
        {
            // The custom shape's source primitive is extracted for the layer and disposed of in
            // the finally block whatever happens.
            Primitive pSourcePrim = aPad.ExtractPrimitiveOnLayer(aLayer, false);
            Polygon contourPoly = null;

            if (pSourcePrim != null)
            {
                try
                {
                    switch (pSourcePrim.ObjectID)
                    {
                        // For an arc source the outline is a round pad built from the pad's own
                        // sizes, turned by the pad rotation; the arc's geometry is not read.
                        case RT_PCB.TObjectId.eArcObject:
                            int xSize = aPad.XSizeOnLayer[aLayer];
                            int ySize = aPad.YSizeOnLayer[aLayer];
                            Contour tempContour = new Contour(0);
                            if ((xSize > 0) && (ySize > 0))
                            {
                                MakeContour_ForRoundedPad(aPad, tempContour, aExpansion, xSize, ySize);
                            }
                            ContourHelper.RotateAboutPoint(tempContour, aPad.Rotation, RT_Geometry.Point2D(aPad.x, aPad.y));
                            contourPoly = CreatePolygonFromContour(tempContour);
                            tempContour.Clear();
                            break;
                        case RT_PCB.TObjectId.eRegionObject:
                            // A region source is passed as part of a pad, so the clip rectangle is
                            // never applied to it. Other source kinds leave the result null.
                            contourPoly = DoMakeContour((PolyRegion)pSourcePrim, aExpansion, aLayer, true);
                            break;

                    }
                }
                finally
                {
                    if (pSourcePrim != null)
                    {
                        pSourcePrim.Dispose();
                    }
                }
            }
            return contourPoly;
        }
        public static TRoundRectDescription GetHoleDescription(Primitive aPrim)
        {
            TRoundRectDescription retVal = default(TRoundRectDescription);
            // A via is described by its centre and hole size. A pad is described according to its
            // hole type. Any other primitive gets a zero-size description at the origin, and a pad
            // with an unlisted hole type gets the default value.
            if ((aPrim is Via))
            {
                Via aVia = (Via)aPrim;
                retVal = new TRoundRectDescription(RT_PCB.TCoordPointWrapper.FactoryCreate(aVia.x, aVia.y), aVia.HoleSize);
            }
            else
                if ((aPrim is Pad))
            {
                Pad aPad = (Pad)aPrim;
                switch (aPad.HoleType)
                {
                    case RT_PCB.TExtendedHoleType.ETHT_Round:
                        retVal = new TRoundRectDescription(RT_PCB.TCoordPointWrapper.FactoryCreate(aPad.x, aPad.y), aPad.HoleSize);
                        break;
                    case RT_PCB.TExtendedHoleType.ETHT_Square:
                        if ((aPad.GetHoleXSize() == aPad.GetHoleYSize()))
                        {
                            retVal = new TRoundRectDescription(RT_PCB.TCoordPointWrapper.FactoryCreate(aPad.x, aPad.y), aPad.Rotation + aPad.HoleRotation, aPad.HoleSize);
                        }
                        else
                        {
                            retVal = new TRoundRectDescription(RT_PCB.TCoordPointWrapper.FactoryCreate(aPad.x, aPad.y), aPad.Rotation + aPad.HoleRotation, aPad.GetHoleXSize(), aPad.GetHoleYSize());
                        }
                        break;
                    case RT_PCB.TExtendedHoleType.ETHT_Slot:
                        // A slot's corner radius is half of its shorter side. Example: 1200 by 400
                        // gives 200.
                        retVal = new TRoundRectDescription(RT_PCB.TCoordPointWrapper.FactoryCreate(aPad.x, aPad.y), aPad.Rotation + aPad.HoleRotation, aPad.GetHoleXSize(), aPad.GetHoleYSize(), Math.Min(aPad.GetHoleXSize(), aPad.GetHoleYSize()) / 2);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                retVal = new TRoundRectDescription(RT_PCB.TCoordPointWrapper.FactoryCreate(0, 0), 0);
            }
            return retVal;
        }
        public static TRoundRectDescription GetHoleDescriptionByLayer(Primitive aPrim, RT_PCB.TV7_LayerWrapper aLayer)
        {
            TRoundRectDescription retVal = default(TRoundRectDescription);
            // Like GetHoleDescription, but round holes and equal-sided square or slot holes take
            // the hole size for the given layer. Unequal square and slot holes use their x and y
            // hole sizes with no corner radius argument.
            if ((aPrim is Via))
            {
                Via aVia = (Via)aPrim;
                retVal = new TRoundRectDescription(RT_PCB.TCoordPointWrapper.FactoryCreate(aVia.x, aVia.y), aVia.HoleSize);
            }
            else
                if ((aPrim is Pad))
            {
                Pad aPad = (Pad)aPrim;
                switch (aPad.HoleType)
                {
                    case RT_PCB.TExtendedHoleType.ETHT_Round:
                        retVal = new TRoundRectDescription(RT_PCB.TCoordPointWrapper.FactoryCreate(aPad.x, aPad.y), aPad.HoleSizeOnLayer[aLayer]);
                        break;
                    case RT_PCB.TExtendedHoleType.ETHT_Square:
                        if ((aPad.GetHoleXSize() == aPad.GetHoleYSize()))
                        {
                            retVal = new TRoundRectDescription(RT_PCB.TCoordPointWrapper.FactoryCreate(aPad.x, aPad.y), aPad.Rotation + aPad.HoleRotation, aPad.HoleSizeOnLayer[aLayer]);
                        }
                        else
                        {
                            retVal = new TRoundRectDescription(RT_PCB.TCoordPointWrapper.FactoryCreate(aPad.x, aPad.y), aPad.Rotation + aPad.HoleRotation, aPad.GetHoleXSize(), aPad.GetHoleYSize());
                        }
                        break;
                    case RT_PCB.TExtendedHoleType.ETHT_Slot:
                        if ((aPad.GetHoleXSize() == aPad.GetHoleYSize()))
                        {
                            retVal = new TRoundRectDescription(RT_PCB.TCoordPointWrapper.FactoryCreate(aPad.x, aPad.y), aPad.Rotation + aPad.HoleRotation, aPad.HoleSizeOnLayer[aLayer], aPad.HoleSizeOnLayer[aLayer], aPad.HoleSizeOnLayer[aLayer] / 2);
                        }
                        else
                        {
                            retVal = new TRoundRectDescription(RT_PCB.TCoordPointWrapper.FactoryCreate(aPad.x, aPad.y), aPad.Rotation + aPad.HoleRotation, aPad.GetHoleXSize(), aPad.GetHoleYSize());
                        }
                        break;
                    default:
                        break;
                }
            }
            else
            {
                retVal = new TRoundRectDescription(RT_PCB.TCoordPointWrapper.FactoryCreate(0, 0), 0);
            }
            return retVal;
        }

        #region Angle and offset helpers

        /// <summary> Normalize an angle in degrees to the range [0, 360)
        /// </summary>
        internal static double NormalizeDegrees(double value)
        {
            // Maps any angle into [0, 360). Example: -90 becomes 270 and 720 becomes 0.
            return (value - System.Math.Floor(value / 360) * 360);
        }

        /// <summary> Smallest angle in degrees between two directions
        /// </summary>
        internal static double AngularDistance(double a1, double a2)
        {
            // The difference is folded to the short way round. Example: 350 and 10 give 20.
            // Callers here pass angles within one turn, so the difference stays below 360.
            double diff = Math.Abs(a1 - a2);
            if (diff > 180)
            {
                diff = 360 - diff;
            }
            return diff;
        }

        /// <summary> Offset a point by a scaled direction, rounding away from the origin
        /// </summary>
        internal static RT_PCB.TCoordPointWrapper OffsetPointScaled(RT_PCB.TCoordPointWrapper from1, double x, double y, int r3)
        {
            RT_PCB.TCoordPointWrapper retVal;
            retVal = from1;
            // Each component is rounded away from zero, so the moved point is never pulled short.
            // Example: -0.7071 times 100 gives -71, and +0.7071 times 100 gives +71.
            if (x < 0.0)
            {
                retVal.x = retVal.x + (int)System.Math.Floor(x * r3);
            }
            else
            {
                retVal.x = retVal.x + (int)System.Math.Ceiling(x * r3);
            }
            if (y < 0.0)
            {
                retVal.y = retVal.y + (int)System.Math.Floor(y * r3);
            }
            else
            {
                retVal.y = retVal.y + (int)System.Math.Ceiling(y * r3);
            }
            return retVal;
        }

        /// <summary> Offset a point along one of the 8 directions (45 degree steps)
        /// </summary>
        /// <param name="from1">basic coordinate</param>
        /// <param name="dir">direction</param>
        /// <param name="r3">distance to move</param>
        /// <returns>moved coordinate</returns>
        internal static RT_PCB.TCoordPointWrapper OffsetPointInDirection(RT_PCB.TCoordPointWrapper from1, int dir, int r3)
        {
            double value;
            // Odd direction indexes have their components scaled by √2/2 before the distance is
            // applied; even indexes are used as they are.
            if ((dir % 2) == 0)
            {
                value = 1.0;
            }
            else
            {
                value = GeomUtils.Sqrt2 / 2d;
            }
            double d2 = (GeomUtils.RegularDir[dir].x * value);
            double d3 = (GeomUtils.RegularDir[dir].y * value);
            return OffsetPointScaled(from1, d2, d3, r3);
        }
        #endregion

        #region Methods
        public int ArcResolution
        {
            // The setter routes through SetState_ArcResolution, so assigning 0 stores the default
            // resolution.
            get { return GetState_ArcResolution(); }
            set { SetState_ArcResolution(value); }
        }
        public bool RotateToHalfStep
        {
            // Affects round pads with equal sizes, round and slot holes with equal sizes, and via
            // discs, which then have every vertex turned by half a step.
            get { return FRotateToHalfStep; }
            set { FRotateToHalfStep = value; }
        }
        public virtual void DebugLog()
        {

        }
        #endregion
    }
}
