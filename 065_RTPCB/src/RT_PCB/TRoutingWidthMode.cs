/*
 * Four width modes: default 0, then min, preferred and max at 1 to 3. A zeroed value gives
 * default.
 */
namespace RT_PCB
{
    public enum TRoutingWidthMode : byte
    {
        eRoutingWidth_Default,
        eRoutingWidth_Min,
        eRoutingWidth_Preferred,
        eRoutingWidth_Max,
    }

    public static class TRoutingWidthModeConsts
    {
        public const TRoutingWidthMode First = TRoutingWidthMode.eRoutingWidth_Default;
        public const TRoutingWidthMode Last = TRoutingWidthMode.eRoutingWidth_Max;
    }
}
