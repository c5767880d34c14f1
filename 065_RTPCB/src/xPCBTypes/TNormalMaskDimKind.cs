/*
 * Lists five byte-sized display kinds numbered 0 to 4: three graphical-view states followed by two
 * mask kinds, with inclusive bounds.
 */
namespace xPCBTypes;

public enum TNormalMaskDimKind : byte
{
    eGraphicalView_Normal = 0x0,
    eGraphicalView_Masked = 0x1,
    eGraphicalView_Dim = 0x2,
    mkClassicalMask = 0x3,
    mkBlendingMask = 0x4
}

/// <summary>
/// The range spans both naming groups, from eGraphicalView_Normal (0) to mkBlendingMask (4).
/// </summary>
public static class TNormalMaskDimKindConsts
{
    public const TNormalMaskDimKind First = TNormalMaskDimKind.eGraphicalView_Normal;
    public const TNormalMaskDimKind Last = TNormalMaskDimKind.mkBlendingMask;
}
