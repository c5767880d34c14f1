/*
 * Sixteen kinds of snap target, numbered 0 to 15 in declaration order from axes to arc centres.
 * First and Last bracket them.
 */
namespace RT_PCB
{
    public enum TSnappingEntity : byte
    {
        eSnappingEntity_Axises,
        eSnappingEntity_Grids,
        eSnappingEntity_Guides,
        eSnappingEntity_TrackArcsVertexes,
        eSnappingEntity_TrackArcsLines,
        eSnappingEntity_Intersections,
        eSnappingEntity_PadCenters,
        eSnappingEntity_PadVertexes,
        eSnappingEntity_PadEdges,
        eSnappingEntity_ViaCenters,
        eSnappingEntity_RegionsPolygonsFills,
        eSnappingEntity_BoardShape,
        eSnappingEntity_FootprintOrigins,
        eSnappingEntity_3DBodySnapPoints,
        eSnappingEntity_Texts,
        /// <summary>
        /// Arc centres sit at 15, after texts. Appending keeps earlier values fixed, and Last must
        /// move to any new final member.
        /// </summary>
        eSnappingEntity_ArcCenters,
    }

    public static class TSnappingEntityConsts
    {
        public const TSnappingEntity First = TSnappingEntity.eSnappingEntity_Axises;
        public const TSnappingEntity Last = TSnappingEntity.eSnappingEntity_ArcCenters;
    }
}
