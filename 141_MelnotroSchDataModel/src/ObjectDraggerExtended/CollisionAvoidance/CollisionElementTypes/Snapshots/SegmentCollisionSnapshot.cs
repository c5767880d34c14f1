/*
 * A settable copy of a segment collision element's type, id and segments. ToCollisionData rebuilds
 * the element with the same segments list rather than a copy, so edits to one show in the other.
 */
using System;
using System.Collections.Generic;
using rt_basic;

namespace Melnotro.Sch.DataModel.ObjectDraggerExtended.CollisionAvoidance.CollisionElementTypes.Snapshots;

public class SegmentCollisionSnapshot
{
    public CollisionElementType CollisionType { get; set; }

    public String UniqueId { get; set; }

    public List<(TLocation, TLocation)> Segments { get; set; }

    public SegmentCollisionSnapshot() { }

    public SegmentCollisionSnapshot(SegmentCollisionData segmentData)
    {
        CollisionType = segmentData.CollisionType;
        UniqueId = segmentData.UniqueId;
        Segments = segmentData.Segments;
    }

    public SegmentCollisionData ToCollisionData()
    {
        return new SegmentCollisionData(CollisionType, UniqueId, Segments);
    }
}
