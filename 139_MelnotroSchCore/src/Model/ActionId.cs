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
}
