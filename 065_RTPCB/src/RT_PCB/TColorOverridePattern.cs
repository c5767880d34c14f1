/*
 * Defines a byte enum of six color override patterns, numbered 0 to 5, with range constants.
 */
namespace RT_PCB
{
    public enum TColorOverridePattern : byte
    {
        /// <summary>
        /// copNone is 0, so a zeroed field means no pattern.
        /// </summary>
        copNone = 0,
        copSolid = 1,
        copStar = 2,
        copChecker = 3,
        copCircle = 4,
        copStripe = 5
    }

    public static class TColorOverridePatternConsts
    {
        public const TColorOverridePattern First = TColorOverridePattern.copNone;
        public const TColorOverridePattern Last = TColorOverridePattern.copStripe;
    }
}
