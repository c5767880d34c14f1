namespace ConstraintsManager.Contracts.DataModels.Rules.Testpoints;

/// <summary>
/// How test points are treated on a net.
/// </summary>
public enum TestpointValidKind
{
    Require,
    Invalid,
    Ignore,
    RequireAtLeafs,

    // Values 181's and 182's files read under the names of another version.
    DontCare,
    MustHaveTestpoint,
    MustHaveTestpointAtLeaves,
    MustNotHaveTestpoint,
    Both,
    No,
    Preferred,
    Yes
}
