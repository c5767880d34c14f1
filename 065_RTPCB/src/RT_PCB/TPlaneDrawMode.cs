/*
 * Three byte-sized plane drawing modes: outline coloured by layer (0), outline coloured by net (1)
 * and inverted coloured by net (2).
 */
namespace RT_PCB
{
    public enum TPlaneDrawMode : byte
    {
        ePlaneDrawoOutlineLayerColoured,
        ePlaneDrawOutlineNetColoured,
        ePlaneDrawInvertedNetColoured
    }
    public static class TPlaneDrawModeConsts
    {
        public const TPlaneDrawMode First = TPlaneDrawMode.ePlaneDrawoOutlineLayerColoured;
        public const TPlaneDrawMode Last = TPlaneDrawMode.ePlaneDrawInvertedNetColoured;
    }
}
