using ConstraintsManager.Contracts.DataModels.Rules;

namespace ConstraintsManager.Contracts.DataModels.ConstraintSets;

/// <summary>
/// A physical constraint set: one rule per rule type.
/// </summary>
public interface IPhysicalConstraintSetData : IConstraintSetData
{
    IReadOnlyDictionary<RuleType, IRuleData> RulesByTypeMap { get; }
}
