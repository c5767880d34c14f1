/*
 * Stimulus rule data: a stimulus kind, a starting signal level, and start, stop and period times
 * in nanoseconds.
 */
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.SignalIntegrity;

public interface ISignalStimulusData : IRuleData
{
    StimulusKind Kind { get; }
    SignalLevelKind StartLevel { get; }
    TimeNanosecondValue StartTime { get; }
    TimeNanosecondValue StopTime { get; }
    TimeNanosecondValue PeriodTime { get; }
}
