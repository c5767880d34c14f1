/*
 * One violation: its description text and whether it is waived.
 */
using Melnotro.ConstraintsManager.Comparison.Interfaces;

namespace Melnotro.ConstraintsManager.Violation
{
    public interface IViolationResult
    {
        string Description { get; }
        bool   IsWaived    { get; }
    }
}
