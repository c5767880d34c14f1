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
    AllRules
}
