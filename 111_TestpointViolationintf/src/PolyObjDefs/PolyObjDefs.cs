/*
 * Defines two byte-backed enums for polygon edit and modification modes. Each enum has a static
 * class whose First and Last constants name its lowest and highest members.
 */
namespace PolyObjDefs
{
    /// <summary>
    /// The byte backing keeps each value to one byte: emShape is 0 and emSize is 1.
    /// </summary>
    public enum TPolygonGraphicallyEditMode : byte
    {
        emShape,
        emSize
    };

    public static class TPolygonGraphicallyEditModeConsts
    {
        public const TPolygonGraphicallyEditMode First = TPolygonGraphicallyEditMode.emShape;
        /// <summary>
        /// Last must follow the final member if the enum grows.
        /// </summary>
        public const TPolygonGraphicallyEditMode Last = TPolygonGraphicallyEditMode.emSize;
    }

    /// <summary>
    /// Values run from 0 (mmNone) to 6 (mmCopyPast) in declaration order.
    /// </summary>
    public enum TPolygonModificationMode : byte
    {
        mmNone,
        mmCreate,
        mmPour,
        mmShelve,
        mmUnShelve,
        mmShapeChange,
        mmCopyPast
    };

    public static class TPolygonModificationModeConsts
    {
        public const TPolygonModificationMode First = TPolygonModificationMode.mmNone;
        /// <summary>
        /// Last must be moved if a member is added after mmCopyPast.
        /// </summary>
        public const TPolygonModificationMode Last = TPolygonModificationMode.mmCopyPast;
    }
}
