/*
 * Rule data holding a single maximum falling slope, as a nanosecond time value.
 */
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.SignalIntegrity;

public interface ISlopeFallingData : IRuleData
{
    TimeNanosecondValue Maximum { get; }
}
