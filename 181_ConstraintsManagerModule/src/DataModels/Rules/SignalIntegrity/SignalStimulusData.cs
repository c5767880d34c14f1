/*
 * Rule data for the SignalStimulus rule type: a stimulus kind and a start level, then three times.
 */
using ConstraintsManager.Contracts.DataModels.Rules.SignalIntegrity;
using ConstraintsManager.Contracts.DataModels.Rules;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.SignalIntegrity;

public class SignalStimulusData : RuleData, ISignalStimulusData
{
    public override RuleType RuleType => RuleType.SignalStimulus;

    public StimulusKind Kind { get; set; }
    public SignalLevelKind StartLevel { get; set; }
    /// <summary>
    /// Start, stop and period are three separate nanosecond values, each set on its own.
    /// </summary>
    public TimeNanosecondValue StartTime { get; set; }
    public TimeNanosecondValue StopTime { get; set; }
    public TimeNanosecondValue PeriodTime { get; set; }
}
