/*
 * Holds a rising-edge flight time rule as a single maximum in nanoseconds, with RuleType fixed to
 * FlightTimeRising.
 */
using ConstraintsManager.Contracts.DataModels.Rules.SignalIntegrity;
using ConstraintsManager.Contracts.DataModels.Rules;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.SignalIntegrity;

public class FlightTimeRisingData : RuleData, IFlightTimeRisingData
{
    public override RuleType RuleType => RuleType.FlightTimeRising;

    public TimeNanosecondValue Maximum { get; set; }
}
