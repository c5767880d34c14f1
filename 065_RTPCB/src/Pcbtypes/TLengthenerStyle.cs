/*
 * Byte enum of three lengthener styles with values 0 to 2; the zero default is eLengthenerStyle_90
 * and the Round style is Last.
 */
namespace Pcbtypes
{
    public enum TLengthenerStyle : byte
    {
        eLengthenerStyle_90 = 0,
        eLengthenerStyle_45 = 1,
        eLengthenerStyle_Round = 2
    }

    public static class TLengthenerStyleConsts
    {
        public const TLengthenerStyle First = TLengthenerStyle.eLengthenerStyle_90;
        public const TLengthenerStyle Last = TLengthenerStyle.eLengthenerStyle_Round;
    }
}
