/*
 * Byte-sized net scopes with thirteen distinct values, 0 to 12. The first five take their numbers
 * from declaration order, the rest are set explicitly, and the aliases share existing values.
 */
namespace RT_PCB
{
    public enum TNetScope : byte
    {
        eNetScope_DifferentNetsOnly,
        eNetScope_SameNetOnly,
        eNetScope_AnyNet,
        eNetScope_DifferentDiffPairsOnly,
        eNetScope_SameDiffPairOnly,
        eScope_SameNet = eNetScope_SameNetOnly,

        // Names 181 reads: aliases of the kinds they name, then kinds of its own at the end.
        eScope_All = eNetScope_AnyNet,
        /// <summary>
        /// Explicit numbering continues right after SameDiffPairOnly (4), so the values 5 to 12
        /// collide with none of the implicit kinds.
        /// </summary>
        eScope_Nets = 5,
        eScope_DifferentialPairs = 6,
        eDifPairNetScope = 7,
        eConnectionScope_Unconnected = 8,
        eConnectionScope_SameNet = 9,
        eConnectionScope_DiffNet = 10,
        eConnectionScope_SameComponent = 11,
        eConnectionScope_DiffComponent = 12
    }
    public static class TNetScopeConsts
    {
        public const TNetScope First = TNetScope.eNetScope_DifferentNetsOnly;
        public const TNetScope Last = TNetScope.eConnectionScope_DiffComponent;
    }
}
