using ConstraintsManager.Contracts.DataModels.Rules.Plane;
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

    // The values a new rule of a kind starts with (the board editor's defaults for its rules).

    /// <summary>
    /// Plane and polygon connections: relief with four 10 mil conductors at 45 degrees over a
    /// 10 mil air gap, no minimum distance.
    /// </summary>
    public static readonly PlaneConnectStyle PlaneConnectStyle = PlaneConnectStyle.Relief;
    public static readonly LengthValue DefaultAirGap = new LengthValue(10, LengthUnit.Mils);
    public static readonly LengthValue DefaultConductorWidth = new LengthValue(10, LengthUnit.Mils);
    public static readonly ConductorsCountType DefaultConductorsCount = ConductorsCountType.Four;
    public static readonly PlaneRotation DefaultPlaneRotation = PlaneRotation.FortyFiveDegrees;
    public static readonly bool DefaultIsMinDistanceDefined = false;
    public static readonly LengthValue DefaultMinDistance = LengthValue.Zero;

    /// <summary>
    /// Matched lengths: 1000 mil length and 10 ps delay tolerance; in phase within 1000 mil
    /// stretches, 5 mil or 1 ps apart.
    /// </summary>
    public static readonly LengthValue MatchLengthDefaultTolerance = new LengthValue(1000, LengthUnit.Mils);
    public static readonly TimePicosecondValue MatchLengthDefaultDelayTolerance = new TimePicosecondValue(10);
    public static readonly LengthValue MatchLengthDefaultPhaseDistance = new LengthValue(1000, LengthUnit.Mils);
    public static readonly LengthValue MatchLengthDefaultPhaseTolerance = new LengthValue(5, LengthUnit.Mils);
    public static readonly TimePicosecondValue MatchLengthDefaultPhaseDelayTolerance = new TimePicosecondValue(1);

    /// <summary>
    /// A return path's stitching vias at most 100 mil apart.
    /// </summary>
    public static readonly LengthValue ReturnPathDefaultMaxStitchViaDistance = new LengthValue(100, LengthUnit.Mils);

    /// <summary>
    /// A neck-down over at most 100 mil.
    /// </summary>
    public static readonly LengthValue NeckDownLengthDefaultLength = new LengthValue(100, LengthUnit.Mils);

    /// <summary>
    /// Wire bonds: 1 mil between wires and around bond fingers, wires 0 to 1000 mil long.
    /// </summary>
    public static readonly LengthValue DefaultWireToWire = new LengthValue(1, LengthUnit.Mils);
    public static readonly LengthValue DefaultBondFingerMargin = new LengthValue(1, LengthUnit.Mils);
    public static readonly LengthValue DefaultMinWireLength = LengthValue.Zero;
    public static readonly LengthValue DefaultMaxWireLength = new LengthValue(1000, LengthUnit.Mils);

    /// <summary>
    /// Routing vias of 50 mil diameter over a 28 mil hole; differential pairs uncoupled for at
    /// most 500 mil.
    /// </summary>
    public static readonly LengthValue DefaultRoutingViaDiameter = new LengthValue(50, LengthUnit.Mils);
    public static readonly LengthValue DefaultRoutingViaHole = new LengthValue(28, LengthUnit.Mils);
    public static readonly LengthValue DefaultMaximumUncoupledLength = new LengthValue(500, LengthUnit.Mils);
}
