namespace ConstraintsManager.Contracts.Integration.IPP;

/// <summary>
/// Kinds of page entity.
/// </summary>
public enum ObjectType
{
    Unknown,
    Clearance,
    Physical,
    Electrical,
    ElectricalNet,
    ElectricalDiffPair,
    ElectricalPinPair,
    AllRules,

    // Values 181's and 182's files read under the names of another version.
    EditorPropertiesPanel,
    Nets,
    ElectricalDiffPairsConstraints,
    ElectricalDifferentialPair,
    ElectricalNets,
    ElectricalPinPairs,
    None
}
