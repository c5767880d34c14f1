/*
 * Two byte-sized layer sorting modes, by name (0) or by number (1), with First and Last bounding
 * them.
 */
namespace RT_PCB
{
    public enum TLayersSortingMode : byte
    {
        lsmByName,
        lsmByNumber         
    }
    public static class TLayersSortingModeConsts
    {
        public const TLayersSortingMode First = TLayersSortingMode.lsmByName;
        public const TLayersSortingMode Last = TLayersSortingMode.lsmByNumber;
    }
}
