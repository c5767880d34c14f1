/*
 * Rule data giving a single maximum rising flight time, as a nanosecond time value.
 */
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.SignalIntegrity;

public interface IFlightTimeRisingData : IRuleData
{
    TimeNanosecondValue Maximum { get; }
}
