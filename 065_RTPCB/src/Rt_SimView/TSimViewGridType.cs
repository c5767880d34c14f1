/*
 * Lists three byte-backed grid kinds valued 0 to 2. First and Last bound that contiguous range, so
 * an inclusive loop covers all three.
 */
namespace Rt_SimView
{
    public enum TSimViewGridType : byte
    {
        eSimViewGridType_Linear = 0,
        eSimViewGridType_Logarithmic = 1,
        eSimViewGridType_Octave = 2
    }


    public static class TSimViewGridTypeConsts
    {
        public const TSimViewGridType First = TSimViewGridType.eSimViewGridType_Linear;
        public const TSimViewGridType Last = TSimViewGridType.eSimViewGridType_Octave;

    }
}
