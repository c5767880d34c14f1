using ConstraintsManager.Contracts.DataModels.Rules;

namespace ConstraintsManager.Contracts.DataModels.ConstraintSets;

/// <summary>
/// An advanced constraint set: one rule kept under its own identity.
/// </summary>
public interface IAdvancedConstraintSetData : IConstraintSetData
{
    IRuleData Rule { get; }
}
