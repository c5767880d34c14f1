using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.Constants;

/// <summary>
/// Values the rules share: the kinds of object the clearance matrix groups (tracks and arcs as
/// tracks; polygons, fills and regions as copper), the kinds that get no row of their own, and the
/// clearances a new rule starts with (none, but for holes).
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

    public static readonly LengthValue DefaultClearance = LengthValue.Zero;

    /// <summary>
    /// Holes keep a clearance even where nothing else is set.
    /// </summary>
    public static readonly LengthValue DefaultHoleClearance = new LengthValue(10, LengthUnit.Mils);
}
