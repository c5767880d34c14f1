/*
 * A schema-wide check that flags components sharing the same catalog line number, producing one
 * issue for each component involved.
 */
using Melnotro.ActiveBOM.Catalog;
using Melnotro.BOM.Schema;
using Melnotro.BOM.Validation;

namespace Melnotro.ActiveBOM.Validation;

public class DuplicateLineNumberCheck : BomCheck, IParameterDependedCheck
{
    public string ParameterName { get; } = "Line #";

    public DuplicateLineNumberCheck(string id) : base(id, BomChecks.Group.ItemRelated, "Duplicate line number", IssueLevel.Error)
    {
    }

    public IEnumerable<ComponentIssue> GetIssues(IBomSchema schema, IBomValidationSettings settingsSource)
    {
        var settings = settingsSource.GetSettings(this);
        if (settings.IgnoreCheck())
            return [];

        // The check runs only when the view mode has its default value; otherwise it returns
        // nothing.
        if (schema.Manager.AsActiveBom().Options.ViewMode != default)
            return [];

        // Line numbers are trimmed before grouping, empty or missing ones are ignored, and every
        // component in a group of two or more gets an issue. For example, ' 12' and '12' both
        // receive "Line number '12' is duplicate".
        return schema.Components.ToLookup(item => ((IActiveBomCatalogItem)item.CatalogItem).LineNumber?.Trim())
            .Select(g => new { g, lineNumber = g.Key })
            .Where(a => !string.IsNullOrEmpty(a.lineNumber))
            .Select(a => new { a.g, components = a.g.ToList() })
            .Where(a => a.components.Count > 1)
            .SelectMany(a => a.components, (a, component) => new ComponentIssue(this, component, settings.Level ?? IssueLevel.Warning,
                $"Line number '{a.g.Key}' is duplicate"));
    }
}
