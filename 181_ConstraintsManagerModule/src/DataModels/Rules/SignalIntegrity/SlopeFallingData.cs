/*
 * Rule data for the SlopeFalling rule type, whose one bound, Maximum, is a time in nanoseconds
 * rather than a voltage.
 */
using ConstraintsManager.Contracts.DataModels.Rules.SignalIntegrity;
using ConstraintsManager.Contracts.DataModels.Rules;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.SignalIntegrity;

public class SlopeFallingData : RuleData, ISlopeFallingData
{
    public override RuleType RuleType => RuleType.SlopeFalling;

    public TimeNanosecondValue Maximum { get; set; }
}
