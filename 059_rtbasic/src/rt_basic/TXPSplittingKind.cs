/*
 * Splitting kinds as bytes: none 0, horizontal 1, vertical 2. First and Last bound them.
 */
namespace rt_basic
{
    public enum TXPSplittingKind : byte
    {
        xskNone,
        xskHorizontal,
        xskVertical,
    }
    public static class TXPSplittingKindConsts
    {
        public const TXPSplittingKind First = TXPSplittingKind.xskNone;
        public const TXPSplittingKind Last = TXPSplittingKind.xskVertical;
    }
}
