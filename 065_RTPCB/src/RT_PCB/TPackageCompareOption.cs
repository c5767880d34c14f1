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
        ePrimitiveHashOption_SkipRotationForComparedComponent,
        // Compare by the PCB pattern; compare with the rotation reset (part 091's mirrored footprint check).
        ePCOs_PcbPattern,
        ePCOs_ResetRotation
    }

    public static class TPackageCompareOptionConsts
    {
        public const TPackageCompareOption First = TPackageCompareOption.ePrimitiveHashOption_CheckOverlayLayers;
        public const TPackageCompareOption Last = TPackageCompareOption.ePCOs_ResetRotation;
    }
}
