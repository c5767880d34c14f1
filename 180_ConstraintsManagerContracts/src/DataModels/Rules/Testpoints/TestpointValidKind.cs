namespace ConstraintsManager.Contracts.DataModels.Rules.Testpoints;

/// <summary>
/// How test points are treated on a net.
/// </summary>
public enum TestpointValidKind
{
    Require,
    Invalid,
    Ignore,
    RequireAtLeafs
}
