namespace ConstraintsManager.Contracts.DataModels.Rules.SignalIntegrity;

/// <summary>
/// Level a stimulus starts at.
/// </summary>
public enum SignalLevelKind
{
    LowLevel,
    HighLevel
}
