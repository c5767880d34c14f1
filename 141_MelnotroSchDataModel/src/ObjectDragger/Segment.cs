using Rt_Schematic = RT_ClientServerInterface.Schematic_;
using RT_Basic = rt_basic;

namespace Melnotro.Sch.DataModel.ObjectDragger;

/// <summary>
/// Immutable record of one segment of an object, given by its two end locations. Index is stored as
/// given and is not checked against the vertex count.
/// </summary>
public class Segment
{
    public Rt_Schematic.TObjectId ObjectId { get; }
    public int Index { get; }
    public RT_Basic.TLocation StartLocation { get; }
    public RT_Basic.TLocation EndLocation { get; }

    public Segment(RT_ClientServerInterface.Schematic_.TObjectId objectId, int index, RT_Basic.TLocation startLocation,
        RT_Basic.TLocation endLocation)
    {
        ObjectId = objectId;
        Index = index;
        StartLocation = startLocation;
        EndLocation = endLocation;
    }
}
