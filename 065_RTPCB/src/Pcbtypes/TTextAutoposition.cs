/*
 * Byte enum of text positions: 0 is manual and 1 to 9 run down each column, left then center then
 * right, so column c and row r (both counted from 0) give 1 + 3c + r; CenterRight is 1 + 6 + 1 =
 * 8.
 */
namespace Pcbtypes
{
    public enum TTextAutoposition : byte
    {
        eAutoPos_Manual = 0,
        eAutoPos_TopLeft = 1,
        eAutoPos_CenterLeft = 2,
        eAutoPos_BottomLeft = 3,
        eAutoPos_TopCenter = 4,
        eAutoPos_CenterCenter = 5,
        eAutoPos_BottomCenter = 6,
        eAutoPos_TopRight = 7,
        eAutoPos_CenterRight = 8,
        eAutoPos_BottomRight = 9
    }

    public static class TTextAutopositionConsts
    {
        public const TTextAutoposition First = TTextAutoposition.eAutoPos_Manual;
        public const TTextAutoposition Last = TTextAutoposition.eAutoPos_BottomRight;
    }
}
