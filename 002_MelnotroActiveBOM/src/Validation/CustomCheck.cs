/*
 * A check whose test is performed by the caller: IssueIfEnabled only builds the issue, or returns
 * null when the check's level is unset.
 */
using Melnotro.BOM.Schema;
using Melnotro.BOM.Validation;

namespace Melnotro.ActiveBOM.Validation;

public class CustomCheck : BomCheck, IParameterDependedCheck
{
    public CustomCheck(string id, BomChecks.Group group, string displayName, IssueLevel defaultLevel) : base(id, group, displayName, defaultLevel)
    {
    }

    public string ParameterName { get; set; }

    public ComponentIssue IssueIfEnabled(IBomValidationSettings settingsSource, IBomComponent component, string description = default, IssueLevel? specialLevel = default)
    {
        var settings = settingsSource.GetSettings(this);
        if (settings.Level is null)
            return null;

        // An explicit specialLevel overrides the configured level, and a null description falls
        // back to the display name.
        return new ComponentIssue(this, component, specialLevel ?? settings.Level.Value, description ?? DisplayName);
    }

    public bool IsEnabled(IBomValidationSettings settings)
    {
        return settings.GetSettings(this).Level.HasValue;
    }
}
