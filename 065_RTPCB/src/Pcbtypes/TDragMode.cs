/*
 * Byte enum of track drag modes 0 to 2, where the zero default is eDragNone.
 */
namespace Pcbtypes
{
    public enum TDragMode : byte
    {
        eDragNone = 0,
        eDragAllTracks = 1,
        eDragConnectedTracks = 2
    }

    public static class TDragModeConsts
    {
        public const TDragMode First = TDragMode.eDragNone;
        public const TDragMode Last = TDragMode.eDragConnectedTracks;
    }
}
