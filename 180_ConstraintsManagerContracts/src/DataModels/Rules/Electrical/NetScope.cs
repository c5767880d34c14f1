namespace ConstraintsManager.Contracts.DataModels.Rules.Electrical;

/// <summary>
/// Which nets a clearance rule checks between.
/// </summary>
public enum NetScope
{
    All,
    AnyNet,
    Different,
    DifferentComponents,
    DifferentDiffPairs,
    DifferentDifferentialPairs,
    DifferentNets,
    InAllNets,
    InDifferentNets,
    Net,
    NetAndDifferentialPair,
    PairOfNets,
    SameComponent,
    SameDiffPair,
    SameNet,
    SpecificNet,
    Unconnected
}
