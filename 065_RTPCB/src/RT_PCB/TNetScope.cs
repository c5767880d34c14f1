namespace RT_PCB
{
    /// <summary>
    /// Five scopes, 0 to 4; the same-pair scope is last and matches Last.
    /// </summary>
    public enum TNetScope : byte
    {
        eNetScope_DifferentNetsOnly,
        eNetScope_SameNetOnly,
        eNetScope_AnyNet,
        eNetScope_DifferentDiffPairsOnly,
        eNetScope_SameDiffPairOnly,
        eScope_SameNet = eNetScope_SameNetOnly,
    }
    public static class TNetScopeConsts
    {
        public const TNetScope First = TNetScope.eNetScope_DifferentNetsOnly;
        public const TNetScope Last = TNetScope.eNetScope_SameDiffPairOnly;
    }
}
