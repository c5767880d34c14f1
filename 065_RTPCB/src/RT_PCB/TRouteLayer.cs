/*
 * Twelve routing directions a layer may take, 0 to 11. Not-used is 0, so a zeroed entry reads as
 * not used.
 */
namespace RT_PCB
{
    public enum TRouteLayer : byte
    {
        eRLLayerNotUsed,
        eRLRouteHorizontal,
        eRLRouteVertical,
        eRLRouteSingleLayer,
        eRLRoute_1_OClock,
        eRLRoute_2_OClock,
        eRLRoute_4_OClock,
        eRLRoute_5_OClock,
        eRLRoute_45_Up,
        eRLRoute_45_Down,
        eRLRouteFanout,
        /// <summary>
        /// Auto at 11 is Last, so a member added after it must move Last.
        /// </summary>
        eRLRouteAuto,
    }

    public static class TRouteLayerConsts
    {
        public const TRouteLayer First = TRouteLayer.eRLLayerNotUsed;
        public const TRouteLayer Last = TRouteLayer.eRLRouteAuto;
    }
}
