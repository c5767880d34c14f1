/*
 * Three distinct byte values, no mask (0), rule (1) and manual (2), plus alias names for them.
 * First and Last span 0 to 2.
 */
namespace RT_PCB
{
    public enum TMaskExpansionMode : byte
    {
        eMaskExpansionMode_NoMask,
        eMaskExpansionMode_Rule,
        eMaskExpansionMode_Manual,
        /// <summary>
        /// Aliases add no values, so RuleBased, Rules and emmRule all equal 1, and a switch may
        /// list only one of them.
        /// </summary>
        eMaskExpansionMode_RuleBased = eMaskExpansionMode_Rule,
        eMaskExpansionMode_Rules = eMaskExpansionMode_Rule,
        emmManual = eMaskExpansionMode_Manual,
        emmNone = eMaskExpansionMode_NoMask,
        emmRule = eMaskExpansionMode_Rule,

    }
    public static class TMaskExpansionModeConsts
    {
        public const TMaskExpansionMode First = TMaskExpansionMode.eMaskExpansionMode_NoMask;
        public const TMaskExpansionMode Last = TMaskExpansionMode.eMaskExpansionMode_Manual;
    }
}
