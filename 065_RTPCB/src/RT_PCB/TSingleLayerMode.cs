/*
 * How other layers look in single-layer mode, 0 to 2, with 3 meaning the mode is off. A zeroed
 * value gives grey scale.
 */
namespace RT_PCB
{
    public enum TSingleLayerMode : byte
    {
        eGrayScaleOtherLayers,
        eMonochromeOtherLayers,
        eHideOtherLayers,
        eNotSingleLayerMode,
    }

    public static class TSingleLayerModeConsts
    {
        public const TSingleLayerMode First = TSingleLayerMode.eGrayScaleOtherLayers;
        public const TSingleLayerMode Last = TSingleLayerMode.eNotSingleLayerMode;
    }
}
