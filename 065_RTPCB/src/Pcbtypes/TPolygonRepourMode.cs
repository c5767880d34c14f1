/*
 * Byte enum of three repour modes with values 0 to 2, where the zero default is eNeverRepour.
 */
namespace Pcbtypes
{
    public enum TPolygonRepourMode : byte
    {
        eNeverRepour = 0,
        eThresholdRepour = 1,
        eAlwayRepour = 2
    }

    public static class TPolygonRepourModeConsts
    {
        public const TPolygonRepourMode First = TPolygonRepourMode.eNeverRepour;
        public const TPolygonRepourMode Last = TPolygonRepourMode.eAlwayRepour;
    }
}
