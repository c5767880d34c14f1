/*
 * Defines the conflict kinds and their bounds.
 */
namespace Rt_SystemDesign.Interfaces;

public enum TSdConflictKind : int
{
    sdckConflict_PinNetName = 0
}

public static class TSdConflictKindConsts
{
    public const TSdConflictKind First = TSdConflictKind.sdckConflict_PinNetName;
    /// <summary>
    /// Both bounds are 0, so a First-to-Last loop runs once, and a new kind needs Last moved.
    /// </summary>
    public const TSdConflictKind Last = TSdConflictKind.sdckConflict_PinNetName;
}
