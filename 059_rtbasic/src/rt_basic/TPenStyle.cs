/*
 * Nine pen styles as byte ordinals, from psSolid (0) through psAlternate (8). First and Last bound
 * the range.
 */
namespace rt_basic
{
    public enum TPenStyle : byte
    {
        psSolid,
        psDash,
        psDot,
        psDashDot,
        psDashDotDot,
        psClear,
        psInsideFrame,
        psUserStyle,
        psAlternate,
    }
    public static class TPenStyleConsts
    {
        public const TPenStyle First = TPenStyle.psSolid;
        public const TPenStyle Last = TPenStyle.psAlternate;
    }
}
