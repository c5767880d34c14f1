/*
 * Three byte-valued alignments, 0 to 2, with First and Last marking the valid range.
 */
namespace rt_basic
{
    public enum TAlignment : byte
    {
        taLeftJustify,
        taRightJustify,
        taCenter,
    }
    public static class TAlignmentConsts
    {
        public const TAlignment First = TAlignment.taLeftJustify;
        public const TAlignment Last = TAlignment.taCenter;
    }
}
