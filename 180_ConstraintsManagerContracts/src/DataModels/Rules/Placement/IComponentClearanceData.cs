/*
 * Read-only component clearance values: vertical and horizontal lengths, a vertical clearance
 * mode, and flags for display, bodiless components and boundary checking.
 */
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.Placement;

/// <summary>
/// A component clearance rule.
/// </summary>
public interface IComponentClearanceData : IRuleData
{
    LengthValue Vertical { get; }
    LengthValue Horizontal { get; }
    bool ShowActual { get; }
    bool DontCheckWithout3DBody { get; }
    bool CheckByBoundary { get; }
    VerticalClearanceMode VerticalMode { get; }
}
