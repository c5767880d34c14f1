namespace ConstraintsManager.Contracts.DataModels.Scopes;

/// <summary>
/// Kinds of object a scope can cover.
/// </summary>
public enum ScopeType
{
    Unknown,
    All,
    Net,
    DiffPair,
    xNet,
    PinPair,
    Room,
    NetGroup
}
