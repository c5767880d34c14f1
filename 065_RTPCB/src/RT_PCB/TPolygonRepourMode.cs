/*
 * Orders repour choices as never 0, ask 1 and always 2, so a zeroed value means never repour.
 */
namespace RT_PCB
{
    public enum TPolygonRepourMode : byte
    {
        eNeverRepour,
        eAskRepour,
        eAlwaysRepour,
    }

    public static class TPolygonRepourModeConsts
    {
        public const TPolygonRepourMode First = TPolygonRepourMode.eNeverRepour;
        public const TPolygonRepourMode Last = TPolygonRepourMode.eAlwaysRepour;
    }
}
