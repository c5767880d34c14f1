/*
 * Rule data holding a single maximum rising slope, as a nanosecond time value.
 */
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.SignalIntegrity;

public interface ISlopeRisingData : IRuleData
{
    TimeNanosecondValue Maximum { get; }
}
