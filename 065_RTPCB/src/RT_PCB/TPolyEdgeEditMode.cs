/*
 * Six byte-sized polygon edge edits, from move vertex (0) to kill vertex (5). Move vertex is the
 * default value.
 */
namespace RT_PCB
{
    public enum TPolyEdgeEditMode : byte
    {
        eMoveVertex,
        eInsertVertex,
        eBreakSegment,
        eSegmentToArc,
        eMoveSegment,
        eKillVertex
    }
    public static class TPolyEdgeEditModeConsts
    {
        public const TPolyEdgeEditMode First = TPolyEdgeEditMode.eMoveVertex;
        public const TPolyEdgeEditMode Last = TPolyEdgeEditMode.eKillVertex;
    }
}
