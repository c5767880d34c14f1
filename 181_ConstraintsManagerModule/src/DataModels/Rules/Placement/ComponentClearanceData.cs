/*
 * Models a component clearance rule: vertical and horizontal lengths, a vertical mode, and flags
 * for showing actual values, skipping parts without 3D bodies and checking by boundary.
 */
using ConstraintsManager.Contracts.DataModels.Rules.Placement;
using ConstraintsManager.Contracts.DataModels.Rules;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.Placement;

/// <summary>
/// A component clearance rule.
/// </summary>
public class ComponentClearanceData : RuleData, IComponentClearanceData
{
    public override RuleType RuleType => RuleType.ComponentClearance;

    public LengthValue Vertical { get; set; }
    public LengthValue Horizontal { get; set; }
    public bool ShowActual { get; set; }
    public bool DontCheckWithout3DBody { get; set; }
    public bool CheckByBoundary { get; set; }
    public VerticalClearanceMode VerticalMode { get; set; }
}
