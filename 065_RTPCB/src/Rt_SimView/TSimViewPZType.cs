/*
 * Marks a root as pole or zero as a byte, valued 0 and 1. First and Last span both values.
 */
namespace Rt_SimView
{
    public enum TSimViewPZType : byte
    {
        eSimViewPZType_Pole = 0,
        eSimViewPZType_Zero = 1
    }

    public static class TSimViewPZTypeConsts
    {
        public const TSimViewPZType First = TSimViewPZType.eSimViewPZType_Pole;
        public const TSimViewPZType Last = TSimViewPZType.eSimViewPZType_Zero;
    }
}
