namespace ConstraintsManager.Contracts.DataModels.Rules.Primitives;

/// <summary>
/// Single-ended or differential impedance profiles.
/// </summary>
public enum ImpedanceProfileType
{
    Single,
    SingleEnded,
    Diff,
    Differential,
    DifferentialPairs,
    MicrostripDiff,
    StriplineTwoRefPlanes
}
