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
        PlaneConnectArc
    }
    public static class TPlaneConnectPrimitiveTypeConsts
    {
        public const TPlaneConnectPrimitiveType First = TPlaneConnectPrimitiveType.ePlanePadAndVia;
        public const TPlaneConnectPrimitiveType Last = TPlaneConnectPrimitiveType.PlaneConnectArc;
    }
}
