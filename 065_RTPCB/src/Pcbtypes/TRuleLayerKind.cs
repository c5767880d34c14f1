/*
 * Two-member byte enum, 0 for same layer and 1 for adjacent layer, bounded by First and Last.
 */
namespace Pcbtypes
{
    public enum TRuleLayerKind : byte
    {
        eRuleLayerKind_SameLayer = 0,
        eRuleLayerKind_AdjacentLayer = 1
    }

    public static class TRuleLayerKindConsts
    {
        public const TRuleLayerKind First = TRuleLayerKind.eRuleLayerKind_SameLayer;
        public const TRuleLayerKind Last = TRuleLayerKind.eRuleLayerKind_AdjacentLayer;
    }
}
