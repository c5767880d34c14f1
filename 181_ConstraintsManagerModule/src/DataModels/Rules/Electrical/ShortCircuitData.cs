/*
 * Models a short-circuit rule whose only setting is whether a short circuit is allowed. The rule
 * type is fixed.
 */
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules;

namespace ConstraintsManager.Module.DataModels.Rules.Electrical;

/// <summary>
/// A short-circuit rule.
/// </summary>
public class ShortCircuitData : RuleData, IShortCircuitData
{
    public override RuleType RuleType => RuleType.ShortCircuit;

    public bool AllowShortCircuit { get; set; }
}
