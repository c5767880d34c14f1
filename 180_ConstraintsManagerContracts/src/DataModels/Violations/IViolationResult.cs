/*
 * A violation result: its text description and whether it has been waived.
 */
namespace ConstraintsManager.Contracts.DataModels.Violations;

public interface IViolationResult
{
    string Description { get; }
    bool IsWaived { get; }
}
