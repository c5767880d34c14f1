using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;

namespace ConstraintsManager.Contracts.DataModels.Constraints;

/// <summary>
/// The clearance rules of scope pairs: clearances per layer, creepage and Z-axis clearance, and the
/// constraint set assigned to each scope.
/// </summary>
public interface IClearanceConstraintData : IConstraintData
{
    IReadOnlyDictionary<IScopeData, IReadOnlyDictionary<ILayerData, IRuleData>> ScopesToClearanceRulesMap { get; }
    IReadOnlyDictionary<IScopeData, IRuleData> ScopesToCreepageRulesMap { get; }
    IReadOnlyDictionary<IScopeData, IRuleData> ScopesToZAxisClearanceRulesMap { get; }
    IReadOnlyDictionary<IScopeData, IClearanceConstraintSetData> AssignedConstraintsSets { get; }
    bool IsConstraintSetAssigned { get; }
}
