using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.Constants;

/// <summary>
/// Values the rules share: the kinds of object the clearance matrix groups (tracks and arcs as
/// tracks; polygons, fills and regions as copper), the kinds that get no row of their own, and the
/// clearance a new rule starts with.
/// </summary>
public static class Rules
{
    public static readonly ObjectClearanceType[] TrackClearanceTypes =
    {
        ObjectClearanceType.Track, ObjectClearanceType.Arc
    };

    public static readonly ObjectClearanceType[] CopperClearanceTypes =
    {
        ObjectClearanceType.Poly, ObjectClearanceType.Fill, ObjectClearanceType.Region
    };

    public static readonly ObjectClearanceType[] UnusedClearanceTypes =
    {
        ObjectClearanceType.Undefined, ObjectClearanceType.AllPrimitives
    };

    public static readonly LengthValue DefaultClearance = new LengthValue(10, LengthUnit.Mils);
}
