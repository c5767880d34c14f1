namespace RT_PCB
{
    /// <summary>
    /// Values follow declaration order, 0 to 4. The combined pad-and-via choice is 0, so it is the
    /// default.
    /// </summary>
    public enum TPolygonConnectPrimitiveType : byte
    {
        ePolyPadAndVia,
        ePolyTHPad,
        ePolySMDPad,
        ePolyVia,
        eConnectPrimitive_PolyOrCopper,

        // Another version's names that 038 reads: aliases of the kinds they name, and kinds this enum lacked.
        PolygonConnectPAD,
        PolygonConnectTrack,
        PolygonConnectVia = ePolyVia,
        eType_ViaPad = ePolyPadAndVia,

        // Names 181 reads: aliases of the kinds they name, then kinds of its own at the end.
        ePrimitiveTypePad = ePolyTHPad,
        ePrimitiveTypeSMDPad = ePolySMDPad,
        ePrimitiveTypeVia = ePolyVia,
        ePolyConnect_InternalPlane = PolygonConnectTrack + 1,
    }

    /// <summary>
    /// First and Last bracket the range 0 to 4 and must move with any added member.
    /// </summary>
    public static class TPolygonConnectPrimitiveTypeConsts
    {
        public const TPolygonConnectPrimitiveType First = TPolygonConnectPrimitiveType.ePolyPadAndVia;
        public const TPolygonConnectPrimitiveType Last = TPolygonConnectPrimitiveType.ePolyConnect_InternalPlane;
    }
}
