/*
 * Rule data for the OvershootRising rule type: a RuleData subclass whose only added value is a
 * Maximum voltage.
 */
using ConstraintsManager.Contracts.DataModels.Rules.SMT;
using ConstraintsManager.Contracts.DataModels.Rules;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.SignalIntegrity;

public class OvershootRisingData : RuleData, IOvershootRisingData
{
    public override RuleType RuleType => RuleType.OvershootRising;

    public ElectricVoltageValue Maximum { get; set; }
}
