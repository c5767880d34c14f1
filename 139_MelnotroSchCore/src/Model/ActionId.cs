namespace Melnotro.Sch.Core.Model;

/// <summary>
/// eCommonAction is the default value.
/// </summary>
public enum ActionId
{
    eCommonAction,
    eStructureChanged,
    eSheetNumberingChanged,
    eUniqueIdsFixesMessage,
    eProjectVariantsChanged,
    // Part 138's action with no declared action of the same meaning.
    ResolveUnInstalledComponentsMismatches,
}
