/*
 * Byte enum of per-layer routing settings with values 0 to 10: 0 marks an unused layer, 1 to 9
 * name directions or single-layer use, and 10 is fanout.
 */
namespace Pcbtypes
{
    public enum TRouteLayer : byte
    {
        eRLLayerNotUsed = 0,
        eRLRouteHorizontal = 1,
        eRLRouteVertical = 2,
        eRLRouteSingleLayer = 3,
        eRLRoute_1_OClock = 4,
        eRLRoute_2_OClock = 5,
        eRLRoute_4_OClock = 6,
        eRLRoute_5_OClock = 7,
        eRLRoute_45_Up = 8,
        eRLRoute_45_Down = 9,
        eRLRouteFanout = 10
    }

    public static class TRouteLayerConsts
    {
        public const TRouteLayer First = TRouteLayer.eRLLayerNotUsed;
        public const TRouteLayer Last = TRouteLayer.eRLRouteFanout;
    }
}
