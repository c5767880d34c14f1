/*
 * Byte enum of drawing modes 0 to 3; default(TDrawMode) is eDrawFull, the value 0.
 */
namespace Pcbtypes
{
    public enum TDrawMode : byte
    {
        eDrawFull = 0,
        eDrawDraft = 1,
        eDrawHidden = 2,
        eDrawThin = 3
    }

    public static class TDrawModeConsts
    {
        public const TDrawMode First = TDrawMode.eDrawFull;
        public const TDrawMode Last = TDrawMode.eDrawThin;
    }
}
