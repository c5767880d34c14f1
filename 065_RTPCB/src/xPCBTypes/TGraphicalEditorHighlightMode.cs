/*
 * Defines three byte-sized highlight modes, hmDefault at 0, plus their inclusive bounds.
 */
namespace xPCBTypes;

public enum TGraphicalEditorHighlightMode : byte
{
    hmDefault = 0x0,
    hmForceDimedNotMask = 0x1,
    hmForceHighlight = 0x2
}

/// <summary>
/// An unset mode equals hmDefault (0), and Last is hmForceHighlight (2).
/// </summary>
public static class TGraphicalEditorHighlightModeConsts
{
    public const TGraphicalEditorHighlightMode First = TGraphicalEditorHighlightMode.hmDefault;
    public const TGraphicalEditorHighlightMode Last = TGraphicalEditorHighlightMode.hmForceHighlight;
}
