/*
 * Spatial index of point objects and line sections, kept in two quad trees that span the document
 * from the origin to the given size. Point and section queries resolve the stored ids through a
 * caller-supplied provider and keep only results of the requested type. All queries share a
 * tolerance, ProximityDelta. When it is non-zero, section point queries defer to the derived
 * class, which confirms containment and can supply a more precise location.
 */
using Melnotro.Sch.Base.DesignUtils;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.ObjectPooling;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Layer2Base.DesignUtils
{
    public abstract class SurfaceObjects
    {
        /// <summary>
        /// Tolerance in coordinate units for every query, and 0 means an exact match. A change
        /// affects only later queries.
        /// </summary>
        protected int ProximityDelta { get; private set; }

        protected QuadTree<SurfacePoint<Layer2Id>> Points { get; }
        protected QuadTree<SurfaceSection<Layer2Id>> Sections { get; }

        protected SurfaceObjects(int documentSizeX, int documentSizeY)
        {
            Points = new QuadTree<SurfacePoint<Layer2Id>>(0, 0, documentSizeX, documentSizeY);
            Sections = new QuadTree<SurfaceSection<Layer2Id>>(0, 0, documentSizeX, documentSizeY);
        }

        public void SetProximityDelta(int proximityDelta)
        {
            ProximityDelta = proximityDelta;
        }

        /// <summary>
        /// Records the point with an empty sub-object id, so remove it the same way.
        /// </summary>
        public void AddPoint(Point point, Layer2Id objectId)
        {
            AddPoint(point, objectId, Layer2Id.Empty);
        }

        public void AddPoint(Point point, Layer2Id objectId, Layer2Id subObjectId)
        {
            SurfaceObjectsUtils.AddPoint(Points, point, objectId, subObjectId);
        }

        public void RemovePoint(Point point, Layer2Id objectId)
        {
            RemovePoint(point, objectId, Layer2Id.Empty);
        }

        public void RemovePoint(Point point, Layer2Id objectId, Layer2Id subObjectId)
        {
            SurfaceObjectsUtils.RemovePoint(Points, point, objectId, subObjectId);
        }

        public void AddSection(Point p1, Point p2, Layer2Id objectId, Layer2Id subObject1Id, Layer2Id subObject2Id)
        {
            SurfaceObjectsUtils.AddSection(Sections, p1, p2, objectId, subObject1Id, subObject2Id);
        }

        public void RemoveSection(Point p1, Point p2, Layer2Id objectId, Layer2Id subObject1Id, Layer2Id subObject2Id)
        {
            SurfaceObjectsUtils.RemoveSection(Sections, p1, p2, objectId, subObject1Id, subObject2Id);
        }

        public virtual void Clear()
        {
            Points.Clear();
            Sections.Clear();
        }

        /// <summary>
        /// Ids near the location are resolved one by one. A null or wrongly typed result fails the
        /// pattern test and is dropped.
        /// </summary>
        public List<T> GetObjects<T>(Point location, Func<Layer2Id, object?> dataProvider)
        {
            var ids = GetObjects(location);
            var result = new List<T>(ids.Count);
            foreach (var id in ids)
            {
                var data = dataProvider(id);
                if (data is T t)
                    result.Add(t);
            }

            return result;
        }

        private List<Layer2Id> GetObjects(Point location)
        {
            return SurfaceObjectsUtils.GetObjects(Points, location, ProximityDelta);
        }

        public IEnumerable<T> GetObjects<T>(ISection section, Func<Layer2Id, IdentifiableObject?> dataProvider, bool ignoreEndpoints = false)
            where T : IdentifiableObject
        {
            return GetObjectsWithLocation<T>(section, dataProvider, ignoreEndpoints).Select(pt => pt.Owner);
        }

        /// <summary>
        /// The section's bounding box, widened by the tolerance, gathers candidates cheaply; the
        /// exact Contains test then filters them. An owner can be yielded several times, but only
        /// once per distinct location. Iteration is lazy, so the tree is read only as results are
        /// consumed.
        /// </summary>
        public IEnumerable<(T Owner, Point Location, Layer2Id SubObjectId)> GetObjectsWithLocation<T>(
            ISection section,
            Func<Layer2Id, IdentifiableObject?> dataProvider,
            bool ignoreEndpoints = false)
            where T : IdentifiableObject
        {
            Dictionary<Layer2Id, List<Point>>? returnedObjectsIdsLocations = null;
            // With the ends (0,0) and (10,0) and a delta of 2, the box spans (-2,-2) to (12,2)
            // before the Contains check.
            var sectionBoundingBox = new Box2(section.GetPoint1(), section.GetPoint2()).Extend(ProximityDelta);
            var points = Points.CollidesWith(sectionBoundingBox);
            foreach (var p in points)
            {
                var extendedPoint = p.Point;
                if (!section.Contains(extendedPoint, ProximityDelta))
                    continue;

                if (ignoreEndpoints && IsSectionEndpoint(section, extendedPoint))
                    continue;

                Point? subObjectLocation = null;
                var objectId = p.ObjId;
                if (dataProvider(objectId) is not T res)
                    continue;

                // The derived check runs only with a non-zero tolerance. It may reject the object
                // or set subObjectLocation, which then replaces the stored point.
                if (ProximityDelta != 0 && !DoesSectionContainPointObject(section, res, p.SubObjId, ref subObjectLocation))
                    continue;

                var location = (subObjectLocation ?? extendedPoint);
                // The dictionary is created lazily, so a query with no matches allocates nothing.
                if (returnedObjectsIdsLocations == null)
                    returnedObjectsIdsLocations = new Dictionary<Layer2Id, List<Point>>();
                if (!returnedObjectsIdsLocations.TryGetValue(objectId, out var locations))
                    returnedObjectsIdsLocations.Add(objectId, locations = new List<Point>());
                else
                {
                    if (locations.Contains(location))
                        continue;
                }

                locations.Add(location);
                yield return (res, location, p.SubObjId);
            }
        }

        public IEnumerable<(T Owner, Layer2Id SubObjectId, Layer2Id SubObject2Id)> GetSections<T>(
            Point location,
            Func<Layer2Id, IdentifiableObject?> dataProvider,
            bool ignoreEndpoints = false)
            where T : IdentifiableObject
        {
            var processedObjectsPooled = SchematicObjectPool.GetProcessedObjects<Layer2Id>();
            // Because this is an iterator, the scope returns the pooled set when iteration ends or
            // the enumerator is disposed.
            using var returnScope = ProcessedObjectsReturnScope.For(processedObjectsPooled);

            // A non-zero tolerance turns the location into a box, so sections that pass near it
            // are also found.
            var sections = ProximityDelta != 0 ? Sections.CollidesWith(location.Extend(ProximityDelta)) : Sections.CollidesWith(location);
            foreach (var section in sections)
            {
                if (!section.Contains(location, ProximityDelta) || ignoreEndpoints && IsSectionEndpoint(section, location))
                    continue;

                // The type test runs first, so ids of other types never reach the pooled set. The
                // set's ProcessObject result decides whether this owner is reported, and a false
                // result skips it.
                if (dataProvider(section.ObjId) is not T res || !processedObjectsPooled.ProcessObject(section.ObjId))
                    continue;

                yield return (res, section.SubObj1Id, section.SubObj2Id);
            }
        }

        /// <summary>
        /// The location counts as an endpoint when AreConnected matches it to either end of the
        /// section, using the same tolerance.
        /// </summary>
        private bool IsSectionEndpoint(ISection section, Point location)
        {
            return section.GetPoint1().AreConnected(location, ProximityDelta) ||
                   section.GetPoint2().AreConnected(location, ProximityDelta);
        }

        /// <summary>
        /// Returns false to reject a point object found within tolerance. It may set
        /// pointObjectLocation to the object's own location on the section.
        /// </summary>
        protected abstract bool DoesSectionContainPointObject(ISection section, object pointObject, Layer2Id pointSubObjectId, ref Point? pointObjectLocation);
    }
}
