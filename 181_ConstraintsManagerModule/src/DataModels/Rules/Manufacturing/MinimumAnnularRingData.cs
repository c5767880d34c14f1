/*
 * Models a minimum annular ring rule holding one thickness as a length value. Its rule type is
 * fixed.
 */
using ConstraintsManager.Contracts.DataModels.Rules.Manufacturing;
using ConstraintsManager.Contracts.DataModels.Rules;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.Manufacturing;

/// <summary>
/// A minimum annular ring rule.
/// </summary>
public class MinimumAnnularRingData : RuleData, IMinimumAnnularRingData
{
    public override RuleType RuleType => RuleType.MinimumAnnularRing;

    public LengthValue Thickness { get; set; }
}
