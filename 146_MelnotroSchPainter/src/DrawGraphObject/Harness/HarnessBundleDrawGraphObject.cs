/*
 * Draws a harness bundle as a wire-like polyline, optionally breaking its longest segment with a
 * manual-length indicator, and then adds an underline. DoDraw picks the drawing path from the
 * autowire flag and the vertex count, and calls the DrawPolyLine override directly in autowire
 * mode. That override splits the points around the longest segment. The parts before and after it
 * go to the base wire code, and the segment itself goes to DrawSegmentWithManualLengthIndicator.
 * That method fills two segment halves with rounded caps, separated by S-shaped curves built from
 * trimmed arcs, plus a black wave strip along each curve, all sized from the bus line width.
 */
using Melnotro.Edp.Interfaces;
using Melnotro.Edp.Classes;
using Melnotro.GeometryMaker;
using Melnotro.Sch.Painter.Extensions;
using SharpDX.Direct2D1;
using System;
using System.Drawing;
using System.Linq;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Painter.DrawGraphObject.Harness
{
    /// <summary>
    /// Draw harness bundle
    /// </summary>
    public class HarnessBundleDrawGraphObject : WireDrawGraphObject
    {
        /// <summary>
        /// Largest per-axis difference, in drawing units, for which DrawSegmentPart treats the end
        /// cap's chord as matching the break-margin vector.
        /// </summary>
        private const int RoundingErrorTolerance = 100;
        /// <summary>
        /// Added to the bus line width to get the underline thickness in UnderlineHarnessBundle,
        /// before the 500000 lower bound is applied.
        /// </summary>
        private const int UnderlineWidthAdjustment = 233333;

        /// <summary>
        /// Draws the underline into a per-object subgroup of the transparent background group, so
        /// it sits behind the bundle. Nothing is drawn when the document reports colour 0, when
        /// there is no background group, or when CreateOrFindEmptyGroup returns false for the id
        /// from GetTransparentBackId.
        /// </summary>
        private void UnderlineHarnessBundle(DrawObjectInfo info, ISchHarnessBundle bus, ISchPainterContext context)
        {
            uint color = context.DrawProperties.OwnerDocument.Get_UnderlineColorForDrawing(bus);
            if (color == 0U || context.TransparentBackGroup == null)
                return;
            string pathName = info.GetTransparentBackId(context);
            IGeometryGroupContext subgroup;
            if (!context.Graphics.CreateOrFindEmptyGroup(context.TransparentBackGroup, pathName, out subgroup))
                return;
            // The underline is the bus width plus UnderlineWidthAdjustment, but never thinner than
            // 500000; for a bus width of 100000, the sum 333333 is raised to 500000.
            int width = Math.Max(500000, SchematicConstants.BusLineWidth[bus.GetState_LineWidth()]
                + UnderlineWidthAdjustment);

            // The cloned context directs drawing into the new subgroup, and the Delphi-style
            // colour value is converted before use.
            DrawUnderlined(context.CloneWithNewGroup(subgroup), info, bus, ColorManager.FromDelphiColor(color), width);
        }

        /// <summary>
        /// Replaces the plain polyline with a broken one when the bundle shows a break symbol. Any
        /// failed check falls back to the base polyline: not a bundle, no longest segment,
        /// indicator wider than the segment, point count differing from the vertex count, or
        /// segment points not matching the stored vertices. So the break is drawn only on the
        /// bundle's own full vertex path.
        /// </summary>
        protected override void DrawPolyLine(ISchPainterContext context, DrawObjectInfo graphicalObject, Point[] points, PenInfo penLines, PenInfo hatchPen, PenInfo conduitPen)
        {
            void DrawPolyLineBase()
            {
                base.DrawPolyLine(context, graphicalObject, points, penLines, hatchPen, conduitPen);
            }

            var bundle = graphicalObject.DrawObj as ISchHarnessBundle;
            if (bundle == null)
            {
                DrawPolyLineBase();
                return;
            }
            // The highlight is drawn first so the bundle lines are painted over it; metafile
            // output skips it.
            if (bundle.GetState_IsHighlighted() && !context.Settings.IsMetaFile)
            {
                DrawPolyLineHighlight(context, points, penLines, bundle);
            }

            if (!bundle.GetState_ShowBreakSymbol() || !bundle.TryGetLongestSegmentData(out var segmentIndex, out var segmentSize))
            {
                DrawPolyLineBase();
                return;
            }
            var busSize = bundle.GetState_LineWidth();
            // The indicator is 80% of the bus width; if that is longer than the longest segment's
            // size, the break is abandoned.
            var indicatorWidth = GetManualLengthIndicatorWidth(busSize);
            if (indicatorWidth > segmentSize || points.Length != bundle.GetState_VerticesCount())
            {
                DrawPolyLineBase();
                return;
            }

            // Vertex indices are 1-based while points are 0-based, so segment n runs from points[n
            // - 1] to points[n] and from vertex n to vertex n + 1; if the passed points differ
            // from the stored vertices, the plain polyline is used instead.
            var segmentVertex1Point = points[segmentIndex - 1];
            var segmentVertex2Point = points[segmentIndex];
            var segmentVertex1 = bundle.GetState_Vertex(segmentIndex).ToPoint();
            var segmentVertex2 = bundle.GetState_Vertex(segmentIndex + 1).ToPoint();
            if (segmentVertex1Point.X != segmentVertex1.X || segmentVertex1Point.Y != segmentVertex1.Y
                || segmentVertex2Point.X != segmentVertex2.X || segmentVertex2Point.Y != segmentVertex2.Y)
            {
                DrawPolyLineBase();
                return;
            }
            // Points up to and including the segment's first end are drawn by the base code; with
            // segmentIndex 1 that would be a single point, so it is skipped. Example: with four
            // points and segmentIndex 2, points 0–1 are drawn here, the broken segment covers
            // points 1–2, and points 2–3 are drawn afterwards.
            if (segmentIndex != 1)
            {
                base.DrawPolyLine(context, graphicalObject, points.Take(segmentIndex).ToArray(), penLines, hatchPen, conduitPen);
            }
            DrawSegmentWithManualLengthIndicator(context, segmentVertex1, segmentVertex2, busSize, indicatorWidth, penLines.Color);
            // The remainder starts at the segment's second end, so every piece shares its end
            // points with the broken segment.
            if (segmentIndex != points.Length)
            {
                base.DrawPolyLine(context, graphicalObject, points.Skip(segmentIndex).ToArray(), penLines, hatchPen, conduitPen);
            }
        }

        /// <summary>
        /// Draws one straight segment as two filled halves, separated around its midpoint by a gap
        /// of indicatorWidth. Each half has a rounded cap at its own vertex and ends in an S-shaped
        /// edge flanked by a black wave strip. Both halves use the segment colour.
        /// </summary>
        private void DrawSegmentWithManualLengthIndicator(
            ISchPainterContext context,
            Point segmentVertex1,
            Point segmentVertex2,
            TSize segmentSize,
            int indicatorWidth,
            Color segmentColor)
        {
            // Midpoint per axis, using integer division from the smaller coordinate; for 10 and 4
            // this gives 4 + 3 = 7.
            int GetSegmentBreakCoordinate(int segmentX1, int segmentX2) =>
                Math.Min(segmentX1, segmentX2) + Math.Abs(segmentX1 - segmentX2) / 2;
            var segmentBreakPoint = new Point(
                GetSegmentBreakCoordinate(segmentVertex1.X, segmentVertex2.X),
                GetSegmentBreakCoordinate(segmentVertex1.Y, segmentVertex2.Y));
            var segmentLineEquation = LineEquation.CreateFromPoints(segmentVertex1, segmentVertex2);
            // Two points on the segment line, indicatorWidth / 2 either side of the midpoint, mark
            // where the halves end; they are swapped if needed so the first one is nearer vertex
            // 1.
            var (breakIndicatorPoint1, breakIndicatorPoint2) = Utils.GetPointsMovedByVectorFromCenter(
                segmentBreakPoint, segmentLineEquation, indicatorWidth / 2);
            if (Utils.GetDistanceBetweenLocations(segmentVertex1, breakIndicatorPoint1) > Utils.GetDistanceBetweenLocations(segmentVertex1, breakIndicatorPoint2))
            {
                (breakIndicatorPoint1, breakIndicatorPoint2) = (breakIndicatorPoint2, breakIndicatorPoint1);
            }
            
            // Arc start angles come from the direction from each break point back to its vertex;
            // they are reused for both the end caps and the S-curves.
            var segment1BreakStartAngle = Utils.GetArcStartAngle(
                segmentVertex1.X - breakIndicatorPoint1.X,
                segmentVertex1.Y - breakIndicatorPoint1.Y,
                segmentLineEquation);
            var segment2BreakStartAngle = Utils.GetArcStartAngle(
                segmentVertex2.X - breakIndicatorPoint2.X,
                segmentVertex2.Y - breakIndicatorPoint2.Y,
                segmentLineEquation);
            // The half-width vector is perpendicular to the segment, and its sign depends on which
            // perpendicular point GetPointsMovedByVectorFromCenter returns first; DrawSegmentPart
            // uses it in both directions, so either sign works.
            var segmentHalfWidth = SchematicConstants.BusLineWidth[segmentSize] / 2;
            var (breakMarginPoint1, _) = Utils.GetPointsMovedByVectorFromCenter(
                segmentBreakPoint, 
                LineEquation.CreatePerpendicularGoingThroughPoint(segmentBreakPoint, segmentLineEquation), 
                segmentHalfWidth);
            var segmentHalfWidthVectorX = segmentBreakPoint.X - breakMarginPoint1.X;
            var segmentHalfWidthVectorY = segmentBreakPoint.Y - breakMarginPoint1.Y;
            // The indicator is 150% of the bus width high, so its half height exceeds the segment
            // half width and the S-curve reaches past the segment edges.
            var indicatorHalfHeight = GetManualLengthIndicatorHeight(segmentSize) / 2;
            
            // A quarter of the indicator height, measured perpendicular to the segment, sets how
            // far the two arc centres of each S-curve sit from the break point.
            var indicatorMarginChange = indicatorHalfHeight / 2;
            var (indicatorMarginPoint1, _) = Utils.GetPointsMovedByVectorFromCenter(
                segmentBreakPoint, LineEquation.CreatePerpendicularGoingThroughPoint(segmentBreakPoint, segmentLineEquation), indicatorMarginChange);
            
            var breakIndicatorMarginVectorX = segmentBreakPoint.X - indicatorMarginPoint1.X;
            var breakIndicatorMarginVectorY = segmentBreakPoint.Y - indicatorMarginPoint1.Y;
            // The perpendicular vector may point either way; invertIndicator records its sign
            // (positive Y, or negative X when Y is zero), so the S-curves keep a consistent shape
            // whichever direction was returned.
            var invertIndicator = breakIndicatorMarginVectorY > 0 || (breakIndicatorMarginVectorY == 0 && breakIndicatorMarginVectorX < 0);
            var brushInfo = new BrushInfo(segmentColor);
            // Arc centres for the first S-curve, offset by the margin vector to each side of the
            // first break point.
            var segment1BreakIndicator1 = new Point(
                breakIndicatorPoint1.X - breakIndicatorMarginVectorX,
                breakIndicatorPoint1.Y - breakIndicatorMarginVectorY);
            var segment1BreakIndicator2 = new Point(
                breakIndicatorPoint1.X + breakIndicatorMarginVectorX,
                breakIndicatorPoint1.Y + breakIndicatorMarginVectorY);
            var indicator1EdgePoints = GetManualLengthIndicatorEdgePoints(
                breakIndicatorPoint1,
                segment1BreakIndicator1,
                segment1BreakIndicator2,
                segmentLineEquation,
                indicatorHalfHeight,
                segment1BreakStartAngle,
                segment2BreakStartAngle,
                invertIndicator);
            DrawSegmentPart(
                context,
                brushInfo,
                segmentVertex1,
                breakIndicatorPoint1,
                segmentLineEquation,
                indicator1EdgePoints,
                segmentHalfWidth,
                segment1BreakStartAngle,
                segmentHalfWidthVectorX,
                segmentHalfWidthVectorY);
            // Same construction around the second break point, reusing the same angles and
            // inversion flag.
            var segment2BreakIndicator1 = new Point(
                breakIndicatorPoint2.X - breakIndicatorMarginVectorX,
                breakIndicatorPoint2.Y - breakIndicatorMarginVectorY);
            var segment2BreakIndicator2 = new Point(
                breakIndicatorPoint2.X + breakIndicatorMarginVectorX,
                breakIndicatorPoint2.Y + breakIndicatorMarginVectorY);
            var indicator2EdgePoints = GetManualLengthIndicatorEdgePoints(
                breakIndicatorPoint2,
                segment2BreakIndicator1,
                segment2BreakIndicator2,
                segmentLineEquation,
                indicatorHalfHeight,
                segment1BreakStartAngle,
                segment2BreakStartAngle,
                invertIndicator);
            DrawSegmentPart(
                context,
                brushInfo,
                segmentVertex2,
                breakIndicatorPoint2,
                segmentLineEquation,
                indicator2EdgePoints,
                segmentHalfWidth,
                segment2BreakStartAngle,
                segmentHalfWidthVectorX,
                segmentHalfWidthVectorY);

            // Wave strips are 10% of the bus width. Each strip's shift is taken relative to the
            // other break point, so negating the flag for the second strip makes both strips shift
            // the same way along the segment.
            var indicatorWaveWidth = GetManualLengthIndicatorWaveWidth(segmentSize);
            DrawManualLengthIndicatorWave(
                context,
                indicator1EdgePoints,
                breakIndicatorPoint1,
                breakIndicatorPoint2,
                segmentLineEquation,
                indicatorWaveWidth,
                invertIndicator);
            DrawManualLengthIndicatorWave(
                context,
                indicator2EdgePoints,
                breakIndicatorPoint2,
                breakIndicatorPoint1,
                segmentLineEquation,
                indicatorWaveWidth,
                !invertIndicator);
        }

        /// <summary>
        /// Builds one S-curve through breakPoint from two half arcs, one around each offset centre,
        /// and joins them into a single ordered point list. The halves are reversed as needed so
        /// the first half ends where the second begins; if they still do not share that point, a
        /// plain Exception is thrown. The duplicated join point is dropped when concatenating.
        /// </summary>
        private Point[] GetManualLengthIndicatorEdgePoints(
            Point breakPoint, 
            Point breakIndicatorPoint1, 
            Point breakIndicatorPoint2, 
            LineEquation lineEquation, 
            int indicatorHalfHeight, 
            double arcStartAngle1, 
            double arcStartAngle2,
            bool invertIndicator)
        {
            // Swapping the start angles mirrors which way each arc opens, giving the inverted
            // orientation.
            if (invertIndicator)
            {
                var tmpAngle = arcStartAngle1;
                arcStartAngle1 = arcStartAngle2;
                arcStartAngle2 = tmpAngle;
            }
            var halfIndicatorEdgePoints = GetManualLengthIndicatorHalfEdgePoints(
                breakPoint, breakIndicatorPoint1, lineEquation, indicatorHalfHeight, arcStartAngle1);
            var otherHalfIndicatorEdgePoints = GetManualLengthIndicatorHalfEdgePoints(
                breakPoint, breakIndicatorPoint2, lineEquation, indicatorHalfHeight, arcStartAngle2);

            if (halfIndicatorEdgePoints.First() == otherHalfIndicatorEdgePoints.First())
            {
                halfIndicatorEdgePoints = Enumerable.Reverse(halfIndicatorEdgePoints).ToArray();
            }
            if (halfIndicatorEdgePoints.Last() == otherHalfIndicatorEdgePoints.Last())
            {
                otherHalfIndicatorEdgePoints = Enumerable.Reverse(otherHalfIndicatorEdgePoints).ToArray();
            }
            if (halfIndicatorEdgePoints.Last() != otherHalfIndicatorEdgePoints.First())
            {
                throw new Exception();
            }

            return halfIndicatorEdgePoints.Concat(otherHalfIndicatorEdgePoints.Skip(1)).ToArray();
        }

        /// <summary>
        /// Takes a 180-degree arc of radius indicatorHalfHeight around the given centre. It trims
        /// the same number of points from both ends so that the point nearest the segment line
        /// becomes the first or last one. The result is then shifted so that point lands exactly on
        /// breakPoint. Example: for a 10-point arc with the nearest point at index 3, three points
        /// go from each end and the result is points 3–6; at index 7, two go and the result is
        /// points 2–7.
        /// </summary>
        private Point[] GetManualLengthIndicatorHalfEdgePoints(
            Point breakPoint,
            Point breakIndicatorPoint,
            LineEquation lineEquation,
            int indicatorHalfHeight,
            double arcStartAngle)
        {
            var indicatorArcPoints = Utils.GetPointsFromArc(
                breakIndicatorPoint.X,
                breakIndicatorPoint.Y,
                indicatorHalfHeight,
                indicatorHalfHeight,
                arcStartAngle,
                180,
                true,
                true, 72);
            var arcPointIndex = Utils.FindIndexOfPointClosestToLine(indicatorArcPoints, lineEquation);
            var closestArcPoint = indicatorArcPoints[arcPointIndex];
            var numberOfPoints = arcPointIndex < indicatorArcPoints.Length / 2 ? 
                arcPointIndex : 
                indicatorArcPoints.Length - arcPointIndex - 1;
            var finalLength = indicatorArcPoints.Length - 2 * numberOfPoints;
            var diffX = breakPoint.X - closestArcPoint.X;
            var diffY = breakPoint.Y - closestArcPoint.Y;
            var result = new Point[finalLength];
            for (int i = 0; i < result.Length; i++)
            {
                var point = indicatorArcPoints[i + numberOfPoints];
                result[i] = new Point(point.X + diffX, point.Y + diffY);
            }
            return result;
        }

        /// <summary>
        /// Fills one half of the broken segment as a closed polygon. It starts with a semicircular
        /// cap of the segment's half width around the vertex. It continues with the part of the
        /// S-curve lying between the segment's two edges.
        /// </summary>
        private void DrawSegmentPart(
            ISchPainterContext context,
            BrushInfo brushInfo, 
            Point segmentVertex, 
            Point segmentBreakPoint, 
            LineEquation lineEquation, 
            Point[] segmentPartIndicatorEdgePoints, 
            int segmentHalfWidth,
            double arcStartAngle,
            int segmentMarginPointsVectorX,
            int segmentMarginPointsVectorY)
        {
            // Where the segment's edges cross the break: half a segment width either side of the
            // break point, perpendicular to the line.
            var segmentBreakMarginPoint1 = new Point(
                segmentBreakPoint.X - segmentMarginPointsVectorX,
                segmentBreakPoint.Y - segmentMarginPointsVectorY);
            var segmentBreakMarginPoint2 = new Point(
                segmentBreakPoint.X + segmentMarginPointsVectorX,
                segmentBreakPoint.Y + segmentMarginPointsVectorY);

            var segmentEdgePoints = Utils.GetPointsFromArc(
                segmentVertex.X,
                segmentVertex.Y,
                segmentHalfWidth,
                segmentHalfWidth,
                arcStartAngle,
                180,
                true,
                true,
                72);

            var indicatorParallelMarginPoints = GetSegmentEndPointsFromItsIndicatorEdgePoints(
                segmentBreakMarginPoint1,
                segmentBreakMarginPoint2,
                lineEquation,
                segmentPartIndicatorEdgePoints);
            // Checks, within RoundingErrorTolerance per axis, whether the cap runs from the side
            // of margin point 1 to the side of margin point 2. If so, the curve piece is ordered
            // to start near margin point 2; otherwise it starts near margin point 1. Either way,
            // the polygon continues from where the cap ended.
            var segmentHasRoundingErrors =
                Math.Abs(segmentEdgePoints.First().X - segmentEdgePoints.Last().X - (segmentBreakMarginPoint1.X - segmentBreakMarginPoint2.X)) <= RoundingErrorTolerance
                && Math.Abs(segmentEdgePoints.First().Y - segmentEdgePoints.Last().Y - (segmentBreakMarginPoint1.Y - segmentBreakMarginPoint2.Y)) <= RoundingErrorTolerance;

            if (segmentHasRoundingErrors)
            {
                if (Utils.GetDistanceBetweenLocations(indicatorParallelMarginPoints.First(), segmentBreakMarginPoint2)
                    > Utils.GetDistanceBetweenLocations(indicatorParallelMarginPoints.Last(), segmentBreakMarginPoint2))
                {
                    indicatorParallelMarginPoints = Enumerable.Reverse(indicatorParallelMarginPoints).ToArray();
                }
            }
            else if (Utils.GetDistanceBetweenLocations(indicatorParallelMarginPoints.First(), segmentBreakMarginPoint1)
                    > Utils.GetDistanceBetweenLocations(indicatorParallelMarginPoints.Last(), segmentBreakMarginPoint1))
            {
                indicatorParallelMarginPoints = Enumerable.Reverse(indicatorParallelMarginPoints).ToArray();
            }

            var segmentPart = segmentEdgePoints.Concat(indicatorParallelMarginPoints).ToArray();

            FillPolygon(context, brushInfo, segmentPart);
        }

        /// <summary>
        /// Returns the contiguous run of indicator points between the points nearest each line
        /// through a margin point parallel to the segment, in ascending index order. This is the
        /// part of the curve inside the segment's width. Example: nearest indices 40 and 25 give 16
        /// points, indices 25 to 40.
        /// </summary>
        private Point[] GetSegmentEndPointsFromItsIndicatorEdgePoints(
            Point breakMarginPoint1,
            Point breakMarginPoint2,
            LineEquation lineEquation,
            Point[] indicatorEdgePoints)
        {
            var indicatorSize1Index = Utils.FindIndexOfPointClosestToLine(
                indicatorEdgePoints,
                LineEquation.CreateParallelGoingThroughPoint(breakMarginPoint1, lineEquation));
            var indicatorSize2Index = Utils.FindIndexOfPointClosestToLine(
                indicatorEdgePoints,
                LineEquation.CreateParallelGoingThroughPoint(breakMarginPoint2, lineEquation));

            var result = new Point[Math.Abs(indicatorSize1Index - indicatorSize2Index) + 1];
            if (indicatorSize1Index < indicatorSize2Index)
            {
                for (int i = 0; i < result.Length; i++)
                {
                    result[i] = indicatorEdgePoints[i + indicatorSize1Index];
                }
            }
            else
            {
                for (int i = 0; i < result.Length; i++)
                {
                    result[i] = indicatorEdgePoints[i + indicatorSize2Index];
                }
            }
            return result;
        }
        
        /// <summary>
        /// Fills a black strip between an S-curve and a copy of it shifted along the segment by
        /// indicatorWaveWidth.
        /// </summary>
        private void DrawManualLengthIndicatorWave(
            ISchPainterContext context,
            Point[] indicatorEdge1Points, 
            Point breakPoint, 
            Point referenceBreakPoint, 
            LineEquation lineEquation,
            int indicatorWaveWidth,
            bool invertVectors)
        {
            // Firstly determine indicator margins
            var (indicatorMargin1, indicatorMargin2) = Utils.GetPointsMovedByVectorFromCenter(
                breakPoint,
                lineEquation,
                indicatorWaveWidth);
            int indicatorMarginVectorX;
            int indicatorMarginVectorY;
            // The margin point nearer the other break point is chosen, so the shift vector points
            // away from that break point; invertVectors turns it towards it.
            if (Utils.GetDistanceBetweenLocations(referenceBreakPoint, indicatorMargin1) <
                Utils.GetDistanceBetweenLocations(referenceBreakPoint, indicatorMargin2))
            {
                indicatorMarginVectorX = breakPoint.X - indicatorMargin1.X;
                indicatorMarginVectorY = breakPoint.Y - indicatorMargin1.Y;
            }
            else
            {
                indicatorMarginVectorX = breakPoint.X - indicatorMargin2.X;
                indicatorMarginVectorY = breakPoint.Y - indicatorMargin2.Y;
            }

            if (invertVectors)
            {
                indicatorMarginVectorX *= -1;
                indicatorMarginVectorY *= -1;
            }
            var indicatorMargins = new Point[indicatorEdge1Points.Length];
            for (int i = 0; i < indicatorMargins.Length; i++)
            {
                var point = indicatorEdge1Points[i];
                indicatorMargins[i] = new Point(
                    point.X + indicatorMarginVectorX,
                    point.Y + indicatorMarginVectorY);
            }
            // The strip starts where the curve is half a wave width from its first point, measured
            // perpendicular to the segment on the side nearer breakPoint; the curve point nearest
            // the parallel line through there gives the start index.
            var (perpendicularPartStartSide1, perpendicularPartStartSide2) = Utils.GetPointsMovedByVectorFromCenter(
                indicatorEdge1Points.First(),
                LineEquation.CreatePerpendicularGoingThroughPoint(indicatorEdge1Points.First(), lineEquation),
                indicatorWaveWidth / 2);
            var perpendicularPartStart = Utils.GetDistanceBetweenLocations(breakPoint, perpendicularPartStartSide1) <
                                         Utils.GetDistanceBetweenLocations(breakPoint, perpendicularPartStartSide2)
                ? perpendicularPartStartSide1 : perpendicularPartStartSide2;
            var perpendicularPartStartIndex = Utils.FindIndexOfPointClosestToLine(
                indicatorEdge1Points, 
                LineEquation.CreateParallelGoingThroughPoint(perpendicularPartStart, lineEquation));
            // The polygon follows the curve from that index to its end, then runs back along the
            // shifted copy with its last perpendicularPartStartIndex points omitted.
            var indicatorWavePoints = indicatorEdge1Points
                .Skip(perpendicularPartStartIndex)
                .Concat(Enumerable.Reverse(indicatorMargins).Skip(perpendicularPartStartIndex))
                .ToArray();
            // The wave fill is always black, whatever the segment colour.
            FillPolygon(context, new BrushInfo(Color.Black), indicatorWavePoints);
        }

        /// <summary>
        /// Gap width is 80% of the bus width, rounded half away from zero; a bus width of 100000
        /// gives 80000.
        /// </summary>
        private int GetManualLengthIndicatorWidth(TSize segmentSize)
        {
            return (int)Math.Round(SchematicConstants.BusLineWidth[segmentSize] * 0.8, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Indicator height is 150% of the bus width; 100000 gives 150000.
        /// </summary>
        private int GetManualLengthIndicatorHeight(TSize segmentSize)
        {
            return (int)Math.Round(SchematicConstants.BusLineWidth[segmentSize] * 1.5, MidpointRounding.AwayFromZero);
        }
        
        /// <summary>
        /// Wave strip width is 10% of the bus width; 100000 gives 10000.
        /// </summary>
        private int GetManualLengthIndicatorWaveWidth(TSize segmentSize)
        {
            return (int)Math.Round(SchematicConstants.BusLineWidth[segmentSize] * 0.1, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Chooses how to draw from the autowire flag and the vertex count, then adds the
        /// underline. Returns without drawing when the object is not a harness bundle or has no
        /// owner document.
        /// </summary>
        public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            var bus = graphicalObject.DrawObj as ISchHarnessBundle;
            if (bus == null)
                return;

            // If the document does not exist, exit
            if (context.DrawProperties.OwnerDocument == null)
                return;

            var vertexCount = bus.GetState_VerticesCount();

            // If autowiring is on, draw a dashed line between vertices 1 and 2
            if (bus.GetState_AutoWire())
            {
                // Colour and width are shared by both autowire branches; a bundle with a single
                // vertex returns before the underline is drawn.
                var clr = ColorManager.FromDelphiColor(bus.GetState_Color());
                var width = SchematicConstants.BusLineWidth[bus.GetState_LineWidth()];
                // one vertex only, do nothing
                if (vertexCount == 1) return;
                // two vertices, draw dashed line between vertex 1 and 2
                if (vertexCount == 2)
                {
                    PenInfo pen = GetPenInfo(context, clr, width, DashStyleInfo.Dash);
                    Point[] points = GetVertexRange(bus, 1, 2);

                    DrawLine(context, pen, points[0].X, points[0].Y, points[1].X, points[1].Y);
                }
                // more than two vertices, draw two polylines
                // vertices 1 thru n-2 in a wiring style, and between n-2 and n a dashed line
                else
                {
                    PenInfo penLines;
                    PenInfo hatchPen;
                    PenInfo conduitPen;
                    Point[] points = GetVertexRange(bus, 1, vertexCount - 2);
                    GetWirePens(context, clr, width, SchematicConstants.LineStyle[bus.GetState_LineStyle()],
                        out penLines, out hatchPen, out conduitPen);
                    DrawPolyLine(context, graphicalObject, points, penLines, hatchPen, conduitPen);

                    points = GetVertexRange(bus, vertexCount - 2, 2);
                    GetPenInfo(context, clr, width, DashStyleInfo.Dash, 1.0F);
                    // The tail's pens are rebuilt with a dash style in place of the bundle's line
                    // style; both polylines go through the DrawPolyLine override.
                    GetWirePens(context, clr, width, DashStyleInfo.Dash, out penLines, out hatchPen, out conduitPen);

                    DrawPolyLine(context, graphicalObject, points, penLines, hatchPen, conduitPen);
                }
            }
            // Autowiring is off, use normal wire drawing code
            else
            {
                // Look-ahead drawing is used only while an end point is being edited and the
                // bundle does not have exactly two vertices.
                if (vertexCount != 2 && bus.GetState_EditingEndPoint())
                    DrawWireWithLookAhead(graphicalObject, bus, context);
                else
                    DrawNormal(graphicalObject, bus, context);
            }
            // The underline follows every drawing path except the single-vertex autowire case,
            // which returned earlier.
            UnderlineHarnessBundle(graphicalObject, bus, context);
        }

        /// <summary>
        /// Always reports that this object's children need drawing.
        /// </summary>
        protected override bool NeedDrawObjects(DrawObjectInfo grafObject)
        {
            return true;
        }
    }
}
