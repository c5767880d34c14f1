using System;
using System.Windows;
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Infrastructure.Commands.Interfaces;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Region.PropertiesEditors
{
    // Changes the angle an arc segment of a region sweeps, which no file of the tree held: written from its callers
    // (the properties panel's region segment). The arc keeps its two ends (the points at its start and end angles)
    // and runs counter-clockwise from its start angle to its end angle, as the polygon rendering service draws it.
    internal class ArcAngleEditor : IArcAngleEditor
    {
        private const double FullCircle = 360.0;
        private readonly SegmentState state;

        public ArcAngleEditor(DrawingPolySegment targetSegment)
        {
            state = new SegmentState(targetSegment);
        }

        /// <summary>
        /// Puts the arc through its ends again with the new sweep (degrees): its radius from the chord and the sweep,
        /// its centre on the chord's perpendicular bisector, left of the chord for a sweep under 180. A sweep of a
        /// full circle or none, or an arc whose ends meet, is left as it is.
        /// </summary>
        public void EditAngle(double angle)
        {
            DrawingPolySegment arc = state.CloneOldSegment();
            if (angle <= 0 || angle >= FullCircle || arc.Radius <= 0)
                return;

            Point start = PointAt(arc.Center, arc.Radius, arc.Angle1);
            Point end = PointAt(arc.Center, arc.Radius, arc.Angle2);
            Vector chord = end - start;
            double length = chord.Length;
            if (length <= 0)
                return;

            double halfSweep = ToRadians(angle) / 2;
            double radius = length / (2 * Math.Sin(halfSweep));
            var normal = new Vector(-chord.Y / length, chord.X / length);
            Point center = start + chord / 2 + normal * (radius * Math.Cos(halfSweep));
            double startAngle = Math.Atan2(start.Y - center.Y, start.X - center.X) * 180 / Math.PI;
            if (startAngle < 0)
                startAngle += FullCircle;

            DrawingPolySegment segment = state.Segment;
            segment.Center = center;
            segment.Radius = radius;
            segment.Angle1 = startAngle;
            segment.Angle2 = startAngle + angle;
        }

        /// <summary>
        /// Puts the segment back as it was before the edit.
        /// </summary>
        public void Cancel()
        {
            state.CloneOldSegment().CopyTo(state.Segment);
        }

        /// <summary>
        /// The change as one command (undoable), none when the arc did not change.
        /// </summary>
        public ICommand[] GetChangedCommands(RegionDocumentItem region)
        {
            DrawingPolySegment old = state.CloneOldSegment();
            DrawingPolySegment segment = state.Segment;
            if (old.Center == segment.Center && old.Radius == segment.Radius && old.Angle1 == segment.Angle1 && old.Angle2 == segment.Angle2)
                return Array.Empty<ICommand>();
            return new ICommand[] { new ChangeSegmentCommand(region, state) };
        }

        private static Point PointAt(Point center, double radius, double angleInDegrees)
        {
            double radians = ToRadians(angleInDegrees);
            return new Point(center.X + radius * Math.Cos(radians), center.Y + radius * Math.Sin(radians));
        }

        private static double ToRadians(double angleInDegrees) => angleInDegrees * Math.PI / 180;
    }
}
