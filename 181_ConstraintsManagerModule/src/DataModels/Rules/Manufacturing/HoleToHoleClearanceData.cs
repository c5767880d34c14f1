/*
 * Models a hole-to-hole clearance rule: a clearance length and a flag for stacked micro vias. The
 * rule type is fixed.
 */
using ConstraintsManager.Contracts.DataModels.Rules.Manufacturing;
using ConstraintsManager.Contracts.DataModels.Rules;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.Manufacturing;

/// <summary>
/// A hole-to-hole clearance rule.
/// </summary>
public class HoleToHoleClearanceData : RuleData, IHoleToHoleClearanceData
{
    public override RuleType RuleType => RuleType.HoleToHoleClearance;

    public LengthValue Clearance { get; set; }
    public bool AllowStackedMicroVia { get; set; }
}
