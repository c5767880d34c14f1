using Melnotro.BOM.Validation;

namespace Melnotro.ActiveBOM.Validation;

/// <summary>
/// A check with the level it reports at.
/// </summary>
public sealed class BomCheckIssueLevel : IBomCheckIssueLevel
{
    public BomCheckIssueLevel(IBomCheck check, IssueLevel level)
    {
        Check = check;
        Level = level;
    }

    public IBomCheck Check { get; }

    public IssueLevel Level { get; set; }
}
