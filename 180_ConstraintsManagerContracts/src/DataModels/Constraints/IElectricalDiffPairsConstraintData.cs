using ConstraintsManager.Contracts.DataModels.ConstraintSets;

namespace ConstraintsManager.Contracts.DataModels.Constraints;

/// <summary>
/// The electrical rules of a differential-pair scope.
/// </summary>
public interface IElectricalDiffPairsConstraintData : IElectricalScopedConstraintData
{
    IElectricalDiffPairsConstraintSetData AssignedConstraint { get; }
}
