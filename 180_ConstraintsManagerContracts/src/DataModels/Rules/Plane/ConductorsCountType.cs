namespace ConstraintsManager.Contracts.DataModels.Rules.Plane;

/// <summary>
/// The number of a thermal relief's conductors.
/// </summary>
public enum ConductorsCountType
{
    Auto,
    Two,
    Four,
    ConductorByPad
}
