/*
 * Turns a sequence of line and arc poly segments into a stream geometry figure, and finds the
 * start, end and middle points of single arcs. Arc endpoints are evaluated on the circle through
 * the imported math service. Each arc's orientation is decided by which endpoint lies nearer the
 * segment's own point. Both public methods share GetSweepAngle to measure the angular span from
 * the first angle to the second.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Designer.SystemDesign.Interfaces.Math;
using Melnotro.Designer.SystemDesign.Services.PolygonRendering;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.Board;
using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.StreamGeometry;

namespace Melnotro.Designer.SystemDesign.Services.PolygonRendering
{
    [Export(typeof(IPolygonRenderingService))]
    internal class PolygonRenderingService : IPolygonRenderingService
    {
        /// <summary>
        /// Supplied by MEF composition; every circle evaluation, distance measurement and closeness
        /// test goes through it.
        /// </summary>
        [Import]
        private IMathService mathService;

        public void GetArcPoints(Point startPoint, Point center, double angle1, double angle2, double radius, out Point startArcPoint, out Point endArcPoint, out Point middleArcPoint)
        {
            // Only the exact 0 and 360 pair is treated as a full circle, and all three outputs are
            // then the point at angle 0.
            if (angle1 == 0 && angle2 == 360)
            {
                startArcPoint = mathService.EvaluateCircle(center, radius, 0);
                endArcPoint = startArcPoint;
                middleArcPoint = startArcPoint;
                return;
            }

            startArcPoint = mathService.EvaluateCircle(center, radius, angle1);
            endArcPoint = mathService.EvaluateCircle(center, radius, angle2);
            double startMult;
            // The arc endpoint nearer startPoint becomes startArcPoint; the two evaluated points
            // swap when the second angle's point is the nearer one.
            if (mathService.Distance(startPoint, startArcPoint) < mathService.Distance(startPoint, endArcPoint))
            {
                startMult = 1;
            }
            else
            {
                startMult = 1;
                (startArcPoint, endArcPoint) = (endArcPoint, startArcPoint);
            }

            var sweepAngle = GetSweepAngle(angle1, angle2);
            // The middle lies half the sweep past angle1: angles 30 and 90 give a sweep of 60 and
            // a middle at 60.
            var middleArcAngle = angle1 + (sweepAngle * startMult * (1.0 / 2.0));
            middleArcPoint = mathService.EvaluateCircle(center, radius, middleArcAngle);
        }

        /// <summary>
        /// Angles 30 and 90 give 300/360, whose fractional part 0.8333 yields 360 - 300 = 60.
        /// Reversed, 420/360 has fractional part 0.1667 and yields 300. Equal angles give a whole
        /// quotient, fractional part 0, and a result of 360.
        /// </summary>
        private double GetSweepAngle(double angle1, double angle2)
        {
            var temp = Math.Abs((360 + angle1 - angle2) / 360);
            temp = 360 - ((temp - Math.Truncate(temp)) * 360);
            return temp;
        }

        public void RenderPolySegments(StreamGeometryWrapper wrapper, IEnumerable<DrawingPolySegment> segments, bool isClosed)
        {
            Point? firstPoint = null;
            Point? previousPoint = null;
            int index = 0;
            bool circleHaveRendered = false;

            foreach (DrawingPolySegment segment in segments)
            {
                try
                {
                    var currentPoint = segment.Point;

                    if (index == 0)
                    {
                        // The first segment's point starts the figure, filled, with isClosed
                        // passed through, so a first Line segment emits no LineTo.
                        wrapper.BeginFigure(currentPoint, true, isClosed);
                        firstPoint = currentPoint;
                    }

                    if (segment.Kind == PolySegmentKind.Line && index > 0)
                    {
                        wrapper.LineTo(currentPoint, true, true);
                    }
                    else if (segment.Kind == PolySegmentKind.Arc)
                    {
                        var angle1 = segment.Angle1;
                        var angle2 = segment.Angle2;
                        var radius = segment.Radius;
                        Point center = segment.Center;

                        var arcStartPoint = mathService.EvaluateCircle(center, radius, angle1);
                        var arcEndPoint = mathService.EvaluateCircle(center, radius, angle2);

                        var sweepDirection = SweepDirection.Counterclockwise;

                        // Clockwise is used when the current point is nearer the arc start.
                        // Otherwise the endpoints swap so that ArcTo still targets the far end,
                        // sweeping counterclockwise.
                        if (mathService.Distance(currentPoint, arcStartPoint) < mathService.Distance(currentPoint, arcEndPoint))
                        {
                            sweepDirection = SweepDirection.Clockwise;
                        }
                        else
                        {
                            sweepDirection = SweepDirection.Counterclockwise;
                            (arcStartPoint, arcEndPoint) = (arcEndPoint, arcStartPoint);
                        }

                        // This is skipped for an arc in the first segment. The 0.00001 tolerance
                        // avoids a zero-length joining line.
                        if (previousPoint != null)
                        {
                            // add line from previous point to arc start point
                            if (!mathService.AreCloseToEqual(previousPoint.Value, arcStartPoint, 0.00001))
                            {
                                wrapper.LineTo(arcStartPoint, true, true);
                            }
                        }

                        var sweepAngle = GetSweepAngle(segment.Angle1, segment.Angle2);

                        // A full sweep is drawn as a separate ellipse with the radius as both
                        // radii instead of as an arc, and circleHaveRendered keeps the outcome of
                        // the latest such branch.
                        if (sweepAngle is 360 or 0)
                        {
                            wrapper.AddEllipse(center, new Size(radius, radius), true);
                            circleHaveRendered = sweepAngle == 360;
                        }
                        else
                        {
                            // The large-arc flag is set for sweeps above 180; angles 90 and 30
                            // give 300, which sets it.
                            wrapper.ArcTo(arcEndPoint, radius, sweepAngle > 180, sweepDirection, true);
                        }

                        // The next segment sees the arc's far end as its previous point.
                        currentPoint = arcEndPoint;
                    }

                    previousPoint = currentPoint;
                }
                finally
                {
                    // Incremented in the finally block for every segment visited.
                    index++;
                }
            }

            // A closed figure gets an explicit line back to the first point unless the latest
            // full-sweep branch drew a 360-degree circle.
            if (firstPoint.HasValue && (isClosed && circleHaveRendered == false))
            {
                wrapper.LineTo(firstPoint.Value, true, true);
            }
        }
    }
}
