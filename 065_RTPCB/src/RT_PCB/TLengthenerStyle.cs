/*
 * Four byte-sized lengthener corner styles numbered 0 to 3: 90, 45, round and mitered 90. First
 * and Last give the range.
 */
namespace RT_PCB
{
    public enum TLengthenerStyle : byte
    {
        eLengthenerStyle_90,
        eLengthenerStyle_45,
        eLengthenerStyle_Round,
        eLengthenerStyle_Mitered90
    }
    public static class TLengthenerStyleConsts
    {
        public const TLengthenerStyle First = TLengthenerStyle.eLengthenerStyle_90;
        public const TLengthenerStyle Last = TLengthenerStyle.eLengthenerStyle_Mitered90;
    }
}
