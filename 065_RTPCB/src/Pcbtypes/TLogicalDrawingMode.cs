/*
 * Byte enum of six logical drawing modes with values 0 to 5 and no gaps, so Last minus First plus
 * one gives the count of six; the default is eDisplaySolid.
 */
namespace Pcbtypes
{
    public enum TLogicalDrawingMode : byte
    {
        eDisplaySolid = 0,
        eDisplayHollow = 1,
        eDisplaySelected = 2,
        eDisplayDRC = 3,
        eDisplayFocused = 4,
        eDisplayMultiFocused = 5
    }

    public static class TLogicalDrawingModeConsts
    {
        public const TLogicalDrawingMode First = TLogicalDrawingMode.eDisplaySolid;
        public const TLogicalDrawingMode Last = TLogicalDrawingMode.eDisplayMultiFocused;
    }
}
