/*
 * Rule data for the SignalBaseValue rule type: a RuleData subclass holding a single voltage bound
 * as its Maximum.
 */
using ConstraintsManager.Contracts.DataModels.Rules.SignalIntegrity;
using ConstraintsManager.Contracts.DataModels.Rules;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.SignalIntegrity;

public class SignalBaseValueData : RuleData, ISignalBaseValueData
{
    public override RuleType RuleType => RuleType.SignalBaseValue;

    public ElectricVoltageValue Maximum { get; set; }
}
