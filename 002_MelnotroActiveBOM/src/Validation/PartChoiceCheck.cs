using Melnotro.ActiveBOM.Solutions;
using Melnotro.BOM.Schema;
using Melnotro.BOM.Validation;

namespace Melnotro.ActiveBOM.Validation;

/// <summary>
/// A check of a component's part choices: each part choice the caller found wanting is one issue,
/// titled with the display name and the supplier's part.
/// </summary>
public class PartChoiceCheck : BomCheck
{
    public PartChoiceCheck(string id, BomChecks.Group group, string displayName, IssueLevel defaultLevel) : base(id, group, displayName, defaultLevel)
    {
    }

    public IEnumerable<ComponentIssue> GetIssues(IBomValidationSettings settingsSource, IBomComponent component, IEnumerable<IPriorityPartChoice> partChoices)
    {
        var settings = settingsSource.GetSettings(this);
        if (settings.IgnoreCheck())
            return [];
        return partChoices.Select(partChoice => new ComponentIssue(this, component, settings.Level ?? IssueLevel.Warning,
            $"{DisplayName}: {partChoice.PartChoice.Supplier} {partChoice.PartChoice.SupplierPartNo}".TrimEnd())).ToList();
    }
}
