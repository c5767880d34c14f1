/*
 * Finds the snap primitive nearest to a point and creates world-space copies of snaps defined
 * inside snap groups. A group instance places its group's prototype snaps through an optional
 * vertical flip, a rotation and a translation. InstantiateSnap clones a prototype, moves its
 * points through that transform and gives it an id from which GetGroupInstanceIdBySnapId can read
 * the instance id back. The tree search narrows candidates with two quad tree queries,
 * instantiates the matches and hands them to the simple search, which ranks point snaps ahead of
 * lines, arcs and rectangles.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.SdDrawing.Implementation.Math.QuadTree;
using Melnotro.Designer.SdDrawing.Interfaces.Rendering.Snaps;
using Melnotro.Designer.SystemDesign.Interfaces.Math;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Snaps;

namespace Melnotro.Designer.SdDrawing.Implementation.Rendering.Snaps;

[Export(typeof(IDrawingSnappingService))]
internal class DrawingSnappingService : IDrawingSnappingService
{
    /// <summary>
    /// Snap ids built here start with this tag and separator, which is what
    /// GetGroupInstanceIdBySnapId checks for.
    /// </summary>
    private const string GroupInstanceTag = "GI";
    private const string SnapIdPartsSeparator = "|";

#pragma warning disable 649
    [Import]
    private IMathService mathService;
#pragma warning restore 649

    public DrawingSnapPrimitive InstantiateSnap(
        DrawingSnapGroupInstance groupInstance,
        DrawingSnapPrimitive snap,
        Dictionary<DrawingSnapGroupInstance, GeneralTransform> groupTransformCache = null)
    {
        GeneralTransform transform;
        // Without a cache the transform is rebuilt on every call; with one, the first call for an
        // instance stores it and later calls reuse it.
        if (groupTransformCache == null || !groupTransformCache.TryGetValue(groupInstance, out transform))
        {
            transform = GetTransformToInstance(groupInstance);
            groupTransformCache?.Add(groupInstance, transform);
        }

        var newSnap = TransformSnap(snap, x => transform.Transform(x));

        // The id has the form GI|instanceId|snap, where the last part is the new snap's string
        // form; an instance id containing the separator would not read back whole.
        newSnap.Id = $"{GroupInstanceTag}{SnapIdPartsSeparator}{groupInstance.Id}{SnapIdPartsSeparator}{newSnap}";

        return newSnap;
    }

    public DrawingSnapPrimitive TransformSnap(DrawingSnapPrimitive snap, Func<Point, Point> transformFunction)
    {
        var transformedSnap = (DrawingSnapPrimitive)snap.Clone();
        if (transformedSnap.SnapType == DrawingSnapType.Arc)
        {
            var arc = transformedSnap.Arc;
            arc.Center = transformFunction(arc.Center);
            arc.StartPoint = transformFunction(arc.StartPoint);
            arc.MiddlePoint = transformFunction(arc.MiddlePoint);
            arc.EndPoint = transformFunction(arc.EndPoint);
            // Radius is recomputed from the moved start point and centre instead of being carried
            // over from the prototype.
            arc.Radius = mathService.Distance(arc.StartPoint, arc.Center);
        }
        else
        {
            transformedSnap.Points = transformedSnap.Points.Select(x => transformFunction(x)).ToArray();
        }

        return transformedSnap;
    }

    /// <summary>
    /// Children apply in order: an optional flip about the x axis, a rotation in degrees about the
    /// origin, then a translation. None of these change distances, which the tree search relies on.
    /// </summary>
    private TransformGroup GetTransformToInstance(DrawingSnapGroupInstance groupInstance)
    {
        var transform = new TransformGroup();
        if (groupInstance.FlipViewDirection)
        {
            transform.Children.Add(new ScaleTransform(1, -1));
        }

        transform.Children.Add(new RotateTransform(groupInstance.Rotation));
        transform.Children.Add(
            new TranslateTransform(groupInstance.Translation.X, groupInstance.Translation.Y));
        return transform;
    }

    public DrawingSnapPrimitive GetClosestSnapForPartitioningTreeMode(
        QuadTree<DrawingSnapGroupInstance> tree,
        Point contentPoint,
        double snapDistance,
        Func<DrawingSnapPrimitive, bool> snapFilter,
        out double actualDistance)
    {
        // The first query finds group instances whose area meets the square of side 2 *
        // snapDistance around the point.
        var candidateGroupInstances = tree.Query(new Rect(
            contentPoint.X - snapDistance,
            contentPoint.Y - snapDistance,
            snapDistance * 2,
            snapDistance * 2));
        var candidateSnaps = new List<DrawingSnapPrimitive>();
        foreach (var groupInstance in candidateGroupInstances)
        {
            var transform = GetTransformToInstance(groupInstance);
            // The inverse transform takes the point into the group's local space. Because the
            // transform keeps lengths, the same snapDistance square is valid there for the group's
            // own snap tree.
            var transformedPoint = transform.Inverse.Transform(contentPoint);
            foreach (var prototypeSnap in groupInstance.Group.SnapsPartitioningTree.Query(new Rect(
                         transformedPoint.X - snapDistance,
                         transformedPoint.Y - snapDistance,
                         snapDistance * 2,
                         snapDistance * 2)))
            {
                var newSnap = InstantiateSnap(groupInstance, prototypeSnap);
                candidateSnaps.Add(newSnap);
            }
        }

        return GetClosestSnapForSimpleMode(candidateSnaps, contentPoint, snapDistance, snapFilter, out actualDistance);
    }

    public DrawingSnapPrimitive GetClosestSnapForSimpleMode(
        IEnumerable<DrawingSnapPrimitive> snaps,
        Point contentPoint,
        double snapDistance,
        Func<DrawingSnapPrimitive, bool> snapFilter,
        out double actualDistance)
    {
        // actualDistance stays at double.MaxValue when no snap is returned.
        actualDistance = double.MaxValue;
        var minDistance = double.MaxValue;
        DrawingSnapPrimitive bestSnap = null;
        var pointFound = false;
        // Point snaps are ranked in a first pass so they can be given priority over the other
        // kinds.
        foreach (var snap in snaps.Where(s => s.SnapType == DrawingSnapType.Point))
        {
            if (snapFilter == null || snapFilter(snap))
            {
                var distance = GetDistanceToSnap(contentPoint, snap);

                if (distance < minDistance)
                {
                    pointFound = true;
                    minDistance = distance;
                    bestSnap = snap;
                }
            }
        }

        // Halving the best point distance lets a line, arc or rectangle win only if it is under
        // half as far. With a point at 4 the threshold becomes 2, so a line at 3 loses and a line
        // at 1.5 wins.
        if (pointFound)
        {
            minDistance /= 2;
        }

        foreach (var snap in snaps.Where(s => s.SnapType != DrawingSnapType.Point))
        {
            if (snapFilter == null || snapFilter(snap))
            {
                var distance = GetDistanceToSnap(contentPoint, snap);

                if (distance < minDistance)
                {
                    minDistance = distance;
                    bestSnap = snap;
                }
            }
        }

        // If a point snap kept the lead, its distance is doubled back to the true value (2 becomes
        // 4) before the range check and before it is reported.
        if (bestSnap != null && bestSnap.SnapType == DrawingSnapType.Point)
        {
            minDistance *= 2;
        }

        // Only a snap within snapDistance is returned; otherwise the result is null, even when
        // candidates existed.
        if (bestSnap != null && minDistance <= snapDistance)
        {
            actualDistance = minDistance;
            return bestSnap;
        }

        return null;
    }

    /// <summary>
    /// Point uses its first point, Line the segment between its first two points, and Rectangle the
    /// bounding box of all its points; any other type throws.
    /// </summary>
    private double GetDistanceToSnap(Point contentPoint, DrawingSnapPrimitive snap)
    {
        if (snap.SnapType == DrawingSnapType.Point)
        {
            return mathService.Distance(contentPoint, snap.Points[0]);
        }

        if (snap.SnapType == DrawingSnapType.Line)
        {
            return mathService.DistanceToLineSegment(contentPoint, snap.Points[0], snap.Points[1]);
        }

        if (snap.SnapType == DrawingSnapType.Arc)
        {
            var arc = snap.Arc;
            var (start, end) = (arc.StartPoint, arc.EndPoint);
            // The endpoint order is set by which side of the start-to-end chord MiddlePoint lies
            // on. This gives DistanceToCounterClockwiseArc a direction that follows the arc's
            // middle point rather than the stored order.
            if (mathService.IsPointOnLeftSideOfLine(start, end, arc.MiddlePoint))
            {
                (start, end) = (end, start);
            }

            return mathService.DistanceToCounterClockwiseArc(contentPoint, arc.Center, arc.Radius, start, end);
        }

        if (snap.SnapType == DrawingSnapType.Rectangle)
        {
            return mathService.GetDistanceFromPointToRectangle(contentPoint, mathService.GetBoundingBox(snap.Points));
        }

        throw new Exception();
    }

    /// <summary>
    /// Reads the instance id back out of an id made by InstantiateSnap: GI|42|... gives 42. Ids
    /// without the prefix, or without a second separator, give null.
    /// </summary>
    public string GetGroupInstanceIdBySnapId(string snapId)
    {
        var groupIdPart = $"{GroupInstanceTag}{SnapIdPartsSeparator}";
        if (!snapId.StartsWith(groupIdPart, StringComparison.Ordinal))
        {
            return null;
        }

        var rest = snapId.Substring(groupIdPart.Length, snapId.Length - groupIdPart.Length);
        var separatorIndex = rest.IndexOf(SnapIdPartsSeparator);
        if (separatorIndex == -1)
        {
            return null;
        }

        return rest.Substring(0, separatorIndex);
    }
}
