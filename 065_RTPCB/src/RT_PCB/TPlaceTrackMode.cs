/*
 * Five byte-sized track placement modes: none (0) and any (1), then 9090, 4590 and 90 with arc as
 * 2 to 4.
 */
namespace RT_PCB
{
    public enum TPlaceTrackMode : byte
    {
        ePlaceTrackNone,
        ePlaceTrackAny,
        ePlaceTrack9090,
        ePlaceTrack4590,
        ePlaceTrack90Arc
    }
    public static class TPlaceTrackModeConsts
    {
        public const TPlaceTrackMode First = TPlaceTrackMode.ePlaceTrackNone;
        public const TPlaceTrackMode Last = TPlaceTrackMode.ePlaceTrack90Arc;
    }
}
