/*
 * Two-member byte enum choosing an embedded board's origin mode, 0 for board origin and 1 for
 * bottom left, bounded by First and Last.
 */
namespace Pcbtypes
{
    public enum TEmbeddedBoardOriginMode : byte
    {
        eOriginMode_BoardOrigin = 0,
        eOriginMode_BottomLeft = 1
    }

    public static class TEmbeddedBoardOriginModeConsts
    {
        public const TEmbeddedBoardOriginMode First = TEmbeddedBoardOriginMode.eOriginMode_BoardOrigin;
        public const TEmbeddedBoardOriginMode Last = TEmbeddedBoardOriginMode.eOriginMode_BottomLeft;
    }
}
