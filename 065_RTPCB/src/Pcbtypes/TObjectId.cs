/*
 * Byte enum of object kinds numbered 0 to 26 without gaps, followed by aliases that reuse those
 * numbers under other spellings; First and Last bound the distinct values.
 */
namespace Pcbtypes
{
    public enum TObjectId : byte
    {
        eIgnoreObject = 0,
        eArcObject = 1,
        ePadObject = 2,
        eViaObject = 3,
        eTrackObject = 4,
        eTextObject = 5,
        eFillObject = 6,
        eFromToObject = 7,
        eNetObject = 8,
        eComponentObject = 9,
        ePolygonObject = 10,
        eRegionObject = 11,
        eComponentBodyObject = 12,
        eDimensionObject = 13,
        eCoordinateObject = 14,
        eClassObject = 15,
        eRuleObject = 16,
        eManualFromToObject = 17,
        eDifferentialPairObject = 18,
        eViolationObject = 19,
        eEmbeddedObject = 20,
        eEmbeddedBoardObject = 21,
        eSplitPlaneObject = 22,
        eTraceObject = 23,
        eSpareViaObject = 24,
        eBoardObject = 25,
        eBoardOutlineObject = 26,
        /// <summary>
        /// From here on the members add names, not values. Enum.GetValues lists them as duplicates,
        /// ToString on a shared value may return either name, and two case labels on aliases of one
        /// value, such as Via and eVia, do not compile.
        /// </summary>
        Polygon = ePolygonObject,
        Track = eTrackObject,
        Via = eViaObject,
        eDiffPairObject = eDifferentialPairObject,
        eFromTo = eFromToObject,
        eObjectClass = eClassObject,
        eVia = eViaObject,
        evPadObject = ePadObject,
        evViaObject = eViaObject,
        eFill_Object = eFillObject,
        ePad = ePadObject,
        ePad_Object = ePadObject,
        eVia_Object = eViaObject,
    }

    public static class TObjectIdConsts
    {
        public const TObjectId First = TObjectId.eIgnoreObject;
        /// <summary>
        /// Last is eBoardOutlineObject (26) because every alias repeats a smaller value, so a byte
        /// loop from First to Last visits 27 distinct kinds.
        /// </summary>
        public const TObjectId Last = TObjectId.eBoardOutlineObject;
    }
}
