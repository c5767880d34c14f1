using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;

namespace ConstraintsManager.Module.DataModels.Rules.Electrical;

/// <summary>
/// The same-net clearance rule (a rule of this tool only): one clearance per layer.
/// </summary>
public class SameNetClearanceData : PhysicalClearanceData, ISameNetClearanceData
{
    public override RuleType RuleType => RuleType.SameNetClearance;
}
