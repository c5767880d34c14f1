/*
 * Three document open modes, numbered 0 to 2, with bounding constants.
 */
namespace RT_Workspace;

public enum TDocumentOpenMode
{
    eDOM_OpenAll = 0,
    eDOM_FocusOpen = 1,
    eDOM_DoNotFocusOpen = 2
}

public static class TDocumentOpenModeConsts
{
    public const TDocumentOpenMode First = TDocumentOpenMode.eDOM_OpenAll;
    public const TDocumentOpenMode Last = TDocumentOpenMode.eDOM_DoNotFocusOpen;
}
