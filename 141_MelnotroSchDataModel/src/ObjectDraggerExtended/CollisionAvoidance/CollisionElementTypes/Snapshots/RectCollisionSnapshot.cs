/*
 * A settable copy of a rectangle collision element's type, id and bounding rectangle. The
 * parameterless constructor lets it be filled property by property, and ToCollisionData rebuilds
 * the element.
 */
using Basic;

namespace Melnotro.Sch.DataModel.ObjectDraggerExtended.CollisionAvoidance.CollisionElementTypes.Snapshots;

public class RectCollisionSnapshot
{
    public CollisionElementType CollisionType { get; set; }

    public string UniqueId { get; set; }

    public TCoordRect BoundRect { get; set; }

    public RectCollisionSnapshot() { }

    public RectCollisionSnapshot(RectCollisionData rectData)
    {
        CollisionType = rectData.CollisionType;
        UniqueId = rectData.UniqueId;
        BoundRect = rectData.BoundRect;
    }

    public RectCollisionData ToCollisionData()
    {
        return new RectCollisionData(CollisionType, UniqueId, BoundRect);
    }
}
