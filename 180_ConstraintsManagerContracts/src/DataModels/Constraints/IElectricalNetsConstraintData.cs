using ConstraintsManager.Contracts.DataModels.ConstraintSets;

namespace ConstraintsManager.Contracts.DataModels.Constraints;

/// <summary>
/// The electrical rules of a net scope.
/// </summary>
public interface IElectricalNetsConstraintData : IElectricalScopedConstraintData
{
    IElectricalNetsConstraintSetData AssignedConstraint { get; }
}
