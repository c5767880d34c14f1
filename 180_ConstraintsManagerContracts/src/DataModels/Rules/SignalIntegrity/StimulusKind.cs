namespace ConstraintsManager.Contracts.DataModels.Rules.SignalIntegrity;

/// <summary>
/// Stimulus shapes: a constant level, one pulse, or a repeating pulse.
/// </summary>
public enum StimulusKind
{
    ConstantLevel,
    SinglePulse,
    PeriodicPulse
}
