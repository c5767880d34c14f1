namespace Rt_Schematic;

/// <summary>
///     Selection Criteria for a Find/Replace operation.
///     Advanced Find/Replace only, not QuickFindReplace.
///     <seealso cref="TProjectFindReplaceDialogOptions" />
/// </summary>
public enum TFindReplaceSelectionCriteria : int
{
    /// <summary>
    /// Zero, so a default value limits the operation to selected objects, not all objects.
    /// </summary>
    eFindReplace_SelectedObjects = 0,

    eFindReplace_DeSelectedObjects = 1,

    eFindReplace_AllObjects = 2

}

public static class TFindReplaceSelectionCriteriaConsts
{
    public const TFindReplaceSelectionCriteria First = TFindReplaceSelectionCriteria.eFindReplace_SelectedObjects;

    public const TFindReplaceSelectionCriteria Last = TFindReplaceSelectionCriteria.eFindReplace_AllObjects;

}
