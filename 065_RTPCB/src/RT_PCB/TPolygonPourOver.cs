/*
 * Lists three pour-over choices, 0 to 2, with none as 0, so a zeroed value means no pour-over.
 */
namespace RT_PCB
{
    public enum TPolygonPourOver : byte
    {
        ePolygonPourOver_None,
        ePolygonPourOver_SameNet,
        ePolygonPourOver_SameNetPolygons,
        /// <summary>
        /// An alias of 0 declared last, so it adds no value and Last stays at 2.
        /// </summary>
        eNoPourOver = ePolygonPourOver_None,
    }

    public static class TPolygonPourOverConsts
    {
        public const TPolygonPourOver First = TPolygonPourOver.ePolygonPourOver_None;
        public const TPolygonPourOver Last = TPolygonPourOver.ePolygonPourOver_SameNetPolygons;
    }
}
