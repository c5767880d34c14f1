namespace ConstraintsManager.Contracts.DataModels.Rules.Routing;

/// <summary>
/// The direction of a BGA's fanouts.
/// </summary>
public enum BGAFanoutDirection
{
    Quadrant,
    In,
    Out,
    NE,
    NW,
    SE,
    SW,
    Edge,
    Fill,
    How,
    MinPins
}
