namespace ConstraintsManager.Contracts.DataModels.ConstraintSets;

/// <summary>
/// The domain a constraint set belongs to.
/// </summary>
public enum ConstraintSetType
{
    Clearance,
    Clearances,
    Physical,
    Electrical,
    ElectricalNet,
    ElectricalNets,
    Net,
    ElectricalDiffPair,
    ElectricalDiffPairs,
    Diff,
    DifferentialPairs,
    ElectricalPinPairs,
    Advanced,
    User
}
