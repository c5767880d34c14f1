/*
 * Lists how an aperture may be used, with First and Last constants for range checks.
 */
namespace RT_GerberOutputs
{
    /// <summary>
    /// The values follow member position, from eApertureFlashOnly as 0 to eApUsage_Other as 3.
    /// </summary>
    public enum TApertureUsage
    {
        eApertureFlashOnly,
        eApertureStrokeOnly,
        eApertureFlashOrStroke,
        eApUsage_Other
    }

    /// <summary>
    /// Last names eApUsage_Other, so a member added after it needs Last updated before range checks
    /// include it.
    /// </summary>
    public static class TApertureUsageConsts
    {
        public const TApertureUsage First = TApertureUsage.eApertureFlashOnly;

        public const TApertureUsage Last = TApertureUsage.eApUsage_Other;
    }
}
