/*
 * Models a power-plane clearance rule holding one clearance length. Its rule type is fixed.
 */
using ConstraintsManager.Contracts.DataModels.Rules.Plane;
using ConstraintsManager.Contracts.DataModels.Rules;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.Plane;

/// <summary>
/// A power-plane clearance rule.
/// </summary>
public class PlaneClearanceData : RuleData, IPlaneClearanceData
{
    public override RuleType RuleType => RuleType.PlaneClearance;

    public LengthValue Clearance { get; set; }
}
