/*
 * Wraps QuadTree use for three kinds of surface entries: add and remove helpers build entries from
 * raw coordinates and identifiers, and query helpers turn hits back into identifiers or typed
 * objects. Removal must rebuild an entry with the geometry used when it was added, because the
 * tree routes by bounds and matches by identifier. The typed queries borrow a pooled set of
 * processed identifiers, which the using scope returns when enumeration ends or the enumerator is
 * disposed, and use a caller-supplied lookup to map each identifier to its object.
 */
using Melnotro.Sch.Base.Collections;
using Melnotro.Sch.Base.DesignUtils.Interfaces;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.ObjectPooling;

namespace Melnotro.Sch.Base.DesignUtils;

public static class SurfaceObjectsUtils
{
    public static void AddSection<TIdentifier>(QuadTree<SurfaceSection<TIdentifier>> sections,
        Point p1, Point p2,
        TIdentifier objectId, TIdentifier subObject1Id, TIdentifier subObject2Id)
        where TIdentifier : IEquatable<TIdentifier>
    {
        var surfaceObject = new SurfaceSection<TIdentifier>(objectId, p1, p2, subObject1Id, subObject2Id);
        sections.Add(surfaceObject);
    }

    public static void RemoveSection<TIdentifier>(QuadTree<SurfaceSection<TIdentifier>> sections,
        Point p1, Point p2,
        TIdentifier objectId, TIdentifier subObject1Id, TIdentifier subObject2Id)
        where TIdentifier : IEquatable<TIdentifier>
    {
        // Only ObjId decides the match, and the sub-identifiers are ignored; p1 and p2 must equal
        // the added ones so the search reaches the same node.
        var surfaceObject = new SurfaceSection<TIdentifier>(objectId, p1, p2, subObject1Id, subObject2Id);
        sections.Remove(surfaceObject);
    }


    public static void AddBox<TIdentifier>(QuadTree<SurfaceBox<TIdentifier>> boxes,
        Box2 box,
        TIdentifier objectId)
        where TIdentifier : IEquatable<TIdentifier>
    {
        var surfaceObject = new SurfaceBox<TIdentifier>(objectId, box);
        boxes.Add(surfaceObject);
    }

    public static void RemoveBox<TIdentifier>(QuadTree<SurfaceBox<TIdentifier>> boxes,
        Box2 box,
        TIdentifier objectId)
        where TIdentifier : IEquatable<TIdentifier>
    {
        var surfaceObject = new SurfaceBox<TIdentifier>(objectId, box);
        boxes.Remove(surfaceObject);
    }

    public static void AddPoint<TIdentifier>(QuadTree<SurfacePoint<TIdentifier>> points,
        Point point,
        TIdentifier objectId, TIdentifier subObjectId)
        where TIdentifier : IEquatable<TIdentifier>
    {
        var surfaceObject = new SurfacePoint<TIdentifier>(objectId, point, subObjectId);
        points.Add(surfaceObject);
    }

    public static void RemovePoint<TIdentifier>(QuadTree<SurfacePoint<TIdentifier>> points,
        Point point,
        TIdentifier objectId, TIdentifier subObjectId)
        where TIdentifier : IEquatable<TIdentifier>
    {
        var surfaceObject = new SurfacePoint<TIdentifier>(objectId, point, subObjectId);
        points.Remove(surfaceObject);
    }

    public static List<TIdentifier> GetObjects<TIdentifier>(
        QuadTree<SurfacePoint<TIdentifier>> points,
        Point location,
        int proximityDelta)
        where TIdentifier : IEquatable<TIdentifier>
    {
        // A zero delta asks for exact point hits; otherwise the location extended by the delta is
        // queried.
        var surfacePoints = proximityDelta == 0
            ? points.CollidesWith(location)
            : points.CollidesWith(location.Extend(proximityDelta));

        // Several points can share one ObjId, so repeats are dropped in first-seen order; the
        // Contains check makes this quadratic in the hit count.
        var objects = new List<TIdentifier>(surfacePoints.Count);

        foreach (var surfacePoint in surfacePoints)
        {
            var objId = surfacePoint.ObjId;
            if (!objects.Contains(objId))
            {
                objects.Add(objId);
            }
        }

        return objects;
    }

    /// <summary>
    /// Runs lazily: nothing, not even the pool request, happens until the caller starts
    /// enumerating.
    /// </summary>
    public static IEnumerable<T> GetSections<T, TIdentifier, TBaseObject>(
        QuadTree<SurfaceSection<TIdentifier>> sections,
        Box2 box,
        Func<TIdentifier, TBaseObject> dataProvider,
        int proximityDelta)
        where T : TBaseObject
        where TIdentifier : IEquatable<TIdentifier>
    {
        var processedObjects = SchematicObjectPool.GetProcessedObjects<TIdentifier>();
        using var returnScope = ProcessedObjectsReturnScope.For(processedObjects);

        // Let's now extend the box and check intersection
        var extendedBox = box.Extend(proximityDelta);

        var surfaceSections = sections.CollidesWith(extendedBox);
        foreach (var surfaceSection in surfaceSections)
        {
            // A second test uses the extended box's own Intersect with the section, on top of the
            // tree's test of the section's bounding box.
            if (!extendedBox.Intersect(surfaceSection))
            {
                continue;
            }

            var maybeDocObject = dataProvider(surfaceSection.ObjId);

            // Identifiers that the lookup maps to null or to another type are skipped.
            if (maybeDocObject is not T obj)
            {
                continue;
            }

            // Skips any identifier that ProcessObject refuses, so the pooled set decides which
            // hits are reported.
            if (!processedObjects.ProcessObject(surfaceSection.ObjId))
            {
                continue;
            }

            yield return obj;
        }
    }

    public static IEnumerable<T> GetBoxes<T, TIdentifier, TBaseObject>(
        QuadTree<SurfaceBox<TIdentifier>> boxes,
        ISection section,
        Func<TIdentifier, TBaseObject> dataProvider,
        int proximityDelta)
        where T : TBaseObject
        where TIdentifier : IEquatable<TIdentifier>
    {
        var processedObjects = SchematicObjectPool.GetProcessedObjects<TIdentifier>();
        using var returnScope = ProcessedObjectsReturnScope.For(processedObjects);

        // Let's now extend the box and check intersection

        var surfaceBoxes = boxes.CollidesWith(new Box2(section.GetPoint1(), section.GetPoint2()).Extend(proximityDelta));
        // The query box spans the section's endpoints plus the delta; each candidate's own box is
        // then widened by the same delta and tested against the section itself.
        foreach (var surfaceBox in surfaceBoxes)
        {
            if (!surfaceBox.Box.Extend(proximityDelta).Intersect(section))
            {
                continue;
            }

            var maybeDocObject = dataProvider(surfaceBox.ObjId);

            if (maybeDocObject is not T obj)
            {
                continue;
            }

            if (!processedObjects.ProcessObject(surfaceBox.ObjId))
            {
                continue;
            }

            yield return obj;
        }
    }
}
