namespace RT_PCB
{
    /// <summary>
    /// Twenty-nine kinds, 0 to 28, by declaration order. Inserting a member renumbers every later kind
    /// and breaks agreement with native code.
    /// </summary>
    public enum TObjectClearanceId : byte
    {
        eObjectClearanceID_Arc,
        eObjectClearanceID_Track,
        eObjectClearanceID_SMDPad,
        eObjectClearanceID_THPad,
        eObjectClearanceID_Via,
        eObjectClearanceID_Fill,
        eObjectClearanceID_Poly,
        eObjectClearanceID_Region,
        eObjectClearanceID_Text,
        eObjectClearanceID_Hole,
        eObjectClearanceID_OutlineEdge,
        eObjectClearanceID_CavityEdge,
        eObjectClearanceID_CutoutEdge,
        eObjectClearanceID_SplitBarrier,
        eObjectClearanceID_SplitContinuation,
        eObjectClearance_Custom,
        eObjectClearance_Xdp_Uniconnect,
        eObjectClearance_Xdp_Routingpair,
        eObjectClearance_Xdp_RoutingFanout,

        // Another version's names that 038 reads: aliases of the kinds they name, and kinds this enum lacked.
        ObjectClearanceType_Pad,
        ObjectClearanceType_BoardOutline,
        ObjectClearanceType_Component,
        ObjectClearanceType_CoordMark,
        ObjectClearanceType_Coordinate,
        ObjectClearanceType_Dimension,
        eObjectClearance_Arc45,
        eObjectClearance_Polygon,
        eObjectClearance_PolygonPour,
        eObjectClearance_Dissolved,
        ObjectClearanceType_Arc = eObjectClearanceID_Arc,
        ObjectClearanceType_Track = eObjectClearanceID_Track,
        ObjectClearanceType_Via = eObjectClearanceID_Via,
        ObjectClearanceType_Fill = eObjectClearanceID_Fill,
        ObjectClearanceType_Polygon = eObjectClearanceID_Poly,
        ObjectClearanceType_PolyRegion = eObjectClearanceID_Region,
        ObjectClearanceType_String = eObjectClearanceID_Text
    }

    public static class TObjectClearanceIdConsts
    {
        public const TObjectClearanceId First = TObjectClearanceId.eObjectClearanceID_Arc;
        public const TObjectClearanceId Last = TObjectClearanceId.eObjectClearance_Dissolved;
    }
}
