/*
 * Nine byte-sized edge placement modes, from any (0) through ePlaceEdge90HorzArc90Vert (8). After
 * any, the names come in pairs whose parts are reversed, such as 4590 (1) and 9045 (2).
 */
namespace RT_PCB
{
    public enum TPlaceEdgeMode : byte
    {
        ePlaceEdgeAny,
        ePlaceEdge4590,
        ePlaceEdge9045,
        ePlaceEdge45Arc90,
        ePlaceEdge90Arc45,
        ePlaceEdge90Vert90Horz,
        ePlaceEdge90Horz90Vert,
        ePlaceEdge90VertArc90Horz,
        ePlaceEdge90HorzArc90Vert
    }
    public static class TPlaceEdgeModeConsts
    {
        public const TPlaceEdgeMode First = TPlaceEdgeMode.ePlaceEdgeAny;
        public const TPlaceEdgeMode Last = TPlaceEdgeMode.ePlaceEdge90HorzArc90Vert;
    }
}
