using System;
using System.Linq;
using System.Windows;
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Arc.PointEditors;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Infrastructure.Commands.Interfaces;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Region.VertexEditors
{
    // Edits a region's vertex (the point a segment starts at), which no file of the tree held: written from its caller
    // (the properties panel's region segment moves a vertex to the coordinates typed in). Each edit starts again from
    // the segments as they were when the editor was made. A region's arc runs counter-clockwise from its first angle to
    // its second, its start nearest the segment's point, as the polygon rendering service draws it.
    internal class VertexEditor : IVertexEditor
    {
        internal enum Edit
        {
            // The vertex moves to the point; an arc starting or ending there keeps its sweep between its moved ends.
            Move,
            // The vertex's segment becomes a straight line from the point.
            ToLine,
            // The vertex's segment becomes the arc from the vertex through the point to the next segment's vertex.
            ToArc,
        }

        private readonly SegmentState vertex;
        private readonly SegmentState previous;
        private readonly DrawingPolySegment next;
        private readonly Edit edit;

        public VertexEditor(DrawingPolySegment previousSegment, DrawingPolySegment vertexSegment, DrawingPolySegment nextSegment, Edit edit)
        {
            vertex = new SegmentState(vertexSegment);
            previous = previousSegment == null || previousSegment == vertexSegment ? null : new SegmentState(previousSegment);
            next = nextSegment;
            this.edit = edit;
        }

        public void EditSegments(Point point)
        {
            Cancel();
            DrawingPolySegment segment = vertex.Segment;
            switch (edit)
            {
                case Edit.Move:
                    Point old = segment.Point;
                    if (segment.Kind == PolySegmentKind.Arc)
                        MoveArcEnd(segment, old, point);
                    segment.Point = point;
                    if (previous?.Segment.Kind == PolySegmentKind.Arc)
                        MoveArcEnd(previous.Segment, old, point);
                    break;
                case Edit.ToLine:
                    segment.Kind = PolySegmentKind.Line;
                    segment.Point = point;
                    break;
                case Edit.ToArc:
                    if (next != null)
                        ArcThrough(segment, segment.Point, point, next.Point);
                    break;
            }
        }

        /// <summary>
        /// One command for each segment the edit changed (undoable); none when nothing changed.
        /// </summary>
        public ICommand[] GetChangedCommands(RegionDocumentItem region) =>
            new[] { vertex, previous }.Where(state => state != null && Changed(state))
                .Select(state => (ICommand)new ChangeSegmentCommand(region, state)).ToArray();

        public void Cancel()
        {
            vertex.CloneOldSegment().CopyTo(vertex.Segment);
            previous?.CloneOldSegment().CopyTo(previous.Segment);
        }

        private static bool Changed(SegmentState state)
        {
            var old = state.CloneOldSegment();
            var segment = state.Segment;
            return old.Kind != segment.Kind || old.Point != segment.Point || old.Center != segment.Center
                   || old.Radius != segment.Radius || old.Angle1 != segment.Angle1 || old.Angle2 != segment.Angle2;
        }

        /// <summary>
        /// The arc's end at the old point moves to the new one; the arc keeps its sweep between its two ends.
        /// </summary>
        private static void MoveArcEnd(DrawingPolySegment arc, Point oldPoint, Point newPoint)
        {
            Point start = ArcGeometryHelper.GetPointByAngle(arc.Center, arc.Radius, arc.Angle1);
            Point end = ArcGeometryHelper.GetPointByAngle(arc.Center, arc.Radius, arc.Angle2);
            double sweep = ArcGeometryHelper.CounterClockwiseSweep(arc.Angle1, arc.Angle2);
            if ((start - oldPoint).Length <= (end - oldPoint).Length)
                start = newPoint;
            else
                end = newPoint;

            Vector chord = end - start;
            double length = chord.Length;
            if (length <= 0 || sweep <= 0)
                return;

            // The centre lies on the chord's perpendicular bisector, left of the chord for a counter-clockwise sweep
            // under a half turn.
            double halfSweep = sweep * Math.PI / 360;
            double radius = length / (2 * Math.Sin(halfSweep));
            var normal = new Vector(-chord.Y / length, chord.X / length);
            arc.Center = start + chord / 2 + normal * (radius * Math.Cos(halfSweep));
            arc.Radius = radius;
            arc.Angle1 = ArcGeometryHelper.GetAngle(arc.Center, start);
            arc.Angle2 = arc.Angle1 + sweep;
        }

        /// <summary>
        /// The segment becomes the arc from its start through the point to the end; three points on a line leave it as it is.
        /// </summary>
        private static void ArcThrough(DrawingPolySegment segment, Point start, Point through, Point end)
        {
            Point? center = ArcGeometryHelper.GetCircleCenter(start, through, end);
            if (center == null)
                return;

            double startAngle = ArcGeometryHelper.GetAngle(center.Value, start);
            double endAngle = ArcGeometryHelper.GetAngle(center.Value, end);
            bool counterClockwise = ArcGeometryHelper.CounterClockwiseSweep(startAngle, ArcGeometryHelper.GetAngle(center.Value, through))
                                    < ArcGeometryHelper.CounterClockwiseSweep(startAngle, endAngle);
            segment.Kind = PolySegmentKind.Arc;
            segment.Center = center.Value;
            segment.Radius = (start - center.Value).Length;
            (segment.Angle1, segment.Angle2) = counterClockwise ? (startAngle, endAngle) : (endAngle, startAngle);
        }
    }
}
