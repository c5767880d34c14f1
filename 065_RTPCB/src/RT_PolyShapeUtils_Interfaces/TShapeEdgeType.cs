/*
 * A one-byte edge kind, line = 0 and arc = 1; the consts name the lowest and highest values.
 */
namespace RT_PolyShapeUtils_Interfaces {
    
    public enum TShapeEdgeType : byte
    {
        etLine,
        etArc
    }

    public static class TShapeEdgeTypeConsts {
        public const TShapeEdgeType First = TShapeEdgeType.etLine;
        public const TShapeEdgeType Last = TShapeEdgeType.etArc;
    }
}
