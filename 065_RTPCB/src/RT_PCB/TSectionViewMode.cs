/*
 * Three section view states: on is 0, fixed 1 and off 2, so a zeroed value means on.
 */
namespace RT_PCB
{
    public enum TSectionViewMode : byte
    {
        svOn,
        svFixed,
        svOff,
    }

    public static class TSectionViewModeConsts
    {
        public const TSectionViewMode First = TSectionViewMode.svOn;
        public const TSectionViewMode Last = TSectionViewMode.svOff;
    }
}
