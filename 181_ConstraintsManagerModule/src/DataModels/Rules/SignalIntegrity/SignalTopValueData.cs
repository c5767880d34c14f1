/*
 * Rule data for the SignalTopValue rule type; unlike the base-value rule, its single voltage bound
 * is a Minimum.
 */
using ConstraintsManager.Contracts.DataModels.Rules.SignalIntegrity;
using ConstraintsManager.Contracts.DataModels.Rules;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.SignalIntegrity;

public class SignalTopValueData : RuleData, ISignalTopValueData
{
    public override RuleType RuleType => RuleType.SignalTopValue;

    public ElectricVoltageValue Minimum { get; set; }
}
