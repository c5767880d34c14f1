using Melnotro.BOM.Validation;

namespace Melnotro.ActiveBOM.Validation;

/// <summary>
/// What every ActiveBOM check has: its id (the key of its level in the check options), group,
/// display name and the level it reports at unless the options say otherwise.
/// </summary>
public abstract class BomCheck : IBomCheck
{
    protected BomCheck(string id, BomChecks.Group group, string displayName, IssueLevel defaultLevel)
    {
        Id = id;
        Group = group;
        DisplayName = displayName;
        DefaultLevel = defaultLevel;
    }

    public string Id { get; }

    public IBomCheckGroup Group { get; }

    public string DisplayName { get; }

    public IssueLevel DefaultLevel { get; }
}
