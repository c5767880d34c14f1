namespace ConstraintsManager.Contracts.DataModels.Rules.Primitives;

/// <summary>
/// The object kinds a clearance is given between; a pair of them keys the clearance matrix.
/// </summary>
public enum ObjectClearanceType
{
    Undefined,
    AllPrimitives,
    Arc,
    CavityEdge,
    Copper,
    CutoutEdge,
    Fill,
    Fills,
    Hole,
    ObjectClearanceCopper,
    ObjectClearancePad,
    ObjectClearancePadVia,
    ObjectClearanceTrack,
    ObjectClearanceVia,
    OutlineEdge,
    Pad,
    Plane,
    Poly,
    Polygon,
    Power,
    Region,
    Regions,
    SMD,
    SMDPad,
    SmdPad,
    SplitBarrier,
    SplitContinuation,
    TH,
    THPad,
    Text,
    ThPad,
    Track,
    TrackViaAperture,
    Tracks,
    Via
}
