/*
 * Rule data for the UndershootRising rule type: a RuleData subclass whose only added value is a
 * Maximum voltage.
 */
using ConstraintsManager.Contracts.DataModels.Rules.SignalIntegrity;
using ConstraintsManager.Contracts.DataModels.Rules;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.SignalIntegrity;

public class UndershootRisingData : RuleData, IUndershootRisingData
{
    public override RuleType RuleType => RuleType.UndershootRising;

    public ElectricVoltageValue Maximum { get; set; }
}
