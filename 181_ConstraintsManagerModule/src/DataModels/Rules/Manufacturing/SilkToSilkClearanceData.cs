/*
 * Models a silk-to-silk clearance rule holding one clearance length value. Its rule type is fixed.
 */
using ConstraintsManager.Contracts.DataModels.Rules.Manufacturing;
using ConstraintsManager.Contracts.DataModels.Rules;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.Manufacturing;

/// <summary>
/// A silk-to-silk clearance rule.
/// </summary>
public class SilkToSilkClearanceData : RuleData, ISilkToSilkClearanceData
{
    public override RuleType RuleType => RuleType.SilkToSilkClearance;

    public LengthValue Clearance { get; set; }
}
