namespace Rt_Schematic;

/// <summary>
///     Identifier Scope for a Find/Replace operation.
///     Advanced Find/Replace only, not QuickFindReplace.
///     <seealso cref="TProjectFindReplaceDialogOptions" />
/// </summary>
public enum TFindReplaceIdentifierScope : int
{
    /// <summary>
    /// Zero, so a default scope searches all identifiers rather than only nets or designators.
    /// </summary>
    eFindReplace_AllIdentifiers = 0,

    eFindReplace_NetIdentifiersOnly = 1,

    eFindReplace_DesignatorsOnly = 2,
    eIdentifierScope_NameOnly = 3,
    eIdentifierScope_ValueOnly = 4,
    Global = 5

}

public static class TFindReplaceIdentifierScopeConsts
{
    public const TFindReplaceIdentifierScope First = TFindReplaceIdentifierScope.eFindReplace_AllIdentifiers;

    public const TFindReplaceIdentifierScope Last = TFindReplaceIdentifierScope.Global;

}
