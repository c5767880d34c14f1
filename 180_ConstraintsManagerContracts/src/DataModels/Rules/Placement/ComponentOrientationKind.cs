namespace ConstraintsManager.Contracts.DataModels.Rules.Placement;

/// <summary>
/// The orientations a component may be placed in.
/// </summary>
public enum ComponentOrientationKind
{
    None,
    All,
    AllDegrees,
    ZeroDegrees,
    NinetyDegrees,
    OneHundredAndEightyDegrees,
    TwoHundredAndSeventyDegrees,
    Rotation0,
    Rotation90,
    Rotation180,
    Rotation270
}
