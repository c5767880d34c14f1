/*
 * Byte-sized clearance object kinds with forty-four distinct values, 0 to 43. The implicit kinds
 * come first, then aliases that add no values, then explicitly numbered kinds and four implicit
 * ones after them.
 */
namespace RT_PCB
{
    /// <summary>
    /// Twenty-nine kinds, 0 to 28, by declaration order. Inserting a member renumbers every later kind
    /// and breaks agreement with native code.
    /// </summary>
    public enum TObjectClearanceId : byte
    {
        /// <summary>
        /// Arc is 0, so a default or zeroed value reads as Arc, not as undefined.
        /// eObjectId_Undefined is 38 and oci_None is 39.
        /// </summary>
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
        /// <summary>
        /// These implicit kinds continue the count after Pad (19): board outline is 20, and
        /// dissolved, the last of them, is 28.
        /// </summary>
        ObjectClearanceType_BoardOutline,
        ObjectClearanceType_Component,
        ObjectClearanceType_CoordMark,
        ObjectClearanceType_Coordinate,
        ObjectClearanceType_Dimension,
        eObjectClearance_Arc45,
        /// <summary>
        /// eObjectClearance_Polygon has a value of its own, 26. ObjectClearanceType_Polygon below
        /// aliases Poly at 6, so the two polygon names hold different values.
        /// </summary>
        eObjectClearance_Polygon,
        eObjectClearance_PolygonPour,
        eObjectClearance_Dissolved,
        /// <summary>
        /// Each alias here equals an earlier kind, so a switch cannot list both names; doing so is
        /// a duplicate case label.
        /// </summary>
        ObjectClearanceType_Arc = eObjectClearanceID_Arc,
        ObjectClearanceType_Track = eObjectClearanceID_Track,
        ObjectClearanceType_Via = eObjectClearanceID_Via,
        ObjectClearanceType_Fill = eObjectClearanceID_Fill,
        ObjectClearanceType_Polygon = eObjectClearanceID_Poly,
        ObjectClearanceType_PolyRegion = eObjectClearanceID_Region,
        ObjectClearanceType_String = eObjectClearanceID_Text,

        // Names 181 reads: aliases of the kinds they name, then kinds of its own at the end.
        eObjectClearance_Arc = eObjectClearanceID_Arc,
        eObjectClearance_Track = eObjectClearanceID_Track,
        eObjectClearance_Text = eObjectClearanceID_Text,
        oci_V7_Via = eObjectClearanceID_Via,
        eObjectClearance_AreaFillClearance = eObjectClearanceID_Fill,
        eObjectClearance_BoardOutlineClearance = ObjectClearanceType_BoardOutline,
        eObjectClearance_Coordinate = ObjectClearanceType_Coordinate,
        /// <summary>
        /// Explicit numbering resumes at 29, one past dissolved (28), so no value here repeats an
        /// implicit kind.
        /// </summary>
        eObjectClearance_3DBodyClearance = 29,
        eObjectClearance_AllObjects = 30,
        eObjectClearance_ElectricClearance = 31,
        eObjectClearance_OutlineArc = 32,
        eObjectClearance_OutlineFill = 33,
        eObjectClearance_OutlineLine = 34,
        eObjectClearance_OutlineRegion = 35,
        eObjectClearance_PadViaHolePair = 36,
        eObjectClearance_Unknown = 37,
        eObjectId_Undefined = 38,
        oci_None = 39,
        /// <summary>
        /// With no initializer, this member follows oci_None (39) and so equals 40. The next three
        /// are 41, 42 and 43.
        /// </summary>
        eClearanceObject_eInternalPlane,
        eClearanceObject_eInternalPlane0,
        eClearanceObject_eInternalPlane14,
        eObjectClearance_AllCopper,
    }

    public static class TObjectClearanceIdConsts
    {
        public const TObjectClearanceId First = TObjectClearanceId.eObjectClearanceID_Arc;
        public const TObjectClearanceId Last = TObjectClearanceId.eObjectClearance_AllCopper;
    }
}
