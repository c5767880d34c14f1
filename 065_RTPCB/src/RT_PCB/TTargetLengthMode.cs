/*
 * Where a target length comes from: manual 0, net 1, rules 2 or differential pairs 3. A zeroed
 * value is manual.
 */
namespace RT_PCB
{
    public enum TTargetLengthMode : byte
    {
        eTargetLength_Manual,
        eTargetLength_FromNet,
        eTargetLength_FromRules,
        eTargetLength_FromDiffPairs,
    }

    public static class TTargetLengthModeConsts
    {
        public const TTargetLengthMode First = TTargetLengthMode.eTargetLength_Manual;
        public const TTargetLengthMode Last = TTargetLengthMode.eTargetLength_FromDiffPairs;
    }
}
