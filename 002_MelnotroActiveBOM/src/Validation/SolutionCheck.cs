/*
 * A check evaluated on a set of a component's priority solutions that returns a single issue or
 * null rather than a sequence. BomValidation passes it the pre-filtered solutions and drops the
 * nulls.
 */
using Melnotro.ActiveBOM.Catalog;
using Melnotro.ActiveBOM.Solutions;
using Melnotro.BOM.Schema;
using Melnotro.BOM.Validation;

namespace Melnotro.ActiveBOM.Validation;

public class SolutionCheck : BomCheck
{
    private readonly Func<IEnumerable<IPrioritySolution>, bool> getIssueExists;

    public SolutionCheck(string id, BomChecks.Group group, Func<IEnumerable<IPrioritySolution>, bool> getIssueExists, string displayName, IssueLevel defaultLevel) : base(id,
        group, displayName, defaultLevel)
    {
        this.getIssueExists = getIssueExists;
    }

    /// <summary>
    /// Returns null when the check is disabled or the predicate is false; otherwise the issue text
    /// is the display name.
    /// </summary>
    public ComponentIssue GetIssues(IBomValidationSettings settingsSource, IBomComponent component,
        IEnumerable<IPrioritySolution> selectedSolutions)
    {
        var settings = settingsSource.GetSettings(this);
        if (settings.IgnoreCheck())
            return null;
        if (getIssueExists(selectedSolutions) == true)
            return new ComponentIssue(this, component, settings.Level ?? IssueLevel.Warning, DisplayName);
        return null;
    }
}
