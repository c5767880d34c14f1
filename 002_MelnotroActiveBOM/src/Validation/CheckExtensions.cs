/*
 * Helpers over checks and their settings: a GetIssues overload that materializes the issues to
 * report whether any exist, a test for an assigned Id, and a test for a disabled (null-level)
 * setting.
 */
using Melnotro.BOM.Schema;
using Melnotro.BOM.Validation;

namespace Melnotro.ActiveBOM.Validation;

public static class CheckExtensions
{
    public static IEnumerable<ComponentIssue> GetIssues(this IComponentCheck check, IBomValidationSettings settingsSource, IBomComponent component, out bool foundAny)
    {
        // ToList runs the check eagerly, so foundAny is already known when the method returns.
        var issues = check.GetIssues(component, settingsSource).ToList();
        foundAny = issues.Count > 0;
        return issues;
    }

    public static bool IsAppliedDomainCheck(this IBomCheck check)
    {
        return check.Id is not null;
    }

    public static bool IgnoreCheck(this IBomCheckSettings settings)
    {
        return settings.Level is null;
    }
}
