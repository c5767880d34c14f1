/*
 * Segment-based collision data: an element type with segments stored as pairs of locations.
 */
using System.Collections.Generic;
using rt_basic;

namespace Melnotro.Sch.DataModel.ObjectDraggerExtended.CollisionAvoidance.CollisionElementTypes
{
    public interface ISegmentCollisionData
    {
        CollisionElementType CollisionType { get; }
        List<(TLocation, TLocation)> Segments { get; }
    }
}
