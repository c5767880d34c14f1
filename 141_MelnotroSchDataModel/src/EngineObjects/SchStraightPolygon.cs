/*
 * Adds axis-aligned vertex cleanup, self-intersection testing and bounding-box geometry to a
 * vertex-array polygon, working on the base class's 1-based VertexArray. The bounding rectangle is
 * rebuilt from every vertex on each call and supplies the location, the corner and the own
 * bounding rectangle. Import and export hooks for e_FileFormat0001 move data between that
 * rectangle and the data object's location and corner, each running after its base handler.
 * CheckSelfIntersection tests a copy of the vertices without consecutive duplicates and relaxes
 * the closing edge while the object is not placed in a container.
 */
namespace Melnotro.Sch.DataModel.EngineObjects
{
    using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
    using Melnotro.Sch.DataModel.EngineObjects.Utils;
    using Melnotro.Sch.DataModel.Events.Interfaces;
    using Melnotro.Sch.DataModel.Objects;
    using Melnotro.Sch.DataModel.Utils;
    using Basic;
    using RT_SchDataModel;
    using rt_basic;
    using Rt_Schematic;
    using SCHInterfaces;
    using System;

    /// <summary>
    /// Defines the <see cref="SchStraightPolygon" />
    /// </summary>
    /// <remarks>Just defining <see cref="IStraightPolygon"/> on top the <see cref="SchPolygon"/></remarks>
    public abstract class SchStraightPolygon : SchPolygon, IStraightPolygon
    {
        /// <summary>
        /// Gets the DataObject
        /// </summary>
        private SchDataStraightPolygon DataObject
        {
            get;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SchStraightPolygon"/> class.
        /// </summary>
        /// <param name="dataObject">The dataObject <see cref="SchDataStraightPolygon"/></param>
        protected SchStraightPolygon(SchDataStraightPolygon dataObject)
            : base(dataObject)
        {
            this.DataObject = dataObject ?? this.DataObject as SchDataStraightPolygon;
        }

        /// <summary>
        /// The GetState_Location
        /// </summary>
        /// <returns>The <see cref="TLocation"/></returns>
        public override TLocation GetState_Location()
        {
            // Location is one corner of the vertex bounding box, not necessarily vertex 1, so it
            // moves whenever any vertex pushes the box outward.
            return this.GetState_OwnBoundingRectangle_Internal().Location1;
        }

        /// <summary>
        /// The GetState_OwnBoundingRectangle
        /// </summary>
        /// <returns>The <see cref="TCoordRect"/></returns>
        public override TCoordRect GetState_OwnBoundingRectangle()
        {
            return this.GetState_OwnBoundingRectangle_Internal();
        }

        /// <summary>
        /// The ClearRedundantVertices
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        public override bool ClearRedundantVertices()
        {
            bool removed = false;
            int n = 1;
            // The first pass collapses runs of equal neighbours: on a match vertex n is removed
            // and n is not advanced, so (3,3),(3,3),(3,3) shrinks to one vertex before moving on;
            // indices are 1-based, hence n < count for the pair n, n+1.
            while (n < base.VertexArray.GetLocationCount())
            {
                if (GeometryUtils.LocationsEqual(base.VertexArray.GetLocation(n), base.VertexArray.GetLocation(n + 1)))
                {
                    base.RemoveRedundantVertex(n);
                    removed = true;
                }
                else
                {
                    n++;
                }
            }
            // A last vertex equal to the first is dropped, since the next pass already treats
            // vertex 1 as following the last vertex.
            if (base.VertexArray.GetLocationCount() > 1 && GeometryUtils.LocationsEqual(base.VertexArray.GetLocation(1), base.VertexArray.GetLocation(base.VertexArray.GetLocationCount())))
            {
                base.RemoveRedundantVertex(base.VertexArray.GetLocationCount());
                removed = true;
            }
            n = 2;
            while (n <= base.VertexArray.GetLocationCount())
            {
                int x = base.VertexArray.GetLocation(n - 1).X;
                int y = base.VertexArray.GetLocation(n - 1).Y;
                int x2 = base.VertexArray.GetLocation(n).X;
                int y2 = base.VertexArray.GetLocation(n).Y;
                // The vertex after the last one is vertex 1, so the corner at the last vertex is
                // tested too.
                int i = (n == base.VertexArray.GetLocationCount()) ? 1 : (n + 1);
                int x3 = base.VertexArray.GetLocation(i).X;
                int y3 = base.VertexArray.GetLocation(i).Y;
                // A middle vertex is redundant only when all three share an x (or a y) and it lies
                // between the other two: for (0,0),(0,5),(0,10), 10 == 5 + 5 so it goes; for
                // (0,0),(0,10),(0,5), 5 != 10 + 5 so the fold-back is kept; diagonal collinear
                // points are never merged here.
                if ((x == x2 && x2 == x3 && Math.Abs(y - y3) == Math.Abs(y - y2) + Math.Abs(y2 - y3)) || (y == y2 && y2 == y3 && Math.Abs(x - x3) == Math.Abs(x - x2) + Math.Abs(x2 - x3)))
                {
                    // n is not advanced after a removal, so the vertex that moves into position n
                    // is tested against the same previous vertex.
                    base.RemoveRedundantSegment(n);
                    removed = true;
                }
                else
                {
                    n++;
                }
            }
            return removed;
        }

        /// <summary>
        /// The CheckSelfIntersection
        /// </summary>
        /// <param name="includeEndPoints">The includeEndPoints <see cref="bool"/></param>
        /// <returns>The <see cref="bool"/></returns>
        public virtual bool CheckSelfIntersection(bool includeEndPoints)
        {
            int locationCount = this.VertexArray.GetLocationCount();
            // Two or fewer vertices cannot cross, so they report true; false means a crossing or
            // overlap was found.
            if (locationCount <= 2)
            {
                return true;
            }
            // Works on a copy without consecutive duplicates, so repeated points add no
            // zero-length segments; VertexArray itself is not changed.
            LocationArray locationArray = new LocationArray();
            locationArray.AddLocation(this.VertexArray.GetLocation(1));
            int uniqueCount = locationArray.GetLocationCount();
            for (int i = 2; i <= locationCount; i++)
            {
                if (!GeometryUtils.LocationsEqual(locationArray.GetLocation(uniqueCount), this.VertexArray.GetLocation(i)))
                {
                    locationArray.AddLocation(this.VertexArray.GetLocation(i));
                    uniqueCount++;
                }
            }
            if (uniqueCount > 1 && GeometryUtils.LocationsEqual(locationArray.GetLocation(1), locationArray.GetLocation(uniqueCount)))
            {
                locationArray.RemoveLocation(uniqueCount);
                uniqueCount--;
            }
            // While not placed, the closing edge from the last vertex back to vertex 1 is left out
            // of the non-adjacent tests below, though the adjacent overlap test at j = uniqueCount
            // - 1 still uses it.
            int excludedEdgeCount = (!this.IsPlaced()) ? 1 : 0;
            for (int j = 1; j <= uniqueCount - 1; j++)
            {
                TLocation segmentStart = locationArray.GetLocation(j);
                TLocation segmentEnd = locationArray.GetLocation(j + 1);
                if (!GeometryUtils.LocationsEqual(segmentStart, segmentEnd))
                {
                    GeometryUtils.ConvertToPositiveSlope(ref segmentStart, ref segmentEnd);
                    TLocation otherStart = locationArray.GetLocation(j + 1);
                    // When j is uniqueCount-1 this wraps to vertex 1, so the closing edge is the next
                    // segment.
                    TLocation otherEnd = locationArray.GetLocation((j + 1 == uniqueCount) ? 1 : (j + 2));
                    // Adjacent segments share a vertex, so they are only tested for collinear
                    // overlap, not intersection; zero-length segments are skipped.
                    if (!GeometryUtils.LocationsEqual(otherStart, otherEnd))
                    {
                        GeometryUtils.ConvertToPositiveSlope(ref otherStart, ref otherEnd);
                        if (GeometryUtils.LinesOverlap(segmentStart, segmentEnd, otherStart, otherEnd, includeEndPoints))
                        {
                            return false;
                        }
                    }
                    // Non-adjacent segments start two vertices ahead: for a placed square of 4
                    // vertices, j = 1 tests segment 3-4 and j = 2 tests the closing segment 4-1.
                    for (int k = j + 2; k <= uniqueCount - excludedEdgeCount; k++)
                    {
                        // Segment 1 and the closing segment share vertex 1, so that pair counts as
                        // adjacent and is skipped.
                        if (j != 1 || k != uniqueCount)
                        {
                            int nextIndex = (k == uniqueCount) ? 1 : (k + 1);
                            otherStart = locationArray.GetLocation(k);
                            otherEnd = locationArray.GetLocation(nextIndex);
                            if (!GeometryUtils.LocationsEqual(otherStart, otherEnd))
                            {
                                GeometryUtils.ConvertToPositiveSlope(ref otherStart, ref otherEnd);
                                if (GeometryUtils.LinesIntersect(segmentStart, segmentEnd, otherStart, otherEnd, includeEndPoints))
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// The HandleAfterImportEvent
        /// </summary>
        /// <param name="schDataEvent">The schDataEvent <see cref="ISchDataImportExportEvent"/></param>
        public override void HandleAfterImportEvent(ISchDataImportExportEvent schDataEvent)
        {
            base.HandleAfterImportEvent(schDataEvent);
            // For e_FileFormat0001 the corner read from the data object becomes vertex 2, but only
            // when fewer than two vertices exist after the base import.
            if (schDataEvent.GetVersion() == TFileFormatVersion.e_FileFormat0001)
            {
                TLocation corner = this.DataObject.GetCorner();
                this.SetState_Corner(
                    new TLocation()
                    {
                        X = corner.X,
                        Y = corner.Y
                    });
            }
        }

        /// <summary>
        /// The HandleBeforeExportEvent
        /// </summary>
        /// <param name="schDataEvent">The schDataEvent <see cref="ISchDataImportExportEvent"/></param>
        public override void HandleBeforeExportEvent(ISchDataImportExportEvent schDataEvent)
        {
            base.HandleBeforeExportEvent(schDataEvent);
            if (schDataEvent.GetVersion() == TFileFormatVersion.e_FileFormat0001)
            {
                // Only the two corners of the vertex bounding box are stored into the location and
                // corner fields for this format.
                this.DataObject.SetLocation(this.GetState_Location());
                this.DataObject.SetCorner(this.GetState_Corner());
            }
        }

        /// <summary>
        /// The GetState_Corner
        /// </summary>
        /// <returns>The <see cref="TLocation"/></returns>
        private TLocation GetState_Corner()
        {
            return this.GetState_OwnBoundingRectangle_Internal().Location2;
        }

        /// <summary>
        /// The SetState_Corner
        /// </summary>
        /// <param name="location">The location<see cref="TLocation"/></param>
        private void SetState_Corner(TLocation location)
        {
            // Existing vertices are never overwritten; with two or more vertices this call does
            // nothing.
            if (this.GetState_VerticesCount() < 2)
            {
                this.InsertVertex(2);
                this.SetState_Vertex(2, location);
            }
        }

        /// <summary>
        /// The GetState_OwnBoundingRectangle_Internal
        /// </summary>
        /// <returns>The <see cref="TCoordRect"/></returns>
        private TCoordRect GetState_OwnBoundingRectangle_Internal()
        {
            // Each vertex can only widen the default rectangle: vertices (5,2) and (1,8) leave
            // Left at most 1, Right at least 5, Bottom at most 2 and Top at least 8; with no
            // vertices the default comes back unchanged.
            TCoordRect defaultMaxMinRect = RtSchematicExt.DefaultMaxMinRect;
            for (int i = 1; i <= this.VertexArray.GetLocationCount(); i++)
            {
                TLocation location = this.VertexArray.GetLocation(i);
                defaultMaxMinRect.Left = Math.Min(defaultMaxMinRect.Left, location.X);
                defaultMaxMinRect.Right = Math.Max(defaultMaxMinRect.Right, location.X);
                defaultMaxMinRect.Bottom = Math.Min(defaultMaxMinRect.Bottom, location.Y);
                defaultMaxMinRect.Top = Math.Max(defaultMaxMinRect.Top, location.Y);
            }
            return defaultMaxMinRect;
        }

        /// <summary>
        /// The IsPlaced
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        private bool IsPlaced()
        {
            // The object counts as placed only when its original exists and reports itself as
            // being in a container.
            IBasicContainer saThis = this.GetState_Original();
            return saThis is not null && saThis.GetState_IsInContainer();
        }
    }
}
