/*
 * Byte-sized notification kinds with explicit values from 0 to 15. The First and Last constants
 * give the inclusive range for loops and range checks.
 */
namespace RT_MBA.Notifications;

/// <summary>
/// Explicit values keep each number fixed, so inserting a member cannot renumber the kinds already
/// in use.
/// </summary>
public enum TMBA_NotificationKind : byte {
    nkSelectObject = 0,
    nkDeselectObject = 1,
    nkAddPart = 2,
    nkRemovePart = 3,
    nkUpdateSectionView = 4,
    nkUpdateViewConfiguration = 5,
    nkObjectVisibilityChanged = 6,
    nkFileNameChanged = 7,
    nkBeginUpdatePart = 8,
    nkEndUpdatePart = 9,
    nkUpdateObjectProperties = 10,
    nkUpdateIPP = 11,
    nkCameraMove = 12,
    nkRaycastHitReady = 13,
    nkDocumentMouseClick = 14,
    nkSATransforms = 15
};
public static class TMBA_NotificationKindConsts {
    public const TMBA_NotificationKind First = TMBA_NotificationKind.nkSelectObject;
    public const TMBA_NotificationKind Last = TMBA_NotificationKind.nkSATransforms;
};
