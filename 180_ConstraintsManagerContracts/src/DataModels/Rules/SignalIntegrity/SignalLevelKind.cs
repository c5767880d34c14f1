namespace ConstraintsManager.Contracts.DataModels.Rules.SignalIntegrity;

/// <summary>
/// Level a stimulus starts at.
/// </summary>
public enum SignalLevelKind
{
    LowLevel,
    HighLevel,

    // Values 181's and 182's files read under the names of another version.
    HIGH,
    LOW,
    High,
    Low
}
