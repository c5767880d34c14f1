/*
 * Byte enum of seventeen rule scope kinds with values 0 to 16 and no gaps, where the zero default
 * is board scope.
 */
namespace Pcbtypes
{
    public enum TRuleScope : byte
    {
        eScopeKindBoard = 0,
        eScopeKindLayerClass = 1,
        eScopeKindLayer = 2,
        eScopeKindObjectKind = 3,
        eScopeKindFootprint = 4,
        eScopeKindComponentClass = 5,
        eScopeKindComponent = 6,
        eScopeKindNetClass = 7,
        eScopeKindNet = 8,
        eScopeKindFromToClass = 9,
        eScopeKindFromTo = 10,
        eScopeKindPadClass = 11,
        eScopeKindPadSpec = 12,
        eScopeKindViaSpec = 13,
        eScopeKindFootprintPad = 14,
        eScopeKindPad = 15,
        eScopeKindRegion = 16
    }

    public static class TRuleScopeConsts
    {
        /// <summary>
        /// Last is eScopeKindRegion at 16, so a byte loop from First to Last covers all 17 kinds; a
        /// member appended after it must also become Last.
        /// </summary>
        public const TRuleScope First = TRuleScope.eScopeKindBoard;
        public const TRuleScope Last = TRuleScope.eScopeKindRegion;
    }
}
