/*
 * Three corner styles whose values are 0, 1 and 2, not the angles in their names: 90 is 0 and 45
 * is 1.
 */
namespace RT_PCB
{
    public enum TRoutingCornerStyle : byte
    {
        eRoutingCornerStyle_90,
        eRoutingCornerStyle_45,
        eRoutingCornerStyle_Any,
    }

    public static class TRoutingCornerStyleConsts
    {
        public const TRoutingCornerStyle First = TRoutingCornerStyle.eRoutingCornerStyle_90;
        public const TRoutingCornerStyle Last = TRoutingCornerStyle.eRoutingCornerStyle_Any;
    }
}
