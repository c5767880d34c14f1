using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.Electrical;

/// <summary>
/// A clearance rule along the board's Z axis.
/// </summary>
public class ZAxisClearanceData : RuleData, IZAxisClearanceData
{
    public override RuleType RuleType => RuleType.ZAxisClearance;

    public LengthValue Distance { get; set; }
}
