/*
 * Immutable value holding one segment of an object: the object's id, an index, and the segment's
 * start and end locations, all fixed at construction.
 */
using RT_Basic = rt_basic;

namespace Melnotro.Sch.DataModel.ObjectDragger;

public class Segment
{
    public Rt_Schematic.TObjectId ObjectId { get; }
    /// <summary>
    /// Stored exactly as given, with no range check.
    /// </summary>
    public int Index { get; }
    public rt_basic.TLocation StartLocation { get; }
    public rt_basic.TLocation EndLocation { get; }

    public Segment(Rt_Schematic.TObjectId objectId, int index, rt_basic.TLocation startLocation,
        rt_basic.TLocation endLocation)
    {
        ObjectId = objectId;
        Index = index;
        StartLocation = startLocation;
        EndLocation = endLocation;
    }
}
