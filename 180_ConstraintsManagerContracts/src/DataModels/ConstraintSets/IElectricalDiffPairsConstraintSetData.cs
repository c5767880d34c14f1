using ConstraintsManager.Contracts.DataModels.Rules;

namespace ConstraintsManager.Contracts.DataModels.ConstraintSets;

/// <summary>
/// An electrical constraint set for differential pairs: one rule per rule type.
/// </summary>
public interface IElectricalDiffPairsConstraintSetData : IConstraintSetData
{
    IReadOnlyDictionary<RuleType, IRuleData> RulesByTypeMap { get; }
}
