/*
 * Two byte-sized layer name display modes, Short as 0 and Long as 1, with First and Last marking
 * that range.
 */
namespace RT_PCB
{
    public enum TLayerNameDisplayMode : byte
    {
        eLayerNameDisplay_Short,
        eLayerNameDisplay_Long,
    }
    public static class TLayerNameDisplayModeConsts
    {
        public const TLayerNameDisplayMode First = TLayerNameDisplayMode.eLayerNameDisplay_Short;
        public const TLayerNameDisplayMode Last = TLayerNameDisplayMode.eLayerNameDisplay_Long;
    }
}
