/*
 * Models a vias-under-SMD rule with one flag, Allow. Its rule type is fixed.
 */
using ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;
using ConstraintsManager.Contracts.DataModels.Rules;

namespace ConstraintsManager.Module.DataModels.Rules.HighSpeed;

/// <summary>
/// A vias-under-SMD rule.
/// </summary>
public class ViasUnderSMDData : RuleData, IViasUnderSMDData
{
    public override RuleType RuleType => RuleType.ViasUnderSMD;

    public bool Allow { get; set; }
}
