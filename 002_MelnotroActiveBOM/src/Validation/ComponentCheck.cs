/*
 * A configurable check that turns a per-component predicate into at most one issue, described by
 * the check's display name, at the level set in the validation settings.
 */
using Melnotro.BOM.Schema;
using Melnotro.BOM.Validation;

namespace Melnotro.ActiveBOM.Validation;

public class ComponentCheck : BomCheck, IComponentCheck
{
    private readonly Func<IBomComponent, bool> getIssueExists;

    public ComponentCheck(string id, BomChecks.Group group, Func<IBomComponent, bool> getIssueExists, string displayName, IssueLevel defaultLevel) : base(id, group,
        displayName, defaultLevel)
    {
        this.getIssueExists = getIssueExists;
    }

    public IEnumerable<ComponentIssue> GetIssues(IBomComponent component, IBomValidationSettings settingsSource)
    {
        var settings = settingsSource.GetSettings(this);
        // A null level disables the check, and in that case the predicate is never called.
        if (settings.IgnoreCheck())
            yield break;
        if (getIssueExists(component))
            yield return new ComponentIssue(this, component, settings.Level ?? IssueLevel.Warning, DisplayName);
    }
}
