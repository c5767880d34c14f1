/*
 * Models a silk-to-solder-mask clearance rule: a clearance length and the checking mode to apply.
 * The rule type is fixed.
 */
using ConstraintsManager.Contracts.DataModels.Rules.Manufacturing;
using ConstraintsManager.Contracts.DataModels.Rules;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.Manufacturing;

/// <summary>
/// A silk-to-solder-mask clearance rule.
/// </summary>
public class SilkToSolderMaskClearanceData : RuleData, ISilkToSolderMaskClearanceData
{
    public override RuleType RuleType => RuleType.SilkToSolderMaskClearance;

    public LengthValue Clearance { get; set; }
    public ClearanceCheckingMode Mode { get; set; }
}
