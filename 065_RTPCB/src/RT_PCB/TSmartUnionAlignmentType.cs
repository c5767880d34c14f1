/*
 * Two alignments, bottom 0 and top 1, so a zeroed value aligns to the bottom.
 */
namespace RT_PCB
{
    public enum TSmartUnionAlignmentType : byte
    {
        eBottom,
        eTop,
    }

    public static class TSmartUnionAlignmentTypeConsts
    {
        public const TSmartUnionAlignmentType First = TSmartUnionAlignmentType.eBottom;
        public const TSmartUnionAlignmentType Last = TSmartUnionAlignmentType.eTop;
    }
}
