/*
 * Three byte-sized z positions ordered bottom (0), center (1) and top (2), with First and Last
 * spanning them.
 */
namespace RT_PCB
{
    public enum TLayerZIndexType : byte
    {
        zindBottom,
        zindCenter,
        zindTop        
    }
    public static class TLayerZIndexTypeConsts
    {
        public const TLayerZIndexType First = TLayerZIndexType.zindBottom;
        public const TLayerZIndexType Last = TLayerZIndexType.zindTop;
    }
}
