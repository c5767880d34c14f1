/*
 * Eight byte-sized drawing modes, from solid (0) to hollow hatched (7). A mode appended after
 * hollow hatched must also be made Last, or loops from First to Last skip it.
 */
namespace RT_PCB
{
    public enum TLogicalDrawingMode : byte
    {
        eDisplaySolid,
        eDisplayHollow,
        eDisplaySelected,
        eDisplayDRC,
        eDisplayFocused,
        eDisplayMultiFocused,
        eDisplayHollowDashed,
        eDisplayHollowHatched
    }
    public static class TLogicalDrawingModeConsts
    {
        public const TLogicalDrawingMode First = TLogicalDrawingMode.eDisplaySolid;
        public const TLogicalDrawingMode Last = TLogicalDrawingMode.eDisplayHollowHatched;
    }
}
