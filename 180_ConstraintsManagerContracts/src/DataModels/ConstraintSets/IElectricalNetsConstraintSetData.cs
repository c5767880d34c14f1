using ConstraintsManager.Contracts.DataModels.Rules;

namespace ConstraintsManager.Contracts.DataModels.ConstraintSets;

/// <summary>
/// An electrical constraint set for nets: one rule per rule type.
/// </summary>
public interface IElectricalNetsConstraintSetData : IConstraintSetData
{
    IReadOnlyDictionary<RuleType, IRuleData> RulesByTypeMap { get; }
}
