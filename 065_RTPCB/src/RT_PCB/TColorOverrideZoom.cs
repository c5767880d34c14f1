/*
 * Defines a three-value byte enum, numbered 0 to 2, for color override zoom behaviour, with range
 * constants.
 */
namespace RT_PCB
{
    public enum TColorOverrideZoom : byte
    {
        cozScale = 0,
        cozLayer = 1,
        cozOverride = 2
    }

    public static class TColorOverrideZoomConsts
    {
        public const TColorOverrideZoom First = TColorOverrideZoom.cozScale;
        public const TColorOverrideZoom Last = TColorOverrideZoom.cozOverride;
    }
}
