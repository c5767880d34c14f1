/*
 * Abstract base for collision items: it stores the element type and unique id, starts Color at
 * DefaultColor unless an initializer sets it, and leaves the three geometric tests to subclasses,
 * which CollisionElements calls through this type.
 */
using Basic;
using rt_basic;

namespace Melnotro.Sch.DataModel.ObjectDraggerExtended.CollisionAvoidance.CollisionElementTypes
{
  public abstract class CollisionData
  {
    private const uint DefaultColor = 0xFF0000FF;

    public CollisionElementType CollisionType { get; }

    public string UniqueId { get; }

    public uint Color { get; init; }

    public string Text { get; init; }

    public abstract bool IsCollisionToPoint(TLocation location);

    public abstract bool IsCollisionToSegment(TLocation segmentEnd1, TLocation segmentEnd2);
    
    public abstract bool IsOverlapSegment(TLocation segmentEnd1, TLocation segmentEnd2);

    protected CollisionData(CollisionElementType collisionType, string uniqueId)
    {
      CollisionType = collisionType;
      UniqueId = uniqueId;
      Color = DefaultColor;
    }
  }
}
