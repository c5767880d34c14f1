/*
 * Models a maximum-via-count rule as a plain int. There is no range check, so zero or negative
 * counts are stored as given.
 */
using ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;
using ConstraintsManager.Contracts.DataModels.Rules;

namespace ConstraintsManager.Module.DataModels.Rules.HighSpeed;

/// <summary>
/// A maximum-via-count rule.
/// </summary>
public class MaximumViaCountData : RuleData, IMaximumViaCountData
{
    public override RuleType RuleType => RuleType.MaximumViaCount;

    public int ViaCount { get; set; }
}
