using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;

namespace ConstraintsManager.Contracts.DataModels.Constraints;

/// <summary>
/// A constraint holding one rule per rule type, with the constraint set assigned to its scope.
/// </summary>
public interface IElectricalScopedConstraintData : IConstraintData
{
    IReadOnlyDictionary<RuleType, IRuleData> RulesByTypeMap { get; }
    IConstraintSetData ConstraintSet { get; }
}
