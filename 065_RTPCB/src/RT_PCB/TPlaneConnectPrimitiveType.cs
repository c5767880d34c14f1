namespace RT_PCB
{
    /// <summary>
    /// The combined pad-and-via type is 0, ahead of the single kinds.
    /// </summary>
    public enum TPlaneConnectPrimitiveType : byte
    {
        ePlanePadAndVia,
        ePlanePad,
        ePlaneVia,
        eConnectPrimitive_PolyOrCopper,

        // Kinds that 038 reads and this enum lacked.
        PlaneConnectTrack,
        PlaneConnectArc,

        // Names 181 reads: aliases of the kinds they name, then kinds of its own at the end.
        ePrimitiveTypePad = ePlanePad,
        ePrimitiveTypeVia = ePlaneVia
    }
    public static class TPlaneConnectPrimitiveTypeConsts
    {
        public const TPlaneConnectPrimitiveType First = TPlaneConnectPrimitiveType.ePlanePadAndVia;
        public const TPlaneConnectPrimitiveType Last = TPlaneConnectPrimitiveType.PlaneConnectArc;
    }
}
