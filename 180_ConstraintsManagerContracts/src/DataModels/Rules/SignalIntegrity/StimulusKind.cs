namespace ConstraintsManager.Contracts.DataModels.Rules.SignalIntegrity;

/// <summary>
/// Stimulus shapes: a constant level, one pulse, or a repeating pulse.
/// </summary>
public enum StimulusKind
{
    ConstantLevel,
    SinglePulse,
    PeriodicPulse,

    // Values 181's and 182's files read under the names of another version.
    ClockPosedge,
    Logic0,
    Logic1
}
