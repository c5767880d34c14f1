/*
 * Byte enum of six alignments with values 0 to 5, where 0 means none and centre, left, right, top
 * and bottom follow.
 */
namespace Pcbtypes
{
    public enum TTextAlignment : byte
    {
        eNoneAlign = 0,
        eCentreAlign = 1,
        eLeftAlign = 2,
        eRightAlign = 3,
        eTopAlign = 4,
        eBottomAlign = 5
    }

    public static class TTextAlignmentConsts
    {
        public const TTextAlignment First = TTextAlignment.eNoneAlign;
        public const TTextAlignment Last = TTextAlignment.eBottomAlign;
    }
}
