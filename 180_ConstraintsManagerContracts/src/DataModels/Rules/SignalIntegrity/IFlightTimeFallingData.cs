/*
 * Rule data giving a single maximum falling flight time, as a nanosecond time value.
 */
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.SignalIntegrity;

public interface IFlightTimeFallingData : IRuleData
{
    TimeNanosecondValue Maximum { get; }
}
