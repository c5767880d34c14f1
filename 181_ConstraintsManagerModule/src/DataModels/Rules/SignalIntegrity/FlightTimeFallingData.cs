/*
 * Holds a falling-edge flight time rule as a single maximum in nanoseconds, with RuleType fixed to
 * FlightTimeFalling.
 */
using ConstraintsManager.Contracts.DataModels.Rules.SignalIntegrity;
using ConstraintsManager.Contracts.DataModels.Rules;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.SignalIntegrity;

public class FlightTimeFallingData : RuleData, IFlightTimeFallingData
{
    public override RuleType RuleType => RuleType.FlightTimeFalling;

    public TimeNanosecondValue Maximum { get; set; }
}
