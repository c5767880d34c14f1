/*
 * Moves, turns and mirrors free drawing primitives in place through one point map and one angle
 * map, both chosen by a factory. Apply rewrites an item's stored geometry through those maps.
 * Snapshot captures the same geometry beforehand and returns an action that writes it back. The
 * move service in this document calls Snapshot, then Apply, then Snapshot again, then the first
 * action, so each command can redo and undo from the two captured states. Item types outside the
 * seven free ones pass through both untouched.
 */
using System;
using System.Linq;
using System.Windows;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.Board;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Arc.PointEditors;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;

namespace Melnotro.Designer.SystemDesign.Services.Move
{
    // A move of a page's free drawing primitives (lines, rectangles, texts, pictures, circles, arcs, regions: the items
    // whose geometry is their own points), which no file of the tree held: written for the item move and anchor
    // services. Page Y grows upwards and angles are in degrees counter-clockwise, as the items store them.
    internal sealed class PrimitiveTransform
    {
        /// <summary>
        /// The point map every coordinate passes through, and the angle map every stored angle in
        /// degrees passes through before it is normalized.
        /// </summary>
        private readonly Func<Point, Point> map;
        private readonly Func<double, double> mapAngle;
        /// <summary>
        /// A mirror reverses orientation, so arcs swap their direction. quarterTurns is the signed
        /// count of 90° steps a text's or picture's Rotation advances: 0 for moves and flips.
        /// </summary>
        private readonly bool mirrors;
        private readonly int quarterTurns;

        private PrimitiveTransform(Func<Point, Point> map, Func<double, double> mapAngle, bool mirrors, int quarterTurns)
        {
            this.map = map;
            this.mapAngle = mapAngle;
            this.mirrors = mirrors;
            this.quarterTurns = quarterTurns;
        }

        /// <summary>
        /// A pure shift: angles, arc direction and rotation stay as they are.
        /// </summary>
        public static PrimitiveTransform Translate(Vector offset) => new(p => p + offset, a => a, false, 0);

        /// <summary>
        /// A quarter turn about the pivot, clockwise or counter-clockwise.
        /// </summary>
        public static PrimitiveTransform Rotate(Point pivot, bool clockwise)
        {
            // The sign serves both as the direction of the turn and as the quarter-turn count.
            // Counter-clockwise about (0,0), the point (1,0) maps to (0,1) and an angle of 30
            // becomes 120.
            int sign = clockwise ? -1 : 1;
            return new(p => new Point(pivot.X - sign * (p.Y - pivot.Y), pivot.Y + sign * (p.X - pivot.X)), a => a + sign * 90, false, sign);
        }

        /// <summary>
        /// X coordinates mirrored about the pivot's vertical line.
        /// </summary>
        public static PrimitiveTransform FlipByX(Point pivot) => new(p => new Point(2 * pivot.X - p.X, p.Y), a => 180 - a, true, 0);

        /// <summary>
        /// Y coordinates mirrored about the pivot's horizontal line.
        /// </summary>
        public static PrimitiveTransform FlipByY(Point pivot) => new(p => new Point(p.X, 2 * pivot.Y - p.Y), a => -a, true, 0);

        /// <summary>
        /// This is the move service's gate: only these seven types have a case in Snapshot and
        /// Apply that changes anything.
        /// </summary>
        public static bool IsFreePrimitive(DrawingDocumentItem item) =>
            item.ItemType is DrawingDocumentItemType.Line or DrawingDocumentItemType.Rectangle or DrawingDocumentItemType.Text
                or DrawingDocumentItemType.Picture or DrawingDocumentItemType.Circle or DrawingDocumentItemType.Arc or DrawingDocumentItemType.Region;

        /// <summary>
        /// Puts the item's geometry back as it is now (a region's segments are restored in place).
        /// </summary>
        public static Action Snapshot(DrawingDocumentItem item)
        {
            // Each case copies the values the item holds now into locals that the returned closure
            // captures. Point and Rect are structs, so later changes to the item do not reach
            // those copies.
            switch (item.ItemType)
            {
                case DrawingDocumentItemType.Line:
                    var line = (LineDocumentItem)item;
                    var (start, end) = (line.StartPoint, line.EndPoint);
                    return () => { line.StartPoint = start; line.EndPoint = end; };
                case DrawingDocumentItemType.Text:
                case DrawingDocumentItemType.Picture:
                    return SnapshotTurned(item);
                case DrawingDocumentItemType.Rectangle:
                    var rectangle = (RectangleDocumentItem)item;
                    var rect = rectangle.Rect;
                    return () => rectangle.Rect = rect;
                case DrawingDocumentItemType.Circle:
                    // Only the centre is captured because Apply changes only the centre; none of
                    // these maps changes the radius.
                    var circle = (CircleDocumentItem)item;
                    var center = circle.Center;
                    return () => circle.Center = center;
                case DrawingDocumentItemType.Arc:
                    var arc = (ArcDocumentItem)item;
                    // Every arc property that Apply writes is captured, including the direction
                    // that a mirror flips.
                    var (p1, p2, middle, arcCenter, startAngle, endAngle, clockwise) =
                        (arc.ExtremePoint1, arc.ExtremePoint2, arc.MiddlePoint, arc.CenterPoint, arc.StartAngle, arc.EndAngle, arc.IsClockwiseAngle);
                    return () =>
                    {
                        arc.ExtremePoint1 = p1;
                        arc.ExtremePoint2 = p2;
                        arc.MiddlePoint = middle;
                        arc.CenterPoint = arcCenter;
                        arc.StartAngle = startAngle;
                        arc.EndAngle = endAngle;
                        arc.IsClockwiseAngle = clockwise;
                    };
                case DrawingDocumentItemType.Region:
                    var region = (RegionDocumentItem)item;
                    // The segments are cloned because Apply moves the live segment objects in
                    // place; without copies, the snapshot would change along with them.
                    var segments = region.Segments.Select(s => (DrawingPolySegment)s.Clone()).ToArray();
                    return () =>
                    {
                        // The saved values are copied back into the existing segment objects,
                        // stopping at the shorter of the two lists if the segment count has
                        // changed since.
                        for (int i = 0; i < segments.Length && i < region.Segments.Count; i++)
                            segments[i].CopyTo(region.Segments[i]);
                        // The segments were changed in place, so the region has to be told about
                        // it explicitly.
                        region.NotifySegmentsChanged();
                    };
                default:
                    // Other item types have nothing to restore, matching Apply, which leaves them
                    // alone.
                    return () => { };
            }
        }

        // A text or a picture keeps its size and turns about its centre.
        private static Action SnapshotTurned(DrawingDocumentItem item)
        {
            if (item is TextDocumentItem text)
            {
                var (textRect, textRotation) = (text.Rect, text.Rotation);
                return () => { text.Rect = textRect; text.Rotation = textRotation; };
            }

            var picture = (PictureDocumentItem)item;
            var (pictureRect, pictureRotation) = (picture.Rect, picture.Rotation);
            return () => { picture.Rect = pictureRect; picture.Rotation = pictureRotation; };
        }

        /// <summary>
        /// Moves the item's points. A text or picture keeps its size and turns about its centre by the quarter turns; a
        /// mirrored arc runs the other way round between its mirrored ends.
        /// </summary>
        public void Apply(DrawingDocumentItem item)
        {
            switch (item.ItemType)
            {
                case DrawingDocumentItemType.Line:
                    var line = (LineDocumentItem)item;
                    line.StartPoint = map(line.StartPoint);
                    line.EndPoint = map(line.EndPoint);
                    break;
                case DrawingDocumentItemType.Text:
                case DrawingDocumentItemType.Picture:
                    ApplyTurned(item);
                    break;
                case DrawingDocumentItemType.Rectangle:
                    var rectangle = (RectangleDocumentItem)item;
                    // Rect built from two points takes their bounding box, so corners that a turn
                    // or flip swaps still give a valid rectangle. A 4×2 rectangle at (0,0) turned
                    // counter-clockwise about (0,0) has its corners mapped to (0,0) and (-2,4),
                    // giving the 2×4 rectangle at (-2,0).
                    rectangle.Rect = new Rect(map(rectangle.Rect.TopLeft), map(rectangle.Rect.BottomRight));
                    break;
                case DrawingDocumentItemType.Circle:
                    var circle = (CircleDocumentItem)item;
                    circle.Center = map(circle.Center);
                    break;
                case DrawingDocumentItemType.Arc:
                    var arc = (ArcDocumentItem)item;
                    arc.ExtremePoint1 = map(arc.ExtremePoint1);
                    arc.ExtremePoint2 = map(arc.ExtremePoint2);
                    arc.MiddlePoint = map(arc.MiddlePoint);
                    arc.CenterPoint = map(arc.CenterPoint);
                    arc.StartAngle = Angle(arc.StartAngle);
                    arc.EndAngle = Angle(arc.EndAngle);
                    // Moves and turns keep orientation, so only a mirror changes the direction.
                    if (mirrors)
                        arc.IsClockwiseAngle = !arc.IsClockwiseAngle;
                    break;
                case DrawingDocumentItemType.Region:
                    var region = (RegionDocumentItem)item;
                    foreach (var segment in region.Segments)
                    {
                        segment.Point = map(segment.Point);
                        segment.Center = map(segment.Center);
                        // A region's arc runs counter-clockwise from its first angle to its second: mirrored, from the
                        // second's image to the first's.
                        (segment.Angle1, segment.Angle2) = mirrors
                            ? (Angle(segment.Angle2), Angle(segment.Angle1))
                            : (Angle(segment.Angle1), Angle(segment.Angle2));
                    }

                    region.NotifySegmentsChanged();
                    break;
            }
        }

        private void ApplyTurned(DrawingDocumentItem item)
        {
            if (item is TextDocumentItem text)
            {
                text.Rect = AboutCentre(text.Rect);
                text.Rotation = Turn(text.Rotation);
                return;
            }

            var picture = (PictureDocumentItem)item;
            picture.Rect = AboutCentre(picture.Rect);
            picture.Rotation = Turn(picture.Rotation);
        }

        /// <summary>
        /// Only the centre is mapped and the size is kept, so the item is never stretched. A 4×2
        /// text at (0,0) turned counter-clockwise about (0,0) has its centre (2,1) moved to (-1,2),
        /// so it lands at (-3,1), still 4×2, with its Rotation carrying the turn.
        /// </summary>
        private Rect AboutCentre(Rect rect)
        {
            var centre = map(new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2));
            return new Rect(new Point(centre.X - rect.Width / 2, centre.Y - rect.Height / 2), rect.Size);
        }

        /// <summary>
        /// Adds the quarter turns and wraps the sum into 0..3. The extra +4 brings a negative
        /// remainder back into range, so 0 turned clockwise (-1) gives 3, not -1.
        /// </summary>
        private OrthogonalRotation Turn(OrthogonalRotation rotation) => (OrthogonalRotation)((((int)rotation + quarterTurns) % 4 + 4) % 4);

        /// <summary>
        /// A NaN angle is returned as it is; any other angle goes through the angle map and is then
        /// normalized. FlipByX turns 30 into 150, and FlipByY turns 30 into -30 before normalizing.
        /// </summary>
        private double Angle(double angle) => double.IsNaN(angle) ? angle : ArcGeometryHelper.NormalizeAngle(mapAngle(angle));
    }
}
