using ConstraintsManager.Contracts.DataModels.ConstraintSets;

namespace ConstraintsManager.Contracts.DataModels.Constraints;

/// <summary>
/// The physical rules of a scope.
/// </summary>
public interface IPhysicalConstraintData : IElectricalScopedConstraintData
{
    IPhysicalConstraintSetData AssignedConstraint { get; }
}
