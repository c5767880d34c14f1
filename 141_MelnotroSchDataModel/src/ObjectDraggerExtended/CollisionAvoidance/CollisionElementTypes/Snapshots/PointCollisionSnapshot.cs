/*
 * A settable copy of a point collision element's type, id and points, turned back into an element
 * by ToCollisionData; the points list is passed by reference both ways, not copied.
 */
using System.Collections.Generic;
using rt_basic;

namespace Melnotro.Sch.DataModel.ObjectDraggerExtended.CollisionAvoidance.CollisionElementTypes.Snapshots;

public class PointCollisionSnapshot
{
    public CollisionElementType CollisionType { get; set; }

    public string UniqueId { get; set; }

    public List<TLocation> Points { get; set; }

    public PointCollisionSnapshot() { }

    public PointCollisionSnapshot(PointCollisionData pointData)
    {
        CollisionType = pointData.CollisionType;
        UniqueId = pointData.UniqueId;
        Points = pointData.Points;
    }

    public PointCollisionData ToCollisionData()
    {
        return new PointCollisionData(CollisionType, UniqueId, Points);
    }
}
