/*
 * Byte-sized object kinds with thirty-two distinct values, from eNoObject (0) to eRouteObject
 * (31), followed by aliases that reuse those values. First and Last span the distinct range.
 */
namespace RT_PCB
{
    public enum TObjectId : byte
    {
        /// <summary>
        /// Zero is no object, so a default value means none.
        /// </summary>
        eNoObject,
        eArcObject,
        ePadObject,
        eViaObject,
        eTrackObject,
        eTextObject,
        eFillObject,
        eConnectionObject,
        eNetObject,
        eComponentObject,
        ePolyObject,
        eRegionObject,
        eComponentBodyObject,
        eDimensionObject,
        eCoordinateObject,
        eClassObject,
        eRuleObject,
        eFromToObject,
        eDifferentialPairObject,
        eViolationObject,
        eEmbeddedObject,
        eEmbeddedBoardObject,
        eSplitPlaneObject,
        eTraceObject,
        eSpareViaObject,
        eBoardObject,
        eBoardOutlineObject,
        eNetClassObject,
        eCopperCoinObject,
        eViewportObject,
        eSignalLayerPolygonObject,
        eRouteObject,
        /// <summary>
        /// Every name from here on equals an earlier kind. For example, eViaObject, Via, eVia,
        /// evViaObject and eVia_Object all equal 3, and a switch may use only one of them.
        /// </summary>
        Track = eTrackObject,
        Via = eViaObject,
        eDiffPairObject = eDifferentialPairObject,
        eFromTo = eFromToObject,
        eObjectClass = eClassObject,
        eVia = eViaObject,
        evPadObject = ePadObject,
        evViaObject = eViaObject,
        Polygon = ePolyObject,
        eFill_Object = eFillObject,
        ePad = ePadObject,
        ePad_Object = ePadObject,
        eVia_Object = eViaObject,
        eNoObjectId = eNoObject,
        eCompBodyObject = eComponentBodyObject,
    }

    public static class TObjectIdConsts
    {
        public const TObjectId First = TObjectId.eNoObject;
        public const TObjectId Last = TObjectId.eRouteObject;
    }
}
