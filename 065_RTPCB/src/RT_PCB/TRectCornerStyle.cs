/*
 * Two corner styles: rounded is 0 and chamfered is 1, so a zeroed value gives rounded corners.
 */
namespace RT_PCB
{
    public enum TRectCornerStyle : byte
    {
        eCornerRounded,
        eCornerChamfered,
    }

    public static class TRectCornerStyleConsts
    {
        public const TRectCornerStyle First = TRectCornerStyle.eCornerRounded;
        public const TRectCornerStyle Last = TRectCornerStyle.eCornerChamfered;
    }
}
