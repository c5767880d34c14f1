/*
 * Two byte-backed scroll arrow directions, eScrollUp at 0 and eScrollDown at 1. First and Last
 * name both.
 */
namespace BasicTypes
{
    public enum TScrollArrowDirection : byte
    {
        eScrollUp = 0,
        eScrollDown
    }
    
    public static class TScrollArrowDirectionConsts
    {
        public const TScrollArrowDirection First = TScrollArrowDirection.eScrollUp;
        public const TScrollArrowDirection Last = TScrollArrowDirection.eScrollDown;
    }
}
