/*
 * Three byte-sized drag modes: none (0), all tracks (1) and connected tracks (2).
 */
namespace RT_PCB
{
    public enum TPcbDragMode : byte
    {
        eDragNone,
        eDragAllTracks,
        eDragConnectedTracks
    }
    public static class TPcbDragModeConsts
    {
        public const TPcbDragMode First = TPcbDragMode.eDragNone;
        public const TPcbDragMode Last = TPcbDragMode.eDragConnectedTracks;
    }
}
