/*
 * Rule data for the SlopeRising rule type; as in the falling case, its Maximum is a nanosecond
 * time, not a voltage.
 */
using ConstraintsManager.Contracts.DataModels.Rules.SignalIntegrity;
using ConstraintsManager.Contracts.DataModels.Rules;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.SignalIntegrity;

public class SlopeRisingData : RuleData, ISlopeRisingData
{
    public override RuleType RuleType => RuleType.SlopeRising;

    public TimeNanosecondValue Maximum { get; set; }
}
