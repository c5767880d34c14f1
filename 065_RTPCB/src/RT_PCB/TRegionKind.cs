namespace RT_PCB
{
    /// <summary>
    /// Copper is 0, so a zeroed region is copper. Values follow declaration order up to the polygon's copper
    /// container at 5.
    /// </summary>
    public enum TRegionKind : byte
    {
        eRegionKind_Copper,
        eRegionKind_Cutout,
        eRegionKind_NamedRegion,
        eRegionKind_BoardCutout,
        eRegionKind_Cavity,
        eCopperPolygonContainer,
    }

    /// <summary>
    /// First and Last bracket 0 to 5 and must move with new members.
    /// </summary>
    public static class TRegionKindConsts
    {
        public const TRegionKind First = TRegionKind.eRegionKind_Copper;
        public const TRegionKind Last = TRegionKind.eCopperPolygonContainer;
    }
}
