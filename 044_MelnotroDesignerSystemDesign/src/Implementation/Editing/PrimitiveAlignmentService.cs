using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;

namespace Melnotro.Designer.SystemDesign.Implementation.Editing
{
    using Math = System.Math;

    // Aligns moved items and placed points with the other items of their page, which no file of the tree held: written
    // from its callers (the page's snapping controls and the item editors). Items align by their bounds' left edges,
    // centres and right edges, and by their bottom edges, centres and top edges, while the document's options snap to
    // primitive boundaries; an alignment line runs along the shared coordinate over both items.
    [Export(typeof(IPrimitiveAlignmentService))]
    internal class PrimitiveAlignmentService : IPrimitiveAlignmentService
    {
        // Coordinates this close count as aligned (page points).
        private const double Tolerance = 0.01;

        /// <summary>
        /// A new document's snapping distance (one default grid step).
        /// </summary>
        public double GetSnappingDistance() => RenderingDefaults.DefaultGridSize;

        public bool IsAlignmentLinesDrawingNeeded(DrawingDocumentItem primitive) =>
            GetActualAlignmentLinesForPrimitiveForDrawing(primitive).Any();

        public IEnumerable<AlignmentLine> GetActualAlignmentLinesForPrimitiveForDrawing(DrawingDocumentItem primitive) =>
            GetActualAlignmentLinesForPrimitiveGroupForDrawing(primitive == null ? null : new[] { primitive });

        public IEnumerable<AlignmentLine> GetActualAlignmentLinesForPrimitiveGroupForDrawing(DrawingDocumentItem[] primitives)
        {
            var page = primitives?.FirstOrDefault()?.Page;
            if (!IsEnabled(page))
                return Enumerable.Empty<AlignmentLine>();
            return Lines(Bounds(primitives), Targets(page, primitives, null), false);
        }

        public IEnumerable<AlignmentLine> GetActualAlignmentLinesForPointOnPageForDrawing(Point point, DrawingDocumentPage page)
        {
            if (!IsEnabled(page))
                return Enumerable.Empty<AlignmentLine>();
            return Lines(new Rect(point, point), Targets(page, null, null), true);
        }

        public bool IsPrimitiveInSnappingZone(DrawingDocumentItem primitive, double snappingDistance, ref Vector delta) =>
            IsPrimitiveGroupInSnappingZone(primitive == null ? null : new[] { primitive }, snappingDistance, ref delta);

        /// <summary>
        /// The group's bounds moved by delta; where one of its edges or centres comes within the distance of another
        /// item's, delta is corrected to put it there (the nearest in each direction).
        /// </summary>
        public bool IsPrimitiveGroupInSnappingZone(DrawingDocumentItem[] primitives, double snappingDistance, ref Vector delta)
        {
            var page = primitives?.FirstOrDefault()?.Page;
            if (!IsEnabled(page))
                return false;
            var bounds = Bounds(primitives);
            if (bounds.IsEmpty)
                return false;
            bounds.Offset(delta);
            var correction = Snap(bounds, Targets(page, primitives, null), snappingDistance);
            if (correction == null)
                return false;
            delta += correction.Value;
            return true;
        }

        /// <summary>
        /// Delta is how far the point lies from the nearest edges or centres of the items the function accepts (all
        /// when it is null), within the distance.
        /// </summary>
        public bool IsPointInSnappingZone(Point point, double snappingDistance, DrawingDocumentPage page,
            Func<DrawingDocumentItem, bool> checkPrimitiveFunction, out Vector delta)
        {
            delta = default;
            if (!IsEnabled(page))
                return false;
            var correction = Snap(new Rect(point, point), Targets(page, null, checkPrimitiveFunction), snappingDistance);
            if (correction == null)
                return false;
            delta = -correction.Value;
            return true;
        }

        private static bool IsEnabled(DrawingDocumentPage page) =>
            page?.Document?.DocumentOptions is { SnapEnabled: true, SnapToPrimitiveBoundaries: true };

        private static Rect Bounds(IEnumerable<DrawingDocumentItem> items) =>
            items.Select(item => item.GetBounds()).Where(rect => !rect.IsEmpty).DefaultIfEmpty(Rect.Empty).Aggregate(Rect.Union);

        /// <summary>
        /// The bounds of the page's other items: not the moved ones nor their children, and only those the filter accepts.
        /// </summary>
        private static Rect[] Targets(DrawingDocumentPage page, DrawingDocumentItem[] moved, Func<DrawingDocumentItem, bool> filter) =>
            page.Items
                .Where(item => moved == null || !moved.Any(m => IsOrIsWithin(item, m)))
                .Where(item => filter == null || filter(item))
                .Select(item => item.GetBounds())
                .Where(bounds => !bounds.IsEmpty && !double.IsInfinity(bounds.Width) && !double.IsInfinity(bounds.Height))
                .ToArray();

        private static bool IsOrIsWithin(DrawingDocumentItem item, DrawingDocumentItem host)
        {
            for (var current = item; current != null; current = current.Parent)
            {
                if (current == host)
                    return true;
            }

            return false;
        }

        private static double[] Xs(Rect rect) => new[] { rect.Left, rect.Left + rect.Width / 2, rect.Right };

        private static double[] Ys(Rect rect) => new[] { rect.Top, rect.Top + rect.Height / 2, rect.Bottom };

        private static Vector? Snap(Rect moved, Rect[] targets, double distance)
        {
            double? dx = Nearest(Xs(moved), targets.SelectMany(Xs), distance);
            double? dy = Nearest(Ys(moved), targets.SelectMany(Ys), distance);
            return dx == null && dy == null ? null : new Vector(dx ?? 0, dy ?? 0);
        }

        private static double? Nearest(double[] own, IEnumerable<double> others, double distance)
        {
            double? best = null;
            foreach (double other in others)
            {
                foreach (double value in own)
                {
                    double shift = other - value;
                    if (Math.Abs(shift) <= distance && (best == null || Math.Abs(shift) < Math.Abs(best.Value)))
                        best = shift;
                }
            }

            return best;
        }

        /// <summary>
        /// A vertical line where an edge or centre of the moved bounds and a target's share an X, a horizontal one where
        /// they share a Y, each over both rectangles. Lines through a point are told horizontal, by edge or by centre;
        /// those of items by object or by centre.
        /// </summary>
        private static IEnumerable<AlignmentLine> Lines(Rect moved, Rect[] targets, bool forPoint)
        {
            var lines = new List<AlignmentLine>();
            foreach (var target in targets)
            {
                double low = Math.Min(moved.Top, target.Top), high = Math.Max(moved.Bottom, target.Bottom);
                double left = Math.Min(moved.Left, target.Left), right = Math.Max(moved.Right, target.Right);
                var xs = Xs(target);
                var ys = Ys(target);
                for (int i = 0; i < 3; i++)
                {
                    foreach (double x in Xs(moved).Distinct().Where(x => Math.Abs(x - xs[i]) <= Tolerance))
                        lines.Add(Line(new Point(xs[i], low), new Point(xs[i], high), i == 1, forPoint, false));
                    foreach (double y in Ys(moved).Distinct().Where(y => Math.Abs(y - ys[i]) <= Tolerance))
                        lines.Add(Line(new Point(left, ys[i]), new Point(right, ys[i]), i == 1, forPoint, true));
                }
            }

            return lines;
        }

        private static AlignmentLine Line(Point start, Point end, bool byCentre, bool forPoint, bool horizontal) => new()
        {
            StartPoint = start,
            EndPoint = end,
            AlignmentType = forPoint && horizontal ? AlignmentType.Horizontal
                : byCentre ? AlignmentType.Center
                : forPoint ? AlignmentType.Edge : AlignmentType.ObjectAlignment,
        };
    }
}
