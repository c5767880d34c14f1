namespace Rt_Schematic;

/// <summary>
///     Sheet Scope for a Find/Replace operation.
///     Advanced Find/Replace only, not QuickFindReplace.
///     <seealso cref="TProjectFindReplaceDialogOptions" />
/// </summary>
public enum TFindReplaceSheetScope : int
{
    /// <summary>
    /// Zero, so the default scope is the current document only; wider scopes have higher values.
    /// </summary>
    eFindReplace_CurrentDocument = 0,

    eFindReplace_ProjectDocuments = 1,

    eFindReplace_OpenDocuments = 2,

    eFindReplace_ProjectPhysicalDocuments = 3,
    eSheetScope_AllDocumentsInFocusedProject = 4

}

public static class TFindReplaceSheetScopeConsts
{
    public const TFindReplaceSheetScope First = TFindReplaceSheetScope.eFindReplace_CurrentDocument;

    public const TFindReplaceSheetScope Last = TFindReplaceSheetScope.eSheetScope_AllDocumentsInFocusedProject;

}
