namespace RT_PCB
{
    /// <summary>
    /// Same-layer is 0 and is the default. Adjacent-layer is 1.
    /// </summary>
    public enum TRuleLayerKind : byte
    {
        eRuleLayerKind_SameLayer,
        eRuleLayerKind_AdjacentLayer,

        // Another version's names that 038 reads: aliases of the kinds they name.
        eRuleSameLayers = eRuleLayerKind_SameLayer,
        eRuleAdjacentLayers = eRuleLayerKind_AdjacentLayer,

        // Names 181 reads: aliases of the kinds they name, then kinds of its own at the end.
        eRoutingLayerKind_SkipLayerCheck = 2,
        eRoutingLayerKind_SkipNonSignalLayersCheck = 3
    }

    /// <summary>
    /// First and Last bracket 0 to 1.
    /// </summary>
    public static class TRuleLayerKindConsts
    {
        public const TRuleLayerKind First = TRuleLayerKind.eRuleLayerKind_SameLayer;
        public const TRuleLayerKind Last = TRuleLayerKind.eRoutingLayerKind_SkipNonSignalLayersCheck;
    }
}
