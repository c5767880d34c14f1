namespace ConstraintsManager.Contracts.DataModels.Rules.Plane;

/// <summary>
/// The angle of a thermal relief's conductors.
/// </summary>
public enum PlaneRotation
{
    DegreesUnset,
    ZeroDegrees,
    FortyFiveDegrees,
    NinetyDegrees,
    OneHundredThirtyFiveDegrees,
    Degrees45,
    Degrees90,
    Degrees180,
    Angle45,
    Angle135,
    Rotate22_5,
    Rotate45,
    Rotate67_5,
    Rotate90,
    Horizontal,
    Vertical
}
