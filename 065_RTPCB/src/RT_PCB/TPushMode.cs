/*
 * Four push modes numbered 0 to 3 in declaration order. Ignoring others is 0, so it is what a
 * zeroed value gives.
 */
namespace RT_PCB
{
    public enum TPushMode : byte
    {
        eIgnoreOthers,
        eStopFirst,
        ePushStopLocked,
        ePushIgnoreLocked,
    }

    public static class TPushModeConsts
    {
        public const TPushMode First = TPushMode.eIgnoreOthers;
        public const TPushMode Last = TPushMode.ePushIgnoreLocked;
    }
}
