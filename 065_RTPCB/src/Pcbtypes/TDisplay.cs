/*
 * Byte enum of four display operations with values 0 to 3; a default value is eOverWrite.
 */
namespace Pcbtypes
{
    public enum TDisplay : byte
    {
        eOverWrite = 0,
        eHide = 1,
        eShow = 2,
        eInvert = 3
    }

    public static class TDisplayConsts
    {
        public const TDisplay First = TDisplay.eOverWrite;
        public const TDisplay Last = TDisplay.eInvert;
    }
}
