/*
 * Byte enum of five track placement modes with values 0 to 4, where the zero default is
 * ePlaceTrackNone and ePlaceTrack90Arc is Last.
 */
namespace Pcbtypes
{
    public enum TPlaceTrackMode : byte
    {
        ePlaceTrackNone = 0,
        ePlaceTrackAny = 1,
        ePlaceTrack9090 = 2,
        ePlaceTrack4590 = 3,
        ePlaceTrack90Arc = 4
    }

    public static class TPlaceTrackModeConsts
    {
        public const TPlaceTrackMode First = TPlaceTrackMode.ePlaceTrackNone;
        public const TPlaceTrackMode Last = TPlaceTrackMode.ePlaceTrack90Arc;
    }
}
