using ConstraintsManager.Contracts.DataModels.Rules.Primitives;

namespace ConstraintsManager.Contracts.DataModels.Rules.Electrical;

/// <summary>
/// A clearance rule: the clearance matrix between object kinds, the nets it checks and whether pad-
/// to-pad clearance is ignored. ClearanceByObjectTypeIgnoreHoleScope is the matrix without the hole
/// entries.
/// </summary>
public interface IClearanceData : IRuleData
{
    IReadOnlyDictionary<ClearanceKey, IClearanceByTypeData> ClearanceByObjectTypeMatrix { get; }
    IReadOnlyDictionary<ClearanceKey, IClearanceByTypeData> ClearanceByObjectTypeIgnoreHoleScope { get; }
    NetScope NetScope { get; }
    bool IgnorePadToPadClearance { get; }
    bool IsAdvancedMode { get; }
    bool IsPartial { get; }
}
