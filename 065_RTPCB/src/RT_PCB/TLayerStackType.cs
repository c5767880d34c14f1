/*
 * Two byte-sized layer stack kinds: the whole board (0) and a board region (1), bounded by First
 * and Last.
 */
namespace RT_PCB
{
    public enum TLayerStackType : byte
    {
        eBoardLayerStack,
        eBoardRegionLayerStack
    }
    public static class TLayerStackTypeConsts
    {
        public const TLayerStackType First = TLayerStackType.eBoardLayerStack;
        public const TLayerStackType Last = TLayerStackType.eBoardRegionLayerStack;
    }
}
