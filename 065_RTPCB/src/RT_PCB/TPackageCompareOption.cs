namespace RT_PCB
{
    /// <summary>
    /// Values are positions 0 to 3, not bit flags; treat each as a single choice. Append new
    /// options after the last.
    /// </summary>
    public enum TPackageCompareOption : byte
    {
        ePrimitiveHashOption_CheckOverlayLayers,
        ePrimitiveHashOption_CheckAssemblyLayers,
        ePrimitiveHashOption_OffsetDetection,
        ePrimitiveHashOption_SkipRotationForComparedComponent
    }

    public static class TPackageCompareOptionConsts
    {
        public const TPackageCompareOption First = TPackageCompareOption.ePrimitiveHashOption_CheckOverlayLayers;
        public const TPackageCompareOption Last = TPackageCompareOption.ePrimitiveHashOption_SkipRotationForComparedComponent;
    }
}
